/*
 * Unpacks a downloaded demo project archive while a non-modal progress window is shown, then
 * records the extracted project as the current design path and starts the suite on it.
 * DemoDownloadDialog holds the shared state: the owning window, the archive base path, the
 * extraction directory, the expected project file and the dialog window. ShowProgress fills the
 * dialog on the UI thread. ExtractArchive then unzips and, through the dispatcher, either reports
 * the error or runs LoadProjectAndLaunch. DesingPaths records a project's path, name, version and
 * timestamp, and PathFilter matches such records by full path.
 */
using ConfigSuite.Configuration;
using ConfigSuite.ProjectSettings;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using Kernel.Helpers;
using ConfigSuite.Internationalization;
using Microsoft.Win32;
using WPFHelpers;
using System.IO.Compression;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Launcher
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds a target record so that IsSamePath can act as a predicate. Matching compares only
        /// CompletePath, with ordinal case-sensitive equality, so the same file written with
        /// different casing or separators counts as a different path.
        /// </summary>
        private sealed class PathFilter
        {
            public DesingPaths targetPath;

            internal bool IsSamePath(DesingPaths item)
            {
                return item.CompletePath == targetPath.CompletePath;
            }
        }

        private sealed class DemoDownloadDialog
        {
            public MainWindow Owner;
            public string ArchiveBasePath;
            public string ExtractDirectory;
            public string TargetFilePath;
            public Window DialogWindow;

            internal void ShowProgress()
            {
                // Dispatcher.Invoke runs BuildDialogContent synchronously on the owner's UI
                // thread, so a worker thread can call this and still wait until the dialog is
                // shown.
                Owner.Dispatcher.Invoke(new Action(BuildDialogContent));
            }

            internal void BuildDialogContent()
            {
                DialogWindow.Height = 130;
                DialogWindow.Width = 650;

                TextBlock message = new TextBlock()
                {
                    Width = 610,
                    Margin = new Thickness(0, 0, 0, 10),
                    Text = StringTable.DemoDownloading,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                    FontSize = 12
                };

                StackPanel panel = new StackPanel()
                {
                    Orientation = Orientation.Vertical,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center
                };

                // The bar is indeterminate because extraction reports no progress, so it only
                // signals that work is going on.
                ProgressBar progress = new ProgressBar()
                {
                    IsIndeterminate = true,
                    Height = 20,
                    Width = 610
                };

                panel.Children.Add(message);
                panel.Children.Add(progress);

                DialogWindow.Content = panel;
                // Show rather than ShowDialog, so this call returns and extraction can start while
                // the dialog stays open.
                DialogWindow.Show();
                Window showDialogContent = DialogWindow;
                if ((object)showDialogContent != null)
                    showDialogContent.Focus();
            }

            /// <summary>
            /// DialogWindow, ArchiveBasePath, ExtractDirectory and TargetFilePath must be set
            /// before this runs. Every UI access goes through the dispatcher, while the unzip
            /// itself runs on the calling thread.
            /// </summary>
            internal void ExtractArchive()
            {
                Owner.Dispatcher.Invoke(new Action(FocusDialog));
                try
                {
                    // Overwrites files already in ExtractDirectory. The archive path is
                    // ArchiveBasePath plus ".zip". On an extraction error the partly extracted
                    // project is removed, the error is shown and the launch step does not run.
                    ZipFile.ExtractToDirectory(ArchiveBasePath + ".zip", ExtractDirectory, true);
                }
                catch (Exception ex)
                {
                    // Any failure during cleanup is swallowed so that the error message below is
                    // still shown.
                    try
                    {
                        string projectFolder = Path.GetDirectoryName(TargetFilePath);
                        // The trailing separator stops a plain prefix match from passing for a
                        // sibling folder. With ExtractDirectory C:\Demo the root becomes C:\Demo\,
                        // so C:\Demos\x is rejected, while C:\Demo\Project passes and is deleted
                        // recursively. In any other case only the target file itself is removed.
                        string extractRoot = Path.GetFullPath(ExtractDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        if (!string.IsNullOrEmpty(projectFolder) && Path.GetFullPath(projectFolder).StartsWith(extractRoot, StringComparison.OrdinalIgnoreCase) && Directory.Exists(projectFolder))
                            Directory.Delete(projectFolder, true);
                        else if (File.Exists(TargetFilePath))
                            File.Delete(TargetFilePath);
                    }
                    catch
                    {
                    }
                    Owner.Dispatcher.Invoke(new Action(() =>
                    {
                        if ((object)DialogWindow != null)
                            DialogWindow.Close();
                        System.Windows.MessageBox.Show(ex.Message, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    }));
                    return;
                }
                // Reached only after a successful extraction.
                Owner.Dispatcher.Invoke(new Action(LoadProjectAndLaunch));
            }

            internal void FocusDialog()
            {
                Window dialog = DialogWindow;
                if ((object)dialog != null)
                    dialog.Focus();
            }

            internal void LoadProjectAndLaunch()
            {
                // Nothing happens when no dialog was attached.
                if ((object)DialogWindow == null)
                    return;

                // Blocks the UI thread for 100 ms before the dialog closes.
                Thread.Sleep(100);
                DialogWindow.Close();

                if (File.Exists(TargetFilePath))
                {
                    Owner.UpdateAppSettings("LastDownloadedDemo", "QUAMELIN_SmartViewDemo4.1.2.1");
                    Owner.UpdateAppSettings("LastProject", "");
                }

                // Launching continues only when the configured LastProject is empty and no project
                // setting is loaded. Otherwise the demo is extracted but not opened.
                if (!string.IsNullOrEmpty(Config.GetConfigurationValue("LastProject")))
                    return;
                if ((object)ProjectSettingsHandler.CurrentProjectSetting != null)
                    return;

                // The version is read from the extracted file, and the last-write time is stored
                // as text in the current culture's date format.
                DesingPaths designPath = new DesingPaths(TargetFilePath, "QUAMELIN_SmartViewDemo", Owner.ReadPhiSuiteVersion(TargetFilePath), File.GetLastWriteTime(TargetFilePath).ToString());
                Owner.runtimePath = designPath;
                Owner.actualPath = designPath;
                // The same record serves as both runtime and actual path, and it is added to the
                // recent list and the grid is refreshed before the launch.
                Owner.AddRecentPath(Owner.actualPath);
                Owner.RefreshRecentList(Owner.Datagrid_Desing);

                // The path is wrapped in quotes so that a path with spaces reaches Suite.exe as
                // one argument. If the executable is missing or the path is empty, an error box
                // appears instead.
                if (File.Exists(Paths.AppendInstallPath("Suite.exe")) && Owner.actualPath.CompletePath != "")
                    System.Diagnostics.Process.Start(Paths.AppendInstallPath("Suite.exe"), "\"" + Owner.actualPath.CompletePath + "\"");
                else
                    System.Windows.MessageBox.Show(StringTable.Launcher_Error_Message_Runtime, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
    /// <summary>
    /// Mutable record of a design project. The parameterless constructor sets path and name to
    /// empty strings and leaves Version and LastUpdate null.
    /// </summary>
    public class DesingPaths
    {
        #region "Fields"
        private string completePath;
        private string pathName;
        private string version;
        private string lastUpdate;
        #endregion
        #region "Constructor"
        public DesingPaths()
        {
            this.CompletePath = "";
            this.PathName = "";
        }
        public DesingPaths(string completePath, string pathName, string version, string lastUpdate)
        {
            this.CompletePath = completePath;
            this.PathName = pathName;
            this.Version = version;
            this.LastUpdate = lastUpdate;
        }
        /// <summary>
        /// Copies CompletePath and PathName only, so Version and LastUpdate of the new record stay
        /// null.
        /// </summary>
        public DesingPaths(DesingPaths obj)
        {
            this.CompletePath = obj.CompletePath;
            this.PathName = obj.PathName;
        }
        #endregion
        #region "Properties"
        public string CompletePath
        {
            get { return completePath; }
            set { completePath = value; }
        }
        public string PathName
        {
            get { return pathName; }
            set { pathName = value; }
        }
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public string LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }
        #endregion
    }
}
