using System;
using System.Windows;
using ConfigSuite.RuntimeConfiguration;

namespace Viewer
{
    /// <summary>
    /// Viewer.exe. RunTime starts it with "ip port true" (a project is loaded: connect at once) or "ip", the Launcher
    /// with no arguments.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Program.IsViewer = true;
            App app = new App { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            MainWindow window = new MainWindow();
            if (args.Length > 0)
            {
                window.MainIP = args[0];
            }
            if (args.Length > 1 && int.TryParse(args[1], out int port))
            {
                window.Port = port;
            }
            Program.ViewerOpenedByRuntime = args.Length > 2 && bool.TryParse(args[2], out bool openedByRuntime) && openedByRuntime;
            window.Show();
            if (Program.ViewerOpenedByRuntime)
            {
                window.Connect(true);
            }
            app.Run();
        }
    }
}
