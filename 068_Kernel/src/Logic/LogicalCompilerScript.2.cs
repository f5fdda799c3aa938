/*
 * Compiles generated script logic into an in-memory assembly with Roslyn and reports any compile
 * errors against the logic units that produced them. Compile builds the source with BuildCode and
 * cuts off its last two closing braces. It appends a stub method for each service document, adds
 * any .NET control sources, and emits the assembly, optionally writing it to CompilerFile. On
 * failure it maps each diagnostic back to a unit and a unit-relative line, keeping the diagnostic
 * ids and quoted names for LogErrors to translate. CompileTemplate follows the same build path,
 * then loads the emitted assembly and hands one created instance to units that have no compiled
 * object yet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq ;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using ConfigSuite.Internationalization ;
using ConfigSuite.ProjectSettings ;
using Kernel.AppClient ;
using Kernel.Helpers;
using Kernel.Messages ;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp ;
using Microsoft.CodeAnalysis.Emit;
using Microsoft.Win32;
using ConfigSuite.RuntimeConfiguration;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Logic
{
    public class LogicalCompilerScript : LogicalCompiler
    {
        #region Atributos

        /// <summary>
        /// Set to true in Compile as soon as BuildCode returns, even when unit errors then stop the
        /// compile; nothing shown resets it.
        /// </summary>
        private bool _codeBuilded;
        /// <summary>
        /// Extra control sources; only the values are used, and each Compile or CompileTemplate
        /// call adds all of them to AdditionalSourceCode.
        /// </summary>
        private readonly Dictionary<string, string> _netControlsSourceCode;
        
        #endregion

        #region Propiedades

        public Dictionary<string, string> NetControlsSourceCode
        {
            get
            {
                return _netControlsSourceCode;
            }
        }

        public bool CodeBuilded
        {
            get
            {
                return _codeBuilded;
            }
        }

        #endregion

        #region Metodos

        public LogicalCompilerScript()
        {
            _netControlsSourceCode = new Dictionary<string, string>();
        }

        protected override void AddError(int line, string error, ILogicalCompiler compiler)
        {
            // An error whose line maps to a unit is recorded against that unit; otherwise it is
            // logged at once under this compiler's Name and recorded with line -1.
            ILogicalUnit unit = this.FindUnitByLine(line);
            
            if(unit != null)
            {
                int trueLine = GetUnitErrorLine(line);

                line = line - trueLine - this.GetUpdateRegisteredEventsCount(line - trueLine, unit.ParsedCode) - (unit.FunctionHeader.Split('\n').Length - 1) + 1 ;
                AddErrorUnit(unit, line, error, compiler);

                return;
            }

            MessageData messageData = new MessageData(error, this.Name ?? "");

            Logger.Log(LogLevel.MessageSeverity.Error, messageData);
            AddErrorUnit(null, -1, error, compiler);
        }

        protected override void LogErrors()
        {
            // Nothing is logged while the application is being validated or when error logging is
            // turned off.
            if(ValidatingApplication || !this._canLogErrors) return;

            MessageData message;
            string translatedError;
            int line;
            string item3;
            string methodName;

            foreach(ICompilationError compilationError in _errors)
            {
                line = compilationError.Line;

                // Errors with no unit point the script editor at the raw line, using this
                // compiler's name.
                if(compilationError.Unit == null)
                {
                    Logger.Log( LogLevel.MessageSeverity.Error, new MessageData( compilationError.Error, this._name, new ScriptGraphicEditorReference( this._name, line, "" ) ) );
                    continue;
                }

                methodName = "";
                // Only the graphic unit and expression kinds carry a parent object name; for any
                // other unit, methodName stays empty.
                if(compilationError.Unit is GLogicalExpr || compilationError.Unit is GLogicalUnit || compilationError.Unit is GLogicalExprItem || compilationError.Unit is GLogicalUnitItem)
                {
                    methodName = ((GLogicalUnit)compilationError.Unit).ParentObjectName ?? "";
                }

                // A unit whose parent name starts with "UOChild_" is skipped, and logging goes on
                // with the next error.
                if(methodName.StartsWith("UOChild_"))
                {
                    continue;
                }

                if(ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    // The runtime label joins compiler and function names, for example
                    // "Main_OnClick", or uses only the function name when the compiler name is
                    // empty.
                    item3 = (!(compilationError.Compiler.Name == "") ? string.Concat(compilationError.Compiler.Name, "_", compilationError.Unit.FunctionName) : compilationError.Unit.FunctionName);

                    message = new MessageData(string.Format(StringTable.Runtime_CompileErrors, compilationError.Error, item3), item3, new RuntimeReference() { Source = RuntimeSource.Graphics });
                }
                else
                {
                    // Uses the collected diagnostic ids and quoted names to get a readable
                    // message; the raw error text is used when the translation comes back empty.
                    translatedError = TranslateError(_errorList, compilationError, matches);

                    // Trigger compilers point to the events editor; the others point to the script
                    // graphic editor at the unit's method and line.
                    if(compilationError.Compiler.EditorType == "Trigger")
                    {
                        message = new MessageData(string.Format(StringTable.GeneralValidation_Error, (!string.IsNullOrEmpty(translatedError) ? translatedError : compilationError.Error), methodName, compilationError.Unit.FunctionName), (!(compilationError.Compiler.Name == "") ? compilationError.Compiler.Name : compilationError.Unit.FunctionName), null, Path, new EventsEditorReference() );
                    }
                    else
                    {
                        message = new MessageData(string.Format(StringTable.GeneralValidation_Error, (!string.IsNullOrEmpty(translatedError) ? translatedError : compilationError.Error), methodName, compilationError.Unit.FunctionName), (!(compilationError.Compiler.Name == "") ? compilationError.Compiler.Name : compilationError.Unit.FunctionName), null, Path, new ScriptGraphicEditorReference(methodName, line, compilationError.Unit.FunctionName ));
                    }
                }

                Logger.Log(LogLevel.MessageSeverity.Error, message);
            }
        }

        public override bool Compile(bool addServicesSignatures = true) //Aca se compila el CS
        {
            string servicesCode;
            string tempSource;
            string sourceCode;
            List<string> functions;
            List<string> sourceCodes;
            int index;
            bool succeed = false;

            int line;
            ILogicalUnit errorUnit;
            List<ILogicalUnit> errorUnits;
            EmitResult emitResult = null;

            try
            {
                // Clears the errors of the last run so they are not reported again.
                Errors.Clear();

                functions = new List<string>();

                // BuildCode fills errorUnits with units that failed to build; if any did, their
                // messages are logged and the method returns false without compiling.
                sourceCode = BuildCode(this._name ?? "Tmp", errorUnits = new List<ILogicalUnit>());
                _codeBuilded = true;

                if(errorUnits != null && errorUnits.Count > 0)
                {
                    foreach(ILogicalUnit unit in errorUnits)
                    {
                        Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(unit.ErrorMessage, unit.FunctionName));
                    }

                    return false;
                }

                tempSource = sourceCode;
                // Two LastIndexOf calls find the second-to-last "}" in the source. If the source
                // has fewer than two braces, Substring throws and the catch below returns false.
                index = tempSource.LastIndexOf("}");
                tempSource = tempSource.Substring(0, index);

                index = tempSource.LastIndexOf("}");

                // Fills functions with the service names found under the service path; each name
                // becomes a stub method.
                GetDocuments(Paths.ServicePath, functions);

                //Build function calls
                servicesCode = "";
                
                for(int i = 0;i < functions.Count;i++)
                {
                    // When Units is empty, no stubs are built at all.
                    if(Units.Count <= 0)
                    {
                        continue;
                    }

                    // No stub is made for a service whose name matches the first unit's function
                    // name, ignoring case. This avoids declaring that method twice.
                    if(((LogicalUnit)Units[0]).FunctionName.ToUpper().CompareTo(functions[i].ToUpper()) == 0)
                    {
                        continue;
                    }

                    // For a service "Report" this adds a public void Report(ILogicalUnit sender)
                    // method that forwards the name to RunServiceClient.
                    servicesCode += "public void " + functions[i] + "(ILogicalUnit sender) {Kernel.AppClient.RunServiceClientHelper.RunServiceClient(\"" + functions[i] + "\");}\n\n";
                }

                tempSource = sourceCode;
                // Drops the last two closing braces and everything after the second-to-last one.
                // The stubs then go inside the class, and the appended "}\r\n}\n" closes the class
                // and namespace again.
                tempSource = tempSource.Substring(0, index);

                tempSource = tempSource + servicesCode + "}\r\n}\n";

                sourceCode = ParseServiceLine(tempSource);

                if(_netControlsSourceCode.Count > 0)
                {
                    foreach(KeyValuePair<string, string> keyValuePair in _netControlsSourceCode)
                    {
                        AdditionalSourceCode.Add(keyValuePair.Value);
                    }
                }

                // The main generated source goes last, after the additional sources.
                sourceCodes = new List<string>(AdditionalSourceCode);
                sourceCodes.Add(sourceCode);

                _ = Thread.CurrentThread.CurrentUICulture;

                string tmpPath = CompilerFile + ".temp";

                // The lock serializes deleting the temp file, emitting and writing CompilerFile
                // among callers that share locker.
                lock(locker)
                {
                    if(File.Exists(tmpPath))
                    {
                        File.Delete(tmpPath);
                    }

                    using(var dllook = new MemoryStream())
                    {
                        FileStream fs;

                        // Emits into memory first, so CompilerFile is only written when
                        // GenerateDll is set.
                        emitResult = ((CSharpCompilation)GenerateCode(sourceCodes)).Emit(dllook);

                        if( GenerateDll )
                        {
                            // File.Create truncates any existing file before the assembly is
                            // written. The stream is only closed when no
                            // exception is thrown.
                            dllook.WriteTo(fs = File.Create(CompilerFile));
                            fs.Flush();
                            fs.Close();
                        }
                    }
                }

                if(emitResult != null)
                {
                    if (emitResult.Success)
                    {
                        LogWarnings();
                        succeed = true;
                    }
                    else
                    {
                        // Keeps only real errors and warnings raised to errors; plain warnings are
                        // left to LogWarnings.
                        Diagnostic[] errors = emitResult.Diagnostics.Where( diagnostic => ( diagnostic.IsWarningAsError || diagnostic.Severity == DiagnosticSeverity.Error ) ).ToArray();
                        foreach(Diagnostic diagnostic in errors)
                        {
                            line = GetLine(diagnostic);
                            GetLineCharacter(diagnostic);

                            errorUnit = FindUnitByLine(line);

                            if(matches == null)
                            {
                                matches = new List<string[]>();
                            }

                            // Collects the quoted identifiers in the message with their quotes,
                            // for example "'foo'" from "The name 'foo' does not exist". The
                            // entries line up with _errorList by index for TranslateError.
                            matches.Add(Regex.Matches(diagnostic.GetMessage(), "'[a-zA-Z_0-9]+'").OfType<Match>().Select(m => m.Value).ToArray());

                            if(this._errorList == null)
                            {
                                this._errorList = new List<string>();
                            }

                            this._errorList.Add(diagnostic.Id);

                            // The first diagnostic of each unit goes through AddError, and later
                            // ones in the same unit are added to _allErrors with the same line
                            // remapping. After the first diagnostic with no unit, any further ones
                            // without a unit are dropped.
                            if(!errorUnits.Contains(errorUnit))
                            {
                                AddError(line, diagnostic.GetMessage(), this);
                                errorUnits.Add(errorUnit);
                            }
                            else if(errorUnit != null)
                            {
                                int unitLine = GetUnitErrorLine(line);

                                line = line - unitLine - this.GetUpdateRegisteredEventsCount(line - unitLine, errorUnit.ParsedCode) - (errorUnit.FunctionHeader.Split('\n').Length - 1)  + 1;

                                _allErrors.Add(new CompilationError(errorUnit, line, diagnostic.GetMessage(), this));
                            }
                        }

                        // Errors are logged only after every diagnostic has been mapped.
                        LogErrors();
                        LogWarnings();
                    }
                }

                if(File.Exists(tmpPath))
                {
                    File.Delete(tmpPath);
                }

                if(errorUnits != null)
                {
                    errorUnits.Clear();
                    errorUnits = null;
                }

                // Resetting _errorList and matches to null makes the next compile start collecting
                // from empty lists.
                if(this._errorList != null)
                {
                    this._errorList.Clear();
                    this._errorList = null;
                }

                if(matches != null)
                {
                    matches.Clear();
                    matches = null;
                }

                if(functions != null)
                {
                    functions.Clear();
                    functions = null;
                }

                return succeed;
            }
            catch(Exception ex)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex);
                return false;
            }
        }

        public override bool CompileTemplate(List<ILogicalUnit> units)
        {
            bool result = true;
            bool succeed = false;

            // Unlike Compile, errors that BuildCode reports in errorUnits do not stop this method.
            Errors.Clear();

            IList<string> functions = new List<string>();
            string servicesCode;
            List<ILogicalUnit> errorUnits = new List<ILogicalUnit>();
            string sourceCode = BuildCode(this._name ?? "Tmp", errorUnits);
            
            string tempSource = sourceCode;
            int index = tempSource.LastIndexOf("}");

            tempSource = tempSource.Substring(0, index);

            // Same brace trimming as in Compile; here a missing brace throws to the caller, since
            // there is no catch.
            index = tempSource.LastIndexOf("}");

            var spltorg = Paths.ServicePath;
            
            GetDocuments(spltorg, functions);

            servicesCode = "";
            //Build function calls
            for(int i = 0;i < Enumerable.Count(functions);i++)
            {
                // Like Compile, no stub is made when the Units list is empty.
                if(Units.Count <= 0 || ((LogicalUnit)Units[0]).FunctionName.ToUpper().CompareTo(functions[i].ToUpper()) == 0)
                {
                    continue;
                }

                servicesCode += "public void " + functions[i] + "(ILogicalUnit sender) {Kernel.AppClient.RunServiceClientHelper.RunServiceClient(\"" + functions[i] + "\");}\n\n";
            }

            tempSource = sourceCode;
            tempSource = tempSource.Substring(0, index);
            tempSource = tempSource + servicesCode + "}\r\n}\n";

            sourceCode = ParseServiceLine(tempSource);

            if(_netControlsSourceCode.Count > 0)
            {
                foreach(KeyValuePair<string, string> keyValuePair in _netControlsSourceCode)
                {
                    AdditionalSourceCode.Add(keyValuePair.Value);
                }
            }

            List<string> sourceCodes = new List<string>(AdditionalSourceCode);
            sourceCodes.Add(sourceCode);

            _ = Thread.CurrentThread.CurrentUICulture;
            
            string tmpPath = CompilerFile + ".temp";
            // Copies an existing CompilerFile to the .temp path, which is deleted again once the
            // emit is done.
            if(File.Exists(CompilerFile))
            {
                if(File.Exists(tmpPath))
                {
                    File.Delete(tmpPath);
                }

                File.Copy(CompilerFile, tmpPath);
            }

            lock(locker)
            {
                using(MemoryStream dll = new MemoryStream())
                {
                    EmitResult tempResult;

                    try
                    {
                        // Only the main generated source is passed to GenerateCode here, not the
                        // sourceCodes list.
                        tempResult = ((CSharpCompilation)GenerateCode(sourceCode)).Emit(dll);

                        if(tempResult != null && tempResult.Success)
                        {
                            // result is never changed from true, so a successful emit always sets
                            // succeed to true.
                            succeed = succeed | result;
                            // Loads the emitted bytes and creates "SmartView.CustomLogic." plus
                            // Name, ignoring case; a null instance leaves every unit unchanged.
                            var ht = Assembly.Load(dll.ToArray()).CreateInstance("SmartView.CustomLogic." + this.Name, true);

                            if(ht != null)
                            {
                                foreach(ILogicalUnit logicalUnit in units)
                                {
                                    // Every unit without a compiled object gets the same instance,
                                    // and units that already have one keep it.
                                    if(logicalUnit.CompiledObject == null)
                                    {
                                        logicalUnit.CompiledObject = ht;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // On a failed emit only a runtime message is logged, and the method
                            // returns false.
                            string message = String.Format(StringTable.Compile_Template_Error, this.Name);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Graphics, message);
                        }
                    }
                    finally
                    {
                        if(dll != null)
                        {
                            dll.Dispose();
                        }
                    }
                }
            }

            if(File.Exists(tmpPath))
            {
            File.Delete(tmpPath);
            }

            if(errorUnits != null)
            {
                errorUnits.Clear();
                errorUnits = null;
            }

            if(functions != null)
            {
                functions.Clear();
                functions = null;
            }
            return succeed;
        }

        #endregion
    }
}
