using System.Windows;
using System.Windows.Controls;

namespace WPFHelpers.Dialogs
{
    public partial class PasswordDlg : Window
    {
        /// <summary>
        /// Both stay null until OK or Cancel sets them, so closing the window any other way leaves
        /// them null.
        /// </summary>
        public string User;
        public string Password;

        #region Init
        public PasswordDlg(string title, string user)
        {
            InitializeComponent();
            // Borrows the main window's icon when one exists; otherwise the default icon stays.
            if (System.Windows.Application.Current.MainWindow != null) this.Icon = System.Windows.Application.Current.MainWindow.Icon;
            this.Title = title;
            tbUser.Text = user;
        }
        #endregion Init

        #region Event handlers
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.User = tbUser.Text;
            this.Password = pbPassword.Password;
            // With ShowDialog, this value becomes its return value: true here, false on Cancel.
            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel returns empty strings rather than whatever was typed.
            this.User = "";
            this.Password = "";
            this.DialogResult = false;
            this.Close();
        }
        #endregion Event handlers
    }
}
