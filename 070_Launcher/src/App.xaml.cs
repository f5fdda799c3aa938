/*
 * Records whether the system UI culture was French, then applies the culture from
 * InternationalizationHelper to the string table and current thread. On startup it exits if the
 * command-line permission check fails; otherwise it shows the main window, adding French
 * information when flagged.
 */
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using System.Globalization;
using System.Threading;
using System.Windows;
using WPFHelpers;

namespace Launcher
{
	public partial class App : Application
	{
		private bool isFrenchCulture;

		public App()
		{
			// Remember whether the system runs in French before the culture is replaced
			string cultureName = CultureInfo.CurrentUICulture?.Name;
			if (cultureName == "fr-FR")
			{
				isFrenchCulture = true;
			}

			CultureInfo culture = InternationalizationHelper.GetCulture();
			StringTable.Culture = culture;
			Thread.CurrentThread.CurrentUICulture = culture;
			Thread.CurrentThread.CurrentCulture = culture;
		}

		private void Application_Startup(object sender, StartupEventArgs e)
		{
			if (!ProcessHelper.HasPermissionToRun(e.Args))
			{
				Shutdown();
				// Shutdown does not end this handler, so the return keeps the window from being
				// created.
				return;
			}

			MainWindow mainWindow = new MainWindow();
			// Tests the flag saved before the constructor replaced the culture.
			if (isFrenchCulture)
			{
				mainWindow.UpdateFrenchInfo();
			}
			mainWindow.Show();
			ConfigurationHelper.SetWindowImage(mainWindow, "Launcher");
		}
	}
}
