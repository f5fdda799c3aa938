/*
 * Event handlers for the log window that write logging options into the static
 * ProjectSettingsHandler and export the listed log entries to a file. Each settings handler parses
 * or reads the control, stores the value, then invokes runtimeLoggerUpdate if it is set. Rejected
 * text is replaced with the stored value instead. SaveLogFile routes its dialog and messages
 * through Mock.notification. CloseMenu closes a context menu from a click inside it.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;
using WPFHelpers.Utils;

namespace OutputTabs
{
    public partial class LogWindow : DataGridFix, INotifyPropertyChanged
    {
        private void SaveDumpFilesChanged(object sender, EventArgs e)
        {
            if (sender is not CheckBox ch)
                return;

            bool? value = ch.IsChecked;
            // The cast needs IsChecked to be non-null, so the checkbox is expected to be
            // two-state.
            ProjectSettingsHandler.SaveDumpFiles = (bool)value;
            runtimeLoggerUpdate?.Invoke();
        }

        private void DaysToKeepDumpFilesLostFocus(object sender, RoutedEventArgs e)
        {
            // Only positive integers are accepted: "7" stores 7, while "0", "-3" or "abc" put the
            // stored value back into the box.
            if (int.TryParse(txtDaysToKeepDumpFiles.Text, out int days) && days > 0)
            {
                ProjectSettingsHandler.DaysToKeepDumpFiles = days;
                runtimeLoggerUpdate?.Invoke();
            }
            else
            {
                txtDaysToKeepDumpFiles.Text = ProjectSettingsHandler.DaysToKeepDumpFiles.ToString();
            }
        }

        private void DaysToKeepDumpFilesKeyDown(object sender, KeyEventArgs e)
        {
            int days;
            // Escape discards the edit without saving, and Enter applies the same check as losing
            // focus. Any other key leaves the text and setting alone.
            if (e.Key == Key.Escape)
            {
                days = ProjectSettingsHandler.DaysToKeepDumpFiles;
                txtDaysToKeepDumpFiles.Text = days.ToString();
            }
            else if (e.Key == Key.Enter)
            {

                if (int.TryParse(txtDaysToKeepDumpFiles.Text, out days) && days > 0)
                {
                    ProjectSettingsHandler.DaysToKeepDumpFiles = days;
                    runtimeLoggerUpdate?.Invoke();
                }
                else
                {
                    txtDaysToKeepDumpFiles.Text = ProjectSettingsHandler.DaysToKeepDumpFiles.ToString();
                }
            }
        }

        public void txtNumberOfRuntimeLogFilesToKeep_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdateNumberOfRuntimeLogFilesToKeep();
        }

        public void txtNumberOfRuntimeLogFilesToKeep_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                UpdateNumberOfRuntimeLogFilesToKeep();
            }
            else if (e.Key == Key.Escape)
            {
                // Escape discards the typed count and shows the saved one again.
                txtNumberOfRuntimeLogFilesToKeep.Text = ProjectSettingsHandler.NumberOfRuntimeLogFilesToKeep.ToString();
            }
        }

        public void SaveRuntimeLogFilesClick(object sender, RoutedEventArgs e)
        {
            if (sender is not CheckBox ch)
                return;

            bool? value = ch.IsChecked;
            ProjectSettingsHandler.SaveRuntimeLogFiles = (bool)value;
            runtimeLoggerUpdate?.Invoke();
        }

        /// <summary>
        /// Shared by the LostFocus and Enter handlers, so both paths validate the count the same
        /// way and reject zero or negative values.
        /// </summary>
        public void UpdateNumberOfRuntimeLogFilesToKeep()
        {
            if (int.TryParse(txtNumberOfRuntimeLogFilesToKeep.Text, out int days) && days > 0)
            {
                ProjectSettingsHandler.NumberOfRuntimeLogFilesToKeep = days;
                runtimeLoggerUpdate?.Invoke();
            }
            else
            {
                txtNumberOfRuntimeLogFilesToKeep.Text = ProjectSettingsHandler.NumberOfRuntimeLogFilesToKeep.ToString();
            }
        }

        private void SaveLogFile(object sender, EventArgs e)
        {
            //Ask the user for a destination file
            SaveFileDialog saveFileDlg = new();

            //some general settings
            saveFileDlg.InitialDirectory = Paths.ProjectPath;
            saveFileDlg.Filter = StringTable.FilterText;
            saveFileDlg.FileName = "Log";

            // The dialog is handed to Mock.notification, which shows it. Any result other than
            // true, including null, ends the method before a file is opened.
            Mock.notification.saveFileDlg = saveFileDlg;
            bool? result = Mock.notification.SaveFileShowDialog();
            if (result != true)
            {
                return;
            }
            try
            {
                // The StreamWriter wraps the stream returned by OpenFile, so closing the writer
                // closes the file as well.
                StreamWriter sw = new(saveFileDlg.OpenFile());
                try
                {
                    foreach (LogDataSet item in logEntries)
                    {
                        // Each entry becomes one line, formatted with StringTable.LogSave using
                        // description, severity, source and timestamp as arguments 0 to 3.
                        string line = string.Format(StringTable.LogSave, new object[] { item.Description, item.Severity, item.Source, item.TimeStamp });
                        sw.WriteLine(line);
                    }
                    sw.Close();
                    sw.Dispose();
                    // Clearing sw after the explicit dispose means the finally block disposes only
                    // when the loop or Close threw.
                    sw = null;
                }
                finally
                {
                    sw?.Dispose();
                }

                Mock.notification.Show(Mock.MainWindow, StringTable.FileSaveSuccessfully);
            }
            catch (Exception ex)
            {
                // Any failure while opening or writing reports the exception message appended to
                // the error text, and no success message is shown.
                Mock.notification.Show(Mock.MainWindow, StringTable.FileSaveError + ex.Message);
            }
        }

        protected void CloseMenu(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement h = sender as FrameworkElement;

            // Find the enclosing context menu.
            while (h != null && !(h is ContextMenu))
            {
                // The climb follows the Parent chain. If no ContextMenu is found, h ends as null
                // and the method does nothing.
                h = h.Parent as FrameworkElement;
            }

            if (h is ContextMenu menu)
                menu.IsOpen = false;
        }
    }
}
