/*
 * Connects the log grid and its settings controls to the project settings and the message feed.
 * Settings are copied into the dump-file and runtime-log controls, and a culture is chosen for
 * date text. Incoming messages are filtered by severity before they are added. Cell edits are
 * blocked, Ctrl+C copies the selection, and the log can be cleared.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Windows.Controls.Primitives;
using Kernel;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.Utils;

namespace OutputTabs
{
	public partial class LogWindow : DataGridFix
	{
		public void ClearLog()
		{
			logEntries.Clear();
		}

        private void LoadSettings()
        {
            chkSaveDumpFiles.IsChecked = ProjectSettingsHandler.SaveDumpFiles;
            txtDaysToKeepDumpFiles.Text = ProjectSettingsHandler.DaysToKeepDumpFiles.ToString();
            chkSaveRuntimeLogFiles.IsChecked = ProjectSettingsHandler.SaveRuntimeLogFiles;
            txtNumberOfRuntimeLogFilesToKeep.Text = ProjectSettingsHandler.NumberOfRuntimeLogFilesToKeep.ToString();

            // A format containing the "tt" AM/PM specifier uses en-US so the designator is
            // rendered; the null check runs first, so the format is read only when a project
            // setting exists.
            if (ProjectSettingsHandler.CurrentProjectSetting != null && ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt") != -1)
                culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            else
                culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        }

        public void CheckBoxLoad(object sender, RoutedEventArgs e)
        {
            chkSaveDumpFiles.IsChecked = ProjectSettingsHandler.SaveDumpFiles;
            chkSaveRuntimeLogFiles.IsChecked = ProjectSettingsHandler.SaveRuntimeLogFiles;
        }

        public void TextBoxLoad(object sender, RoutedEventArgs e)
        {
            // Any sender other than the dump-file box gets the runtime-log count.
            if (sender == txtDaysToKeepDumpFiles)
            {
                txtDaysToKeepDumpFiles.Text = ProjectSettingsHandler.DaysToKeepDumpFiles.ToString();
                return;
            }

            txtNumberOfRuntimeLogFilesToKeep.Text = ProjectSettingsHandler.NumberOfRuntimeLogFilesToKeep.ToString();
        }

        private void DataGridKeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift+C is not matched; marking it
            // handled suppresses the grid's own copy.
            if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
            {
                DataGrid dataGrid = (DataGrid)sender;
                CopySelectedRowsToClipboard(dataGrid, new System.EventArgs());
                e.Handled = true;
            }
        }

		private void OnMessageReceived(MessageData data)
        {
            // With LogLevel 2, severity 3 is dropped while 2 is kept; the message is disposed
            // either way.
            if (data.m_Severity <= LogLevel)
				AddLog(data.m_sMessage, data.m_Severity, data.m_Reference, data.m_dtMessageDate);
			data.Dispose();
        }

		private void CancelBeginEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			// Cancelling every edit keeps the grid read-only.
			e.Cancel = true;
		}

		private void ClearLog(object sender, EventArgs args)
		{
			ClearLog();
		}
	}
}
