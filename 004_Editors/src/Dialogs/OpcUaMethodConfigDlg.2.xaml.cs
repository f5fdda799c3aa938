/*
 * Shows a method's input and output arguments in two item lists, split from the given items by
 * their MethodType. The constructor binds each list and collapses any group with no entries. The
 * Browse button ends the dialog with a false result and the Ok button with a true result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Kernel;
using Kernel.Helpers;
using LibUA;

namespace Editors.Dialogs
{
    /// <summary>
    /// Interaction logic for OpcUaMethodConfigDlg.xaml
    /// </summary>
    public partial class OpcUaMethodConfigDlg : Window
    {
        #region Private Fields

        List<MethodItem> inArgs;
        List<MethodItem> outArgs;

        #endregion Private Fields

        #region Public Constructors

        public OpcUaMethodConfigDlg(string title, List<MethodItem>? info)
        {
            InitializeComponent();
            Title = title;

            // With null info both lists stay unset, so neither group is bound or collapsed and the
            // initializers must not run.
            if (info != null)
            {
                // Items whose type is neither Input nor Output are dropped from both lists.
                inArgs = info.Where(mi => mi.MethodType == OpcUaMethodItemType.Input).ToList();
                outArgs = info.Where(mi => mi.MethodType == OpcUaMethodItemType.Output).ToList();

                InitializeInputValues();
                InitializeOutputValues();
            }
        }

        #endregion Public Constructors

        #region Private Methods

        private void InitializeInputValues()
        {
            icInputs.ItemsSource = inArgs;
            gInputs.Visibility = inArgs.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
        }

        private void InitializeOutputValues()
        {
            icOutputs.ItemsSource = outArgs;
            gOutputs.Visibility = outArgs.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            Results(false);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Results(true);
        }

        /// <summary>
        /// Setting DialogResult before Close makes ShowDialog return this value to the caller.
        /// </summary>
        private void Results(bool b)
        {
            DialogResult = b;
            Close();
        }

        #endregion Private Methods
    }
}
