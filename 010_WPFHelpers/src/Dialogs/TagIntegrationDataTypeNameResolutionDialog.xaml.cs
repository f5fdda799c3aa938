/*
 * Lets the user pick data type names for integrated tags by editing a resolution result that the
 * window uses as its DataContext. On OK, pending grid edits are committed and the resolver applies
 * and checks the result. The window stays open and lists the problems until none remain. Cancel
 * ends the dialog with a false DialogResult, and the caller reads the edited object through
 * ResolutionResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ConfigSuite.Internationalization;
using Kernel.Helpers.Drivers;

namespace WPFHelpers.Dialogs
{
    /// <summary>
    /// Dialog for manually selecting DataTypeNames of integrated tags.
    /// </summary>
    public partial class TagIntegrationDataTypeNameResolutionDialog : Window
    {
        private readonly TagIntegrationDataTypeNameResolutionResult _resolutionResult;

        public TagIntegrationDataTypeNameResolutionResult ResolutionResult
        {
            get { return _resolutionResult; }
        }

        public TagIntegrationDataTypeNameResolutionDialog(TagIntegrationDataTypeNameResolutionResult result)
        {
            InitializeComponent();
            // A null argument is replaced by an empty result, so ResolutionResult and the
            // DataContext are never null.
            _resolutionResult = result ?? new TagIntegrationDataTypeNameResolutionResult();
            DataContext = _resolutionResult;
            ConfigurationHelper.SetWindowImage(this, "Suite");
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The cell is committed first and then the row, so an edit still in progress reaches
            // the bound item before validation reads it.
            dgResolutions.CommitEdit(System.Windows.Controls.DataGridEditingUnit.Cell, true);
            dgResolutions.CommitEdit(System.Windows.Controls.DataGridEditingUnit.Row, true);

            IReadOnlyList<string> unresolved = TagIntegrationDataTypeNameResolver.ApplyAndValidate(_resolutionResult);
            if (unresolved.Count > 0)
            {
                // At most the first 20 unresolved entries are shown, one per line, which keeps the
                // message box a bounded size.
                CustomMessageBox.Show(this,
                    string.Join(Environment.NewLine, unresolved.Take(20)),
                    ConfigSuite.Internationalization.StringTable.Error,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;
            }

            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
