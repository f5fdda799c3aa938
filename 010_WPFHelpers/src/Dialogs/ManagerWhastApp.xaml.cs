/*
 * Edits one WhatsApp setting (alias, phone number, Twilio account SID and auth token) in a modal
 * dialog. The constructor copies the setting's values into the fields. When the alias or phone box
 * loses focus, both checks run again to enable or disable OK, and a bad field gets a red border
 * and tooltip. OK writes the fields back into the caller's setting object and closes with
 * DialogResult true; Cancel closes with false and leaves the object untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using ConfigSuite.Internationalization;
using ConfigSuite.Notifications;

namespace WPFHelpers.Dialogs
{
    public partial class ManagerWhastAppDlg : Window, IDisposable
    {
        private WhatsAppSetting _whatsAppSetting;

        /// <summary>
        /// Aliases already taken; IsAliasAvailable looks up the upper-cased input, so entries only
        /// match if stored in upper case.
        /// </summary>
        private List<string> _listAlias;

        private SolidColorBrush _borderBrush;

        private bool _disposed;

        public ManagerWhastAppDlg(string project, WhatsAppSetting whatsApp, List<string> listAlias)
        {
            InitializeComponent();
            ConfigurationHelper.SetWindowImage(this, project);
            _whatsAppSetting = whatsApp;
            _listAlias = listAlias;
            LoadSettings();
            // A setting with no alias yet starts with OK disabled, so it cannot be accepted until
            // a lost-focus check passes.
            if (string.IsNullOrEmpty(whatsApp.Alias))
            {
                btnOk.IsEnabled = false;
                tbAlias.Focus();
            }
            // Brush used to clear an error border: the theme resource if found, otherwise a fixed
            // fallback colour.
            _borderBrush = TryFindResource("OpDlgBorderBrush") as SolidColorBrush
                ?? new BrushConverter().ConvertFrom("#D5DEE9") as SolidColorBrush;
        }

        private void LoadSettings()
        {
            tbAlias.Text = _whatsAppSetting.Alias;
            tbPhoneNumber.Text = _whatsAppSetting.Phone;
            tbTwilioAccountSid.Text = _whatsAppSetting.TwilioAccountSID;
            pbTwilioAuthToken.Password = _whatsAppSetting.TwilioAuthToken;
        }

        private void SaveSettings()
        {
            _whatsAppSetting.Alias = tbAlias.Text;
            _whatsAppSetting.Phone = tbPhoneNumber.Text;
            _whatsAppSetting.TwilioAccountSID = tbTwilioAccountSid.Text;
            _whatsAppSetting.TwilioAuthToken = pbTwilioAuthToken.Password;
        }

        private void TbAlias_LostFocus(object sender, RoutedEventArgs e)
        {
            // Both fields are rechecked, so fixing one cannot enable OK while the other is still
            // invalid.
            btnOk.IsEnabled = ValidateAlias(true) && ValidatePhone();
        }

        private void TbPhoneNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            btnOk.IsEnabled = ValidateAlias(true) && ValidatePhone();
        }

        private bool ValidateAlias(bool showError)
        {
            string alias = tbAlias.Text;
            // Valid means non-empty and not taken; for example "sales" is rejected when the list
            // holds "SALES".
            if (!string.IsNullOrEmpty(alias) && IsAliasAvailable(alias))
            {
                // Only a border currently set to red is reset, so an untouched box keeps its own
                // styling.
                if (showError && tbAlias.BorderBrush == Brushes.Red)
                {
                    tbAlias.BorderBrush = _borderBrush;
                    tbAlias.ToolTip = null;
                }
                return true;
            }
            if (showError)
            {
                tbAlias.BorderBrush = Brushes.Red;
                tbAlias.ToolTip = StringTable.Email_Error_Alias;
            }
            return false;
        }

        private bool IsAliasAvailable(string alias)
        {
            if (string.IsNullOrEmpty(alias))
            {
                return false;
            }
            return !_listAlias.Contains(alias.ToUpper());
        }

        private bool ValidatePhone()
        {
            string phone = tbPhoneNumber.Text;
            // An empty phone number is accepted; any other value must match the Twilio phone
            // pattern.
            bool isValid = string.IsNullOrEmpty(phone)
                || Kernel.Helpers.RegularExpressions.TwilioPhoneNumber.IsMatch(phone);
            if (isValid)
            {
                tbPhoneNumber.BorderBrush = _borderBrush;
                tbPhoneNumber.ToolTip = null;
                return isValid;
            }
            tbPhoneNumber.BorderBrush = Brushes.Red;
            tbPhoneNumber.ToolTip = StringTable.Email_Error_Alias;
            return isValid;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // The caller's setting object is changed only on this path.
            SaveSettings();
            DialogResult = true;
            Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                _borderBrush = null;
                _whatsAppSetting = null;
                if (_listAlias != null)
                {
                    // This clears the caller-supplied list itself, so the caller sees it emptied
                    // after disposal.
                    _listAlias.Clear();
                    _listAlias = null;
                }
            }
            _disposed = true;
        }
    }
}
