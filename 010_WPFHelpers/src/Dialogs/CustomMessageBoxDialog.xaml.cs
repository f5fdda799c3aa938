/*
 * Shows a message box style window with a message, an optional caption, an optional system icon
 * and a chosen set of buttons, and stores the pressed button in Result. Each constructor first
 * fills in the text, then either shows an icon or collapses the icon area, and then calls
 * SetButtons. Each button handler sets Result and closes the window. If a key is held down when
 * the click happens, closing waits until the preview key-up handler sees that key released.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;
using SystemIcons = System.Drawing.SystemIcons;

namespace WPFHelpers.Dialogs
{
    internal partial class CustomMessageBoxDialog : Window
    {
        /// <summary>
        /// Set by PreviewKeyDown for every key except Tab and System, and cleared on every key-up;
        /// while it is true, a button click marks the close as pending instead of closing at once.
        /// </summary>
        private bool _keyIsDown= false;
        /// <summary>
        /// Once set by a click, it stays set until Window_PreviewKeyUp closes the window.
        /// </summary>
        private bool _closePending= false;

        /// <summary>
        /// Stays at its default, MessageBoxResult.None, if the window closes without any button
        /// being clicked.
        /// </summary>
        private MessageBoxResult _result;

        /// <summary>
        /// The caption is the window Title, so reading it returns whatever Title currently holds.
        /// </summary>
        public string Caption
        {
            get
            {
                return Title;
            }
            set
            {
                this.Title = value;
            }
        }

        /// <summary>
        /// The text is held only in tbMessage and has no separate field.
        /// </summary>
        public string Message
        {
            get
            {
                return tbMessage.Text;
            }
            set
            {
                tbMessage.Text = value;
            }
        }

        public MessageBoxResult Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
            }
        }

        public CustomMessageBoxDialog(string message)
        {
            InitializeComponent();
            Message = message;
            // No image argument is given here, so the icon area is collapsed and takes no layout
            // space.
            imgMessageBox.Visibility = Visibility.Collapsed;
            SetButtons(MessageBoxButton.OK);
        }

        public CustomMessageBoxDialog(string message, string caption)
        {
            InitializeComponent();
            Message = message;
            Caption = caption;
            imgMessageBox.Visibility = Visibility.Collapsed;
            SetButtons(MessageBoxButton.OK);
        }

        public CustomMessageBoxDialog(string message, string caption, MessageBoxButton button)
        {
            InitializeComponent();
            Message = message;
            Caption = caption;
            imgMessageBox.Visibility = Visibility.Collapsed;
            SetButtons(button);
        }

        public CustomMessageBoxDialog(string message, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            InitializeComponent();
            Message = message;
            Caption = caption;
            SetImage(image);
            SetButtons(button);
        }

        /// <summary>
        /// Every branch sets the visibility of all four buttons, so calling this again after
        /// construction fully replaces the earlier layout. The default branch covers OK and any
        /// value not listed, and shows only OK. Focus goes to OK or Yes.
        /// </summary>
        public void SetButtons(MessageBoxButton button)
        {
            switch (button)
            {
                default:
                    btYes.Visibility = Visibility.Collapsed;
                    btNo.Visibility = Visibility.Collapsed;
                    btCancel.Visibility = Visibility.Collapsed;
                    btOK.Visibility = Visibility.Visible;
                    btOK.Focus();
                    break; 
                case MessageBoxButton.OKCancel:
                    btYes.Visibility = Visibility.Collapsed;
                    btNo.Visibility = Visibility.Collapsed;
                    btOK.Visibility = Visibility.Visible;
                    btCancel.Visibility = Visibility.Visible;
                    btOK.Focus();
                    break; 
                case MessageBoxButton.YesNo:
                    btCancel.Visibility = Visibility.Collapsed;
                    btOK.Visibility = Visibility.Collapsed;
                    btYes.Visibility = Visibility.Visible;
                    btNo.Visibility = Visibility.Visible;
                    btYes.Focus();
                    break; 
                case MessageBoxButton.YesNoCancel:
                    btOK.Visibility = Visibility.Collapsed;
                    btYes.Visibility = Visibility.Visible;
                    btNo.Visibility = Visibility.Visible;
                    btCancel.Visibility = Visibility.Visible;
                    btYes.Focus();
                    break; 
            }
        }

        /// <summary>
        /// Hand and Stop share Error's enum value, Asterisk shares Information's, and Warning
        /// shares Exclamation's, so they get the same icons. None and any other value leave Source
        /// unchanged, but the image element is still made visible.
        /// </summary>
        private void SetImage(MessageBoxImage image)
        {
            System.Drawing.Icon icon;
            switch (image)
            {
                case MessageBoxImage.Error: 
                    icon = SystemIcons.Error;
                    break; 
                case MessageBoxImage.Information: 
                    icon = SystemIcons.Information;
                    break; 
                case MessageBoxImage.Question: 
                    icon = SystemIcons.Question;
                    break; 
                case MessageBoxImage.Exclamation: 
                    icon = SystemIcons.Exclamation;
                    break; 
                default:
                    icon = null;
                    break; 
            }
            if (icon != null)
            {
                imgMessageBox.Source = ToImageSource(icon);
            }
            imgMessageBox.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The Cancel, Yes and No handlers below follow the same pattern and differ only in the
        /// result they store.
        /// </summary>
        private void btOK_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.OK;
            if (_keyIsDown)
            {
                _closePending = true;
            }
            else
            {
                Close();
            }
        }

        private void btCancel_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;
            if (_keyIsDown)
            {
                _closePending = true;
            }
            else
            {
                Close();
            }
        }

        private void btYes_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            if (_keyIsDown)
            {
                _closePending = true;
            }
            else
            {
                Close();
            }
        }

        private void btNo_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            if (_keyIsDown)
            {
                _closePending = true;
            }
            else
            {
                Close();
            }
        }

        private System.Windows.Media.ImageSource ToImageSource(System.Drawing.Icon icon)
        {
            // Int32Rect.Empty takes the whole icon bitmap, so the image keeps the icon's own size.
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tab and Alt-based System keys do not set the flag, so moving focus or using Alt keys
            // never holds back a close.
            if (e.Key != Key.Tab && e.Key != Key.System)
            {
                _keyIsDown = true;
            }
        }

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Example: a key goes down and sets _keyIsDown. Before the key is released it raises
            // Yes's Click, which sets Result to Yes and _closePending. On key-up, the window
            // closes with Result still Yes.
            if (_closePending)
            {
                Close();
            }
            _keyIsDown = false;
        }
    }
}
