/*
 * Credential prompt: OK copies the typed user and password into public fields and returns true
 * from ShowDialog; Cancel blanks both and returns false.
 */
using System.Windows;

namespace WPFHelpers.Dialogs;

public partial class PasswordDlg : Window
{
    public string? User;
    public string? Password;

    public PasswordDlg(string title, string user)
    {
        InitializeComponent();
        // Requires Application.Current.MainWindow to exist when the dialog is constructed.
        Icon = Application.Current.MainWindow.Icon;
        Title = title;
        tbUser.Text = user;
    }

    void OK_Click(object sender, RoutedEventArgs e)
    {
        User = tbUser.Text;
        Password = pbPassword.Password;
        DialogResult = true;
        Close();
    }

    void Cancel_Click(object sender, RoutedEventArgs e)
    {
        User = "";
        Password = "";
        DialogResult = false;
        Close();
    }
}
