/*
 * A window that lets the user name or rename a connection. It also sets an optional relative path,
 * an optional custom suffix and an optional secondary connection. The constructor fills the
 * controls from its arguments. Rename_Click validates the input, copies the values into the public
 * fields and sets DialogResult to true. Callers read those fields once the dialog closes with
 * true.
 */
using System.Windows;
using System.Windows.Controls;
using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System;
using WPFHelpers;
using WPFHelpers.Dialogs;

namespace Suite.Dialogs

{
	public partial class DBConnRenameDlg : Window, IDisposable

	{

		/// <summary>
		/// These public fields carry the result back to the caller. The constructor seeds connName,
		/// relativePath, isDefaultSuffix and secondaryConnection with their starting values, and
		/// Rename_Click overwrites them.
		/// </summary>
		public bool isRelativePath;
		public bool isDefaultSuffix = true;
		public string suffix = "";
		public string connName = "";
		public string relativePath = "";
		public string secondaryConnection = "";
		/// <summary>
		/// Holds lowercased copies of the reserved names, so isValidName can compare them against
		/// the lowercased input regardless of case.
		/// </summary>
		private List<string> reserverdNames = new List<string>();
		private bool disposed = false;

		

		public DBConnRenameDlg(
			string defaultName,
			bool hasRelative,
			bool relative,
			bool isEditing,
			List<string> reservedNames,
			bool defaultSuffix,
			string suffixName,
			string relativePathName = "",
			string currentConnectionName = "",
			string secondaryConnectionName = "",
			List<string> availableConnections = null)

		{

			this.InitializeComponent();
			ConfigurationHelper.SetWindowImage(this, "WPFHelpers");

			if (isEditing)

			{
				this.btnCancel.Visibility = Visibility.Visible;
			}

			if (hasRelative)

			{
				this.spRelativePath.Visibility = Visibility.Visible;
			}

			if (!defaultSuffix)

			{
				this.spSuffix.IsEnabled = true;
			}


			// A null reserved list is treated as empty, so no name is reserved.
			reservedNames = reservedNames ?? new List<string>();

			foreach (string name in reservedNames)

			{
				this.reserverdNames.Add(name.ToLower());
			}

			this.cbRelative.IsChecked = relative;
			this.tbRelativePath.IsEnabled = relative;
			this.relativePath = relativePathName;
			this.tbRelativePath.Text = relativePathName;

			this.connName = defaultName;
			this.tbName.Text = defaultName;
			this.cbDefaultSuffix.IsChecked = defaultSuffix;
			this.isDefaultSuffix = defaultSuffix;
			this.tbSuffix.Text = suffixName;
			this.secondaryConnection = secondaryConnectionName ?? string.Empty;

			// "(none)" always comes first. GetSecondaryConnectionSelection turns it back into an
			// empty string.
			var items = new List<string> { "(none)" };

				// Blank names are dropped and names that differ only in case collapse to the first
				// one seen, then the rest are sorted. For example, ["b","A","a"," "] becomes
				// ["A","b"].
				foreach (var conn in (availableConnections ?? new List<string>())
					.Where(name => !string.IsNullOrWhiteSpace(name))
					.Distinct(StringComparer.OrdinalIgnoreCase)
					.OrderBy(name => name))
			{
				// The connection being edited is left out, so it cannot be picked as its own
				// secondary connection.
				if (string.IsNullOrWhiteSpace(currentConnectionName) ||
					!conn.Equals(currentConnectionName, StringComparison.OrdinalIgnoreCase))
				{
					items.Add(conn);
				}
			}

			cbSecondaryConnection.ItemsSource = items;
			// If the stored secondary connection is empty or matches no item ignoring case, the
			// selection falls back to "(none)".
			cbSecondaryConnection.SelectedItem = items.FirstOrDefault(IsSecondaryConnectionSelectedItem) ?? "(none)";

			tbName.Focus();
			tbName.SelectAll();

		}

		private bool IsSecondaryConnectionSelectedItem(string item)

		{

			return item.Equals(secondaryConnection, StringComparison.OrdinalIgnoreCase);

		}

		/// <summary>

		/// Checks for validity: the name cannot be empty, cannot have special chars and cannot be a reserved name.

