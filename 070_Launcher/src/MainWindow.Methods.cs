/*
 * Partial MainWindow members that open a bundled demo project, keep the recent-project list and
 * its saved setting, write a Windows startup script that launches the runtime, and read a version
 * value from project files. Start_Demo and the grid selection handlers set the shared actualPath
 * and runtimePath fields; CreateStartupScript later uses runtimePath. Project files may be
 * encrypted or plain XML, so version reading tries decryption first and falls back to the raw
 * text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

using ConfigSuite.Internationalization;
using ConfigSuite.Security;
using Microsoft.Win32;
using WPFHelpers.Dialogs;
using WPFHelpers.Utils;
using Paths = Kernel.Helpers.Paths;

namespace Launcher
{ 
    public partial class MainWindow
    {
        /// <summary>
        /// Either unpacks the demo archive or opens the already unpacked demo project in Suite.exe,
        /// never both in one call.
        /// </summary>
        public void Start_Demo()
        {
            DemoDownloadDialog demoDialog = new();
            demoDialog.Owner = this;
            demoDialog.ArchiveBasePath = Path.Combine(Directory.GetCurrentDirectory(), "QUAMELIN_SmartViewDemo4.1.2.1");
            demoDialog.ExtractDirectory = Paths.FormPath(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "QUAMELIN SmartView");
            string Demo_Project_Path = Paths.FormPath(demoDialog.ExtractDirectory, "QUAMELIN_SmartViewDemo4.1.2.1");
            demoDialog.TargetFilePath = Paths.FormPath(Demo_Project_Path, "QUAMELIN_SmartViewDemo.prj");

            // Extraction runs only when the zip is present and the target folder is absent.
            // Progress and extraction run as two independent background tasks, and the method
            // returns without opening anything, so a later call is needed to open the project.
            if (File.Exists(demoDialog.ArchiveBasePath + ".zip") && !Directory.Exists(Demo_Project_Path))
            {
                demoDialog.DialogWindow = new Window()
                {
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Title = "QUAMELIN_SmartViewDemo4.1.2.1"
                };

                Task.Run(() => demoDialog.ShowProgress());
                Task.Run(() => demoDialog.ExtractArchive());
                return;
            }

            // With no archive to unpack and no project file, the method returns without any
            // message.
            if (!File.Exists(demoDialog.TargetFilePath))
                return;

            // The same DesingPaths instance becomes both the design and the runtime selection, so
            // the startup script will also target the demo.
            DesingPaths desingPaths = new(demoDialog.TargetFilePath, "QUAMELIN_SmartViewDemo", ReadPhiSuiteVersion(demoDialog.TargetFilePath), File.GetLastWriteTime(demoDialog.TargetFilePath).ToString());
            runtimePath = desingPaths;
            actualPath = desingPaths;

            AddRecentPath(actualPath);
            RefreshRecentList(Datagrid_Desing);

            // The error box appears when Suite.exe is missing or the project path is empty.
            if (File.Exists(Paths.AppendInstallPath("Suite.exe")) && actualPath.CompletePath != "")
            {
                _ = Process.Start(Paths.AppendInstallPath("Suite.exe"), "\"" + actualPath.CompletePath + "\"");
                return;
            }
            MessageBox.Show(StringTable.Launcher_Error_Message_Runtime, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Cancelling the FileOk event keeps the save dialog open so the user can pick another
        /// name.
        /// </summary>
        private void OnSaveFileDialogFileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (sender is SaveFileDialog dialog)
                {
                    string fileName = Paths.GetNameFromPath(dialog.FileName);

                    // Only the file name part is checked against the pattern, not the folder.
                    if (!Kernel.Helpers.RegularExpressions.ValidPathSintax.IsMatch(fileName))
                    {
                        _ = CustomMessageBox.Show(Application.Current.MainWindow, string.Format(StringTable.Invalid_DocumentName_Text, fileName), StringTable.Invalid_DocumentName, MessageBoxButton.OK, MessageBoxImage.Error);

                        e.Cancel = true;
                    }
                }
            }
            catch (PathTooLongException)
            {
                _ = CustomMessageBox.Show(Application.Current.MainWindow, StringTable.SaveFile_PathTooLong, StringTable.SaveFile_InvalidDirectory_Caption);

                e.Cancel = true;
            }
        }
        /// <summary>
        /// Stores the recent list as one comma-separated setting, walking from the last entry to
        /// the first; for entries A, B, C the saved value is "C,B,A". A null list leaves the
        /// setting unchanged, while an empty list saves an empty string.
        /// </summary>
        private void SaveRecentItems()
        {
            string paths = "";
            string sep = "";
            if (listPaths != null)
            {
                for (int i = listPaths.Count - 1; i >= 0; i--)
                {
                    DesingPaths dirPath = listPaths[i];
                    // No comma is added before the first non-empty text, so the value never starts
                    // with a separator.
                    sep = string.IsNullOrEmpty(paths) ? "" : ",";
                    paths += sep + dirPath.CompletePath;
                }
                UpdateAppSettings("RecentItems", paths);
            }
        }
        private void OnStartupButtonClick(object sender, RoutedEventArgs e)
        {
            CreateStartupScript();
        }
        private void CreateStartupScript()
        {
            // Does nothing until a runtime project has been chosen.
            if (runtimePath != null && !string.IsNullOrEmpty(runtimePath.CompletePath))
            {
                string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "QUAMELIN_SmartView_Runtime.bat");
                // An existing script is replaced only after the user answers Yes.
                if (File.Exists(filePath))
                {
                    if (CustomMessageBox.Show(StringTable.Launcher_AddOnWindowsStartup_Overwrite,
                        StringTable.Question, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        return;
                    }

                    File.Delete(filePath);
                }

                string PhiSuite_Runtime = Path.Combine(Paths.InstallPath, "Runtime.exe");

                string c = runtimePath.CompletePath;

                using FileStream fileStream = new(filePath, FileMode.Create, FileAccess.Write);
                using StreamWriter writer = new(fileStream);
                writer.WriteLine("@echo off");
                // Net session fails without administrator rights; in that case the script
                // relaunches itself elevated through PowerShell and the non-elevated copy exits.
                writer.WriteLine("Net session >nul 2>&1 || (PowerShell start -verb runas '%~0' &exit /b)");
                // Percent signs are doubled so the batch interpreter does not treat them as
                // variable references.
                writer.WriteLine(string.Format("start \"\" \"{0}\" \"{1}\"", PhiSuite_Runtime.Replace("%", "%%"), c.Replace("%", "%%")));
            }
        }
        private void OnShortcutButtonClick(object sender, RoutedEventArgs e)
        {
            // The button's Tag carries the row's DesingPaths, which supplies the shortcut target
            // and name.
            if (sender is Button boton && boton.Tag is DesingPaths t)
            {
                FileHelper.CreateShortcut(t.CompletePath, t.PathName);
            }
        }
        private void OnDesingSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Datagrid_Desing.SelectedItem != null)
            {
                // Selecting a design row replaces the project that Start_Demo and other actions
                // use and shows its name in the search box.
                actualPath = (DesingPaths)Datagrid_Desing.SelectedItem;
                Textbox_Search.Text = ((DesingPaths)Datagrid_Desing.SelectedItem).PathName;
            }
        }
        private void OnRuntimeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Datagrid_Runtime.SelectedItem != null)
            {
                // Selecting a runtime row sets the project that CreateStartupScript writes into
                // the startup script.
                runtimePath = (DesingPaths)Datagrid_Runtime.SelectedItem;
                Textbox_Search2.Text = ((DesingPaths)Datagrid_Runtime.SelectedItem).PathName;
            }
        }
        /// <summary>
        /// Returns the text of the first version element, or an empty string when the file is
        /// missing, is not valid XML, or has no such element.
        /// </summary>
        private string ReadPhiSuiteVersion(string filePath)
        {
            string result = "";
            if (!File.Exists(filePath))
            {
                return result;
            }
            try
            {
                string content = File.ReadAllText(filePath, Encoding.UTF8);

                string value;
                try
                {
                    // Plain XML files make decryption throw, and the raw text is then parsed
                    // as-is.
                    value = PermissionConfig._crypt.Decrypt(content);
                }
                catch
                {
                    value = content;
                }

                XmlDocument document = new();
                document.LoadXml(value);

                XmlNodeList xmlNodeList = document.GetElementsByTagName("PhiSuiteVersion");
                if (xmlNodeList.Count > 0)
                {
                    result = xmlNodeList[0].InnerText;
                }
            }
            catch
            {
            }
            return result;
        }
    }
}
