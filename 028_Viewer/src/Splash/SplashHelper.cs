using System;
using System.Threading;
using System.Windows.Threading;
using Kernel.Helpers;
using WPFHelpers.Splash;

namespace Viewer.Splash
{
    /// <summary>
    /// The viewer's splash while it connects: WPFHelpers' SplashScreen on its own STA thread, so it keeps painting
    /// while the connecting thread works; the project download reports to it as an ISplash.
    /// </summary>
    public class SplashHelper : ISplash
    {
        private SplashScreen screen;

        public bool IsRunning { get; private set; }

        public void Start(string description)
        {
            using (var shown = new ManualResetEventSlim())
            {
                var thread = new Thread(() =>
                {
                    screen = new SplashScreen();
                    screen.SetTbTextValue(description);
                    screen.Show();
                    shown.Set();
                    Dispatcher.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                shown.Wait();
            }
            IsRunning = true;
        }

        public void UpdateDescription(string description)
        {
            screen?.Dispatcher.BeginInvoke(new Action(() => screen.SetTbTextValue(description)));
        }

        public void Close()
        {
            IsRunning = false;
            screen?.Dispatcher.BeginInvoke(new Action(() =>
            {
                screen.Close();
                Dispatcher.CurrentDispatcher.InvokeShutdown();
            }));
        }
    }
}
