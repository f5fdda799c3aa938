/*
 * Mirrors the WPF MessageBox.Show overloads but shows a CustomMessageBoxDialog instead. Every
 * overload runs its body through a synchronous Dispatcher.Invoke, so a caller on any thread blocks
 * until the dialog closes and receives the dialog's Result as the return value. Each body builds
 * the dialog, optionally assigns an owner, shows it modally, and then reads Result. The owner
 * overloads fall back to the application's main window when assigning the given owner throws, and
 * they center on the owner only when one ended up set. The defaultResult overloads replace a None
 * result with the caller's value.
 */
using System.Windows;

namespace WPFHelpers.Dialogs
{
    /// <summary>
    /// Being abstract, the class cannot be instantiated directly and is used through its static
    /// methods.
    /// </summary>
    public abstract class CustomMessageBox
    {
        /// <summary>
        /// Application.Current supplies the dispatcher here, so these overloads need a running WPF
        /// Application. The lambda's return value passes back through Invoke as the method's
        /// result.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText) => Application.Current.Dispatcher.Invoke(() =>
        {
            CustomMessageBoxDialog messageBox = new CustomMessageBoxDialog(messageBoxText);
            messageBox.ShowDialog();
            // Result is read only after ShowDialog returns, because ShowDialog blocks until the
            // window closes.
            return messageBox.Result;
        });
        public static MessageBoxResult Show(string messageBoxText, string caption) => Application.Current.Dispatcher.Invoke(() =>
        {
            CustomMessageBoxDialog messageBox = new CustomMessageBoxDialog(messageBoxText, caption);
            messageBox.ShowDialog();
            return messageBox.Result;
        });
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button) => Application.Current.Dispatcher.Invoke(() =>
        {
            CustomMessageBoxDialog messageBox = new CustomMessageBoxDialog(messageBoxText, caption, button);
            messageBox.ShowDialog();
            return messageBox.Result;
        });
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon) => Application.Current.Dispatcher.Invoke(() =>
        {
            CustomMessageBoxDialog messageBox = new CustomMessageBoxDialog(messageBoxText, caption, button, icon);
            messageBox.ShowDialog();
            return messageBox.Result;
        });
        /// <summary>
        /// defaultResult is not passed to the dialog and is applied only after it closes.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult) => Application.Current.Dispatcher.Invoke(() =>
        {
            CustomMessageBoxDialog messageBox = new CustomMessageBoxDialog(messageBoxText, caption, button, icon);
            messageBox.ShowDialog();
            // If the dialog leaves Result as None and defaultResult is Cancel, the caller receives
            // Cancel. Any other result is returned unchanged.
            if (messageBox.Result == MessageBoxResult.None)
                return defaultResult;
            else
                return messageBox.Result;
        });

        public static MessageBoxResult Show(Window owner, string messageBoxText) => Application.Current.Dispatcher.Invoke(() =>
        {
            CustomMessageBoxDialog messageBox = new CustomMessageBoxDialog(messageBoxText);
            // If assigning the owner throws, the main window is tried next. If that also throws,
            // the empty catch leaves the dialog unowned and it is still shown.
            try
            { messageBox.Owner = owner; }
            catch
            {
                try { messageBox.Owner = Application.Current.MainWindow; }
                catch { }
            }
            // A null owner does not throw, so both a null argument and a failed fallback reach
            // this branch and keep the dialog's own startup location.
            if (messageBox.Owner == null)
            {
                messageBox.ShowDialog();
            }
            else
            {
                // CenterOwner is set only when Owner is non-null, so the dialog is centered on
                // whichever window actually became its owner.
                messageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                messageBox.ShowDialog();
            }
            return messageBox.Result;
        });
        /// <summary>
        /// Same owner fallback and centering as the owner-and-text overload, plus a caption.
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption) => Application.Current.Dispatcher.Invoke(() =>
        {
            CustomMessageBoxDialog messageBox = new CustomMessageBoxDialog(messageBoxText, caption);
            try
            { messageBox.Owner = owner; }
            catch
            {
                try { messageBox.Owner = Application.Current.MainWindow; }
                catch { }
            }
            if (messageBox.Owner == null)
            {
                messageBox.ShowDialog();
            }
            else
            {
                messageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                messageBox.ShowDialog();
            }
            return messageBox.Result;
        });
        /// <summary>
        /// Same owner handling as the caption overload, with the button set forwarded to the
        /// dialog.
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button) => Application.Current.Dispatcher.Invoke(() =>
        {
            CustomMessageBoxDialog messageBox = new CustomMessageBoxDialog(messageBoxText, caption, button);
            try
            { messageBox.Owner = owner; }
            catch
            {
                try { messageBox.Owner = Application.Current.MainWindow; }
                catch { }
            }
            if (messageBox.Owner == null)
            {
                messageBox.ShowDialog();
            }
            else
            {
                messageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                messageBox.ShowDialog();
            }
            return messageBox.Result;
        });
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon) => Application.Current.Dispatcher.Invoke(() =>
        {
            CustomMessageBoxDialog messageBox = new CustomMessageBoxDialog(messageBoxText, caption, button, icon);
            try
            { messageBox.Owner = owner; }
            catch
            {
                try { messageBox.Owner = Application.Current.MainWindow; }
                catch { }
            }
            // Unlike the overloads above, this one also guards ShowDialog itself.
            if (messageBox.Owner != null)
                messageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // If ShowDialog throws, the dialog is closed and whatever Result it holds at that
            // point is returned instead of the exception propagating.
            try { messageBox.ShowDialog(); }
            catch { messageBox.Close(); }
            return messageBox.Result;
        });

        /// <summary>
        /// This overload uses the dispatcher the caller passes in rather than
        /// Application.Current's, so the dialog is created and shown on that dispatcher's thread.
        /// </summary>
        public static MessageBoxResult Show(System.Windows.Threading.Dispatcher currentDispatcher, Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon) =>
            currentDispatcher.Invoke(() =>
        {
            CustomMessageBoxDialog messageBox = new CustomMessageBoxDialog(messageBoxText, caption, button, icon);
            // This overload has no main-window fallback: a failed owner assignment leaves the
            // dialog unowned and not centered.
            try
            { messageBox.Owner = owner; }
            catch { }
            if (messageBox.Owner != null)
                messageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            try { messageBox.ShowDialog(); }
            catch { messageBox.Close(); }
            return messageBox.Result;
        });


        /// <summary>
        /// Combines the owner fallback with the defaultResult substitution. ShowDialog is not
        /// guarded here, so an exception from it propagates out through Invoke.
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult) => Application.Current.Dispatcher.Invoke(() =>
        {
            CustomMessageBoxDialog messageBox = new CustomMessageBoxDialog(messageBoxText, caption, button, icon);
            try
            { messageBox.Owner = owner; }
            catch
            {
                try { messageBox.Owner = Application.Current.MainWindow; }
                catch { }
            }
            if (messageBox.Owner == null)
            {
                messageBox.ShowDialog();
            }
            else
            {
                messageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                messageBox.ShowDialog();
            }

            if (messageBox.Result == MessageBoxResult.None)
                return defaultResult;
            else
                return messageBox.Result;
        });
    }
}
