/*
 * Sets a window's icon from an embedded image and clears the system temp folder after asking the
 * user, but only when that folder holds more than 60000 files.
 */
using ConfigSuite.Internationalization;
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using WPFHelpers.Dialogs;

namespace WPFHelpers
{
	/// <summary>
	/// Worker for the Project Suite
	/// </summary>
	public class ConfigurationHelper
	{
		public static void SetWindowImage(Window oWindow, string project = "Suite")
		{
			// The pack URI looks up the image inside the assembly named by project, so the default
			// looks in the assembly named Suite.
			oWindow.Icon = BitmapFrame.Create(new Uri(String.Format("pack://application:,,,/{0};component/images/adisralogo-only.png", project), UriKind.RelativeOrAbsolute));
		}

		/// <summary>
		/// очищает временную папку
		/// </summary>
		public static bool CleanTemps(bool isRunTime)
		{
			// Only used to name the product in the messages shown to the user.
			string temps = isRunTime ? "RunTime" : "Suite";
			string tempPath = Path.GetTempPath();

			string[] files = Directory.GetFiles(tempPath);
			if (files.Length <= 60000)
			{
				return true;
			}

			if (MessageBoxResult.Yes != CustomMessageBox.Show(StringTable.Temp_RemoveAsk, StringTable.Warning, MessageBoxButton.YesNo, MessageBoxImage.Warning))
            {
				CustomMessageBox.Show(String.Format(StringTable.Temp_AnswerNo, temps));
				return false;
			}

			// A file that cannot be deleted is skipped, so the loop always finishes.
			foreach (string file in files)
			{
				try
				{
					File.Delete(file);
				}
				catch (Exception)
				{
				}
			}

			// Files are counted again after deletion, and the method succeeds only if the count is
			// back at 60000 or fewer.
			files = Directory.GetFiles(tempPath);
			if (files.Length > 60000)
			{
				CustomMessageBox.Show(String.Format(StringTable.Temp_CouldnotRemove, temps));
				return false;
			}
			return true;
		}
	}
}
