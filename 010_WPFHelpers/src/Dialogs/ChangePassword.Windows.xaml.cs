using System.Windows;
using ConfigSuite.Internationalization;
using ConfigSuite.Security;

namespace WPFHelpers.Dialogs;

/// <summary>
/// Dialog for changing an user password
/// </summary>
public partial class ChangePassword : Window
{
    readonly User user;

    #region Creation and Destruction

    /// <summary>
    /// Create a new instance of this dialog, initializing all its components.
    /// </summary>
    public ChangePassword(User oUser, string title)
    {
        // Sets the window image before InitializeComponent runs.
        ConfigurationHelper.SetWindowImage(this, "WPFHelpers");
        // Create and initialize components
        this.InitializeComponent();
        this.user = oUser;
        this.Title = title;
        // Loaded is handled once and then detached, so focus moves only on the first load.
        this.Loaded += new RoutedEventHandler(this.ChangePasswordLoaded);

        // Disable old password if user is creating a new password (previous password may not be empty).
        // Otherwise it's needed to ask for the old password.
        if (user.previousPassword== "")
            oldPassword.IsEnabled = false;
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Put the focus on the new password box when an user is changing his password
    /// (needed to ask the old password)
    /// </summary>
    void ChangePasswordLoaded(object sender, RoutedEventArgs e)
    {
        newPassword.Focus();
        Loaded -= new RoutedEventHandler(ChangePasswordLoaded);
    }

    /// <summary>
    /// Validates everything and close the dialog if all is OK
    /// </summary>
    void OkClick(object sender, RoutedEventArgs e)
    {
        // The old password is checked only when its box is enabled, which the constructor decides
        // from the previous password.
        if (oldPassword.IsEnabled)
        {
            if (!this.user.IsPasswordCorrect(this.oldPassword.Password))
            {
                // Oops! Wrong password!
                CustomMessageBox.Show(this, StringTable.ChangePassword_OldPasswordError, StringTable.Warning);
                return;
            }
        }
        // Both new boxes must match before setNewPassword is called, so a typo never reaches the
        // user.
        if (this.newPassword.Password != this.newPassword2.Password)
        {
            // Password are not identical!
            CustomMessageBox.Show(this, StringTable.ChangePassword_NewPasswordError, StringTable.Warning);
            return;
        }
        // A non-empty message means the password was rejected. An empty or null result means it
        // was accepted.
        string errorMessage = this.user.setNewPassword(this.newPassword.Password);
        if (!string.IsNullOrEmpty(errorMessage))
        {
            CustomMessageBox.Show(this, errorMessage, StringTable.Warning);
            return;
        }
        // Setting DialogResult closes the dialog. WPF only allows this when the dialog was opened
        // with ShowDialog.
        this.DialogResult = true;
    }
    #endregion
    #region Exposed methods
    /// <summary>
    /// Returns the new password if its encoding matches the given encoded password;
    /// otherwise returns an empty string.
    /// </summary>
    public string GetPassword(string passwordEncrypt)
    {

        // The plain new password is returned only when its encoding matches the given value.
        // Otherwise the result is empty, never the password.
        if (passwordEncrypt == this.user.EncodePassword(this.newPassword.Password))
        {
            return this.newPassword.Password;
        }
        return "";
    }
    #endregion
}
