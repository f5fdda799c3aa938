/*
 * Shows a grid of conflicting tag items and lets the user choose, per item, whether to replace or
 * delete it. Clicking an unselected cell flips the item's ReplaceComm flag. The close button then
 * turns each flag into a Tag action and collects the tags into the shared updateCommItems list,
 * which the constructor resets.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using WPFHelpers;
using System.Runtime.InteropServices;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagsGridErrors.xaml
    /// </summary>
    public partial class TagsGridErrors : Window
    {

        [DllImport("User32.dll")]
        private static extern Int32 SetWindowLong(IntPtr hWnd, Int32 index, Int32 value);

        [DllImport("User32.dll")]
        private static extern Int32 GetWindowLong(IntPtr hWnd, Int32 index);

        protected override void OnSourceInitialized(EventArgs e)
        {
            // The native handle exists only from OnSourceInitialized on, so the window value at
            // index -16 is read here, has bit 0x00080000 cleared, and is written back.
            WindowInteropHelper helper = new WindowInteropHelper(this);
            int val = GetWindowLong(helper.Handle, -16);
            SetWindowLong(helper.Handle, -16, val & ~0x00080000);
        }

        public TagsGridErrors(List<TagsListErrorItem> conflictList)
        {
            InitializeComponent();
            CGrid.DataContext = conflictList;
            ConfigurationHelper.SetWindowImage(this, "Suite");
            // Starts an empty list per dialog so the close handler's additions aren't mixed with
            // earlier ones.
            MockHelper.Mock.notification.updateCommItems = new List<object>();
        }

        void CGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var cell = sender as DataGridCell;
            if (cell != null)
            {
                // Only a click on a not-yet-selected cell toggles the flag. The cast assumes every
                // row's DataContext is a TagsListErrorItem.
                if (!cell.IsSelected) ((TagsListErrorItem)cell.DataContext).ReplaceComm = !((TagsListErrorItem)cell.DataContext).ReplaceComm;
            }
        }

        void CloseButtonWithMock(object sender, RoutedEventArgs e)
        {
            // Set before Close so a ShowDialog caller receives true.
            DialogResult = true;
            foreach (TagsListErrorItem ti in CGrid.Items)
            {
                if (ti.ReplaceComm)
                {
                    ti.Tag.Action = TGAction.Replaced;
                }
                else
                {
                    ti.Tag.Action = TGAction.Deleted;
                }
                MockHelper.Mock.notification.updateCommItems.Add(ti.Tag);
            }
            Close();
        }
    }
}
