/*
 * A dialog that lists the given server names. On OK it joins the selected names into one
 * comma-separated string and closes with DialogResult true. Cancel closes with false.
 */
using System.Collections.Generic;
using System.Windows;

namespace Editors.Controls;

public partial class Multi_ServerPickList : Window
{
	public string SelectedServers;

	public Multi_ServerPickList(List<string> servers)
	{
		InitializeComponent();
		foreach (string server in servers)
		{
			lbServers.Items.Add(server);
		}
	}

	private void btnOK_Click(object sender, RoutedEventArgs e)
	{
		foreach (string selectedItem in lbServers.SelectedItems)
		{
			// Leaves out the separator before the first name; with nothing selected,
			// SelectedServers stays null.
			if (!string.IsNullOrEmpty(SelectedServers))
			{
				SelectedServers += ", ";
			}
			SelectedServers += selectedItem;
		}
		base.DialogResult = true;
		Close();
	}

	private void btnCancel_Click(object sender, RoutedEventArgs e)
	{
		base.DialogResult = false;
		Close();
	}
}
