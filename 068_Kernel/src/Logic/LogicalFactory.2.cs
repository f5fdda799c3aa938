/*
 * Builds the logic objects (expressions and units, in plain and parent-named "G" forms) and the
 * compilers that turn them into code, with no state shared between calls. CreateCompiler and
 * CreateCompilerScript set GenerateDll on a new compiler and pass it to CreateCompilerHelper.
 * CreateCompilerHelper locks the compiler's import list, empties it and refills it with runtime
 * assemblies, install-folder assemblies, one platform-specific editor library, optional numeric
 * and user-function libraries, and the project's script references. The WithParameters methods
 * parse a comma-separated "type name" list into pairs before calling SetParams. Dispose only sets
 * a flag.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ConfigSuite;
using ConfigSuite.ProjectSettings;

namespace Kernel.Logic
{
    /// <summary>
    /// Logical Factory
    /// </summary>
    public class LogicalFactory : IDisposable
    {
        /// <summary>
        /// Имеет ли место быть вызов <see langword="Dispose" />
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Создание ILogicalExpr
        /// </summary>
        public ILogicalExpr CreateExpr()
        {
#pragma warning disable CS0618 // Тип или член устарел
            return (ILogicalExpr)new LogicalExpr();
#pragma warning restore CS0618 // Тип или член устарел
        }

        /// <summary>
        /// Создание ILogicalExpr (ccli)
        /// </summary>
        public ILogicalExpr CreateGExpr(string parentObjectName)
        {
#pragma warning disable CS0618 // Тип или член устарел
            // The given parent object name goes straight to the GLogicalExpr constructor.
            return (ILogicalExpr)new GLogicalExpr(parentObjectName);
#pragma warning restore CS0618 // Тип или член устарел
        }

        /// <summary>
        /// Создание ILogicalExpr
        /// </summary>
        public ILogicalExpr CreateExpr(string serviceName, bool isGuid = true)
        {
            // Both branches pass the same serviceName with a literal matching isGuid, so the
            // result is the same as passing isGuid directly; a caller that omits it gets true.
            return isGuid
#pragma warning disable CS0618 // Тип или член устарел
                ? (ILogicalExpr)new LogicalExpr(serviceName, true)
                : (ILogicalExpr)new LogicalExpr(serviceName, false);
#pragma warning restore CS0618 // Тип или член устарел
        }

        /// <summary>
        /// Создание ILogicalUnit
        /// </summary>
        public virtual ILogicalUnit CreateUnit()
        {
#pragma warning disable CS0618 // Тип или член устарел
            // Virtual, so a derived factory can return its own unit type from this overload and
            // the other virtual Create methods.
            return (ILogicalUnit)new LogicalUnit();
#pragma warning restore CS0618 // Тип или член устарел
        }

        /// <summary>
        /// Создание ILogicalUnit (ccli)
        /// </summary>
        public virtual ILogicalUnit CreateGUnit(string parentObjectName)
        {
#pragma warning disable CS0618 // Тип или член устарел
            return (ILogicalUnit)new GLogicalUnit(parentObjectName);
#pragma warning restore CS0618 // Тип или член устарел
        }

        /// <summary>
        /// Создание ILogicalUnit
        /// </summary>
        public ILogicalUnit CreateRbsUnit(string logicName, bool isGuid)
        {
            // Unlike CreateUnit, isGuid has no default here and the result needs no cast.
            return new RbsLogicalUnit(logicName, isGuid);
        }

        /// <summary>
        /// Создание ILogicalUnit
        /// </summary>
        public virtual ILogicalUnit CreateUnit(string serviceName, bool isGuid = true)
        {
            // As in CreateExpr(string, bool), both branches amount to passing isGuid through
            // unchanged.
            return isGuid
#pragma warning disable CS0618 // Тип или член устарел
                ? (ILogicalUnit)new LogicalUnit(serviceName, true)
                : (ILogicalUnit)new LogicalUnit(serviceName, isGuid);
#pragma warning restore CS0618 // Тип или член устарел
        }

        /// <summary>
        /// Создание ILogicalUnit (ccli)
        /// </summary>
        public virtual ILogicalUnit CreateGUnit(string parentObjectName, string serviceName, bool isGuid = true)
        {
            // Same pattern with the parent object name passed first; isGuid only picks which
            // identical call runs.
            return isGuid
#pragma warning disable CS0618 // Тип или член устарел
                ? (ILogicalUnit)new GLogicalUnit(parentObjectName, serviceName, true)
                : (ILogicalUnit)new GLogicalUnit(parentObjectName, serviceName, isGuid);
#pragma warning restore CS0618 // Тип или член устарел
        }

        /// <summary>
        /// Создание ILogicalUnitItem
        /// </summary>
        public ILogicalUnit CreateUnitWithoutFunctionHeader()
        {
            // Creates the script-rewrite unit, the type that the method name says has no function
            // header.
            return (ILogicalUnit)new LogicalUnitScriptRewrite();
        }

        /// <summary>
        /// Создание ILogicalUnitItem с именем
        /// </summary>
        public ILogicalUnit CreateUnitWithoutFunctionHeader(string serviceName)
        {
            // Named variant of the header-less unit; the service name goes straight to the
            // constructor.
            return new LogicalUnitScriptRewrite(serviceName);
        }

        /// <summary>
        /// Создание ILogicalCompiler
        /// </summary>
        public ILogicalCompiler CreateCompiler([System.Runtime.InteropServices.Optional][DefaultParameterValue(true)] bool generateDll)
        {
            // The initializer sets GenerateDll before CreateCompilerHelper runs. The Optional and
            // DefaultParameterValue attributes act like "= true", so callers may omit the
            // argument.
            return CreateCompilerHelper((ILogicalCompiler)new LogicalCompiler()
            {
                GenerateDll = generateDll
            });
        }

        /// <summary>
        /// Создание ILogicalCompiler для скриптов
        /// </summary>
        public ILogicalCompiler CreateCompilerScript([System.Runtime.InteropServices.Optional][DefaultParameterValue(true)] bool generateDll)
        {
            // Same as CreateCompiler but builds a LogicalCompilerScript; both share the
            // import-list setup in CreateCompilerHelper.
            return CreateCompilerHelper((ILogicalCompiler)new LogicalCompilerScript()
            {
                GenerateDll = generateDll
            });
        }

        /// <summary>
        /// Хелпер для создания ILogicalCompiler  
        /// </summary>
        public virtual ILogicalCompiler CreateCompilerHelper(ILogicalCompiler lc)
        {
            // Monitor.Enter with a ref flag sets lockTaken only when the lock is really acquired,
            // so the finally block never exits a lock it did not enter, as a lock statement would.
            var lockTaken = false;
            string str;
            // The list is read once into a local so the exact object that was entered is the one
            // exited, even if the ImportList property later returned another instance.
            object importList = lc.ImportList;
            try
            {
                Monitor.Enter(importList, ref lockTaken);
                RuntimeEnvironment.GetRuntimeDirectory();
                // Folder of the assembly that defines GCSettings; the framework DLL names below
                // are resolved against it through lc.TryGetDll.
                string directoryName = Path.GetDirectoryName(typeof(GCSettings).GetTypeInfo().Assembly.Location);
                // Clearing first rebuilds the list from scratch, so calling the helper again on
                // the same compiler does not stack old entries.
                lc.ImportList.Clear();

                // Entries from here through the SqlClient line are added without a Contains check;
                // only the later optional entries are deduplicated.
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.Net.NameResolution.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.Runtime.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "mscorlib.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.Core.dll"));
                // Non-framework libraries such as this one come from the install folder via
                // AppendInstallPath, not from the runtime folder.
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("Npgsql.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.Data.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.Data.Common.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("ServiceCommonTypes.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.Diagnostics.Process.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.ComponentModel.Primitives.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.Collections.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.Linq.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.IO.FileSystem.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.Net.Primitives.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.Net.NameResolution.dll"));
                lc.ImportList.Add(lc.TryGetDll(directoryName, "System.Net.Sockets.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("Kernel.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("SVFunctionLibrary.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("ConfigSuite.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("WPFHelpers.dll"));

                // Windows adds the Windows Forms assembly and LanguageEditor.dll, Linux adds
                // LanguageEditorLnx.dll, and any other OS adds neither.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    // Windows Forms may live in a different framework folder from the core
                    // runtime, so its own folder is looked up.
                    str = LogicalFactory.GetAssemblyFolder();
                    lc.ImportList.Add(lc.TryGetDll(str, "System.Windows.Forms.dll"));
                    lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("LanguageEditor.dll"));
                }
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("LanguageEditorLnx.dll"));
                }

                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("System.Data.SqlClient.dll"));
                // The numeric library is added only when the project setting enables it and its
                // path is not already listed.
                if (ProjectSettingsHandler.UseNumericDll
                    && !lc.ImportList.Contains(Kernel.Helpers.Paths.DotNumericsPath))
                    lc.ImportList.Add(Kernel.Helpers.Paths.DotNumericsPath);

                // A remote viewer takes the user-function library from the remote path, every
                // other program from the local one.
                var runtimePath = RuntimeConfiguration.Program.IsRemoteViewer
                                      ? Kernel.Helpers.Paths.RemoteFunctionLibraryPath
                                      : Kernel.Helpers.Paths.FunctionLibraryPath;
                var x = Path.Combine(runtimePath, "SmartView.CustomLogic.UserFunction.dll");
                // The user-function DLL is optional: it is skipped when Paths.Exists reports it
                // missing or it is already in the list.
                if (Kernel.Helpers.Paths.Exists(x) && !lc.ImportList.Contains(x))
                    lc.ImportList.Add(x);

                // Only the keys of ScriptReferences are used, each as a reference path, and each
                // is added at most once.
                foreach (var key in ProjectSettingsHandler.ScriptReferences.Keys)
                {
                    var v = key;
                    if (!lc.ImportList.Contains(v))
                        lc.ImportList.Add(v);
                }
            }
            finally
            {
                // If anything above throws, the lock is still released, the list stays partly
                // filled and the exception reaches the caller.
                if (lockTaken)
                    Monitor.Exit(importList);
            }
            // Returns the same compiler instance it was given, now with its import list filled.
            return lc;
        }

        /// <summary>
        /// Folder of the assembly that defines Control, which holds System.Windows.Forms.dll; it is
        /// used only on Windows.
        /// </summary>
        private static string GetAssemblyFolder()
        {
            return Path.GetDirectoryName(typeof(Control).GetTypeInfo().Assembly.Location);
        }

        /// <summary>
        /// Тип компилируемого класса
        /// </summary>
        public static Type CompilerType => typeof(LogicalCompiler);

        /// <summary>
        /// Создание ILogicalUnitItem c параметрами
        /// </summary>
        public ILogicalUnit CreateUnitWithParameters(string serviceName, string parameters)
        {
#pragma warning disable CS0618 // Тип или член устарел
            // The service name is the only constructor argument. Worked example: "(int a, string
            // b)" splits on commas into "(int a" and " string b)", which trim to "int a" and
            // "string b", so ParametersTypes receives int, a, string, b. A null parameters string
            // throws at Split.
            GLogicalUnitItem gLogicalUnitItem = new GLogicalUnitItem(serviceName);
            foreach (string parameter in parameters.Split(','))
            {
                // ParametersTypes therefore holds two entries per parameter, type then name. An
                // empty part, as from empty brackets or an empty parameter string, is skipped; any
                // other part with no space makes the [1] index below throw
                // IndexOutOfRangeException. Extra spaces between the type and the name also
                // shift the split.
                if (parameter.Trim(' ', '(', ')').Length == 0)
                    continue;
                // The trimmed part is split again on each line: word [0] is added as the type and
                // word [1] as the name. Any third word is dropped, so "ref int a" adds "ref" and
                // "int".
                gLogicalUnitItem.ParametersTypes.Add(parameter.Trim(' ', '(', ')').Split(' ')[0]);
                gLogicalUnitItem.ParametersTypes.Add(parameter.Trim(' ', '(', ')').Split(' ')[1]);
            }
            // SetParams runs only after every pair is in ParametersTypes, so it sees the complete
            // list.
            gLogicalUnitItem.SetParams();
#pragma warning restore CS0618 // Тип или член устарел
            return gLogicalUnitItem;
        }

        /// <summary>
        /// Создание ILogicalUnitItem c параметрами (ccli)
        /// </summary>
        public ILogicalUnit CreateGUnitWithParameters(string parentObjectName, string parameters)
        {
#pragma warning disable CS0618 // Тип или член устарел
            // The same one-argument GLogicalUnitItem constructor as in CreateUnitWithParameters,
            // but it receives the parent object name where that method passes the service name.
            GLogicalUnitItem gLogicalUnitItem = new GLogicalUnitItem(parentObjectName);
            // Same "type name" parsing as CreateUnitWithParameters; an empty part is skipped, any
            // other parameter part without a space throws.
            foreach (string parameter in parameters.Split(','))
            {
                if (parameter.Trim(' ', '(', ')').Length == 0)
                    continue;
                gLogicalUnitItem.ParametersTypes.Add(parameter.Trim(' ', '(', ')').Split(' ')[0]);
                gLogicalUnitItem.ParametersTypes.Add(parameter.Trim(' ', '(', ')').Split(' ')[1]);
            }
            gLogicalUnitItem.SetParams();
#pragma warning restore CS0618 // Тип или член устарел
            return gLogicalUnitItem;
        }

        /// <summary>
        /// Создание ILogicalUnitItem c параметрами (ccli)
        /// </summary>
        public ILogicalUnit CreateGUnitWithParameters(string parentObjectName, string serviceName, string parameters)
        {
#pragma warning disable CS0618 // Тип или член устарел
            // The two-argument constructor takes both the parent object name and the service name.
            // The parsing and the SetParams call match the other two WithParameters methods.
            GLogicalUnitItem gLogicalUnitItem = new GLogicalUnitItem(parentObjectName, serviceName);
            // Same "type name" parsing as CreateUnitWithParameters; an empty part is skipped, any
            // other parameter part without a space throws.
            foreach (string parameter in parameters.Split(','))
            {
                if (parameter.Trim(' ', '(', ')').Length == 0)
                    continue;
                gLogicalUnitItem.ParametersTypes.Add(parameter.Trim(' ', '(', ')').Split(' ')[0]);
                gLogicalUnitItem.ParametersTypes.Add(parameter.Trim(' ', '(', ')').Split(' ')[1]);
            }
            gLogicalUnitItem.SetParams();
#pragma warning restore CS0618 // Тип или член устарел
            return gLogicalUnitItem;
        }

        /// <summary>
        /// Создание ILogicalExpr (ccli)
        /// </summary>
        public ILogicalExpr CreateGExprItem(string parentObjectName)
        {
#pragma warning disable CS0618 // Тип или член устарел
            // The parent object name is the only constructor argument.
            return (ILogicalExpr)new GLogicalExprItem(parentObjectName);
#pragma warning restore CS0618 // Тип или член устарел
        }

        /// <summary>
        /// Создание ILogicalExpr (ccli)
        /// </summary>
        public ILogicalExpr CreateGExprItem(string parentObjectName, string serviceName)
        {
#pragma warning disable CS0618 // Тип или член устарел
            // The parent object name and the service name are passed in that order.
            return (ILogicalExpr)new GLogicalExprItem(parentObjectName, serviceName);
#pragma warning restore CS0618 // Тип или член устарел
        }

        /// <summary>
        /// SuppressFinalize tells the runtime not to run a finalizer for this object, which matters
        /// only if a derived type adds one.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sets the flag once, so later calls return at once. The disposing argument is not read
        /// and nothing is released here. No factory method checks the flag, so the factory keeps
        /// working after Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
                return;
            this.disposed = true;
        }
    }
}
