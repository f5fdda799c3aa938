using System;
using Avalonia;

namespace RedundancyIHM.Avalonia
{
    public static class Program
    {
        /// <summary>
        /// The window reads its own arguments (run, port, project folder, log folder) from the command line.
        /// </summary>
        [STAThread]
        public static int Main(string[] args) => BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);

        public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<App>().UsePlatformDetect();
    }
}