		/// </summary>

		private bool isValidName()

		{

			// Allows only letters, digits and underscores. For example, "my_db2" passes and "my
			// db" fails.
			var rxp = new Regex(@"^\w+$");

			if (string.IsNullOrWhiteSpace(tbName.Text))
				return false;

			if (reserverdNames.Contains(tbName.Text.ToLower()))
				return false;

			if (!rxp.IsMatch(tbName.Text))
				return false;

			return true;
		}

		private bool isValidSuffix(string text)

		{

			if (RegularExpressions.ValidPathSintax.IsMatch(text))

				return true;

			return false;

		}

		private void cbRelative_Click(object sender, RoutedEventArgs e)

		{

			this.tbRelativePath.IsEnabled = cbRelative.IsChecked ?? false;

		}

		private void cbDefaultExtension_Click(object sender, RoutedEventArgs e)

		{
			// The suffix panel is editable only while the default-suffix box is unchecked.
			this.spSuffix.IsEnabled = !cbDefaultSuffix.IsChecked.Value;

		}

		private void Rename_Click(object sender, RoutedEventArgs e)

		{
			this.isDefaultSuffix = cbDefaultSuffix.IsChecked.Value;

			if (string.IsNullOrWhiteSpace(this.tbName.Text))

			{

				CustomMessageBox.Show(StringTable.InvalidItem);
				return;

			}

			// A relative path must be entered only when the relative checkbox is ticked.
			if ((cbRelative.IsChecked ?? false) && string.IsNullOrWhiteSpace(this.tbRelativePath.Text))

			{

				CustomMessageBox.Show(StringTable.InvalidItem);
				return;

			}

			if (!isDefaultSuffix)

			{

				if (string.IsNullOrWhiteSpace(this.tbSuffix.Text))

				{

					CustomMessageBox.Show(StringTable.InvalidSuffix);
					return;

				}

				if (!isValidSuffix(this.tbSuffix.Text))

				{

					CustomMessageBox.Show(StringTable.InvalidSuffixName);
					return;

				}

			}

			// If the name is unchanged ignoring case, isValidName is skipped. An existing name is
			// kept even if it would now fail validation, and connName keeps its original casing.
			if (tbName.Text.ToLower() == connName.ToLower())

			{

				this.isRelativePath = cbRelative.IsChecked ?? false;
				this.relativePath = this.tbRelativePath.Text.Trim();

				if (!isDefaultSuffix)

				{

					// The stored suffix is replaced only when the entered text differs from it
					// ignoring case.
					if (tbSuffix.Text.ToLower() != suffix.ToLower())
					{
						suffix = tbSuffix.Text.Trim().Replace(" ", "");
					}

				}

				this.isDefaultSuffix = cbDefaultSuffix.IsChecked ?? false;
				secondaryConnection = GetSecondaryConnectionSelection();
				this.DialogResult = true;
				return;

			}

			if (!isValidName())

			{

				CustomMessageBox.Show(StringTable.Invalid_DocumentName);
				return;

			}

			// Here the name has passed isValidName, so it is stored trimmed.
			connName = tbName.Text.Trim().Replace(" ", "");
			// The suffix text is stored even when the default suffix is selected.
			suffix = tbSuffix.Text.Trim().Replace(" ", "");
			this.isRelativePath = cbRelative.IsChecked ?? false;
			this.relativePath = this.tbRelativePath.Text.Trim();
			this.isDefaultSuffix = cbDefaultSuffix.IsChecked ?? false;
			secondaryConnection = GetSecondaryConnectionSelection();
			this.DialogResult = true;

		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)

		{

			this.DialogResult = false;
			this.Close();

		}

		public void Dispose()

		{

			Dispose(true);
			GC.SuppressFinalize(this);

		}

		protected virtual void Dispose(bool disposing)

		{

			// Repeated calls do nothing after the first.
			if (this.disposed)

				return;

			this.disposed = true;

		}

		private string GetSecondaryConnectionSelection()
		{
			// With no selection, the result is an empty string.
			var value = cbSecondaryConnection.SelectedItem?.ToString()?.Trim() ?? string.Empty;
			return value == "(none)" ? string.Empty : value;
		}
	}

}
