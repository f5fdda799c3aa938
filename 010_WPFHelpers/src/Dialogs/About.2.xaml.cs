/*
 * Shows an about window that takes its icon from the configuration helper, sets its title and text
 * to one product string, and closes on Escape.
 */
using System.Windows;
using System.Windows.Input;

namespace WPFHelpers.Dialogs
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();

            ConfigurationHelper.SetWindowImage(this, "Suite");
            this.Title = this.txtAbout.Text = "QUAMELIN SmartView";
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Escape) { return; }

            this.Close();
        }
    }
}
