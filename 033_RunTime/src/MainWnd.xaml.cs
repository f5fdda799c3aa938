using System.Windows;

namespace RunTime {
	/// <summary>
	/// The application's main window (App.xaml StartupUri). It stays hidden: the runtime shows itself through the
	/// tray icon and the splash.
	/// </summary>
	public partial class MainWnd : Window {
		public MainWnd() {
			InitializeComponent();
		}
	}
}
