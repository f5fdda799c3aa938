/*
 * Dialog that shows an OPC UA method's input and output items in two tables. The constructor
 * splits the given list by MethodType into inputs and outputs, binds each list to its items
 * control and hides that table's grid when it has no rows. OK and Cancel both close the window
 * through DialogExit, which sets DialogResult to true or false.
 */
using LibUA;
using Kernel.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Editors.Dialogs
{
    /// <summary>
    /// Логика взаимодействия для OpcUaMethodConfigDlg.xaml
    /// </summary>
    public partial class OpcUaMethodConfigDlg : Window
    {
        List<MethodItem> MethodInputs = null;
        List<MethodItem> MethodOutputs = null;

        public OpcUaMethodConfigDlg(string title, List<MethodItem> info)
        {
            InitializeComponent();

            Title = title;
            // With null info both lists stay null, and the update calls are skipped because they
            // read Count.
            if (info != null)
            {
                MethodInputs = info.Where(mi => mi.MethodType == OpcUaMethodItemType.Input).ToList();
                MethodOutputs = info.Where(mi => mi.MethodType == OpcUaMethodItemType.Output).ToList();
                UpdateInputTable();
                UpdateOutputTable();
            }
        }
        private void UpdateInputTable()
        {
            icInputs.ItemsSource = MethodInputs;
            // Hidden, unlike Collapsed, keeps the empty table's space in the layout.
            gInputs.Visibility = MethodInputs.Count == 0 ? Visibility.Hidden : Visibility.Visible;
        }
        private void UpdateOutputTable()
        {
            icOutputs.ItemsSource = MethodOutputs;
            gOutputs.Visibility = MethodOutputs.Count == 0 ? Visibility.Hidden : Visibility.Visible;
        }
        private void B_cancel(object sender, RoutedEventArgs e)
        {
            DialogExit(false);
        }
        private void B_ok(object sender, RoutedEventArgs e)
        {
            DialogExit(true);
        }
        private void DialogExit(bool result)
        {
            DialogResult = result;
            Close();
        }
    }
}
