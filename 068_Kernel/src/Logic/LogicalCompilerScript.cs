/*
 * Turns the logical units into generated C# source, compiles it, and reports compiler errors
 * against each unit's own lines. Compile builds the code with BuildCode and adds a wrapper method
 * for each service found under the services folder. It adds the NetControlsSourceCode texts, emits
 * under locker, can write the DLL, and on failure maps each diagnostic back to a unit and line.
 * CompileTemplate builds code the same way but loads the emitted assembly in memory and hands the
 * created instance to the units. Compile fills the shared fields _errorList and matches before
 * LogErrors reads them, and only clears them afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Emit;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;

namespace Kernel.Logic
{
    public class LogicalCompilerScript : LogicalCompiler
    {
        /// <summary>
        /// Set to true as soon as BuildCode returns in Compile, even if Compile then stops on unit
        /// errors; nothing shown sets it back to false.
        /// </summary>
        private bool _codeBuilded;
        /// <summary>
        /// Every value is appended to AdditionalSourceCode on each Compile or CompileTemplate call.
        /// </summary>
        private Dictionary<string, string> _netControlsSourceCode = new Dictionary<string, string>();

        public Dictionary<string, string> NetControlsSourceCode
        {
            get { return _netControlsSourceCode; }
        }

        public bool CodeBuilded
        {
            get { return _codeBuilded; }
        }

        #region Overrides

        protected override void AddError(int line, string error, ILogicalCompiler compiler)
        {
            // Finds the unit whose generated code covers this line. When no unit covers it, the
            // error is logged at once and recorded with line -1.
            ILogicalUnit unit = FindUnitByLine(line);

            if (unit == null)
            {
                MessageData message = new MessageData(error, Name, FullName, null, null);
                Logger.Log(LogLevel.MessageSeverity.Error, message);
                AddErrorUnit(null, -1, error, compiler);
                return;
            }

            int extra_lines = GetUnitErrorLine(line);

            int init_ln = line - extra_lines - GetUpdateRegisteredEventsCount(line - extra_lines, unit.ParsedCode) - (unit.FunctionHeader.Split('\n').Length - 1) + 1;
            AddErrorUnit(unit, init_ln, error, compiler);
        }

        protected override void LogErrors()
        {
            // Nothing is logged while the application is being validated or when _canLogErrors is
            // false.
            if (ValidatingApplication) return;
            if (!_canLogErrors) return;

            int line = 0;
            foreach (ICompilationError error in _errors)
            {
                line = error.Line;
                MessageData message = null;

                if (error.Unit == null)
                {
                    message = new MessageData(error.Error, Name, FullName, null, null, new ScriptGraphicEditorReference(Name, line, "", null, string.Equals(Extension, "tplt", StringComparison.OrdinalIgnoreCase)));
                    Logger.Log(LogLevel.MessageSeverity.Error, message);
                    continue;
                }

                string parentName = "";
                // The parent object name is read only for these four unit kinds; for any other
                // unit it stays empty, so the child check below does not apply.
                if (error.Unit is GLogicalExpr || error.Unit is GLogicalUnit || error.Unit is GLogicalExprItem || error.Unit is GLogicalUnitItem)
                {
                    if (((GLogicalUnit)error.Unit).ParentObjectName != null)
                    {
                        parentName = ((GLogicalUnit)error.Unit).ParentObjectName;
                    }
                }

                // Errors from child objects are skipped; later errors in the list are still
                // logged.
                if (parentName.StartsWith("UOChild_"))
                {
                    continue;
                }

                // At runtime the message names the field as compiler name plus function name. For
                // example, compiler "Pump" and function "OnClick" give "Pump_OnClick"; an empty
                // compiler name leaves just the function name.
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    string sField;
                    if (error.Compiler.Name == "")
                    {
                        sField = error.Unit.FunctionName;
                    }
                    else
                    {
                        sField = error.Compiler.Name + "_" + error.Unit.FunctionName;
                    }

                    message = new MessageData(string.Format(StringTable.Runtime_CompileErrors, error.Error, sField), sField, new RuntimeReference
                    {
                        Source = RuntimeSource.Graphics
                    });
                }
                else
                {
                    // TranslateError receives the diagnostic ids and quoted identifiers that
                    // Compile gathered; when it returns null or empty, the raw compiler text is
                    // used instead.
                    string translatedError = TranslateError(_errorList, error, matches);

                    string error_value = string.Format(StringTable.GeneralValidation_Error,
                        !string.IsNullOrEmpty(translatedError) ? translatedError : error.Error,
                        parentName,
                        error.Unit.FunctionName);

                    string valueMsg;
                    if (error.Compiler.Name == "")
                    {
                        valueMsg = error.Unit.FunctionName;
                    }
                    else
                    {
                        valueMsg = error.Compiler.Name;
                    }

                    string varValue;
                    if (error.Compiler.Name == "")
                    {
                        varValue = null;
                    }
                    else
                    {
                        varValue = error.Compiler.FullName;
                    }

                    EditorReference editorRef;
                    // Trigger compilers point the message at the events editor; all others point
                    // at the script editor, with a flag set when the compiler's extension is
                    // "tplt" in any letter case.
                    if (error.Compiler.EditorType == "Trigger")
                    {
                        editorRef = new EventsEditorReference();
                    }
                    else
                    {
                        editorRef = new ScriptGraphicEditorReference(parentName, line, error.Unit.FunctionName, null, string.Equals(error.Compiler.Extension, "tplt", StringComparison.OrdinalIgnoreCase));
                    }

                    message = new MessageData(error_value, valueMsg, varValue, null, Path, editorRef);
                }

                Logger.Log(LogLevel.MessageSeverity.Error, message);
            }
        }

        #endregion

        #region Compile single code

        /// <summary>
        /// Returns true only when the emit succeeds. Any exception is logged and gives false, and
        /// in that case the cleanup of the working lists at the end is skipped.
        /// </summary>
        public override bool Compile(bool addServicesSignatures = true)
        {
            IList<string> services = null;
            List<ILogicalUnit> logicalUnits = null;

            try
            {
                bool res = false;
                Errors.Clear();

                services = new List<string>();
                logicalUnits = new List<ILogicalUnit>();

                // BuildCode puts into logicalUnits the units it could not build; each one's
                // ErrorMessage is logged and compilation stops before anything is emitted.
                string code = BuildCode(_name == null ? "Tmp" : _name, logicalUnits);
                _codeBuilded = true;

                if (logicalUnits != null && logicalUnits.Count > 0)
                {
                    foreach (ILogicalUnit unit in logicalUnits)
                    {
                        Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(unit.ErrorMessage, unit.FunctionName));
                    }
                    return false;
                }

                string variables = "";
                string itinaliase = code;
                // indexItinaliase ends up at the second-to-last "}" of the code. Cutting there
                // lets the service wrappers go before the last two closing braces, which are then
                // written back. With no "}" in the code, Substring throws and the catch returns
                // false.
                int lastBrace = itinaliase.LastIndexOf("}");
                itinaliase = itinaliase.Substring(0, lastBrace);
                int indexItinaliase = itinaliase.LastIndexOf("}");
                string strServicesFolder = Paths.ServicePath;
                GetDocuments(strServicesFolder, services);
                for (int idText = 0; idText < services.Count; idText++)
                {
                    // With no units, no wrappers are made. A service whose name matches the first
                    // unit's function name, ignoring case, is skipped: services "Alarm" and
                    // "Report" with first function "alarm" yield only a Report wrapper.
                    if (Units.Count > 0 && Units[0].FunctionName.ToUpper().CompareTo(services[idText].ToUpper()) != 0)
                    {
                        variables = variables + "public void " + services[idText] + "(ILogicalUnit sender) {Kernel.AppClient.RunServiceClientHelper.RunServiceClient(\"" + services[idText] + "\");}\n\n";
                    }
                }
                itinaliase = code;
                itinaliase = itinaliase.Substring(0, indexItinaliase);
                itinaliase = itinaliase + variables + "}\r\n}\n";
                code = ParseServiceLine(itinaliase);

                if (NetControlsSourceCode.Count > 0)
                {
                    foreach (KeyValuePair<string, string> par in NetControlsSourceCode)
                    {
                        AdditionalSourceCode.Add(par.Value);
                    }
                }

                string tempFile = CompilerFile + ".temp";
                EmitResult operation;

                // Holding locker covers both the temp file delete and the emit, so concurrent
                // compiles using the same lock do not overlap.
                lock (locker)
                {
                    if (File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }

                    using (MemoryStream peStream = new MemoryStream())
                    {
                        // The copy keeps the generated code out of AdditionalSourceCode and
                        // compiles it after all additional sources.
                        List<string> CodeToCompiler = new List<string>(AdditionalSourceCode);
                        CodeToCompiler.Add(code);

                        operation = GenerateCode(CodeToCompiler).Emit(peStream);

                        // The emitted bytes are written to CompilerFile, and then the manifest is
                        // refreshed from that file.
                        if (GenerateDll)
                        {
                            Stream outStream = File.Create(CompilerFile);
                            peStream.WriteTo(outStream);
                            outStream.Flush();
                            outStream.Close();
                            RefreshManifestAfterCompilerOutput(CompilerFile);
                        }
                    }
                }

                if (operation != null)
                {
                    if (operation.Success)
                    {
                        LogWarnings();
                        res = true;
                    }
                    else
                    {
                        // Only errors and warnings treated as errors are mapped; plain warnings
                        // are left to LogWarnings.
                        foreach (Diagnostic diag in operation.Diagnostics.Where(diagnostic => diagnostic.IsWarningAsError || diagnostic.Severity == DiagnosticSeverity.Error))
                        {
                            int fileLine = GetLine(diag);
                            GetLineCharacter(diag);

                            ILogicalUnit unit = FindUnitByLine(fileLine);

                            if (matches == null)
                            {
                                matches = new List<string[]>();
                            }
                            // The quoted identifiers in the message, such as 'Foo', are stored at
                            // the same index as the diagnostic id added to _errorList just below,
                            // so the two lists stay parallel.
                            matches.Add(Regex.Matches(diag.GetMessage(), "'[a-zA-Z_0-9]+'").OfType<Match>().Select(m => m.Value).ToArray());

                            if (_errorList == null)
                            {
                                _errorList = new List<string>();
                            }
                            _errorList.Add(diag.Id);

                            // The first diagnostic for a unit goes through AddError, and the unit
                            // is then remembered. Later diagnostics for that unit go straight into
                            // _allErrors with the same line mapping. A second diagnostic with no
                            // owning unit is dropped.
                            if (!logicalUnits.Contains(unit))
                            {
                                AddError(fileLine, diag.GetMessage(), this);
                                logicalUnits.Add(unit);
                            }
                            else if (unit != null)
                            {
                                int lineSource = GetUnitErrorLine(fileLine);
                                fileLine = fileLine - lineSource - GetUpdateRegisteredEventsCount(fileLine - lineSource, unit.ParsedCode) - (unit.FunctionHeader.Split('\n').Length - 1) + 1;
                                _allErrors.Add(new CompilationError(unit, fileLine, diag.GetMessage(), this));
                            }
                        }

                        LogErrors();
                        LogWarnings();
                    }
                }

                // The per-call lists are cleared only after LogErrors has used _errorList and
                // matches, so the next compile starts with empty ones.
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }

                if (logicalUnits != null)
                {
                    logicalUnits.Clear();
                    logicalUnits = null;
                }

                if (_errorList != null)
                {
                    _errorList.Clear();
                    _errorList = null;
                }

                if (matches != null)
                {
                    matches.Clear();
                    matches = null;
                }

                if (services != null)
                {
                    services.Clear();
                    services = null;
                }

                return res;
            }
            catch (Exception exc)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, exc);
                return false;
            }
        }
        #endregion

        #region Compile Template

        /// <summary>
        /// No exception handling here, so a failure in building, file copying or loading goes to
        /// the caller.
        /// </summary>
        public override bool CompileTemplate(List<ILogicalUnit> units)
        {
            bool result = false;

            Errors.Clear();
            IList<string> serviceNames = new List<string>();
            List<ILogicalUnit> _LogicalUnits = new List<ILogicalUnit>();

            // The units BuildCode reports as failed are not checked before emitting, unlike in
            // Compile.
            string str = BuildCode(_name == null ? "Tmp" : _name, _LogicalUnits);
            string parseStr = str;
            var strLastIndex = str.LastIndexOf("}");
            parseStr = parseStr.Substring(0, strLastIndex);
            strLastIndex = parseStr.LastIndexOf("}");

            string serviceFolder = Paths.ServicePath;
            GetDocuments(serviceFolder, serviceNames);
            string funcServices = "";

            for (int i = 0; i < serviceNames.Count; i++)
            {
                if (Units.Count > 0 && Units[0].FunctionName.ToUpper().CompareTo(serviceNames[i].ToUpper()) != 0)
                {
                    funcServices = funcServices + "public void " + serviceNames[i] + "(ILogicalUnit sender) {Kernel.AppClient.RunServiceClientHelper.RunServiceClient(\"" + serviceNames[i] + "\");}\n\n";
                }
            }

            parseStr = str;
            parseStr = parseStr.Substring(0, strLastIndex);
            parseStr = parseStr + funcServices + "}\r\n}\n";
            // The same service wrappers as in Compile are inserted before the last two closing
            // braces.
            str = ParseServiceLine(parseStr);

            if (NetControlsSourceCode.Count > 0)
            {
                foreach (KeyValuePair<string, string> par in NetControlsSourceCode)
                {
                    AdditionalSourceCode.Add(par.Value);
                }
            }

            string tempFile = CompilerFile + ".temp";

            // The existing compiler output is copied to the temp file before emitting, and the
            // copy is deleted after the lock is released.
            if (File.Exists(CompilerFile))
            {
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
                File.Copy(CompilerFile, tempFile);
            }

            lock (locker)
            {
                using (MemoryStream outputStream = new MemoryStream())
                {
                    // Only the generated code is passed to GenerateCode here; the texts added to
                    // AdditionalSourceCode above are not part of this call.
                    EmitResult res = GenerateCode(str).Emit(outputStream);

                    if (res != null && res.Success)
                    {
                        result = true;

                        // The assembly is loaded from the emitted bytes, and the type
                        // SmartView.CustomLogic plus Name is created, ignoring case. If creation
                        // returns null, result is still true but no unit receives an object.
                        Assembly assemb = Assembly.Load(outputStream.ToArray());
                        var obj = assemb.CreateInstance("SmartView.CustomLogic." + this.Name, true);

                        if (obj != null)
                        {
                            foreach (ILogicalUnit Unit in units)
                            {
                                // Units that already hold a compiled object keep it; only those
                                // with null share the new instance.
                                if (Unit.CompiledObject == null)
                                {
                                    Unit.CompiledObject = obj;
                                }
                            }
                        }
                    }
                    else
                    {
                        // On failure only a single template error naming this compiler is logged;
                        // no per-unit diagnostics are produced.
                        string message = string.Format(StringTable.Compile_Template_Error, Name);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Graphics, message);
                    }
                }
            }

            if (File.Exists(tempFile))
            {
                File.Delete(tempFile);
            }
            if (_LogicalUnits != null)
            {
                _LogicalUnits.Clear();
                _LogicalUnits = null;
            }

            if (serviceNames != null)
            {
                serviceNames.Clear();
                serviceNames = null;
            }
            return result;
        }
        #endregion
    }
}
