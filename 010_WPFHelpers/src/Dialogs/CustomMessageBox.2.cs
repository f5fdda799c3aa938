using System;
using System.Windows;

namespace WPFHelpers.Dialogs;

/// <summary>
/// Static entry points with the same parameter lists as MessageBox.Show. The class is abstract so
/// it is never instantiated itself. Every overload builds, shows and reads the dialog entirely
/// inside the dispatcher callback.
/// </summary>
public abstract class CustomMessageBox
{
    public static MessageBoxResult Show(string messageBoxText)
    {
        // Invoke runs the callback on the UI thread, which the new window must be created on, and
        // blocks the caller until ShowDialog returns. If the caller is already on that thread, the
        // callback runs inline. This needs Application.Current to be non-null, so a WPF
        // Application must exist.
        return Application.Current.Dispatcher.Invoke(() =>
        {
            MessageBoxCustom message = new MessageBoxCustom(messageBoxText);
            message.ShowDialog();
            // Result is read after ShowDialog returns. It is still None if nothing set it while
            // the dialog was open.
            return message.Result;
        });
    }

    public static MessageBoxResult Show(string messageBoxText, string caption)
    {
        return Application.Current.Dispatcher.Invoke(() =>
        {
            MessageBoxCustom message = new MessageBoxCustom(messageBoxText, caption);
            message.ShowDialog();
            return message.Result;
        });
    }

    public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
    {
        return Application.Current.Dispatcher.Invoke(() =>
        {
            MessageBoxCustom message = new MessageBoxCustom(messageBoxText, caption, button);
            message.ShowDialog();
            return message.Result;
        });
    }

    public static MessageBoxResult Show(string messageBoxText, string caption,
        MessageBoxButton button, MessageBoxImage icon)
    {
        return Application.Current.Dispatcher.Invoke(() =>
        {
            MessageBoxCustom message = new MessageBoxCustom(messageBoxText, caption, button, icon);
            message.ShowDialog();
            return message.Result;
        });
    }

