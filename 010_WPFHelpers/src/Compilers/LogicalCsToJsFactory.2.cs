/*
 * Sets up the compiler that turns C# logic into JavaScript. CreateLogicalLibraryCompiler makes a
 * new LogicalCompiler, names it, and hands it to CreateCompilerHelper. CreateCompilerHelper locks
 * the compiler's import list, clears it and refills it in a fixed order: .NET framework
 * assemblies, the application's own install-path assemblies, an optional numerics library, the
 * SharpKit assemblies, then optional service, user-function and project script references.
 */
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;using System;using System.IO;using System.Linq;using System.Collections.Generic;using System.Reflection;using System.Runtime.InteropServices;using System.Threading;
using ConfigSuite;
using ConfigSuite.RuntimeConfiguration;

namespace WPFHelpers.Compilers
{
    /// <summary>
    /// Factory subclass that overrides CreateCompilerHelper so that every compiler it prepares gets
    /// the JavaScript-specific reference set, including the SharpKit assemblies.
    /// </summary>
    public class LogicalCsToJsFactory : LogicalFactory
    {
        static private LogicalCsToJsFactory _instance;
        #region ILogicalFactory Members

        /// <summary>
        /// Erstellt den Compiler für Javascripts.
        /// </summary>
        public ILogicalCompiler                           CreateLogicalLibraryCompiler()
        {
            var compiler                = new LogicalCompiler();

            // The compiler is tagged "CsToJs" before the helper fills its reference list; the
            // helper itself does not change the name.
            compiler.Name               = "CsToJs";
            return                         CreateCompilerHelper(compiler);
        }
        
        /// <summary>
        /// Liefert System.dll-Verweise sowie CustomLogic.dll-Verweise an den Compiler.
        /// </summary>
        public override ILogicalCompiler CreateCompilerHelper(ILogicalCompiler lc)
        {
            // Folder under the install path that holds the SharpKit reference assemblies. It is
            // used only in the SharpKit block further down.
            var sys                       = Path.Combine(Paths.InstallPath,"SharpKit\\Assemblies\\v4.0\\");

            // Locking the list keeps two concurrent calls on the same compiler from interleaving
            // the clear with the adds.
            lock (lc.ImportList)
            {
                var nothing             = RuntimeEnvironment.GetRuntimeDirectory();

                // The framework folder comes from the on-disk location of the assembly that
                // defines File, so the System.* references below point at the runtime currently
                // loaded.
                var dirs                = typeof(System.IO.File).GetTypeInfo().Assembly.Location;
                var                     targetPath = Path.GetDirectoryName(dirs);
                // The desktop UI assemblies are found next to the assembly defining Window, which
                // may be a different folder from the core framework one.
                var dirs2                    = typeof(System.Windows.Window).GetTypeInfo().Assembly.Location;
                var                     targetPath2 = Path.GetDirectoryName(dirs2);

                // Clearing first means repeated calls rebuild the list instead of growing it, and
                // the Contains checks below only guard against entries added during this same
                // pass.
                lc.ImportList.Clear();

                lc.ImportList.Add(Path.Combine(targetPath, "System.dll"));
                lc.ImportList.Add(Path.Combine(targetPath2, "System.Windows.Forms.dll"));
                lc.ImportList.Add(Path.Combine(targetPath2, "PresentationFramework.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.Net.NameResolution.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.Runtime.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "mscorlib.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.Core.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.Data.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.Diagnostics.Process.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.ComponentModel.Primitives.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.Collections.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.Linq.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.IO.FileSystem.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.Linq.Expressions.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "Microsoft.CSharp.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.Net.Primitives.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.Net.Sockets.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.ObjectModel.dll"));
                lc.ImportList.Add(Path.Combine(targetPath, "System.Net.NameResolution.dll"));

                // Kernel
                lc.ImportList.Add(Paths.AppendInstallPath("Npgsql.dll"));
                lc.ImportList.Add(Paths.AppendInstallPath("ServiceCommonTypes.dll"));
                lc.ImportList.Add(Paths.AppendInstallPath("Kernel.dll"));
                lc.ImportList.Add(Paths.AppendInstallPath("Graphics.dll"));
                lc.ImportList.Add(Paths.AppendInstallPath("Editors.dll"));
                lc.ImportList.Add(Paths.AppendInstallPath("SVFunctionLibrary.dll"));
                lc.ImportList.Add(Paths.AppendInstallPath("ConfigSuite.dll"));
                lc.ImportList.Add(Paths.AppendInstallPath("WPFHelpers.dll"));
                lc.ImportList.Add(Paths.AppendInstallPath("LanguageEditor.dll"));
                lc.ImportList.Add(Paths.AppendInstallPath("System.Data.SqlClient.dll"));

                // The numerics library is referenced only when the project setting asks for it.
                if (ProjectSettings.ProjectSettingsHandler.UseNumericDll)
                    if (!lc.ImportList.Contains(Paths.DotNumericsPath))
                        lc.ImportList.Add(Paths.DotNumericsPath);

                // SharpKit
                lc.ImportList.Add(Path.Combine(sys, "SharpKit.JavaScript.dll"));
                lc.ImportList.Add(Path.Combine(sys, "SharpKit.Html.dll"));
                lc.ImportList.Add(Path.Combine(sys, "SharpKit.jQuery.dll"));

                // The service assembly is optional and is added only when the file exists in the
                // service folder.
                var servicePath         = Path.Combine(Paths.ServicePath,"SmartView.CustomLogic.Service.dll");
                if (File.Exists(servicePath))
                    if (!lc.ImportList.Contains(servicePath))
                        lc.ImportList.Add(servicePath);

                string graphicsAssemblyPath;
                // Remote viewers read user functions from a separate library folder, so the choice
                // decides which compiled user-function assembly gets referenced.
                if (Program.IsRemoteViewer)
                    graphicsAssemblyPath = Paths.RemoteFunctionLibraryPath;
                else
                    graphicsAssemblyPath = Paths.FunctionLibraryPath;
            
                var scriptDir           = Path.Combine(graphicsAssemblyPath, "SmartView.CustomLogic.UserFunction.dll");
                if (Paths.Exists(scriptDir))
                    if (!lc.ImportList.Contains(scriptDir))
                        lc.ImportList.Add(scriptDir);

                // Each project-defined script reference is appended unless an identical path
                // string is already present. A differently spelled path to the same file would
                // still be added.
                foreach (var r in ProjectSettings.ProjectSettingsHandler.ScriptReferences.Keys)
                    if (!lc.ImportList.Contains(r))
                        lc.ImportList.Add(r);
            }
            // The same compiler instance that was passed in is returned, now carrying the rebuilt
            // import list.
            return                          lc;
        }
        #endregion

    }

}
