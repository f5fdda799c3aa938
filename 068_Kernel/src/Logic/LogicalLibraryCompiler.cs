/*
 * Builds the C# source for a static function library from the logical units and compiles it with
 * the CodeDOM C# provider, first in memory as a check and then to CompilerFile. BuildCode wraps
 * each unit's SourceCode in one static class inside a namespace and records where each unit
 * starts, so compiler error lines can later be matched to units. When compilation fails, Compile
 * may add empty stub methods for service symbols and retry, or rebuild the code with failing units
 * replaced by their DefaultCode.
 */
using System;
using System.Text;
using System.Collections.Generic;
using ConfigSuite.Internationalization;

using System.Linq;
using Kernel.Exceptions;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Logic
{
    public class LogicalLibraryCompiler : LogicalCompiler
    {
        #region Eventos

        public delegate void MsgHandler(LogicalCompiler oLogicalCompiler);
        public static event MsgHandler Compiling
        {
            add { }
            remove { }
        }
        public static event MsgHandler Compiled;

        #endregion

        #region Métodos

        protected override string Header
        {
            get
            {
                StringBuilder oSB = new StringBuilder();
                oSB.AppendLine( "using System;");
                oSB.AppendLine( "using System.Text;");
                oSB.AppendLine( "using Kernel;");
                oSB.AppendLine( "using Kernel.Tag;");
                oSB.AppendLine( "using System.Linq;");
                oSB.AppendLine( String.Format(  "namespace {0}{{", ThisNamespace ));
                return oSB.ToString();
            }
        }

        protected override string Footer { get { return "}"; } }

        protected override string BuildCode(string name, List<ILogicalUnit> errorUnits)
        {
            // The namespace is fixed here, and the base file name comes from the _name field
            // rather than the name parameter, so Compile's "Tmp" fallback does not reach the file
            // name.
            ThisNamespace = "WPFSCADA.FunctionLibrary";
            _baseFilename = "WPFSCADA.FunctionLibrary." + _name;
            // _startLines is cleared on every build, so it only describes the most recent source.
            _startLines.Clear();

            StringBuilder oS = new StringBuilder();
            oS.Append ( this.Header);
            oS.AppendLine( String.Format(  "public static class {0}{{", name ));
            // lineCount starts at the number of lines in the header plus the class line, so
            // lineCount + 1 is the line where the next unit's code begins.
            int lineCount = GetLineCount(oS.ToString());
            for( int i=0; i<_units.Count; i++)
            {
                try
                {
                    // A unit's SourceCode is used unless it is listed in errorUnits; listed units
                    // contribute their DefaultCode and get no start-line entry.
                    if( errorUnits == null || !errorUnits.Contains(_units[i]))
                    {
                        _startLines.Add(lineCount + 1);
                        try
                        {
                            string sCode = _units[i].SourceCode;
                            lineCount += GetLineCount(sCode) + 1;
                            oS.AppendLine( sCode);
                        }
                        catch (Exception)
                        {
                            // If SourceCode throws, lineCount has not advanced yet, so the start
                            // line just added is dropped and _startLines stays limited to units
                            // whose code was appended.
                            if (lineCount < _startLines[_startLines.Count - 1])
                                _startLines.RemoveAt(_startLines.Count - 1);
                            throw;
                        }
                    }
                    else
                        oS.AppendLine( _units[i].DefaultCode);
                }
                catch (ExprException oE)
                {
                    AddErrorUnit(_units[i], oE.Line, oE.Message, this);
                    Logger.Log(MessageSeverity.Warning, new MessageData(oE, name, new ScriptEditorReference(oE.Line)));
                }
                catch (ParserException oE)
                {
                    AddErrorUnit(_units[i], oE.Line, oE.Message, this);
                    Logger.Log(MessageSeverity.Warning, new MessageData(oE, name, new ScriptEditorReference(oE.Line)));
                }
                catch (Exception oE)
                {
                    this.AddErrorUnit(_units[i], -1, oE.Message,this);
                    Logger.Log(MessageSeverity.Warning, new MessageData(StringTable.BuildCode_Exception, oE, name));
                    // Only this general branch adds the unit to errorUnits, and only when the
                    // caller passed a list.
                    if (errorUnits != null) errorUnits.Add(_units[i]);
                }
            }
            oS.AppendLine("}");
            oS.AppendLine(this.Footer);
            // Compiled is raised once per build, after the source text is complete and before it
            // is returned.
            if (Compiled != null)
                Compiled(this);
            return oS.ToString();
        }

        public LogicalLibraryCompiler()
        {
        }

        public override bool Compile(bool addServiceSignature = true)
        {
            IList<string> symbols = new List<string>();

            string sourceCode;
            Microsoft.CSharp.CSharpCodeProvider oProvider = new Microsoft.CSharp.CSharpCodeProvider();
            System.CodeDom.Compiler.CompilerParameters oParameters = new System.CodeDom.Compiler.CompilerParameters();
            // The first compile is kept in memory. The settings are switched to write CompilerFile
            // only after that check, so later calls with the same parameters write the file.
            oParameters.GenerateInMemory = true;
            foreach (string imp in _imps)
            {
                oParameters.ReferencedAssemblies.Add(imp);
            }
            sourceCode = this.BuildCode(_name == null ? "Tmp" : _name, null);
            System.CodeDom.Compiler.CompilerResults oResult = oProvider.CompileAssemblyFromSource(oParameters, sourceCode);
            oParameters.GenerateInMemory = false;
            oParameters.OutputAssembly = CompilerFile;
            if (oResult.Errors.Count == 0)
            {
                // With no name, the "Tmp" build is only a check and nothing is written.
                if (_name == null)
                    return true;
                oProvider.CompileAssemblyFromSource(oParameters, [sourceCode]);
                RefreshManifestAfterCompilerOutput(CompilerFile);
                return true;
            }
            if (oResult.Errors.HasErrors)
            {
                foreach (System.CodeDom.Compiler.CompilerError err in oResult.Errors)
                {
                    // CS0103 is the C# error for a name that does not exist in the current
                    // context. It triggers a single retry with stubs, and the loop breaks after
                    // the first such error whether or not the retry succeeds.
                    if (err.ErrorNumber.CompareTo("CS0103") == 0)
                    {
                        string allLines = sourceCode;
                        int lastBracket = allLines.LastIndexOf("}");
                        // The source ends with the class brace and then the namespace brace. The
                        // first search finds the namespace brace and the second finds the class
                        // brace, so the cut removes both closing braces.
                        lastBracket = allLines.Substring(0, lastBracket).LastIndexOf("}");
                        string path;
                        path = Kernel.Helpers.Paths.ServicePath;
                        GetDocuments(path, symbols);
                        string toAppend = "";
                        for (int i = 0; i < symbols.Count(); i++)
                        {
                            // Each symbol from the service path gets an empty public static void
                            // stub, except one that matches the first unit's function name,
                            // ignoring case.
                            if (((LogicalUnit)Units[0]).FunctionName.ToUpper().CompareTo(symbols[i].ToUpper()) != 0)
                                toAppend = toAppend + "public static void " + symbols[i] + "() {return;}\n\n";
                        }
                        // The stubs go inside the class, and the two closing braces are added
                        // again after them.
                        allLines = allLines.Substring(0, lastBracket) + toAppend + "}\r\n}\n";
                        sourceCode = allLines;
                        oResult = oProvider.CompileAssemblyFromSource(oParameters, [sourceCode]);
                        if (oResult.Errors.Count == 0)
                        {
                            RefreshManifestAfterCompilerOutput(CompilerFile);
                            return true;
                        }
                        break;
                    }
                }
            }
            List<ILogicalUnit> errorUnits = new List<ILogicalUnit>();
            // Errors from the last compile attempt are recorded, and each unit found for an error
            // line is listed only once.
            foreach (System.CodeDom.Compiler.CompilerError err in oResult.Errors)
            {
                AddError(err.Line, err.ErrorText, this);
                ILogicalUnit unit = FindUnitByLine(err.Line);
                if (!errorUnits.Contains(unit))
                    errorUnits.Add(unit);
            }
            // With a name, the code is rebuilt with each failing unit swapped for its DefaultCode
            // and written to the file, but the method still returns false.
            if (_name != null)
            {
                sourceCode = this.BuildCode(_name, errorUnits);
                oResult = oProvider.CompileAssemblyFromSource(oParameters, [sourceCode]);
            }
            return false;
        }

        #endregion
    }
}