    /// <summary>
    /// Here defaultResult is not passed to the window. It only replaces a None result after the
    /// dialog closes.
    /// </summary>
    public static MessageBoxResult Show(string messageBoxText, string caption,
        MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
    {
        return Application.Current.Dispatcher.Invoke(() =>
        {
            MessageBoxCustom message = new MessageBoxCustom(messageBoxText, caption, button, icon);
            message.ShowDialog();
            // For example, if the window is closed without a button setting Result, the result is
            // None and a defaultResult of Cancel is returned. Any other result is returned
            // unchanged.
            return message.Result == MessageBoxResult.None ? defaultResult : message.Result;
        });
    }

    /// <summary>
    /// Displays a message box that has a message and that returns a result.
    /// </summary>
    /// <param name="owner">A System.Windows.Window that represents the owner window of the message box.</param>
    /// <param name="messageBoxText">A System.String that specifies the text to display.</param>
    /// <returns>A System.Windows.MessageBoxResult that specifies which message box button is clicked by the user.</returns>
    public static MessageBoxResult Show(Window owner, string messageBoxText)
    {
        // The owner overloads try the given window, then the main window, then no owner at all.
        // The dialog is shown in every case.
        return Application.Current.Dispatcher.Invoke(() =>
        {
            MessageBoxCustom message = new MessageBoxCustom(messageBoxText);
            try
            {
                // Setting Owner throws for, among others, a window that has not been shown yet or
                // the dialog itself. That failure moves on to the main window. A null owner does
                // not throw, so it leaves the dialog unowned and skips the fallback.
                message.Owner = owner;
            }
            catch
            {
                try
                {
                    // MainWindow may itself be null or unusable as an owner. If assigning it
                    // throws, the error is swallowed and the dialog opens without an owner.
                    message.Owner = Application.Current.MainWindow;
                }
                catch
                {
                    //Ignored
                }
            }

            // CenterOwner is applied only when an owner stuck. Otherwise the work-area centring
            // done in the constructor decides the position.
            if (message.Owner != null)
            {
                message.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            message.ShowDialog();
            return message.Result;
        });
    }

    /// <summary>
    /// Displays a message box that has a message and title bar caption; and that returns a result.
    /// </summary>
    /// <param name="owner">A System.Windows.Window that represents the owner window of the message box.</param>
    /// <param name="messageBoxText">A System.String that specifies the text to display.</param>
    /// <param name="caption">A System.String that specifies the title bar caption to display.</param>
    /// <returns>A System.Windows.MessageBoxResult that specifies which message box button is clicked by the user.</returns>
    public static MessageBoxResult Show(Window owner, string messageBoxText, string caption)
    {
        return Application.Current.Dispatcher.Invoke(() =>
        {
            MessageBoxCustom message = new MessageBoxCustom(messageBoxText, caption);
            try
            {
                message.Owner = owner;
            }
            catch
            {
                try
                {
                    message.Owner = Application.Current.MainWindow;
                }
                catch
                {
                    //Ignored
                }
            }

            if (message.Owner != null)
            {
                message.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            message.ShowDialog();
            return message.Result;
        });
    }

    /// <summary>
    /// Displays a message box that has a message, title bar caption, and button; and that returns a result.
    /// </summary>
    /// <param name="owner">A System.Windows.Window that represents the owner window of the message box.</param>
    /// <param name="messageBoxText">A System.String that specifies the text to display.</param>
    /// <param name="caption">A System.String that specifies the title bar caption to display.</param>
    /// <param name="button">A System.Windows.MessageBoxButton value that specifies which button or buttons to display.</param>
    /// <returns>A System.Windows.MessageBoxResult that specifies which message box button is clicked by the user.</returns>
    public static MessageBoxResult Show(Window owner, string messageBoxText, string caption,
        MessageBoxButton button)
    {
        return Application.Current.Dispatcher.Invoke(() =>
        {
            MessageBoxCustom message = new MessageBoxCustom(messageBoxText, caption, button);
            try
            {
                message.Owner = owner;
            }
            catch
            {
                try
                {
                    message.Owner = Application.Current.MainWindow;
                }
                catch
                {
                    //Ignored
                }
            }

            if (message.Owner != null)
            {
                message.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            message.ShowDialog();
            return message.Result;
        });
    }

    /// <summary>
    /// Displays a message box that has a message, title bar caption, button, and icon; and that returns a result.
    /// </summary>
    /// <param name="owner">A System.Windows.Window that represents the owner window of the message box.</param>
    /// <param name="messageBoxText">A System.String that specifies the text to display.</param>
    /// <param name="caption">A System.String that specifies the title bar caption to display.</param>
    /// <param name="button">A System.Windows.MessageBoxButton value that specifies which button or buttons to display.</param>
    /// <param name="icon">A System.Windows.MessageBoxImage value that specifies the icon to display.</param>
    /// <returns>A System.Windows.MessageBoxResult that specifies which message box button is clicked by the user.</returns>
    public static MessageBoxResult Show(Window owner, string messageBoxText,
        string caption, MessageBoxButton button, MessageBoxImage icon)
    {
        return Application.Current.Dispatcher.Invoke(() =>
        {
            MessageBoxCustom message = new MessageBoxCustom(messageBoxText, caption, button, icon);
            try
            {
                message.Owner = owner;
            }
            catch
            {
                try
                {
                    message.Owner = Application.Current.MainWindow;
                }
                catch
                {
                    //Ignored
                }
            }

            if (message.Owner != null)
            {
                message.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            message.ShowDialog();
            return message.Result;
        });
    }

    /// <summary>
    /// Displays a message box that has a message, title bar caption, button, and icon; and that accepts a
    /// default message box result and returns a result.
    /// </summary>
    /// <param name="owner">A System.Windows.Window that represents the owner window of the message box.</param>
    /// <param name="messageBoxText">A System.String that specifies the text to display.</param>
    /// <param name="caption">A System.String that specifies the title bar caption to display.</param>
    /// <param name="button">A System.Windows.MessageBoxButton value that specifies which button or buttons to display.</param>
    /// <param name="icon">A System.Windows.MessageBoxImage value that specifies the icon to display.</param>
    /// <param name="defaultResult">A System.Windows.MessageBoxResult value that specifies the default result of the message box.</param>
    /// <returns>A System.Windows.MessageBoxResult that specifies which message box button is clicked by the user.</returns>
    public static MessageBoxResult Show(Window owner, string messageBoxText, string caption,
        MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
    {
        // Same owner fallback as above. defaultResult affects only the value returned, not the
        // window's setup.
        return Application.Current.Dispatcher.Invoke(() =>
        {
            MessageBoxCustom message = new MessageBoxCustom(messageBoxText, caption, button, icon);
            try
            {
                message.Owner = owner;
            }
            catch
            {
                try
                {
                    message.Owner = Application.Current.MainWindow;
                }
                catch
                {
                    //Ignored
                }
            }

            if (message.Owner != null)
            {
                message.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            message.ShowDialog();
            return message.Result == MessageBoxResult.None ? defaultResult : message.Result;
        });
    }
}
