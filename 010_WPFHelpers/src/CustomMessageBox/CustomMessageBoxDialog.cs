/*
 * A WPF window that stands in for the system message box. Constructors fill in the message and
 * title, show or hide an icon, and make visible only the buttons matching a MessageBoxButton
 * value. Each button click stores a MessageBoxResult. The window then closes at once, or, if a key
 * other than Tab or System is being held, it closes on that key's release. The preview key
 * handlers raise and clear the held-key flag and carry out the deferred close. The stored result
 * stays readable through GetResult once the window has closed.
 */
namespace CustomMessageBox
{
    internal partial class CustomMessageBoxDialog : System.Windows.Window
    {
        /// <summary>
        /// True from a preview key-down of any key except Tab and System until the next key-up of
        /// any key. While it is set, click handlers defer closing instead of closing.
        /// </summary>
        private bool isKeyDown;
        /// <summary>
        /// Set by a click handler while a key is held. Window_PreviewKeyUp checks it and closes the
        /// window on release.
        /// </summary>
        private bool closeOnKeyUp;
        /// <summary>
        /// Starts as MessageBoxResult.None, the enum default, and stays that way if the window
        /// closes without any button click.
        /// </summary>
        private System.Windows.MessageBoxResult result;
        [System.Runtime.CompilerServices.SpecialName]
        public string GetWindowTitle() { return this.Title; }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetWindowTitle(string title) { this.Title = title; }
        /// <summary>
        /// Reads and writes the named text block directly, so it only works after
        /// InitializeComponent has created that element.
        /// </summary>
        public string Message { get => this.tbMessage.Text; set => this.tbMessage.Text = value; }
        [System.Runtime.CompilerServices.SpecialName]
        public System.Windows.MessageBoxResult GetResult() { return this.result; }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetResult(System.Windows.MessageBoxResult value) { this.result = value; }
        public CustomMessageBoxDialog(string message)
        {
            // Must run first, because the following steps touch named elements that
            // InitializeComponent creates.
            this.InitializeComponent();
            this.Message = message;
            // Without an image argument, the icon element is collapsed so it takes no layout
            // space.
            this.imgMessageBox.Visibility = System.Windows.Visibility.Collapsed;
            this.ConfigureButtons(System.Windows.MessageBoxButton.OK);
        }
        public CustomMessageBoxDialog(string message, string title)
        {
            this.InitializeComponent();
            this.Message = message;
            this.SetWindowTitle(title);
            this.imgMessageBox.Visibility = System.Windows.Visibility.Collapsed;
            this.ConfigureButtons(System.Windows.MessageBoxButton.OK);
        }
        public CustomMessageBoxDialog(string message, string title, System.Windows.MessageBoxButton buttons)
        {
            this.InitializeComponent();
            this.Message = message;
            this.SetWindowTitle(title);
            this.imgMessageBox.Visibility = System.Windows.Visibility.Collapsed;
            this.ConfigureButtons(buttons);
        }
        public CustomMessageBoxDialog(string message, string title, System.Windows.MessageBoxButton buttons, System.Windows.MessageBoxImage image)
        {
            this.InitializeComponent();
            this.Message = message;
            this.SetWindowTitle(title);
            this.SetImage(image);
            this.ConfigureButtons(buttons);
        }
        /// <summary>
        /// Every case sets all four buttons' visibility explicitly, so a later call fully replaces
        /// the previous layout. The first button of each set receives keyboard focus.
        /// </summary>
        public void ConfigureButtons(System.Windows.MessageBoxButton buttons)
        {
            switch (buttons)
            {
                case System.Windows.MessageBoxButton.OKCancel:
                    this.OkButton.Visibility = System.Windows.Visibility.Visible;
                    this.OkButton.Focus();
                    this.CancelButton.Visibility = System.Windows.Visibility.Visible;
                    this.YesButton.Visibility = System.Windows.Visibility.Collapsed;
                    this.NoButton.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case System.Windows.MessageBoxButton.YesNoCancel:
                    this.YesButton.Visibility = System.Windows.Visibility.Visible;
                    this.YesButton.Focus();
                    this.NoButton.Visibility = System.Windows.Visibility.Visible;
                    this.CancelButton.Visibility = System.Windows.Visibility.Visible;
                    this.OkButton.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case System.Windows.MessageBoxButton.YesNo:
                    this.YesButton.Visibility = System.Windows.Visibility.Visible;
                    this.YesButton.Focus();
                    this.NoButton.Visibility = System.Windows.Visibility.Visible;
                    this.OkButton.Visibility = System.Windows.Visibility.Collapsed;
                    this.CancelButton.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case System.Windows.MessageBoxButton.OK:
                // Any value not matched above falls back to a single OK button.
                default:
                    this.OkButton.Visibility = System.Windows.Visibility.Visible;
                    this.OkButton.Focus();
                    this.YesButton.Visibility = System.Windows.Visibility.Collapsed;
                    this.NoButton.Visibility = System.Windows.Visibility.Collapsed;
                    this.CancelButton.Visibility = System.Windows.Visibility.Collapsed;
                    break;
            }
        }
        /// <summary>
        /// Maps the image to a stock Windows icon. Since the enum's aliases share values, Error and
        /// Stop match Hand, Warning matches Exclamation, and Information matches Asterisk.
        /// </summary>
        private void SetImage(System.Windows.MessageBoxImage image)
        {
            System.Drawing.Icon icon;
            switch (image)
            {
                case System.Windows.MessageBoxImage.Hand:
                    icon = System.Drawing.SystemIcons.Error;
                    break;
                case System.Windows.MessageBoxImage.Question:
                    icon = System.Drawing.SystemIcons.Question;
                    break;
                case System.Windows.MessageBoxImage.Exclamation:
                    icon = System.Drawing.SystemIcons.Exclamation;
                    break;
                case System.Windows.MessageBoxImage.Asterisk:
                    icon = System.Drawing.SystemIcons.Information;
                    break;
                // None, or any unmatched value, leaves the icon null, so no image source is
                // assigned.
                default:
                    icon = null;
                    break;
            }

            if (icon != null) this.imgMessageBox.Source = this.ToImageSource(icon);
            this.imgMessageBox.Visibility = System.Windows.Visibility.Visible;
        }
        /// <summary>
        /// The result is stored before closing. If a held key triggered the click, for example
        /// Space on a focused button, Window_PreviewKeyUp closes the window once that key is
        /// released.
        /// </summary>
        private void OkButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetResult(System.Windows.MessageBoxResult.OK);
            if (this.isKeyDown)
                this.closeOnKeyUp = true;
            else
                this.Close();
        }
        /// <summary>
        /// Same deferred-close pattern as OkButton_Click, recording Cancel.
        /// </summary>
        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetResult(System.Windows.MessageBoxResult.Cancel);
            if (this.isKeyDown)
                this.closeOnKeyUp = true;
            else
                this.Close();
        }
        /// <summary>
        /// Same deferred-close pattern, recording Yes.
        /// </summary>
        private void YesButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetResult(System.Windows.MessageBoxResult.Yes);
            if (this.isKeyDown)
                this.closeOnKeyUp = true;
            else
                this.Close();
        }
        /// <summary>
        /// Same deferred-close pattern, recording No.
        /// </summary>
        private void NoButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetResult(System.Windows.MessageBoxResult.No);
            if (this.isKeyDown)
                this.closeOnKeyUp = true;
            else
                this.Close();
        }
        /// <summary>
        /// Builds a WPF BitmapSource from the GDI icon handle. Int32Rect.Empty takes the whole
        /// icon, and the default size options keep its native size.
        /// </summary>
        private System.Windows.Media.ImageSource ToImageSource(System.Drawing.Icon icon) { return System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(icon.Handle, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions()); }
        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Tab moves focus, and WPF reports Alt-modified keys as Key.System. Neither of these
            // arms a deferred close.
            if (e.Key != System.Windows.Input.Key.Tab && e.Key != System.Windows.Input.Key.System)
                this.isKeyDown = true;
        }
        private void Window_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Any key's release closes the window once a click has been deferred, and then clears
            // the held flag so later clicks close immediately.
            if (this.closeOnKeyUp)
                this.Close();
            this.isKeyDown = false;
        }
    }
}
