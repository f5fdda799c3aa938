/*
 * Starts the license register app: the constructor applies one culture to the string table and
 * current thread, then startup builds the main window, optionally offsets it from two screen
 * coordinates given as arguments, and shows it through Mock.notification.
 */
using System.Globalization;
using System.Threading;
using System.Windows;
using ConfigSuite.Internationalization;
using LicenseRegister;
using WPFHelpers;
using WPFHelpers.MockHelper;

namespace LicenseRegister
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            CultureInfo culture = InternationalizationHelper.GetCulture();

            // The string table and both thread cultures share one culture.
            StringTable.Culture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            MainWindow w = new MainWindow();

            ConfigurationHelper.SetWindowImage(w, "LicenseRegister");

            if (e.Args.Length > 1)
            {
                int locX;
                int locY;
                // A failed parse leaves 0, placing the window at 50; arguments 100 and 200 give
                // 150, 250.
                int.TryParse(e.Args[0], out locX);
                int.TryParse(e.Args[1], out locY);
                this.MainWindow.Left = locX + 50;
                this.MainWindow.Top = locY + 50;
            }

            Mock.notification.genericWindow = w;
            Mock.notification.GenericShowDialog();
        }
    }
}
