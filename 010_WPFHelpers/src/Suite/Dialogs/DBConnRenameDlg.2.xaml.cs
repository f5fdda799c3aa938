/*
 * A modal dialog for entering or editing a connection name, with an optional custom suffix and a
 * relative-path flag, whose results the caller reads from the public fields after DialogResult is
 * true. The constructor shows the cancel button and the relative-path panel only when asked,
 * stores the reserved names in lower case and fills the boxes. btnOK_Click validates in this
 * order: empty name, then a missing or malformed custom suffix, then the name rules, but the name
 * rules run only when the name differs from the initial one. Each accepted path copies the check
 * boxes into the fields before setting DialogResult.
 */
using ConfigSuite.Internationalization;
using Kernel.Helpers.RegularExpressions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WPFHelpers;
using WPFHelpers.Dialogs;

namespace Suite.Dialogs
{
    /// <summary>
    /// Lógica de interacción para DBConnRenameDlg.xaml
    /// </summary>
    public partial class DBConnRenameDlg : Window, IDisposable
    {
        /// <summary>
        /// Outputs, written from the check boxes only when OK is accepted.
        /// </summary>
        public bool isRelativePath = false, isDefaultSuffix = true;
        /// <summary>
        /// connName starts as the initial name, which is used to detect an unchanged name; suffix
        /// starts empty and is compared with the suffix box on OK.
        /// </summary>
        public string suffix = "", connName = "";
        /// <summary>
        /// Holds lower-cased copies so CheckValidName can match names case-insensitively.
        /// </summary>
        private List<string> reservedNames = new List<string>();
        private bool disposed;

        /// <summary>
        /// A null reservedNames is treated as empty; suffixName only fills the suffix box and does
        /// not set the suffix field.
        /// </summary>
        public DBConnRenameDlg(string defaultName, bool hasRelative, bool relative, bool isEditing, List<string> reservedNames,
           bool defaultSuffix, string suffixName)
        {
            InitializeComponent();

            this.SetWindowImage("WPFHelpers");

            if (isEditing)
                btnCancel.Visibility = System.Windows.Visibility.Visible;

            if (hasRelative)
                spRelativePath.Visibility = System.Windows.Visibility.Visible;

            // The suffix panel is editable only for a custom suffix; cbDefaultSuffix_Click keeps
            // this in step later.
            if (!defaultSuffix)
                spSuffix.IsEnabled = true;


            // This reassigns the parameter, not the field; the field receives the lower-cased
            // copies below.
            reservedNames = reservedNames ?? new List<string>();
            foreach (var item in reservedNames)
            {
                this.reservedNames.Add(item.ToLower());
            }
            cbRelative.IsChecked = relative;
            connName = tbName.Text = defaultName;

            cbDefaultSuffix.IsChecked = defaultSuffix;
            isDefaultSuffix = defaultSuffix;
            tbSuffix.Text = suffixName;

            // Selecting all lets the user type straight over the default name.
            tbName.Focus();
            tbName.SelectAll();
        }

        // Comporbación de validez del nombre para la cadena de conexión.
        private bool CheckValidName()
        {
            if (string.IsNullOrWhiteSpace(this.tbName.Text))
                return false;

            // Comprobamos si es válido sintácticamente.
            Regex rx = new Regex("^\\w+$");
            // The whole name must be word characters: "conn_1" passes, "my conn" and "a-b" fail.
            if (!rx.IsMatch(this.tbName.Text))
                return false;

            // Comprobamos si está en la lista de nombres de conexiones reservados.
            if (this.reservedNames.Contains(this.tbName.Text.ToLower()))
                return false;

            return true;
        }

        private bool CheckValidPath(string path)
        {
            if (!ValidPathSintax.IsMatch(path))
                return false;

            return true;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Read first so the suffix checks below use the current check box state.
            isDefaultSuffix = cbDefaultSuffix.IsChecked.Value;

            if (string.IsNullOrWhiteSpace(tbName.Text))
            {
                CustomMessageBox.Show(StringTable.InvalidItem);
                return;
            }

            if (!isDefaultSuffix && string.IsNullOrWhiteSpace(tbSuffix.Text))
            {
                CustomMessageBox.Show(StringTable.InvalidSuffix);
                return;
            }

            if (!isDefaultSuffix && !CheckValidPath(tbSuffix.Text))
            {
                CustomMessageBox.Show(StringTable.InvalidSuffixName);
                return;
            }

            // An unchanged name, ignoring case, skips CheckValidName, so "Main" edited to "main"
            // is accepted even if reserved; connName keeps its old casing here.
            if (tbName.Text.ToLower() == connName.ToLower())
            {
                if (!isDefaultSuffix)
                {
                    if (tbSuffix.Text.ToLower() == suffix.ToLower())
                    {
                        isRelativePath = cbRelative.IsChecked.GetValueOrDefault();
                        isDefaultSuffix = cbDefaultSuffix.IsChecked.GetValueOrDefault();
                        this.DialogResult = true;
                        return;
                    }
                    else
                    { //Suffix has changed

                        // Trims and removes inner spaces: " my suf " becomes "mysuf".
                        suffix = tbSuffix.Text.Trim().Replace(" ", "");
                        isRelativePath = cbRelative.IsChecked.GetValueOrDefault();
                        isDefaultSuffix = cbDefaultSuffix.IsChecked.GetValueOrDefault();
                        this.DialogResult = true;
                        return;
                    }
                }
                else
                {
                    // With the default suffix, the suffix box is ignored and the suffix field is
                    // left as it was.
                    isRelativePath = cbRelative.IsChecked.GetValueOrDefault();
                    isDefaultSuffix = cbDefaultSuffix.IsChecked.GetValueOrDefault();
                    this.DialogResult = true;
                    return;
                }
            }

            // Reached only when the name has changed.
            if (!CheckValidName())
            {
                // Muestra mensaje de error.
                CustomMessageBox.Show(StringTable.Invalid_DocumentName);
                return;
            }

            connName = tbName.Text.Trim().Replace(" ", "");
            // The suffix is stored even when the default suffix is chosen.
            suffix = tbSuffix.Text.Trim().Replace(" ", "");
            isRelativePath = cbRelative.IsChecked.GetValueOrDefault();
            isDefaultSuffix = cbDefaultSuffix.IsChecked.GetValueOrDefault();

            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Only marks the instance as disposed; nothing is released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed) return;

            this.disposed = true;
        }

        private void cbDefaultSuffix_Click(object sender, RoutedEventArgs e)
        {
            // Checking the default suffix disables the custom suffix panel.
            spSuffix.IsEnabled = !cbDefaultSuffix.IsChecked.Value;
        }
    }
}
