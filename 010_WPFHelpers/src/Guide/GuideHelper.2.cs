/*
 * Opens the compiled help viewer (hh.exe from the Windows folder) on a page chosen by the selected
 * object and lines its window up with the application's main window. OpenGuide quits silently if
 * the Windows folder, hh.exe or the help file from Paths.HelperPath is missing. GetWindowsFolder
 * supplies the folder that hh.exe is looked up in.
 */
using Kernel;
using Kernel.Helpers;

using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security;
using System.Windows;

using WPFHelpers.Utils;

namespace WPFHelpers.Guide
{
    public class GuideHelper
    {
        public static void OpenGuide(object selected)
        {
            string hhFilepath;
            string helpFilepath;
            string spage;
            IGuide data;

            string path = GetWindowsFolder();
            if (string.IsNullOrEmpty(path)) { return; }

            hhFilepath = Path.Combine(path, "hh.exe");
            if (!File.Exists(hhFilepath)) return;

            helpFilepath = Paths.HelperPath;
            if (!File.Exists(helpFilepath)) return;

            spage = "HelpSmartView1.htm";

            data = selected as IGuide;

            // The page comes from the selection's index only when it is an IGuide other than the
            // dummy editor object; otherwise the default page is kept.
            if (data != null && data.ToString() != "Editors.DummyObject")
            {
                spage = data.getIndex();
                // The extension is added before dashes are stripped, so an index "Tag-List"
                // becomes "Tag-List.htm" and then "TagList.htm".
                spage = spage + (spage.Contains(".") ? "" : ".htm");
                spage = spage.Replace("-", "");
            }

            Window w = Application.Current.MainWindow;
            // Target area is the main window inset 20 px from the left and 50 px from the top,
            // with width and height reduced by the same amounts.
            System.Drawing.Rectangle mainWindow = new System.Drawing.Rectangle((int)w.Left + 20, (int)w.Top + 50, (int)w.ActualWidth - 20, (int)w.ActualHeight - 50);

            ProcessStartInfo helpProcess = new ProcessStartInfo(hhFilepath);
            helpProcess.WindowStyle = ProcessWindowStyle.Minimized;

            if (string.IsNullOrWhiteSpace(spage)) { }
            else { helpProcess.Arguments = string.Format(CultureInfo.InvariantCulture, @"{0}::/{1}", helpFilepath, spage); }

            using (Process hhProc = Process.Start(helpProcess))
            {
                // Waits until the viewer is idle so MainWindowHandle refers to its window before
                // it is moved.
                hhProc.WaitForInputIdle();

                HelpWindowUtils.MoveWindowEx(mainWindow, hhProc.MainWindowHandle);
            }
        }

        public static string GetWindowsFolder()
        {
            string windowsFolder;
            int lastBackslash;
            try
            {
                windowsFolder = Environment.GetEnvironmentVariable("windir");
            }
            catch (SecurityException)
            {
                // Fallback: the system folder's parent, so "C:\Windows\System32" gives
                // "C:\Windows".
                windowsFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
                if ((lastBackslash = windowsFolder.LastIndexOf('\\')) > -1)
                    windowsFolder = windowsFolder.Substring(0, lastBackslash);
            }
            return windowsFolder;
        }
    }
}
