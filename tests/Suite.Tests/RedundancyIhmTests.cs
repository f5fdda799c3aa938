using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.Media;
using Avalonia.Threading;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using RedundancyIHM.Avalonia;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(Suite.Tests.RedundancyIhmTestApp))]

namespace Suite.Tests;

/// <summary>The product's Avalonia App on the headless platform.</summary>
public class RedundancyIhmTestApp
{
    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<RedundancyIHM.Avalonia.App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
}

public class RedundancyIhmTests
{
    [AvaloniaFact]
    public void RunStop_WithNoRuntimeInstalled_LogsTheFailureAndStaysStopped()
    {
        var dir = Directory.CreateTempSubdirectory("redihm").FullName;
        var installPath = Paths.InstallPath;
        try
        {
            // An install folder without RunTimeLnx: the start cannot find the runtime. The projects and logger
            // folders default to RedundancyProjects and RedundancyLogger in it.
            Paths.InstallPath = dir;
            var window = new RedundancyServerWindow();
            var button = window.FindControl<ToggleButton>("btnRunStop");

            // The toggle's handler decides start or stop by itself: no runtime runs, so it starts.
            button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

            var expected = string.Format(StringTable.RedundancyServer_Failed, string.Format(StringTable.FileNotFound, "RunTimeLnx"));
            Assert.Equal(expected, Assert.Single(window.lLoggerItems).Message);
            Assert.Contains(expected, File.ReadAllText(System.IO.Path.Combine(dir, "RedundancyLogger", "RedundancyLogger.txt")));
            Assert.True(Directory.Exists(System.IO.Path.Combine(dir, "RedundancyProjects")));

            // What the window shows: the stopped state, red flag, Run, no server info, download/viewer disabled.
            Assert.Equal(StringTable.StatusOfRedundancy_Stopped, window.FindControl<TextBlock>("lblStatus").Text);
            Assert.Same(Brushes.Red, window.FindControl<Ellipse>("eFlag").Fill);
            Assert.Equal(StringTable.RedundancyServer_btnRun, button.Content);
            Assert.False(button.IsChecked);
            Assert.False(window.FindControl<Grid>("gridInfo").IsVisible);
            Assert.False(window.FindControl<StackPanel>("spButtons").IsEnabled);
        }
        finally
        {
            Paths.InstallPath = installPath;
            Directory.Delete(dir, true);
        }
    }

    // Start runs RunTimeLnx as a redundancy server in gnome-terminal (needs an X display, a session bus and a UTF-8
    // locale); stop asks for confirmation and runs pkexec killall (needs the system bus and polkitd).
    [AvaloniaFact]
    public void RunStop_StartsTheRedundancyServerInATerminalAndStopsItAfterConfirmation()
    {
        var dir = AppContext.BaseDirectory;
        var installPath = Paths.InstallPath;
        var port = SmartViewPorts.GrpcServerPort;
        try
        {
            // The runtime's gRPC host and the window's client read their certificates from the install folder.
            Paths.InstallPath = dir;
            GrpcServiceTests.WriteCertificates(dir);
            var window = new RedundancyServerWindow();
            window.Show();
            Dispatcher.UIThread.RunJobs();
            // Loaded takes a port from the test host's command line, and earlier tests' projects set the gRPC port:
            // use the one a runtime started with no project listens on, the port's start value.
            window.RedundancyPort = "9002";
            var button = window.FindControl<ToggleButton>("btnRunStop");
            var status = window.FindControl<TextBlock>("lblStatus");

            button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            WaitFor(() => status.Text == StringTable.StatusOfRedundancy_Waiting);

            // With no master to serve, the server waits for a project: yellow flag, Stop, no server info nor buttons.
            Assert.NotEmpty(System.Diagnostics.Process.GetProcessesByName("RunTimeLnx"));
            Assert.Same(Brushes.Yellow, window.FindControl<Ellipse>("eFlag").Fill);
            Assert.Equal(StringTable.RedundancyServer_btnStop, button.Content);
            Assert.True(button.IsChecked);
            Assert.False(window.FindControl<Grid>("gridInfo").IsVisible);
            Assert.False(window.FindControl<StackPanel>("spButtons").IsEnabled);

            // Stop opens the confirmation box; its Yes button lets the stop go on.
            button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            var yes = Assert.Single(window.OwnedWindows).GetLogicalDescendants().OfType<Button>().Single(b => (string)b.Content == "Yes");
            yes.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            // killall's SIGTERM ends the runtime, and the status timer shows the stopped state.
            WaitFor(() => status.Text == StringTable.StatusOfRedundancy_Stopped && System.Diagnostics.Process.GetProcessesByName("RunTimeLnx").Length == 0);

            Assert.Empty(System.Diagnostics.Process.GetProcessesByName("RunTimeLnx"));
            Assert.Same(Brushes.Red, window.FindControl<Ellipse>("eFlag").Fill);
            Assert.Equal(StringTable.RedundancyServer_btnRun, button.Content);
            Assert.False(button.IsChecked);
            Assert.False(window.FindControl<Grid>("gridInfo").IsVisible);
            Assert.False(window.FindControl<StackPanel>("spButtons").IsEnabled);
            window.Close();
        }
        finally
        {
            // A runtime left by a failed step.
            foreach (var process in System.Diagnostics.Process.GetProcessesByName("RunTimeLnx"))
            {
                process.Kill();
                process.WaitForExit(10000);
            }
            Paths.InstallPath = installPath;
            SmartViewPorts.GrpcServerPort = port;
            foreach (var folder in new[] { "certs", "RedundancyProjects", "RedundancyLogger" }.Select(name => System.IO.Path.Combine(dir, name)))
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            // Written by the window's settings.
            File.Delete(System.IO.Path.Combine(dir, "Kernel.dll.config"));
        }
    }

    // The window's status timers post to the UI thread, which runs here only when asked.
    private static void WaitFor(Func<bool> condition)
    {
        var watch = System.Diagnostics.Stopwatch.StartNew();
        while (!condition() && watch.ElapsedMilliseconds < 30000)
        {
            Dispatcher.UIThread.RunJobs();
            Thread.Sleep(100);
        }
    }
}
