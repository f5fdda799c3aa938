/*
 * Asks the user for a commentary text and reports whether it was accepted. OK or Enter closes the
 * dialog with DialogResult true and copies the text box into Commentary. Cancel closes it with
 * false and leaves Commentary empty.
 */
using System.Windows;
using System.Windows.Input;
using WPFHelpers.Windows;

namespace WPFHelpers.Dialogs
{
    public partial class CommentaryAckDlg : Window
    {
        public string Commentary = "";

        public CommentaryAckDlg()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(OnLoaded);
            PreviewKeyDown += new KeyEventHandler(OnPreviewKeyDown);
            ConfigurationHelper.SetWindowImage(this, "WPFHelpers");
        }

        /// <summary>
        /// Uses the tunnelling preview event so that Enter accepts the dialog even while the text
        /// box has focus.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter)
                return;
            CloseMe(true);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Detaches itself so that focus is set only on the first load.
            Loaded -= new RoutedEventHandler(OnLoaded);
            tbCommentary.Focus();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CloseMe(false);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            CloseMe(true);
        }

        private void CloseMe(bool b)
        {
            PreviewKeyDown -= new KeyEventHandler(OnPreviewKeyDown);
            Commentary = b ? tbCommentary.Text : "";
            DialogResult = b;
            Close();
        }
    }
}
