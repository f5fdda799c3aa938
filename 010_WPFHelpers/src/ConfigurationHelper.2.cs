/*
 * Sets a window's icon from an image packed in an application assembly, and checks that the user's
 * temp folder is not overfull. CleanTemps counts the files in the temp folder. Above 60000 it asks
 * the user whether to delete them all, tries to delete each one, then counts again. It returns
 * false if the user declines or the folder is still above the limit, and true otherwise.
 */
using ConfigSuite.Internationalization;
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using WPFHelpers.Dialogs;

namespace WPFHelpers
{
    public class ConfigurationHelper
    {
        /// <summary>
        /// The pack URI points into the assembly named by project, so that assembly must carry the
        /// image as a resource under images/.
        /// </summary>
        public static void SetWindowImage(Window oWindow, string project = "Suite")
        {
            oWindow.Icon = BitmapFrame.Create(new Uri($"pack://application:,,,/{project};component/images/adisralogo-only.png", UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// isRunTime only picks the name ("RunTime" or "Suite") put into the messages. Returns true
        /// when the folder holds 60000 files or fewer, either from the start or after cleanup.
        /// </summary>
        public static bool CleanTemps(bool isRunTime)
        {
            string project;

            if (isRunTime)
            {
                project = "RunTime";
            }
            else
            {
                project = "Suite";
            }

            var path = System.IO.Path.GetTempPath();

            var files = Directory.GetFiles(path);

            if (files.Length > 60000)
            {
                if (CustomMessageBox.Show(StringTable.Temp_RemoveAsk, StringTable.Warning, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    foreach (string currentFile in files)
                    {
                        try
                        {
                            // Files that are in use or locked throw here; each failure is
                            // swallowed so the loop goes on to the remaining files.
                            File.Delete(currentFile);
                        }
                        catch (Exception) { }                        
                    }

                    // Recount so the check below sees the files that could not be deleted: 70000
                    // files with 15000 locked still fails.
                    files = Directory.GetFiles(path);
                }
                else
                {
                    CustomMessageBox.Show(string.Format(StringTable.Temp_AnswerNo, project));

                    return false;
                }
            }

            if (files.Length > 60000)
            {
                CustomMessageBox.Show(string.Format(StringTable.Temp_CouldnotRemove, project));

                return false;
            }

            return true;
        }
    }
}
