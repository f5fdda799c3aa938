/*
 * Each constructor builds a modal message dialog in the same order. It loads the markup, fills in
 * the text and optional title, and centres the window on the desktop work area. It then hides the
 * buttons the chosen MessageBoxButton does not use, shows an icon for the chosen MessageBoxImage,
 * and in the widest overload focuses a default button. Last, it refreshes shared styles,
 * swallowing any failure. The Show methods in CustomMessageBox construct this window, call
 * ShowDialog, and read Result afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Resources;

namespace WPFHelpers.Dialogs
{
    /// <summary>
    /// Interaction logic for MessageBoxCustom.xaml
    /// </summary>
    public partial class MessageBoxCustom
    {
        /// <summary>
        /// Shortest form: text only, with the title, buttons and icon left as the markup defines
        /// them.
        /// </summary>
        public MessageBoxCustom(string messageBoxText)
        {
            // InitializeComponent must run first, because every named control used below is null
            // until the markup has been loaded.
            InitializeComponent();
            MessageBoxTextBox.Text = messageBoxText;
            // Centres the window using its design-time size. For example, a 1040-pixel-high work
            // area and a Height of 200 give Top = (1040 - 200) / 2 = 420. Left is worked out the
            // same way from the widths.
            Top = (SystemParameters.WorkArea.Height - Height) / 2;
            Left = (SystemParameters.WorkArea.Width - Width) / 2;
            try
            {
                // Runs after the controls are set up. The empty catch means a style refresh
                // failure never stops the dialog from being built or shown.
                StyleManager.UpdateStyles();
            }
            catch
            {
                //Ignored
            }
        }

        /// <summary>
        /// Same as the text-only form, but also sets the title through the Caption element.
        /// </summary>
        public MessageBoxCustom(string messageBoxText, string caption)
        {
            InitializeComponent();
            MessageBoxTextBox.Text = messageBoxText;
            Caption.Title = caption;
            Top = (SystemParameters.WorkArea.Height - Height) / 2;
            Left = (SystemParameters.WorkArea.Width - Width) / 2;
            try
            {
                StyleManager.UpdateStyles();
            }
            catch
            {
                //Ignored
            }
        }

        /// <summary>
        /// Adds button selection to the caption form. Each of the four MessageBoxButton values
        /// collapses a different set of controls.
        /// </summary>
        public MessageBoxCustom(string messageBoxText, string caption, MessageBoxButton button)
        {
            InitializeComponent();
            MessageBoxTextBox.Text = messageBoxText;
            Caption.Title = caption;
            Top = (SystemParameters.WorkArea.Height - Height) / 2;
            Left = (SystemParameters.WorkArea.Width - Width) / 2;
            // Collapsed controls take no layout space. YesNoPanel holds whatever the Yes and No
            // choices need, while OkButton and CancelButton are toggled on their own. For example,
            // YesNoCancel keeps the panel and Cancel but drops OK, and OK drops both the panel and
            // Cancel.
            switch (button)
            {
                case MessageBoxButton.OKCancel:
                    YesNoPanel.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.OK:
                    YesNoPanel.Visibility = Visibility.Collapsed;
                    CancelButton.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNo:
                    OkButton.Visibility = Visibility.Collapsed;
                    CancelButton.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNoCancel:
                    OkButton.Visibility = Visibility.Collapsed;
                    break;
            }

            try
            {
                StyleManager.UpdateStyles();
            }
            catch
            {
                //Ignored
            }
        }

        /// <summary>
        /// Adds an icon to the caption-and-buttons form. The button handling repeats the
        /// three-argument constructor exactly.
        /// </summary>
        public MessageBoxCustom(string messageBoxText, string caption, MessageBoxButton button,
            MessageBoxImage icon)
        {
            InitializeComponent();
            MessageBoxTextBox.Text = messageBoxText;
            Caption.Title = caption;
            Top = (SystemParameters.WorkArea.Height - Height) / 2;
            Left = (SystemParameters.WorkArea.Width - Width) / 2;
            switch (button)
            {
                case MessageBoxButton.OKCancel:
                    YesNoPanel.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.OK:
                    YesNoPanel.Visibility = Visibility.Collapsed;
                    CancelButton.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNo:
                    OkButton.Visibility = Visibility.Collapsed;
                    CancelButton.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNoCancel:
                    OkButton.Visibility = Visibility.Collapsed;
                    break;
            }

            // The icon is copied from one of four preset image elements. MessageBoxImage.None
            // matches no case, so IconImage keeps its markup state. Hand, Stop, Exclamation and
            // Asterisk share values with Error, Warning and Information, so they land in those
            // cases.
            switch (icon)
            {
                case MessageBoxImage.Question:
                    IconImage.Source = QuestionImage.Source;
                    IconImage.Visibility = Visibility.Visible;
                    // Spanning two grid rows lets the icon sit beside the content of both rows
                    // instead of inside just one of them.
                    Grid.SetRowSpan(IconImage, 2);
                    break;
                case MessageBoxImage.Warning:
                    IconImage.Source = WarningImage.Source;
                    IconImage.Visibility = Visibility.Visible;
                    Grid.SetRowSpan(IconImage, 2);
                    break;
                case MessageBoxImage.Error:
                    IconImage.Source = ErrorImage.Source;
                    IconImage.Visibility = Visibility.Visible;
                    Grid.SetRowSpan(IconImage, 2);
                    break;
                case MessageBoxImage.Information:
                    IconImage.Source = InfoImage.Source;
                    IconImage.Visibility = Visibility.Visible;
                    Grid.SetRowSpan(IconImage, 2);
                    break;
            }

            try
            {
                StyleManager.UpdateStyles();
            }
            catch
            {
                //Ignored
            }
        }

        /// <summary>
        /// The widest form. It adds keyboard focus on the button that matches defaultResult, on top
        /// of everything the four-argument constructor does.
        /// </summary>
        public MessageBoxCustom(string messageBoxText, string caption, MessageBoxButton button,
            MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            InitializeComponent();
            MessageBoxTextBox.Text = messageBoxText;
            Caption.Title = caption;
            Top = (SystemParameters.WorkArea.Height - Height) / 2;
            Left = (SystemParameters.WorkArea.Width - Width) / 2;
            switch (button)
            {
                case MessageBoxButton.OKCancel:
                    YesNoPanel.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.OK:
                    YesNoPanel.Visibility = Visibility.Collapsed;
                    CancelButton.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNo:
                    OkButton.Visibility = Visibility.Collapsed;
                    CancelButton.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNoCancel:
                    OkButton.Visibility = Visibility.Collapsed;
                    break;
            }

            switch (icon)
            {
                case MessageBoxImage.Question:
                    IconImage.Source = QuestionImage.Source;
                    IconImage.Visibility = Visibility.Visible;
                    Grid.SetRowSpan(IconImage, 2);
                    break;
                case MessageBoxImage.Warning:
                    IconImage.Source = WarningImage.Source;
                    IconImage.Visibility = Visibility.Visible;
                    Grid.SetRowSpan(IconImage, 2);
                    break;
                case MessageBoxImage.Error:
                    IconImage.Source = ErrorImage.Source;
                    IconImage.Visibility = Visibility.Visible;
                    Grid.SetRowSpan(IconImage, 2);
                    break;
                case MessageBoxImage.Information:
                    IconImage.Source = InfoImage.Source;
                    IconImage.Visibility = Visibility.Visible;
                    Grid.SetRowSpan(IconImage, 2);
                    break;
            }

            // Only OK, No, Yes and Cancel move focus. MessageBoxResult.None leaves focus wherever
            // the markup puts it.
            switch (defaultResult)
            {
                case MessageBoxResult.OK:
                    OkButton.Focus();
                    break;
                case MessageBoxResult.No:
                    NoButton.Focus();
                    break;
                case MessageBoxResult.Yes:
                    YesButton.Focus();
                    break;
                case MessageBoxResult.Cancel:
                    CancelButton.Focus();
                    break;
            }

            try
            {
                StyleManager.UpdateStyles();
            }
            catch
            {
                //Ignored
            }
        }

        /// <summary>
        /// The private setter means only this class can assign the result. Until it is set, the
        /// value is the enum default, None. Some CustomMessageBox overloads read None as "no choice
        /// made" and return their defaultResult instead.
        /// </summary>
        public MessageBoxResult Result { get; private set; }
    }
}
