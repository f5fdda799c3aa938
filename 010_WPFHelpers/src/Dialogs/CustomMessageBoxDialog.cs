/*
 * Shows a WPF message box with a message, an optional title, a chosen set of buttons and an
 * optional system icon. Each constructor fills the text and then picks the visible buttons. Each
 * button click stores a MessageBoxResult in this class's own DialogResult and closes the window.
 * If a key is held when a click arrives, closing waits until that key is released. The caller
 * reads DialogResult after the window has closed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using RoutedEventArgs = System.Windows.RoutedEventArgs;

namespace WPFHelpers.Dialogs
{
    internal partial class CustomMessageBoxDialog
    {
        /// <summary>
        /// Set by PreviewKeyDown for any key except Tab and Key.System, and cleared on every
        /// PreviewKeyUp. While it is true, the button handlers only mark a close as pending.
        /// </summary>
        private bool _keyDown;
        /// <summary>
        /// Set when a button is activated while _keyDown is true, so that PreviewKeyUp performs the
        /// Close.
        /// </summary>
        private bool _closePending;

        public new string Title { get { return base.Title; } set { base.Title = value; } }

        /// <summary>
        /// Reads and writes tbMessage directly, so it only works after InitializeComponent has run.
        /// </summary>
        public string Message { get { return tbMessage.Text; } set { tbMessage.Text = value; } }

        /// <summary>
        /// Hides the bool? Window.DialogResult. It is set only by the button handlers, so a window
        /// closed any other way leaves it at MessageBoxResult.None, the enum's zero value.
        /// </summary>
        public new MessageBoxResult DialogResult { get; set; }

        public CustomMessageBoxDialog(string message)
        {
            InitializeComponent();


            Message = message;
            imgMessageBox.Visibility = Visibility.Collapsed;
            SetMessageBoxButtons(MessageBoxButton.OK);
        }

        public CustomMessageBoxDialog(string message, string title)
        {
            InitializeComponent();


            Message = message;
            Title = title;
            imgMessageBox.Visibility = Visibility.Collapsed;
            SetMessageBoxButtons(MessageBoxButton.OK);
        }

        public CustomMessageBoxDialog(string message, string title, MessageBoxButton buttons)
        {
            InitializeComponent();


            Message = message;
            Title = title;
            imgMessageBox.Visibility = Visibility.Collapsed;

            SetMessageBoxButtons(buttons);
        }

        /// <summary>
        /// Unlike the other constructors, this one leaves the image shown, since SetMessageBoxImage
        /// makes it visible.
        /// </summary>
        public CustomMessageBoxDialog(string message, string title, MessageBoxButton buttons, MessageBoxImage image)
        {
            InitializeComponent();


            Message = message;
            Title = title;


            SetMessageBoxButtons(buttons);
            SetMessageBoxImage(image);
        }

        /// <summary>
        /// Any value not listed, including one outside the enum, falls to the default and shows
        /// only OK. The first visible button (OK or Yes) gets keyboard focus.
        /// </summary>
        public void SetMessageBoxButtons(MessageBoxButton buttons)
        {
            switch (buttons)
            {
                case MessageBoxButton.OK:
                default:
                {
                    btOK.Visibility = Visibility.Visible;
                    btOK.Focus();

                    btYes.Visibility = Visibility.Collapsed;
                    btNo.Visibility = Visibility.Collapsed;
                    btCancel.Visibility = Visibility.Collapsed;

                    break;
                }

                case MessageBoxButton.OKCancel:
                {
                    btOK.Visibility = Visibility.Visible;
                    btOK.Focus();

                    btCancel.Visibility = Visibility.Visible;

                    btYes.Visibility = Visibility.Collapsed;
                    btNo.Visibility = Visibility.Collapsed;

                    break;
                }

                case MessageBoxButton.YesNo:
                {
                    btYes.Visibility = Visibility.Visible;
                    btYes.Focus();

                    btNo.Visibility = Visibility.Visible;

                    btOK.Visibility = Visibility.Collapsed;
                    btCancel.Visibility = Visibility.Collapsed;

                    break;
                }

                case MessageBoxButton.YesNoCancel:
                {
                    btYes.Visibility = Visibility.Visible;
                    btYes.Focus();

                    btNo.Visibility = Visibility.Visible;

                    btCancel.Visibility = Visibility.Visible;

                    btOK.Visibility = Visibility.Collapsed;

                    break;
                }
            }
        }

        /// <summary>
        /// Hand and Stop share Error's enum value, and Exclamation shares Warning's, so those cases
        /// also cover them. The image is made visible for every value, and a value with no matching
        /// icon leaves Source unchanged.
        /// </summary>
        private void SetMessageBoxImage(MessageBoxImage image)
        {
            System.Drawing.Icon sysicon = null;
            switch (image)
            {
                case MessageBoxImage.Error:
                {
                    sysicon = System.Drawing.SystemIcons.Error;
                    break;
                }

                case MessageBoxImage.Warning:
                {
                    sysicon = System.Drawing.SystemIcons.Exclamation;
                    break;
                }

                case MessageBoxImage.Information:
                {
                    sysicon = System.Drawing.SystemIcons.Information;

                    break;
                }

                case MessageBoxImage.Question:
                {
                    sysicon = System.Drawing.SystemIcons.Question;

                    break;
                }

                default:
                    break;
            }
            if (sysicon != null)
                imgMessageBox.Source = GetImageSource(sysicon);
            imgMessageBox.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Turns the GDI icon handle into a WPF BitmapSource. Int32Rect.Empty takes the whole icon,
        /// and the empty size options keep its own size.
        /// </summary>
        private ImageSource GetImageSource(System.Drawing.Icon icon)
        {
            return Imaging.CreateBitmapSourceFromHIcon(
                    icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// All four button handlers follow this pattern: record the result, then close now or defer
        /// the close until key-up.
        /// </summary>
        private void btOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = MessageBoxResult.OK;
            if (_keyDown)
                _closePending = true;
            else
                Close();
        }

        private void btCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = MessageBoxResult.Cancel;
            if (_keyDown)
                _closePending = true;
            else
                Close();
        }

        private void btYes_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = MessageBoxResult.Yes;
            if (_keyDown)
                _closePending = true;
            else
                Close();
        }

        private void btNo_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = MessageBoxResult.No;
            if (_keyDown)
                _closePending = true;
            else
                Close();
        }

        private void CustomMessageBoxDialog_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tab is ignored, so moving focus between buttons never sets the flag.
            if (e.Key == Key.Tab)
                return;

            // Key.System is reported while Alt is involved, so Alt combinations do not defer
            // closing.
            if (e.Key != Key.System)
                _keyDown = true;
        }

        private void CustomMessageBoxDialog_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Performs the close deferred by a button handler. The flag is then cleared on every
            // key-up, whichever key it was.
            if (_closePending)
                Close();

            _keyDown = false;
        }
    }
}
