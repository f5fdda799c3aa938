/*
 * Dialog that lists the given server names and lets the user pick several. On OK it joins the
 * picks into one comma-separated string in SelectedServers, then closes with a true result.
 */
using System.Collections.Generic;
using System.Windows;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for Multi-ServerPickList.xaml
    /// </summary>
    public partial class Multi_ServerPickList : Window
    {
        public string SelectedServers;

        public Multi_ServerPickList(List<string> servers)
        {
            InitializeComponent();

            foreach (var server in servers)
                lbServers.Items.Add(server);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in lbServers.SelectedItems)
            {
                // The first pick starts the string and later picks get a separator, so A then B
                // gives "A, B".
                if (string.IsNullOrEmpty(SelectedServers))
                    SelectedServers += (string)item;
                else
                    SelectedServers += ", " + (string)item;
            }

            // ShowDialog returns true here; SelectedServers stays null when nothing was picked.
            DialogResult = true;

            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
