/*
 * Builds the assembly reference list that a C#-to-JavaScript logic compiler compiles against.
 * CreateLogicalLibraryCompiler makes a compiler named "CsToJs" and passes it to
 * CreateCompilerHelper, which clears and refills its ImportList. The list gets runtime and
 * WinForms/WPF assemblies, assemblies from the install folder and the three SharpKit assemblies.
 * It then adds optional entries that depend on project settings, on files found on disk and on
 * whether the program runs as a remote viewer.
 */
namespace WPFHelpers.Compilers
{
    using System.Collections.Generic;
    using System.Reflection;
    using Kernel.Logic;
    using ConfigSuite;
    using System;
    using System.Linq;

    using ConfigSuite.ProjectSettings;
    using ConfigSuite.RuntimeConfiguration;

    /// <summary>
    /// Factory for CSharp to Javascript conversions.
    /// </summary>
    public class LogicalCsToJsFactory : LogicalFactory
    {
        /// <summary>
        /// Create a compiler for C# to JavaScript conversions.
        /// </summary>
        /// <returns>The instance of the compiler.</returns>
        public ILogicalCompiler CreateLogicalLibraryCompiler()
        {
            // The name is set before CreateCompilerHelper runs, so the compiler is fully set up
            // once it is returned.
            var result = new LogicalCompiler
                { Name = "CsToJs" };
            // The helper fills ImportList on this same instance and returns it, so its return
            // value is not needed here.
            this.CreateCompilerHelper(result);
            return result;
        }

        /// <summary>
        /// Rebuilds lc.ImportList from scratch each call, so calling it twice gives the same list
        /// rather than a doubled one, and returns the same lc passed in.
        /// </summary>
        public override ILogicalCompiler CreateCompilerHelper(ILogicalCompiler lc)
        {
            List<string> importList = lc.ImportList;
            // The lock is taken on the list object itself, so only callers that lock on that same
            // list instance wait for each other while it is cleared and refilled.
            lock (importList)
            {
                // The runtime directory is found from the folder of the assembly that holds
                // GCSettings, so the framework references match the runtime this process is using.
                string frameworkPath = System.IO.Path
                    .GetDirectoryName(typeof(System.Runtime.GCSettings).GetTypeInfo().Assembly.Location);
                // WinForms and WPF assemblies are looked up next to System.Windows.Forms, which
                // can be a different folder from the core runtime.
                string winPath = System.IO.Path
                    .GetDirectoryName(typeof(System.Windows.Forms.Control).GetTypeInfo().Assembly.Location);
                // The SharpKit assemblies come from a subfolder of the install path, not from the
                // runtime folders.
                string htmlBin =
                    System.IO.Path.Combine(Kernel.Helpers.Paths.InstallPath, "SharpKit\\Assemblies\\v4.0\\");

                // Clearing first drops any references left from an earlier call before the fixed
                // entries are added without duplicate checks.
                lc.ImportList.Clear();
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(winPath, "System.Windows.Forms.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(winPath, "PresentationFramework.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.Net.NameResolution.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.Runtime.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "mscorlib.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.Core.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.Data.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.Diagnostics.Process.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.ComponentModel.Primitives.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.Collections.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.Linq.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.IO.FileSystem.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.Linq.Expressions.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "Microsoft.CSharp.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.Net.Primitives.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.Net.Sockets.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.ObjectModel.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(frameworkPath, "System.Net.NameResolution.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("Npgsql.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("ServiceCommonTypes.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("Kernel.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("Graphics.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("Editors.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("SVFunctionLibrary.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("ConfigSuite.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("WPFHelpers.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("LanguageEditor.dll"));
                lc.ImportList.Add(Kernel.Helpers.Paths.AppendInstallPath("System.Data.SqlClient.dll"));

                // The numerics assembly is referenced only when the project setting asks for it,
                // and it is added once even if already present.
                if (ProjectSettingsHandler.UseNumericDll)
                {
                    if (!lc.ImportList.Contains(Kernel.Helpers.Paths.DotNumericsPath))
                    {
                        lc.ImportList.Add(Kernel.Helpers.Paths.DotNumericsPath);
                    }
                }

                // These three SharpKit assemblies are always appended after the optional numerics
                // entry.
                lc.ImportList.Add(System.IO.Path.Combine(htmlBin, "SharpKit.JavaScript.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(htmlBin, "SharpKit.Html.dll"));
                lc.ImportList.Add(System.IO.Path.Combine(htmlBin, "SharpKit.jQuery.dll"));

                // The custom logic service assembly is referenced only if the file exists under
                // the service path.
                string file =
                    System.IO.Path.Combine(Kernel.Helpers.Paths.ServicePath, "SmartView.CustomLogic.Service.dll");
                if (System.IO.File.Exists(file))
                {
                    if (!lc.ImportList.Contains(file))
                    {
                        lc.ImportList.Add(file);
                    }
                }

                string serviceDir;
                // A remote viewer looks for the user function assembly in the remote function
                // library folder, while other runs use the local function library folder.
                if (Program.IsRemoteViewer)
                {
                    serviceDir = Kernel.Helpers.Paths.RemoteFunctionLibraryPath;
                }
                else
                {
                    serviceDir = Kernel.Helpers.Paths.FunctionLibraryPath;
                }

                string serviceUserFunctionFile =
                    System.IO.Path.Combine(serviceDir, "SmartView.CustomLogic.UserFunction.dll");
                // Existence is checked through Paths.Exists rather than File.Exists, and the file
                // is added only if it is not already listed.
                if (Kernel.Helpers.Paths.Exists(serviceUserFunctionFile))
                {
                    if (!lc.ImportList.Contains(serviceUserFunctionFile))
                    {
                        lc.ImportList.Add(serviceUserFunctionFile);
                    }
                }

                // Every script reference key from the project settings is appended unless an equal
                // string is already in the list.
                foreach (var item in ProjectSettingsHandler.ScriptReferences.Keys)
                {
                    if (!lc.ImportList.Contains(item))
                    {
                        lc.ImportList.Add(item);
                    }
                }
            }

            // The same compiler instance is returned, now holding the rebuilt import list.
            return lc;
        }
    }
}
