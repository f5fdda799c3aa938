/*
 * Collects a comment in a dialog whose callers read Commentary once it closes. Loading puts focus
 * in the text box; Enter or the OK button accepts, and the other button cancels. All three paths
 * end in CloseDialog, which sets Commentary and DialogResult.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WPFHelpers.Dialogs
{
    public partial class CommentaryAckDlg : Window
    {
        public string Commentary;

        public CommentaryAckDlg()
        {
            Commentary = "";
            InitializeComponent();
            ConfigurationHelper.SetWindowImage(this, "WPFHelpers");
            Loaded += Window_Loaded;
            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                CloseDialog(true);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            tbCommentary.Focus();
            // Unhooks itself so the focus move happens on the first load only.
            Loaded -= new RoutedEventHandler(Window_Loaded);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            CloseDialog(true);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            CloseDialog(false);
        }

        /// <summary>
        /// Setting DialogResult requires the window to have been opened with ShowDialog.
        /// </summary>
        private void CloseDialog(bool accepted)
        {
            PreviewKeyDown -= new KeyEventHandler(OnPreviewKeyDown);
            // Cancelling yields an empty string rather than any text already typed.
            Commentary = accepted ? tbCommentary.Text : "";
            DialogResult = accepted;
            Close();
        }
    }
}
