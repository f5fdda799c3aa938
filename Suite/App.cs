/*
 * Starts the suite: if a project file is passed, it checks that the file exists, then records it
 * and loads its information, settings and tags before the main window is created. Without
 * arguments, the window opens with none of these loads done.
 */
using System;
using System.IO;
using System.Windows;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.ProjectInfo;
using Kernel.Tag;
using WPFHelpers.Dialogs;

namespace ConfigSuite
{
    /// <summary>
    /// Suite.exe. The Launcher starts it with the quoted project file; the project's settings, information and tags
    /// are loaded before the main window creates the editors.
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// WPF windows need a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            App app = new App();
            if (args.Length > 0)
            {
                if (!File.Exists(args[0]))
                {
                    // A missing project ends the program here, before Run is ever called.
                    CustomMessageBox.Show(StringTable.Runtime_Error_ProjectNotFound_Msg, StringTable.Runtime_Error_ProjectNotFound_Title);
                    return;
                }
                // This is set first, because the ProjectInfo path below is built from the
                // project's folder.
                Paths.Project = args[0];
                ProjectInfo projectInfo = new ProjectInfo();
                projectInfo.Open(Path.Combine(Path.GetDirectoryName(Paths.Project), "ProjectInfo", "ProjectInfo.proj"));
                ProjectInfo.Info = projectInfo;
                if (!ProjectSettingsHandler.initProjectSettings(Paths.Project))
                    CustomMessageBox.Show(StringTable.Error_HashDoesntMatch_DlgMsg, StringTable.Error_HashDoesntMatch_DlgTitle, MessageBoxButton.OK);
                TagManager.Init(false, false);
            }
            app.Run(new MainWindow());
        }
    }
}
