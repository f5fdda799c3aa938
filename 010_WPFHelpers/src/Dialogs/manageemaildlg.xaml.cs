/*
 * Edits one EmailSetting in a WPF window. The constructor copies the setting's fields into the
 * boxes. Each field's handler re-runs three checks to enable or disable OK. OK writes the boxes
 * back into the same _email before closing with DialogResult true. A handler checks its own field
 * with mark set, so only that box gets a red border and tooltip, then checks the other two
 * silently.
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
    /// <summary>
    /// Interaction logic for ManageEmailDlg.xaml
    /// </summary>
    public partial class ManageEmailDlg : Window, IDisposable
    {
        #region Private member vars

        /// <summary>
        /// Aliases the edited alias must not match; the alias is upper-cased before the lookup, so
        /// only upper-case entries can ever match.
        /// </summary>
        private List<string> _listAlias;
        private EmailSetting _email;

        /// <summary>
        /// Border restored on a box whose field was marked red and is now valid again.
        /// </summary>
        private SolidColorBrush okColor;
        private bool disposedValue;

        #endregion

        public ManageEmailDlg(string project, EmailSetting email, List<string> listAlias)
        {
            InitializeComponent();

            ConfigurationHelper.SetWindowImage(this, project);

            _email = email;
            _listAlias = listAlias;

            this.set_data();
            // A setting without an alias starts with OK disabled and focus on the alias box, so
            // nothing can be saved until the checks pass.
            if (string.IsNullOrEmpty(email.Alias))
            {
                this.btnOk.IsEnabled = false;
                this.tbAlias.Focus();
            }

            okColor = new BrushConverter().ConvertFrom("#FFABADB3") as SolidColorBrush;
        }

        #region Init

        private void set_data()
        {
            this.tbAlias.Text = _email.Alias;
            this.tbEmail.Text = _email.Email;
            this.tbUserName.Text = _email.UserName;
            this.pbPassword.Password = _email.Password;
            this.tbDisplayName.Text = _email.DisplayName;
            this.tbSmtpHost.Text = _email.SmtpClientHost;
            this.tbSmtpPort.Text = _email.SmtpClientPort.ToString();
        }

        /// <summary>
        /// Copies every box back into _email.
        /// </summary>
        private void save_data()
        {
            _email.Alias = this.tbAlias.Text;
            _email.Email = this.tbEmail.Text;
            _email.UserName = this.tbUserName.Text;
            _email.Password = this.pbPassword.Password;
            _email.DisplayName = this.tbDisplayName.Text;
            _email.SmtpClientHost = this.tbSmtpHost.Text;

            // The port is replaced only when its text parses as an int; "abc" keeps the previous
            // port.
            int port = 0;
            if (int.TryParse(this.tbSmtpPort.Text, out port))
                _email.SmtpClientPort = port;
        }

        #endregion

        #region Events

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            save_data();
            this.DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }

        #region Password
        /// <summary>
        /// Reveals the password while the button is held by copying it into tbPassword; the copy
        /// goes one way only, and save_data reads pbPassword, not tbPassword.
        /// </summary>
        private void btnPassword_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.pbPassword.Visibility = Visibility.Collapsed;
            this.tbPassword.Text = this.pbPassword.Password;
            this.tbPassword.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Only a left-button release hides the plain text again.
        /// </summary>
        private void btnPassword_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.pbPassword.Visibility = Visibility.Visible;
            this.tbPassword.Visibility = Visibility.Collapsed;
        }
        #endregion

        private void tbEmail_LostFocus(object sender, RoutedEventArgs e)
        {
            // Despite its name, this is true only when all three checks pass. Because the ifs
            // chain, the checks stop at the first failure.
            bool error;

            error = valid_email(true);
            if (error)
                error = valid_alias(false);
            if (error)
                error = valid_smtp_port(false);

            this.btnOk.IsEnabled = error;
        }

        private void tbAlias_LostFocus(object sender, RoutedEventArgs e)
        {
            bool error;

            error = valid_alias(true);
            if (error)
                error = valid_email(false);
            if (error)
                error = valid_smtp_port(false);

            this.btnOk.IsEnabled = error;
        }

        private void tbSmtpPort_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool error;

            error = valid_smtp_port(true);
            if (error)
                error = valid_email(false);
            if (error)
                error = valid_alias(false);

            this.btnOk.IsEnabled = error;
        }

        #endregion

        #region Validations

        /// <summary>
        /// Fails on an empty alias or one already in _listAlias. With mark set, a failure paints
        /// the box red with a tooltip, and a pass restores okColor only if the box was red.
        /// </summary>
        private bool valid_alias(bool mark)
        {
            string alias = this.tbAlias.Text;
            if (string.IsNullOrEmpty(alias) || !existAlias(alias))
            {
                if (mark)
                {
                    this.tbAlias.BorderBrush = Brushes.Red;
                    this.tbAlias.ToolTip = StringTable.Email_Error_Alias;
                }
                return false;
            }

            // Reference comparison with the shared Brushes.Red instance, so only a red set by
            // these checks is undone.
            if (mark && this.tbAlias.BorderBrush == Brushes.Red)
            {
                this.tbAlias.BorderBrush = okColor;
                this.tbAlias.ToolTip = null;
            }
            return true;
        }

        private bool valid_email(bool mark)
        {
            string email = this.tbEmail.Text;
            // Only an empty value or a missing "@" is rejected; "a@" passes.
            if (string.IsNullOrEmpty(email) || !email.Contains("@"))
            {
                if (mark)
                {
                    this.tbEmail.BorderBrush = Brushes.Red;
                    this.tbEmail.ToolTip = StringTable.Email_Error_Email;
                }
                return false;
            }

            if (mark && this.tbEmail.BorderBrush == Brushes.Red)
            {
                this.tbEmail.BorderBrush = okColor;
                this.tbEmail.ToolTip = null;
            }
            return true;
        }

        private bool valid_smtp_port(bool mark)
        {
            int port;
            // Any text int.TryParse accepts passes, including "-5" or "99999"; no range is
            // checked.
            if (!int.TryParse(this.tbSmtpPort.Text, out port))
            {
                if (mark)
                {
                    this.tbSmtpPort.BorderBrush = Brushes.Red;
                    this.tbSmtpPort.ToolTip = StringTable.Email_Error_SmtpPort;
                }
                return false;
            }

            if (mark && this.tbSmtpPort.BorderBrush == Brushes.Red)
            {
                this.tbSmtpPort.BorderBrush = okColor;
                this.tbSmtpPort.ToolTip = null;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the name is free. For example, "work" becomes "WORK" and returns false
        /// if the list holds "WORK".
        /// </summary>
        private bool existAlias(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;

            return !_listAlias.Contains(name.ToUpper());
        }

        #endregion Validations

        #region IDisposable

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Clear empties the same List instance the constructor received, so the
                    // caller's list is emptied too.
                    if (_listAlias != null)
                    {
                        _listAlias.Clear();
                        _listAlias = null;
                    }
                    okColor = null;
                    _email = null;
                }

                disposedValue = true;
            }
        }

        #endregion
    }
}
