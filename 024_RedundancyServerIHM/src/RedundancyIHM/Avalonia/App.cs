using System;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Themes.Fluent;

namespace RedundancyIHM.Avalonia
{
    /// <summary>
    /// The Avalonia application of the redundancy server: Fluent theme, the DataGrid theme the log grid needs, and the
    /// redundancy server window as main window.
    /// </summary>
    public class App : Application
    {
        public override void Initialize()
        {
            Styles.Add(new FluentTheme());
            Styles.Add(new StyleInclude(new Uri("avares://RedundancyServerIHM/")) { Source = new Uri("avares://Avalonia.Controls.DataGrid/Themes/Fluent.xaml") });
        }

        public override void OnFrameworkInitializationCompleted()
        {
            if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
                desktop.MainWindow = new RedundancyServerWindow();

            base.OnFrameworkInitializationCompleted();
        }
    }
}
