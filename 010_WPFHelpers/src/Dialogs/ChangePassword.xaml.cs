/*
 * Lets the user choose a new password for a User. The new password is typed twice and must match.
 * The old-password field is disabled in the constructor, so the old password is checked only if
 * something enables that field again. OK stops at the first failed check and shows a warning. If
 * the User accepts the new password, DialogResult is set to true. GetPassword returns the new
 * password in plain text only to a caller that already holds its encoded form.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Security;

namespace WPFHelpers.Dialogs
{
    /// <summary>
    /// Interaktionslogik für changePassword.xaml
    /// </summary>
    public partial class ChangePassword : Window
    {
        private User actualUser;

        public ChangePassword(User oUser, string title)
        {
            InitializeComponent();
            this.Title = title;
            actualUser = oUser;
            oldPassword.IsEnabled = false;
            ConfigurationHelper.SetWindowImage(this, "WPFHelpers");
            // Focusing the box waits for Loaded because the controls cannot take focus before the
            // window is shown.
            this.Loaded += new RoutedEventHandler(changePasswordLoaded);
        }

        void changePasswordLoaded(object sender, RoutedEventArgs e)
        {
            newPassword.Focus();
            // This unsubscribes after the first run, so focus is set only once.
            this.Loaded -= new RoutedEventHandler(changePasswordLoaded);
        }

        private void btnOkClick(object sender, RoutedEventArgs e)
        {
            // The old password is checked only while its box is enabled, and a wrong entry stops
            // the dialog before the new passwords are compared.
            if (oldPassword.IsEnabled)
                if (!actualUser.IsPasswordCorrect(oldPassword.Password))
                {
                    CustomMessageBox.Show(this, ConfigSuite.Internationalization.StringTable.ChangePassword_OldPasswordError, ConfigSuite.Internationalization.StringTable.Warning);
                    return;
                }

            // check new passwords
            if (newPassword.Password != newPassword2.Password)
            {
                CustomMessageBox.Show(this, ConfigSuite.Internationalization.StringTable.ChangePassword_NewPasswordError, ConfigSuite.Internationalization.StringTable.Warning);
                return;
            }

            // change password and check if the password could be changed
            string errorMessage = actualUser.setNewPassword(newPassword.Password);
            // setNewPassword reports failure with a message, and a null or empty return counts as
            // success.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                CustomMessageBox.Show(this, errorMessage, ConfigSuite.Internationalization.StringTable.Warning);
                return;
            }

            // Setting DialogResult closes the dialog, and the caller's ShowDialog returns true.
            this.DialogResult = true;
        }

        /// <summary>
        /// Get the new password if the given encrypted password matches it
        /// </summary>
        /// <param name="passwordEncrypt"></param>
        /// <returns></returns>
        public String GetPassword(String passwordEncrypt)
        {
            // only allow if correct
            if (passwordEncrypt == actualUser.EncodePassword(newPassword.Password))
            {
                // The match uses the User's EncodePassword on the current text in the box, so the
                // text must stay unchanged after the caller got the encoded value.
                return newPassword.Password;
            }
            // A mismatch gives an empty string and not null.
            return "";
        }
    }
}
