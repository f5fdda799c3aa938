/*
 * Shows build information from ConfigurationHelper in a window titled with its configured names,
 * and closes on Escape.
 */
using System.Windows;
using System.Windows.Input;
namespace WPFHelpers.Dialogs;

/// <summary>
/// Interaction logic for About.xaml
/// </summary>
public partial class About : Window
{
	public About()
	{
		Loaded += delegate
		{
			ConfigurationHelper.SetWindowImage(this, "Suite");
		};
		InitializeComponent();
		// txtAbout is assigned by InitializeComponent, so this must run after it.
		txtAbout.Text = ConfigurationHelper.BuildInfo;
		base.Title = ConfigurationHelper.CompName + " " + ConfigurationHelper.DBName;
	}

	private void Window_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.Key == Key.Escape)
		{
			Close();
		}
	}
}
