/*
 * Edits one EmailSetting in a modal WPF window. The constructor copies the setting into the
 * controls. Lost-focus and text-changed handlers validate the alias, email and SMTP port, and
 * enable or disable the OK button from the result. OK writes the control values back into the same
 * EmailSetting object and closes with DialogResult true, while Cancel closes without writing. Each
 * validator takes a flag that decides whether it marks its own field with a red border and
 * tooltip; the handler that owns a field passes true and checks the other fields silently.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.Notifications;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WPFHelpers.Dialogs
{
    public partial class ManageEmailDlg : Window, IDisposable {
        /// <summary>
        /// Same object the caller passed in, so UpdateModel changes the caller's setting directly.
        /// </summary>
        private EmailSetting m_email;
        /// <summary>
        /// Aliases already in use; IsAliasAvailable upper-cases the input before searching, so a
        /// match is found only for entries stored in upper case.
        /// </summary>
        private List<string> m_listAlias;
        /// <summary>
        /// Border restored when a field becomes valid again; it comes from the OpDlgBorderBrush
        /// resource, or a fixed colour if that resource is missing.
        /// </summary>
        private SolidColorBrush m_singleBorder;
        private bool m_disposed;

        public ManageEmailDlg(string project, EmailSetting email, List<string> listAlias) {
            InitializeComponent();
            ConfigurationHelper.SetWindowImage(this, project);

            m_email = email;
            m_listAlias = listAlias;
            UpdateUI();

            // A setting with no alias is treated as new: OK stays disabled until validation
            // passes, and focus starts on the alias so its LostFocus check runs when the user
            // leaves it.
            if (string.IsNullOrEmpty(email.Alias)) {
                btnOk.IsEnabled = false;
                tbAlias.Focus();
            }

            // RESOURCE TO SET VALUE OF BORDER
            m_singleBorder = (this.TryFindResource("OpDlgBorderBrush") as SolidColorBrush)
                ?? new BrushConverter().ConvertFrom("#D5DEE9") as SolidColorBrush;
        }

        private void UpdateUI() {
            tbAlias.Text = m_email.Alias;
            tbEmail.Text = m_email.Email;
            tbUserName.Text = m_email.UserName;
            pbPassword.Password = m_email.Password;
            tbDisplayName.Text = m_email.DisplayName;
            tbSmtpHost.Text = m_email.SmtpClientHost;
            tbSmtpPort.Text = m_email.SmtpClientPort.ToString();
        }

        private void UpdateModel() {
            m_email.Alias = tbAlias.Text;
            m_email.Email = tbEmail.Text;
            m_email.UserName = tbUserName.Text;
            m_email.Password = pbPassword.Password;
            m_email.DisplayName = tbDisplayName.Text;
            m_email.SmtpClientHost = tbSmtpHost.Text;

            // If the port text does not parse, the previous SmtpClientPort is kept rather than
            // overwritten.
            int port;
            if (int.TryParse(tbSmtpPort.Text, out port)) {
                m_email.SmtpClientPort = port;
            }
        }

        private void Ok_Click(object sender, RoutedEventArgs e) {
            UpdateModel();
            // Setting DialogResult makes ShowDialog return true to the caller, which is how it
            // knows the model was updated.
            this.DialogResult = true;
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e) {
            this.DialogResult = false;
            this.Close();
        }

        private void ButtonHidePassword_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            // While the button is held, a plain-text box shows a copy of the password in place of
            // the PasswordBox; releasing it swaps them back.
            tbPassword.Text = pbPassword.Password;
            tbPassword.Visibility = Visibility.Visible;
            pbPassword.Visibility = Visibility.Hidden;
        }

        private void ButtonHidePassword_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            tbPassword.Visibility = Visibility.Hidden;
            pbPassword.Visibility = Visibility.Visible;
        }

        #region Alias
        private void TextBoxAlias_LostFocus(object sender, RoutedEventArgs e) {
            // The && short-circuits, so if the alias fails the other checks do not run; they pass
            // false so only the alias field's look changes.
            bool valid = ValidateAlias(true) && TextBoxHost_Port(false) && ValidateEmail(false);
            btnOk.IsEnabled = valid;
        }

        private bool ValidateAlias(bool tooltip) {
            string alias = tbAlias.Text;
            if (string.IsNullOrEmpty(alias) || !IsAliasAvailable(alias)) {
                if (tooltip) {
                    tbAlias.BorderBrush = Brushes.Red;
                    tbAlias.ToolTip = StringTable.Email_Error_Alias;
                }
                return false;
            }
            else {
                // The border is reset only when it is currently the red brush, checked by
                // reference, so a border set any other way is left alone.
                if (tooltip && tbAlias.BorderBrush == Brushes.Red) {
                    tbAlias.BorderBrush = m_singleBorder;
                    tbAlias.ToolTip = null;
                }
                return true;
            }
        }
        #endregion

        #region email
        private void TextBoxEmail_LostFocus(object sender, RoutedEventArgs e) {
            bool valid = ValidateEmail(true) && ValidateAlias(false) && TextBoxHost_Port(false);
            btnOk.IsEnabled = valid;
        }

        private bool ValidateEmail(bool tooltip) {
            string emailac = tbEmail.Text;
            // Only an '@' is required: "a@" passes, "user.example" fails.
            if (string.IsNullOrEmpty(emailac) || !emailac.Contains("@")) {
                if (tooltip) {
                    tbEmail.BorderBrush = Brushes.Red;
                    tbEmail.ToolTip = StringTable.Email_Error_Email;
                }
                return false;
            }
            else {
                if (tooltip && tbEmail.BorderBrush == Brushes.Red) {
                    tbEmail.BorderBrush = m_singleBorder;
                    tbEmail.ToolTip = null;
                }
                return true;
            }
        }
        #endregion

        #region Host - Port
        private void TextBoxHost_TextChanged(object sender, TextChangedEventArgs e) {
            // Runs on every keystroke, so OK follows the port field live.
            btnOk.IsEnabled = TextBoxHost_Port(true) && ValidateEmail(false) && ValidateAlias(false);
        }

        private bool TextBoxHost_Port(bool tooltip) {
            int portVal;
            // Any text that parses as an int passes: "25" and "0" pass, while "" and "25a" fail.
            bool isValid = int.TryParse(tbSmtpPort.Text, out portVal);
            if (!isValid) {
                if (tooltip) {
                    tbSmtpPort.BorderBrush = Brushes.Red;
                    tbSmtpPort.ToolTip = StringTable.Email_Error_SmtpPort;
                }
                return false;
            }
            else {
                if (tooltip && tbSmtpPort.BorderBrush == Brushes.Red) {
                    tbSmtpPort.BorderBrush = m_singleBorder;
                    tbSmtpPort.ToolTip = null;
                }
                return true;
            }
        }
        #endregion

        private bool IsAliasAvailable(string v) {
            // With "SUPPORT" in the list, typing "support" upper-cases to "SUPPORT", Contains
            // returns true, and the alias is rejected.
            return string.IsNullOrEmpty(v) ? false : !m_listAlias.Contains(v.ToUpper());
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            // The flag makes repeated Dispose calls do nothing.
            if (m_disposed) return;

            if (disposing) {
                m_singleBorder = null;
                m_email = null;
                if (m_listAlias != null) {
                    // Clear empties the list object the caller passed in, not only this dialog's
                    // reference to it.
                    m_listAlias.Clear();
                    m_listAlias = null;
                }
            }
            m_disposed = true;
        }
    }
}
