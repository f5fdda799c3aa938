/*
 * Generates C# source for a static function library from logical units and compiles it with
 * CSharpCodeProvider. BuildCode wraps each unit's source in a namespace and a static class, and
 * records where each unit starts in _startLines so that FindUnitByLine can map compiler error
 * lines back to units. Compile first builds and compiles in memory, then compiles again to
 * CompilerFile when _name is set. When a CS0103 error occurs, it adds empty stub methods for names
 * read from the service path and tries once more. If that fails, errors are recorded per unit and,
 * when named, the library is rebuilt with those units replaced by their default code.
 */
using System;
using System.Text;
using System.CodeDom.Compiler;
using Kernel.Constants;
using Kernel.Exceptions;
using System.Collections.Generic;
using Microsoft.CSharp;
using Kernel.Helpers;
using Kernel.Current;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;
using Kernel.Helpers.RestartManager;
using Kernel.Helpers.DateTimeHelpers;

namespace Kernel.Logic
{
    public class LogicalLibraryCompiler : LogicalCompiler
    {
        public delegate void MsgHandler(LogicalCompiler oLogicalCompiler);
        /// <summary>
        /// Static backing field shared by all instances, raised at the end of every BuildCode call,
        /// including the rebuild inside Compile.
        /// </summary>
        static MsgHandler CompiledEvent;
        public static  event MsgHandler Compiling
        {
            add
            {
            }
            remove
            {
            }
        }
        public static event MsgHandler Compiled
        {
            add
            {
                // Lock-free add: combine with a snapshot, then swap it in only if the field still
                // holds that snapshot; if another thread changed it meanwhile, loop with the newer
                // value.
                MsgHandler compiledEvent, tmpEvent;
                compiledEvent = CompiledEvent;
                do
                {
                    tmpEvent = compiledEvent;
                    MsgHandler newEvent = (MsgHandler)Delegate.Combine(tmpEvent, value);
                    compiledEvent = System.Threading.Interlocked.CompareExchange(ref CompiledEvent, newEvent, tmpEvent);
                } while (compiledEvent != tmpEvent);
            }
            remove
            {
                // Same compare-and-swap loop as add, using Delegate.Remove, so concurrent
                // unsubscribes are not lost.
                MsgHandler compiledEvent, tmpEvent;
                compiledEvent = CompiledEvent;
                do
                {
                    tmpEvent = compiledEvent;
                    MsgHandler newEvent = (MsgHandler)Delegate.Remove(tmpEvent, value);
                    compiledEvent = System.Threading.Interlocked.CompareExchange(ref CompiledEvent, newEvent, tmpEvent);
                } while (compiledEvent != tmpEvent);
            }
        }
        protected override string Header
        {
            get
            {
                // Opens the namespace without closing it; Footer supplies the matching brace, and
                // ThisNamespace must already be set, which BuildCode does before reading this.
                StringBuilder builder = new StringBuilder();
                builder.AppendLine("using System;");
                builder.AppendLine("using System.Text;");
                builder.AppendLine("using Kernel;");
                builder.AppendLine("using Kernel.Tag;");
                builder.AppendLine("using System.Linq;");
                builder.AppendLine(string.Format("namespace {0}{{",ThisNamespace));
                return builder.ToString();
            }
        }
        protected override string Footer
        {
            get
            {
                return "}";
            }
        }
        protected override string BuildCode(string name, List<ILogicalUnit> errorUnits)
        {
            // Set before Header is read, since Header embeds ThisNamespace.
            ThisNamespace = "WPFSCADA.FunctionLibrary";
            _baseFilename = "WPFSCADA.FunctionLibrary." + _name;
            // Cleared so that the line indexes refer only to the text produced by this build.
            _startLines.Clear();
            StringBuilder sb = new StringBuilder();
            sb.Append(Header);
            sb.AppendLine(string.Format("public static class {0}{{", name));
            // Counts the header and class lines so that the first unit is recorded at one past
            // them.
            int linesCount = GetLineCount(sb.ToString());
            for (int i = 0; i < _units.Count; i++)
            {
                try
                {
                    if (errorUnits == null || !errorUnits.Contains(_units[i]))
                    {
                        // Added before SourceCode is read, because reading it may throw.
                        _startLines.Add(linesCount + 1);
                        try
                        {
                            string LogicalUnitString = _units[i].SourceCode;
                            // Advances past the unit's lines plus one, so the next start entry is
                            // offset from this one.
                            linesCount += GetLineCount(LogicalUnitString) + 1;
                            sb.AppendLine(LogicalUnitString);
                        }
                        catch (Exception)
                        {
                            // If the failure came before linesCount advanced, the start line just
                            // added is still ahead of it and is removed, keeping one entry per
                            // unit actually emitted; the exception then goes to the handlers
                            // below.
                            if (linesCount < _startLines[_startLines.Count - 1])
                            {
                                _startLines.RemoveAt(_startLines.Count - 1);
                            }
                            throw;
                        }
                    }
                    else
                    {
                        // Units known to be faulty contribute DefaultCode and get no start-line
                        // entry.
                        sb.AppendLine(_units[i].DefaultCode);
                    }
                }
                catch (ExprException e)
                {
                    // The unit is marked and logged, and the loop goes on with the next unit.
                    AddErrorUnit(_units[i], e.Line, e.Message, this);
                    Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(e, name, new ScriptEditorReference(e.Line)));
                }
                catch (SourceCodeException ex)
                {
                    AddErrorUnit(_units[i], ex.GetLine(), ex.Message, this);
                    Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(ex, name, new ScriptEditorReference(ex.GetLine())));
                }
                catch (Exception ex)
                {
                    AddErrorUnit(_units[i], -1, ex.Message, this);
                    Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(StringTable.BuildCode_Exception, ex, name));
                    // Only unexpected exceptions are added to the caller's list, and only when a
                    // list was passed.
                    if (errorUnits != null)
                    {
                        errorUnits.Add(_units[i]);
                    }
                }                                
            }

            // Closes the static class; Footer then closes the namespace.
            sb.AppendLine("}");
            sb.AppendLine(Footer);
            if (CompiledEvent != null)
            {
                CompiledEvent(this);
            }
            return sb.ToString();
        }

        public override bool Compile(bool addServiceSignature = true)
        {
            IList<string> _functions = new List<string>();
            CSharpCodeProvider codeProvider = new CSharpCodeProvider();
            CompilerParameters parameters = new CompilerParameters();
            parameters.GenerateInMemory = true;
            foreach (string item in _imps)
            {
                parameters.ReferencedAssemblies.Add(item);
            }
            // "Tmp" becomes the class name when no name is set.
            string code = BuildCode(_name ?? "Tmp", null);
            CompilerResults results = codeProvider.CompileAssemblyFromSource(parameters, code);
            // Changed after the first compile, so that every later compile in this method writes
            // to CompilerFile.
            parameters.GenerateInMemory = false;
            parameters.OutputAssembly = CompilerFile;
            if (results.Errors.Count == 0)
            {
                if (_name != null)
                {
                    codeProvider.CompileAssemblyFromSource(parameters, code);
                }
                return true;
            }
            if (results.Errors.HasErrors)
            {
                foreach (CompilerError error in results.Errors)
                {
                    // Only the first CS0103 error (undefined name) triggers the stub retry; the
                    // break below stops after that one attempt.
                    if (error.ErrorNumber.CompareTo("CS0103") != 0) { continue; }
                    int lastBrace = code.LastIndexOf("}");
                    // The last brace closes the namespace, so the one before it closes the class;
                    // the stubs are inserted inside the class.
                    lastBrace = code.Substring(0, lastBrace).LastIndexOf("}");
                    string servicePath = Paths.ServicePath;
                    GetDocuments(servicePath, _functions);
                    string asmNamespace = "";
                    for (int i = 0; i < _functions.Count; i++)
                    {
                        // Skips the name matching the first unit's FunctionName,
                        // case-insensitively, to avoid a duplicate definition; this needs Units[0]
                        // to exist and to be a LogicalUnit.
                        if (((LogicalUnit)Units[0]).FunctionName.ToUpper().CompareTo(_functions[i].ToUpper()) == 0)
                        {
                            continue;
                        }
                        asmNamespace = asmNamespace + "public static void " + _functions[i] + "() {return;}\n\n";
                    }
                    // Re-closes the class and the namespace that the substring cut off.
                    code = code.Substring(0, lastBrace) + asmNamespace + "}\r\n}\n";
                    results = codeProvider.CompileAssemblyFromSource(parameters, code);
                    if (results.Errors.Count == 0)
                    {
                        return true;
                    }
                    break;
                }
            }
            // Maps each compiler error to its unit by line, with each unit listed only once.
            List<ILogicalUnit> errorList = new List<ILogicalUnit>();
            foreach (CompilerError compilerError in results.Errors)
            {
                AddError(compilerError.Line, compilerError.ErrorText, this);
                ILogicalUnit oLogicalUnit = FindUnitByLine(compilerError.Line);
                if (!errorList.Contains(oLogicalUnit))
                {
                    errorList.Add(oLogicalUnit);
                }
            }
            if (_name != null)
            {
                // Rebuilds with the failing units replaced by DefaultCode and writes the result to
                // CompilerFile; the method still returns false whatever this compile yields.
                code = BuildCode(_name, errorList);
                results = codeProvider.CompileAssemblyFromSource(parameters, code);
            }
            return false;
        }
    }
}
