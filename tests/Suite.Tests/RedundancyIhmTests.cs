using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.Media;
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
}
