/*
 * Handles the launcher window's project actions: opening an existing project file, creating a new
 * one, and keeping a most-recent-first list of project paths. Opening and creating both build a
 * DesingPaths record from the file path, the name without extension, a version and the file's last
 * write time, and store it in the shared runtimePath or actualPath fields. LoadRecentPaths
 * rebuilds the shared listPaths from the comma-separated "RecentItems" setting, AddRecentPath
 * moves or inserts an entry at the front, and RefreshRecentList saves actualPath as "LastProject"
 * and rebinds a grid to listPaths. Three handlers open web pages in the default browser and ignore
 * any failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using WPFHelpers.Dialogs;
using Microsoft.Win32;


using Process = System.Diagnostics.Process;
using System.Diagnostics;
using ConfigSuite.ProjectSettings;

namespace Launcher
{
/// <summary>
/// Interaktionslogik für MainWindow.xaml
/// </summary>
public partial class MainWindow : Window
{
	void OpenProjectDialog(object sender, RoutedEventArgs e)
	{
		using (System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog())
		{
			// only supply intial directory when last dir has been set before
			string __lastProjectDir = Config.GetConfigurationValue("LastProjectDirOpened");
			// Directory.Exists returns false for a null or empty value, so an unset setting falls
			// back to the documents folder.
			if (System.IO.Directory.Exists(__lastProjectDir))
				dialog.InitialDirectory = __lastProjectDir;
			else
				dialog.InitialDirectory = Kernel.Helpers.Paths.FormPath(
					Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "QUAMELIN SmartView");

			// The extension fills {0} and the localized label fills {1}, giving a filter of the
			// form "label (*.prj)|*.prj".
			dialog.Filter = string.Format("{1} (*.{0})|*.{0}", "prj",
				StringTable.Main_OpenProject_Filter);
			//Show Dialog
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Only runtimePath and the search box change here; actualPath and the recent list
				// are left as they were.
				runtimePath = new DesingPaths(dialog.FileName, System.IO.Path.GetFileNameWithoutExtension(dialog.FileName),
					ReadPhiSuiteVersion(dialog.FileName), File.GetLastWriteTime(dialog.FileName).ToString());
				Textbox_Search2.Text = Path.GetFileNameWithoutExtension(dialog.FileName);
			}
		}
	}

	/// <summary>
	/// A null or empty CompletePath is replaced by the demo project in the current working
	/// directory, which also becomes runtimePath and actualPath; if that file is absent, nothing is
	/// added.
	/// </summary>
	void AddRecentPath(DesingPaths path)
	{
		if (path.CompletePath == null)
		{
			string directory= System.IO.Directory.GetCurrentDirectory();

			string _file = Path.Combine(directory, "QUAMELIN_SmartViewDemo.prj");
			if (File.Exists(_file))
			{
				path = new DesingPaths(_file, "QUAMELIN_SmartViewDemo", ReadPhiSuiteVersion(_file),
					File.GetLastWriteTime(_file).ToString());
				runtimePath = path;
				actualPath = path;
			}
			else
				return;
			
		}
		else if (path.CompletePath == "")
		{
			string directory = System.IO.Directory.GetCurrentDirectory();

			string _file = Path.Combine(directory, "QUAMELIN_SmartViewDemo.prj");
			if (File.Exists(_file))
			{
				path = new DesingPaths(_file, "QUAMELIN_SmartViewDemo", ReadPhiSuiteVersion(_file),
					File.GetLastWriteTime(_file).ToString());
				runtimePath = path;
				actualPath = path;
			}
			else
				return;

		}

		if (listPaths != null)
		{
			// Entries match by PathName, the file name without extension, so same-named projects in
			// different folders replace each other.
			DesingPaths item = listPaths.FirstOrDefault(n => n.PathName == path.PathName);
			if (item != null)
			{
				// An existing match moves to the front, so the count stays the same.
				listPaths.Remove(item);
				listPaths.Insert(0, path);
			}
			else
			{
				listPaths.Insert(0, path);
				// This check runs only after a new insert: a list of 9 grows to 10, then its last
				// entry is dropped, leaving 9.
				if (listPaths.Count >= 10)
				{
					listPaths.Remove(listPaths.Last());
				}
			}
		}
		return;
	}

	public void UpdateFrenchInfo()
	{
		lSupportEmail.Content = "www.vendor-fr.example";
		lSupportPhone.Content = "support.partner-fr.example";
	}

	void OpenVideoLibrary(object sender, RoutedEventArgs e)
	{
		try
		{
			Process.Start(new ProcessStartInfo
			{
				FileName = "https://vendor.example/video-library/",
				UseShellExecute = true
			});
		}
		catch { }

	}

	void OpenDownloadForm(object sender, RoutedEventArgs e)
	{
		try
		{
			Process.Start(new ProcessStartInfo
			{
				FileName = "https://vendor.example/download-form/",
				UseShellExecute = true
			});
		}
		catch { }

	}

	void OpenDataSheet(object sender, RoutedEventArgs e)
	{
		try
		{
			Process.Start(new ProcessStartInfo
			{
				FileName = "https://vendor.example/downloads/product-datasheet.pdf",
				UseShellExecute = true
			});
		}
		catch { }

	}

	/// <summary>
	/// Setting ItemsSource to null first lets Items.Clear run, and assigning the same List again
	/// makes the grid re-read it, since a List raises no change notifications.
	/// </summary>
	private void RefreshRecentList(System.Windows.Controls.DataGrid grid)
	{
		UpdateAppSettings("LastProject", actualPath.CompletePath);
		if (listPaths != null)
		{
			grid.ItemsSource = null;
			grid.Items.Clear();
			grid.ItemsSource = listPaths;
		}
	}
	private List<DesingPaths> LoadRecentPaths()
	{
		// The same listPaths instance is cleared and refilled, and that instance is returned.
		listPaths.Clear();
		List<string> _l = SplitRecentItems(Config.GetConfigurationValue("RecentItems"));
		foreach (string s in _l)
		{
			try
			{
				// Paths whose file no longer exists, or whose reading throws, are dropped without
				// notice.
				if (File.Exists(s))
				{
					DesingPaths item = new DesingPaths(s, Path.GetFileNameWithoutExtension(s),
						ReadPhiSuiteVersion(s), File.GetLastWriteTime(s).ToString());
					listPaths.Add(item);
				}
			}
			catch
			{
				//isnt valid
			}
		}

		return listPaths;
	}

	List<string> SplitRecentItems(string i)
	{
		List<string> result = new List<string>();
		if (!string.IsNullOrEmpty(i))
		{
			string[] values = i.Split(',');
			foreach (string s in values)
			{
				// Inserting at index 0 reverses the stored order: "a, b, c" yields [c, b, a].
				result.Insert(0, s.Trim());
			}
		}
		return result;
	}
	void CreateNewProject(object sender, RoutedEventArgs e)
	{
		var dialog = new SaveFileDialog();

		dialog.InitialDirectory = Kernel.Helpers.Paths.ProjectPath;
		dialog.Filter = "Project Files (*.prj)|*.prj ";
		dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + @"\QUAMELIN SmartView";
		dialog.FilterIndex = 0;
		if (System.IO.Directory.Exists(dialog.InitialDirectory)) { }
		else
			System.IO.Directory.CreateDirectory(dialog.InitialDirectory);
		dialog.InitialDirectory = Kernel.Helpers.Paths.ProjectPath;
		dialog.Filter = "Project Files (*.prj)|*.prj ";
		dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + @"\QUAMELIN SmartView";
		dialog.FilterIndex = 0;
		if (System.IO.Directory.Exists(dialog.InitialDirectory)) { }
		else
			System.IO.Directory.CreateDirectory(dialog.InitialDirectory);
		dialog.FileOk += OnSaveFileDialogFileOk;
		if (dialog.ShowDialog() == true)
		{
			// The project file is placed in a folder named after the project: the chosen directory
			// and name go through FormPath, then a separator, the name and ".prj" are appended.
			string path = Kernel.Helpers.Paths.FormPath(Path.GetDirectoryName(dialog.FileName),
				Path.GetFileNameWithoutExtension(dialog.FileName))
				+ Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(dialog.FileName) + ".prj";
			// projectroot is everything before the last backslash, which is that project folder.
			string projectroot = Path.GetFullPath(path).Substring(0, Path.GetFullPath(path).LastIndexOf(@"\"));
			bool folderExists = Directory.Exists(projectroot);
			if (folderExists)
			{
				string[] subFolders = Directory.GetDirectories(projectroot);
				// Only subfolders block creation; a folder holding just files is accepted.
				if (subFolders != null && subFolders.Length != 0)
				{
					CustomMessageBox.Show(this, StringTable.NewProject_Create_NotEmpty);
					return;
				}
			}
			if (!folderExists)
			{
				try
				{
					Directory.CreateDirectory(projectroot);
				}
				catch (Exception ex)
				{
					CustomMessageBox.Show(this, StringTable.NewProject_Create_Exception + ex.Message);
					return;
				}
			}
			// The settings file is written first so that GetLastWriteTime reads the new file; the
			// version comes from the running suite, not from the file.
			ProjectSettingsHandler.newProjectSettings(path);
			actualPath = new DesingPaths(path, Path.GetFileNameWithoutExtension(path),
				ConfigSuite.Configuration.Version.PhiSuiteVersion, File.GetLastWriteTime(path).ToString());
			OpenTemplateTarget("btn_Template_Designer");
		}
	}

	void OpenDemoProject(object sender, RoutedEventArgs e)
	{
		// Delegates to Start_Demo.
		Start_Demo();
	}

}
}
