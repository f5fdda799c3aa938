/*
 * Sends every user-facing interaction through the single static INotification held in
 * notification: message boxes, modal and modeless windows, login, file, colour, data connection
 * and print ticket dialogs. A caller first assigns the dialog, and an owner if wanted, to the
 * matching property of Mock.notification. It then calls the show method and reads the answer back
 * from a sibling property, which the default implementation fills after the dialog closes. The
 * remaining static members pass visual-tree, container and event-argument reads straight to WPF.
 * Every caller shares the one notification instance, so assigning a different INotification
 * changes the dialogs for all of them at once.
 */
using System.Collections.Generic;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using ConfigSuite.Security;
using Microsoft.Data.ConnectionUI;
using WPFHelpers.Dialogs;

namespace WPFHelpers.MockHelper
{
    /// <summary>
    /// The seam between the views and the user: message boxes, dialogs and look-ups in the visual tree go through
    /// Mock, so that a test can put its own INotification in place of the user. The properties of the notification
    /// carry the dialog to show in and the user's answer out (file chosen, name typed, item picked).
    /// </summary>
    public static class Mock
    {
        /// <summary>
        /// Each dialog method works on properties set before the call and fills properties read
        /// after it. Only DataConnectionDialogShow and MergeAndValidatePrintTicket take their
        /// dialog or queue as arguments instead.
        /// </summary>
        public interface INotification
        {
            /// <summary>
            /// The ten Show overloads give each parameter list of the standard message box a
            /// counterpart here, five without an owner window and five with one.
            /// </summary>
            MessageBoxResult Show(string messageBoxText);
            MessageBoxResult Show(string messageBoxText, string caption);
            MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button);
            MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);
            MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult);
            MessageBoxResult Show(Window owner, string messageBoxText);
            MessageBoxResult Show(Window owner, string messageBoxText, string caption);
            MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button);
            MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);
            MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult);

            /// <summary>The window GenericShow/GenericShowDialog shows, its owner and the answer.</summary>
            Window genericWindow { get; set; }
            Window genericWOwner { get; set; }
            bool? genericDialogResult { get; set; }
            void GenericShow();
            bool? GenericShowDialog();

            /// <summary>What the user chose in the generic window: a name (NameDialog), a tag, an item, the
            /// communication items to update.</summary>
            string nameDlgReturnedName { get; set; }
            string tagSelected { get; set; }
            string Item { get; set; }
            List<object> updateCommItems { get; set; }

            /// <summary>
            /// LoginShowDialog shows loginDlg and copies its LoginResult into loginResult once the
            /// dialog closes.
            /// </summary>
            LoginDialog loginDlg { get; set; }
            LoginError loginResult { get; set; }
            bool? LoginShowDialog();

            /// <summary>The file dialogs (WPF and WinForms) and the file chosen in each.</summary>
            Microsoft.Win32.FileDialog fileDlg { get; set; }
            string fileDlgFileName { get; set; }
            bool? FileShowDialog();
            Microsoft.Win32.OpenFileDialog openFileDlg { get; set; }
            string openFileDlgFileName { get; set; }
            bool? OpenFileShowDialog();
            Microsoft.Win32.SaveFileDialog saveFileDlg { get; set; }
            string saveFileDlgFileName { get; set; }
            bool? SaveFileShowDialog();
            System.Windows.Forms.FileDialog fileDlgWF { get; set; }
            string fileDlgWFFileName { get; set; }
            System.Windows.Forms.DialogResult FileWFShowDialog();
            System.Windows.Forms.SaveFileDialog saveFileDlgWF { get; set; }
            string saveFileDlgWFFileName { get; set; }
            System.Windows.Forms.DialogResult SaveFileWFShowDialog();
            System.Windows.Forms.ColorDialog colorDlgWF { get; set; }
            System.Windows.Forms.DialogResult ColorWFShowDialog();

            /// <summary>Shows a data connection dialog; the data source and provider chosen are kept.</summary>
            System.Windows.Forms.DialogResult DataConnectionDialogShow(DataConnectionDialog dialog);
            DataSource dcdSelectedDataSource { get; set; }
            DataProvider dcdSelectedDataProvider { get; set; }

            /// <summary>The printer and the print ticket the queue accepts for the caller's ticket.</summary>
            string printerName { get; set; }
            PrintTicket ValidatedPrintTicket { get; set; }
            /// <summary>
            /// The merged ticket is not returned; the caller reads it from ValidatedPrintTicket
            /// after the call.
            /// </summary>
            void MergeAndValidatePrintTicket(PrintQueue queue, PrintTicket printTicket);
        }

        /// <summary>
        /// Starts as the Notification class below, which shows the real windows. No other member of
        /// Mock keeps a dialog, so replacing this field is enough to redirect them all.
        /// </summary>
        public static INotification notification = new Notification();

        /// <summary>
        /// Null when no WPF Application object exists in the process.
        /// </summary>
        public static Window MainWindow => Application.Current?.MainWindow;

        /// <summary>
        /// Falls back to the dispatcher of the calling thread when there is no Application, so a
        /// dispatcher is returned in both cases.
        /// </summary>
        public static Dispatcher CurrentDispatcher => Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;

        public static Window GetWindow(DependencyObject element)
        {
            return Window.GetWindow(element);
        }

        public static void SetDialogResult(Window window, bool? result)
        {
            window.DialogResult = result;
        }

        /// <summary>
        /// Returns null for an index whose container has not been generated yet, for example a row
        /// scrolled out of view in a virtualizing panel.
        /// </summary>
        public static DependencyObject ContainerFromIndex(ItemContainerGenerator generator, int index, bool generated)
        {
            return generator.ContainerFromIndex(index);
        }

        public static DependencyObject ContainerFromItem(ItemsControl itemsControl, object item)
        {
            return itemsControl.ItemContainerGenerator.ContainerFromItem(item);
        }

        public static int IndexFromContainer(ItemsControl itemsControl, DependencyObject container)
        {
            return itemsControl.ItemContainerGenerator.IndexFromContainer(container);
        }

        public static ItemsControl ItemsControlFromItemContainer(DependencyObject container)
        {
            return ItemsControl.ItemsControlFromItemContainer(container);
        }

        public static DataGridCell GetCell(DataGrid dataGrid, int row, int column)
        {
            return DataGridHelper.GetCell(dataGrid, row, column);
        }

        public static DataGridRow GetRow(DataGrid dataGrid, int index)
        {
            return DataGridHelper.GetRow(dataGrid, index);
        }

        public static object GetColumn(GridViewColumnHeader header)
        {
            return header.Column;
        }

        public static T FindVisualChild<T>(Visual visual) where T : Visual
        {
            return WPFHelper.FindVisualChild<T>(visual);
        }

        /// <summary>The nearest ancestor of type T in the visual tree, or null.</summary>
        public static T GetVisualParent<T>(DependencyObject element) where T : DependencyObject
        {
            // The walk starts at the parent, so the element itself is never returned even when it
            // is a T. A null element gives null at once instead of reaching VisualTreeHelper.
            DependencyObject parent = element == null ? null : VisualTreeHelper.GetParent(element);
            // Climbs until a T is met or the root has been passed. For example, a TextBlock inside
            // a DataGridCell, looked up with T as DataGrid, steps over the cell and the row and
            // returns the grid.
            while (parent != null && !(parent is T))
                parent = VisualTreeHelper.GetParent(parent);
            // The cast yields null when the loop ended at the root without a match.
            return parent as T;
        }

        public static DependencyObject GetTemplatedParent(FrameworkElement element)
        {
            // A null element gives null, and so does an element that was not created by a
            // template.
            return element?.TemplatedParent;
        }

        public static object GetOriginalSource(RoutedEventArgs e)
        {
            return e.OriginalSource;
        }

        public static Size GetSizeChangedValues(SizeChangedEventArgs e)
        {
            // Only the new size is passed on; the previous size in the arguments is not exposed.
            return e.NewSize;
        }

        public static bool GetElementIsLoaded(FrameworkElement element)
        {
            return element.IsLoaded;
        }

        public static bool GetElementIsVisible(UIElement element)
        {
            return element.IsVisible;
        }

        public static bool IsElementFocused(UIElement element)
        {
            return element.IsFocused;
        }

        /// <summary>The user: the real dialogs and message boxes.</summary>
        private sealed class Notification : INotification
        {
            /// <summary>
            /// All answers live in these auto-properties. A value stays until the next call of the
            /// same kind overwrites it; for example, openFileDlgFileName still holds the last
            /// chosen file when another dialog is shown.
            /// </summary>
            public Window genericWindow { get; set; }
            public Window genericWOwner { get; set; }
            public bool? genericDialogResult { get; set; }
            public string nameDlgReturnedName { get; set; }
            public string tagSelected { get; set; }
            public string Item { get; set; }
            /// <summary>
            /// The only property created up front. The dialog properties start null and must be
            /// assigned before their show method runs.
            /// </summary>
            public List<object> updateCommItems { get; set; } = new List<object>();
            public LoginDialog loginDlg { get; set; }
            public LoginError loginResult { get; set; }
            public Microsoft.Win32.FileDialog fileDlg { get; set; }
            public string fileDlgFileName { get; set; }
            public Microsoft.Win32.OpenFileDialog openFileDlg { get; set; }
            public string openFileDlgFileName { get; set; }
            public Microsoft.Win32.SaveFileDialog saveFileDlg { get; set; }
            public string saveFileDlgFileName { get; set; }
            public System.Windows.Forms.FileDialog fileDlgWF { get; set; }
            public string fileDlgWFFileName { get; set; }
            public System.Windows.Forms.SaveFileDialog saveFileDlgWF { get; set; }
            public string saveFileDlgWFFileName { get; set; }
            public System.Windows.Forms.ColorDialog colorDlgWF { get; set; }
            public DataSource dcdSelectedDataSource { get; set; }
            public DataProvider dcdSelectedDataProvider { get; set; }
            public string printerName { get; set; }
            public PrintTicket ValidatedPrintTicket { get; set; }

            /// <summary>
            /// Each overload passes its arguments unchanged to CustomMessageBox and returns its
            /// result.
            /// </summary>
            public MessageBoxResult Show(string messageBoxText) => CustomMessageBox.Show(messageBoxText);
            public MessageBoxResult Show(string messageBoxText, string caption) => CustomMessageBox.Show(messageBoxText, caption);
            public MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button) => CustomMessageBox.Show(messageBoxText, caption, button);
            public MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon) => CustomMessageBox.Show(messageBoxText, caption, button, icon);
            public MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult) => CustomMessageBox.Show(messageBoxText, caption, button, icon, defaultResult);
            public MessageBoxResult Show(Window owner, string messageBoxText) => CustomMessageBox.Show(owner, messageBoxText);
            public MessageBoxResult Show(Window owner, string messageBoxText, string caption) => CustomMessageBox.Show(owner, messageBoxText, caption);
            public MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button) => CustomMessageBox.Show(owner, messageBoxText, caption, button);
            public MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon) => CustomMessageBox.Show(owner, messageBoxText, caption, button, icon);
            public MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult) => CustomMessageBox.Show(owner, messageBoxText, caption, button, icon, defaultResult);

            /// <summary>
            /// Non-modal: returns as soon as the window is shown and leaves genericDialogResult
            /// unchanged.
            /// </summary>
            public void GenericShow()
            {
                // The owner is assigned only when one was given, so otherwise the window keeps
                // whatever owner it already had.
                if (genericWOwner != null)
                    genericWindow.Owner = genericWOwner;
                // genericWindow must be assigned before this call, or the property access throws a
                // NullReferenceException.
                genericWindow.Show();
            }

            public bool? GenericShowDialog()
            {
                if (genericWOwner != null)
                    genericWindow.Owner = genericWOwner;
                // Blocks until the window closes. The result is stored in genericDialogResult and
                // also returned.
                genericDialogResult = genericWindow.ShowDialog();
                // Only a NameDialog has a name to copy. After any other window,
                // nameDlgReturnedName keeps its earlier value.
                if (genericWindow is NameDialog nameDialog)
                    nameDlgReturnedName = nameDialog.ReturnedName;
                return genericDialogResult;
            }

            public bool? LoginShowDialog()
            {
                bool? result = loginDlg.ShowDialog();
                // Read after the dialog has closed, whatever the returned value is.
                loginResult = loginDlg.LoginResult;
                return result;
            }

            public bool? FileShowDialog()
            {
                bool? result = fileDlg.ShowDialog();
                // The file name is copied whether the user accepted or cancelled, so the returned
                // value, not the name, tells which of the two happened.
                fileDlgFileName = fileDlg.FileName;
                return result;
            }

            /// <summary>
            /// The open dialog follows the same steps as FileShowDialog, with its own dialog and
            /// file name properties.
            /// </summary>
            public bool? OpenFileShowDialog()
            {
                bool? result = openFileDlg.ShowDialog();
                openFileDlgFileName = openFileDlg.FileName;
                return result;
            }

            public bool? SaveFileShowDialog()
            {
                bool? result = saveFileDlg.ShowDialog();
                saveFileDlgFileName = saveFileDlg.FileName;
                return result;
            }

            /// <summary>
            /// The WinForms dialogs return a DialogResult such as OK or Cancel instead of a
            /// nullable bool. Their file name is still copied after the dialog closes.
            /// </summary>
            public System.Windows.Forms.DialogResult FileWFShowDialog()
            {
                System.Windows.Forms.DialogResult result = fileDlgWF.ShowDialog();
                fileDlgWFFileName = fileDlgWF.FileName;
                return result;
            }

            public System.Windows.Forms.DialogResult SaveFileWFShowDialog()
            {
                System.Windows.Forms.DialogResult result = saveFileDlgWF.ShowDialog();
                saveFileDlgWFFileName = saveFileDlgWF.FileName;
                return result;
            }

            public System.Windows.Forms.DialogResult ColorWFShowDialog()
            {
                // No answer is copied here, so the caller reads the chosen colour from colorDlgWF
                // itself.
                return colorDlgWF.ShowDialog();
            }

            public System.Windows.Forms.DialogResult DataConnectionDialogShow(DataConnectionDialog dialog)
            {
                // The dialog passed in is shown through the static Show of DataConnectionDialog.
                // Its selected source and provider are copied after it closes, whatever the
                // result.
                System.Windows.Forms.DialogResult result = DataConnectionDialog.Show(dialog);
                dcdSelectedDataSource = dialog.SelectedDataSource;
                dcdSelectedDataProvider = dialog.SelectedDataProvider;
                return result;
            }

            public void MergeAndValidatePrintTicket(PrintQueue queue, PrintTicket printTicket)
            {
                // The queue's UserPrintTicket is the base and the caller's ticket the delta, whose
                // settings win where the two conflict. Only the validated ticket from the merge
                // result is kept; the rest of that result is dropped.
                ValidatedPrintTicket = queue.MergeAndValidatePrintTicket(queue.UserPrintTicket, printTicket).ValidatedPrintTicket;
            }
        }
    }
}
