/*
 * Modal dialog that lists tag conflicts in a grid, lets the user flip each row between replace and
 * delete, and on OK writes each choice into the tag's action. The constructor empties a shared
 * notification list, and the OK handler fills it with every row's tag. The window's system menu is
 * removed once its handle exists, which takes away the title-bar close button.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using WPFHelpers;
using WPFHelpers.Controls;

namespace Editors.Controls
{
    /// <summary>
    /// Логика взаимодействия для TagsGridErrors.xaml
    /// </summary>
    public partial class TagsGridErrors : Window
    {
        public TagsGridErrors(List<TagsListErrorItem> conflictList)
        {
            InitializeComponent();
            CGrid.DataContext = conflictList;
            ConfigurationHelper.SetWindowImage(this, "Suite");

            // This is reset before the dialog is used, so the list holds only the tags this
            // dialog's OK click adds.
            MockHelper.Mock.notification.updateCommItems = new List<object>();
        }

        #region Disable close button
        [DllImport("User32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        [DllImport("User32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// The style change needs the native handle, which exists only from this point on.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this);
            const int GWL_STYLE = (-16);
            const int WS_SYSMENU = 0x80000;
            int val = GetWindowLong(hwnd.Handle, GWL_STYLE);
            SetWindowLong(hwnd.Handle, GWL_STYLE, val & ~WS_SYSMENU);
        }
        #endregion

        #region events
        /// <summary>
        /// Every row gets an action: Replaced when ReplaceComm is set, otherwise Deleted.
        /// </summary>
        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;

            foreach (TagsListErrorItem i in CGrid.Items)
            {
                if (i.ReplaceComm)
                    i.Tag.Action = TGAction.Replaced;
                else
                    i.Tag.Action = TGAction.Deleted;

                MockHelper.Mock.notification.updateCommItems.Add(i.Tag);
            }

            this.Close();
        }

        private void CGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            DataGridCell cell = sender as DataGridCell;

            if (null != cell)
            {
                // The first click on a cell only selects it, and clicking an already selected cell
                // toggles its ReplaceComm.
                if (cell.IsSelected)
                    ((TagsListErrorItem)cell.DataContext).ReplaceComm = !((TagsListErrorItem)cell.DataContext).ReplaceComm;
            }
        }
        #endregion
    }
}
