/*
 * Routes the launcher's template and link buttons to their actions. These actions open web pages
 * in the default browser, open a guide, start companion executables from the install directory, or
 * launch the runtime or designer on a selected project. The clicked element's Name is the only
 * key: OpenTemplateTarget narrows by name length and one character, then confirms with an exact
 * string comparison. The designer button uses actualPath, which OnOpenProjectClick sets. Until a
 * project has been picked there, that button does nothing.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows;
using forms = System.Windows.Forms;
using System.Windows.Controls;
using ConfigSuite;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using System.Windows.Threading;
using Kernel.Helpers;
using Path = System.IO.Path;
using WPFHelpers.Guide;

namespace Launcher
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>

	public partial class MainWindow : Window
	{
		/// <summary>
		/// Shared click handler. Senders that are not FrameworkElements are ignored; otherwise the
		/// element's Name selects the action.
		/// </summary>
		private void HandleTemplateButtonClick(object sender, RoutedEventArgs e)
		{
			if (!(sender is FrameworkElement button))
				return;

			OpenTemplateTarget(button.Name);
		}

		#region Private Methods

		/// <summary>
		/// Switches on name length, then on a single character, before the exact comparison. For
		/// example, "btn_Template_Viewer" has 19 characters and index 13 is 'V', so it reaches the
		/// Viewer branch. A null or empty name, or one matching no case, does nothing.
		/// </summary>
		void OpenTemplateTarget(string name)
		{
			char nCharacter;
			int nNameSize;

			if (string.IsNullOrEmpty(name))
				return;

			nNameSize = name.Length;

			switch (nNameSize)
			{
				case 14:
					// The two 14-character names differ only in their last character, at index 13.
					nCharacter = name[13];
					if (nCharacter == '1')
					{
						if (name == "btn_Home_Link1")
						{
							try
							{
								// UseShellExecute set to true lets the shell open the address in
								// the default browser. Any failure is caught and ignored.
								Process.Start(new System.Diagnostics.ProcessStartInfo
								{
									FileName = "https://news.example/newsroom/",
									UseShellExecute = true
								});
							}
							catch { }
						}
					}
					else if (nCharacter == '2')
					{
						if (name == "btn_Home_Link2")
						{
							try
							{
								Process.Start(new System.Diagnostics.ProcessStartInfo
								{
									FileName = "https://guides.example/kb/?source=home",
									UseShellExecute = true
								});
							}
							catch { }
						}
					}
					break;
				case 16:
					// The 16-character names also differ only in their last character, at index
					// 15.
					nCharacter = name[15];
					if (nCharacter == '1')
					{
						if (name == "btn_Helper_Link1")
						{
							try
							{
								Process.Start(new System.Diagnostics.ProcessStartInfo
								{
									FileName = "https://guides.example/getting-started/",
									UseShellExecute = true
								});
							}
							catch { }
						}
					}
					else if (nCharacter == '2')
					{
						if (name == "btn_Helper_Link2")
						{
							try
							{
								Process.Start(new System.Diagnostics.ProcessStartInfo
								{
									FileName = "https://guides.example/kb",
									UseShellExecute = true
								});
							}
							catch { }
						}
					}
					break;
				case 19:
					// "btn_Template_" is 13 characters long, so index 13 is the first letter after
					// that prefix: 'H' for Helper, 'V' for Viewer.
					nCharacter = name[13];
					if (nCharacter == 'H')
					{
						if (name == "btn_Template_Helper")
						{
							GuideHelper.OpenGuide("");
						}
					}
					else if (nCharacter == 'V')
					{
						if (name == "btn_Template_Viewer")
						{
							// The file is checked here and again inside StartExecutable.
							if (File.Exists(Paths.AppendInstallPath(@"Viewer.exe")))
								StartExecutable(@"Viewer.exe");
						}
					}
					break;
				case 20:
					if (name == "btn_Template_Runtime")
					{
						if (this.runtimePath != null)
						{
							// The selection is added to the recent items, shown in the grid and
							// saved before launching, so it is recorded even if the launch fails.
							AddRecentPath(runtimePath);
							RefreshRecentList(Datagrid_Runtime);
							SaveRecentItems();

							if (File.Exists(Paths.AppendInstallPath(@"RunTime.exe")) && runtimePath.CompletePath != "")
								Process.Start(Paths.AppendInstallPath(@"RunTime.exe"), "\"" + runtimePath.CompletePath + "\" false " + cbkExecuteViewer.IsChecked.Value.ToString());
							else
								System.Windows.MessageBox.Show(StringTable.Launcher_Error_Message_Runtime, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
						}
						else
							System.Windows.MessageBox.Show(StringTable.Launcher_Error_Message_Runtime, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
					}
					break;
				case 21:
					if (name == "btn_Template_Designer")
					{
						if (this.actualPath != null)
						{
							AddRecentPath(actualPath);
							RefreshRecentList(Datagrid_Desing);
							SaveRecentItems();

							// Unlike the runtime branch, this one requires the project file itself
							// to exist.
							if (File.Exists(Paths.AppendInstallPath(@"Suite.exe")) && File.Exists(actualPath.CompletePath))
								Process.Start(Paths.AppendInstallPath(@"Suite.exe"), "\"" + actualPath.CompletePath + "\"");
							else
								System.Windows.MessageBox.Show(StringTable.Launcher_Error_Message_Runtime, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
						}
					}
					break;
				case 22:
					if (name == "btn_Template_Licensing")
					{
						if (File.Exists(Paths.AppendInstallPath(@"LicenseRegister.exe")))
							StartExecutable(@"LicenseRegister.exe");
					}
					break;
				case 23:
					if (name == "btn_Template_Redundancy")
					{
						if (File.Exists(Paths.AppendInstallPath(@"RedundancyServerIHM.exe")))
							StartExecutable(@"RedundancyServerIHM.exe");
					}
					break;
				case 24:
					// Index 13 is again the first letter after the prefix: 'D' for DataWatcher,
					// 'R' for RemoteTools.
					nCharacter = name[13];
					if (nCharacter == 'D')
					{
						if (name == "btn_Template_DataWatcher")
						{
							if (File.Exists(Paths.AppendInstallPath(@"DataWatcher.exe")))
								StartExecutable(@"DataWatcher.exe");
						}
					}
					else if (nCharacter == 'R')
					{
						if (name == "btn_Template_RemoteTools")
						{
							if (File.Exists(Paths.AppendInstallPath(@"RemoteToolsService.exe")))
								StartExecutable(@"RemoteToolsService.exe");
						}
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Relative names are resolved against the install directory. A missing file returns
		/// silently, and start failures are written to the console instead of being thrown.
		/// </summary>
		void StartExecutable(string path)
		{
			Process process = null;

			if (!Path.IsPathRooted(path))
				path = Paths.AppendInstallPath(path);

			if (File.Exists(path))
				process = new Process();
			else
				return;

			process.StartInfo.FileName = path;

			try
			{
				process.Start();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}

			return;
		}

		private void OnOpenProjectClick(object sender, RoutedEventArgs e)
		{
			using (forms.OpenFileDialog dlg = new forms.OpenFileDialog())
			{
				// Starts in the configured last project directory if it still exists, otherwise in
				// a folder under My Documents.
				var currentProjectDir = Config.GetConfigurationValue("LastProjectDirOpened");
				// The localized label goes in slot 1 and the extension in slot 0, giving "label
				// (*.prj)|*.prj".
				dlg.Filter = string.Format("{1} (*.{0})|*.{0}", "prj", StringTable.Main_OpenProject_Filter);

				if (Directory.Exists(currentProjectDir))
					dlg.InitialDirectory = currentProjectDir;
				else
					dlg.InitialDirectory = Paths.FormPath(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "QUAMELIN SmartView");

				if (dlg.ShowDialog() == forms.DialogResult.OK)
				{
					// Builds the selection from the full path, the base name, the version read
					// from the file and the last write time as text. The search box then shows the
					// base name.
					this.actualPath = new DesingPaths(dlg.FileName, Path.GetFileNameWithoutExtension(dlg.FileName), ReadPhiSuiteVersion(dlg.FileName), System.IO.File.GetLastWriteTime(dlg.FileName).ToString());

					this.Textbox_Search.Text = Path.GetFileNameWithoutExtension(dlg.FileName);
				}
			}
		}
		#endregion
	}
}
