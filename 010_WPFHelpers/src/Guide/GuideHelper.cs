/*
 * Launches the Windows HTML Help viewer (hh.exe) on a compiled help file, at a topic page chosen
 * from the selected object, then moves the viewer's window over the application's main window.
 * GetWindowsFolder supplies the folder where hh.exe is looked for.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows;
using BrushConverter = System.Windows.Media.BrushConverter;
using WPFHelpers.Utils;

namespace WPFHelpers.Guide
{
    #region GuideHelper
    public class GuideHelper
	{
		public static void OpenGuide(object selected)
		{
			// Each prerequisite (Windows folder, hh.exe, help file) is checked in turn, and a
			// missing one ends the call silently.
			string windowFolder = GetWindowsFolder();
			if (string.IsNullOrEmpty(windowFolder))
				return;

			string hhPath = Path.Combine(windowFolder, "hh.exe");
			if (!File.Exists(hhPath))
				return;

			string helpPath = Kernel.Helpers.Paths.HelperPath;
			if (!File.Exists(helpPath))
				return;

			string html = "";

			// Objects that are not IGuide, and the one whose ToString is "Editors.DummyObject",
			// open the default page.
			if (!(selected is IGuide _guide))
			{
				html = "HelpSmartView1.htm";
			}
			else
			{
				if (_guide.ToString() == "Editors.DummyObject")
				{
					html = "HelpSmartView1.htm";
				}
				else
				{
					string ind = _guide.getIndex();

					// An index without a dot gets ".htm", so "Tags" becomes "Tags.htm";
					// "page.html" stays as is.
					string ext = ind.Contains('.')
						? ""
						: ".htm";

					html = ind + ext;
				}
			}

			// Hyphens are removed from the page name, so "Tag-List.htm" becomes "TagList.htm".
			html = html.Replace("-", "");

			Window win = Application.Current.MainWindow;
			// Read as x, y, width, height: the window starts 20 px right and 50 px down, and
			// shrinking it by the same amounts keeps its right and bottom edges on the main
			// window's.
			Rectangle rect = new Rectangle(
				(int)win.Left + 20,
				(int)win.Top + 50,
				(int)win.ActualWidth - 20,
				(int)win.ActualHeight - 50);

			ProcessStartInfo processStartInfo = new ProcessStartInfo(hhPath);
			processStartInfo.WindowStyle = ProcessWindowStyle.Minimized;
			if (!string.IsNullOrWhiteSpace(html))
				processStartInfo.Arguments = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}::/{1}", helpPath, html);
			using (Process process = Process.Start(processStartInfo))
			{
				// Waiting until the viewer is idle lets it create its main window before the
				// handle is read.
				process.WaitForInputIdle();
				HelpWindowUtils.MoveWindowEx(rect, process.MainWindowHandle);
			}
		}

		public static string GetWindowsFolder()
		{
			string winFolder = "";
			try
			{
				winFolder = Environment.GetEnvironmentVariable("windir");
			}
			catch (System.Security.SecurityException)
			{
				// Reached only if reading windir throws SecurityException; the system folder is
				// cut to its parent, e.g. C:\Windows\System32 gives C:\Windows.
				winFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
				// Find and return the parent folder of Windows' system folder.
				int index = winFolder.LastIndexOf('\\');
				if (index > -1)
				{
					winFolder = winFolder.Substring(0, index);
				}
			}
			return winFolder;
		}
	}
	#endregion
}
