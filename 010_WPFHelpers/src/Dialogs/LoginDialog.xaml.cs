/*
 * A WPF window that either logs a user in or, when given an object to e-sign, checks an electronic
 * signature. The constructor lays out the window from its arguments (domain row, title, row
 * heights, focus, prefilled login). btnLogin_Click, reached by the button or by Enter in a text
 * box, adds the configured domain to the login of a domain user and passes it to SecurityHandler.
 * It then branches on the result: close with success, change an expired password, run a two-factor
 * dialog, or show an error and check for lockout. Callers read DialogResult and LoginResult after
 * ShowDialog, and the preview input and Closed handlers stamp
 * ViewerTagManager.LastUserInteraction.
 */
using System;
using System.Windows;
using System.DirectoryServices.AccountManagement;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using ConfigSuite.Security;
using System.Collections.Generic;
using Kernel.Security;
using Kernel.AppClient;
using ConfigSuite.ProjectSettings;
using Kernel.Tag;
using ConfigSuite.Internationalization;

namespace WPFHelpers.Dialogs
{
    /// <summary>
    /// Lógica de interacción para LoginDialog.xaml
    /// </summary>
    public partial class LoginDialog : Window, INotifyPropertyChanged
    {
        #region Members
        /// <summary>
        /// Keeps its default until a normal login attempt or Cancel sets it; the e-sign path never
        /// writes it.
        /// </summary>
        private LoginError loginResult;
        private string sLogin, sComment;
        private bool bIsDomainUser;
        private string domainPassword;
        private string domainOwner;
        /// <summary>
        /// When not null, the dialog works in e-sign mode, which changes the title, two grid row
        /// heights and the whole path taken by btnLogin_Click.
        /// </summary>
        private IObjectSecurity esignObj;
        /// <summary>
        /// Backing field of Habilita; writing it directly raises no PropertyChanged.
        /// </summary>
        public bool m_bHabilita;
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructors
        /// <summary>
        /// haslogin prefills Login and moves focus to the password box; hasDomain shows the domain
        /// combo with UsersDomain as its only entry; domainUser and domainPassword are passed
        /// unchanged to every SecurityHandler login call.
        /// </summary>
        public LoginDialog(string haslogin = null, bool isDomainUser = false, bool hasDomain = false, string domainUser = null, string domainPassword = null, IObjectSecurity esignObj = null, string commentary = "")
        {
            sComment = string.Empty;
            InitializeComponent();
            ConfigurationHelper.SetWindowImage(this, "WPFHelpers");
            ViewerTagManager.LastUserInteraction = DateTime.Now;

            this.esignObj = esignObj;
            checkDomain.IsChecked = isDomainUser;
            if (hasDomain)
            {
                // The domain lookup runs only while UsersDomain is null or empty, so one
                // successful lookup is reused by later dialogs.
                if (string.IsNullOrEmpty(ProjectSettingsHandler.UsersDomain))
                    LoadUsersDomain();
                ((ItemsControl)comboDomain).ItemsSource = new List<string>() { ProjectSettingsHandler.UsersDomain };
            }
            else
                gridDomain.Visibility = Visibility.Collapsed;
            domainOwner = domainUser;
            this.domainPassword = domainPassword;

            if (this.esignObj != null)
                this.Title = StringTable.ESign;
            else
                this.Title = StringTable.LoginDialog_Title;

            // The row-count check keeps indexes 4 and 5 in range before they are set to 50 and 5
            // pixels for the e-sign layout.
            if (this.esignObj != null && grid.RowDefinitions.Count > 5)
            {
                grid.RowDefinitions[4].Height = new GridLength(50);
                grid.RowDefinitions[5].Height = new GridLength(5);
            }
            if (!string.IsNullOrEmpty(commentary))
                tbComment.Text = commentary;

            // With no login given, focus goes to the login box and Login is never set, so Habilita
            // stays false.
            if (string.IsNullOrEmpty(haslogin))
            {
                ((UIElement)tbLogin).Focus();
                return;
            }
            ((UIElement)pbPassword).Focus();
            // Setting Login through the property also sets Habilita to true.
            Login = haslogin;
        }
        #endregion

        #region Event
        /// <summary>
        /// Stores the name of the server the domain context connected to, or "" if none; any
        /// exception is swallowed, leaving UsersDomain as it was.
        /// </summary>
        private void LoadUsersDomain()
        {
            try
            {
                using (PrincipalContext context = new PrincipalContext(ContextType.Domain))
                {
                    string domainName = context.ConnectedServer;
                    if (domainName == null)
                        domainName = "";

                    ProjectSettingsHandler.UsersDomain = domainName;
                }
            }
            catch
            {
            }
        }
        private void btnLogin_Click(object a, RoutedEventArgs b)
        {
            if (string.IsNullOrEmpty(Login))
                return;
            string userLogin = Login.Trim();
            if (IsDomainUser)
            {
                if (userLogin.Contains('@'))
                {
                    if (ProjectSettingsHandler.UsersDomain.ToLower().Trim().EndsWith(userLogin.Substring(userLogin.IndexOf('@') + 1).ToLower().Trim()))
                        userLogin = userLogin.Substring(0, userLogin.IndexOf('@')).Trim() + "@" + ProjectSettingsHandler.UsersDomain;
                }
                else
                    userLogin = userLogin + "@" + ProjectSettingsHandler.UsersDomain;
            }

            // Success resets the e-sign failure count and closes with true; on failure, a true
            // return from RegisterWrongEsignAttempt keeps the dialog open for a retry, otherwise
            // it closes with false and logs the session off.
            if (esignObj != null)
            {
                if (SecurityHandler.CanEsignObject(esignObj, userLogin, pbPassword.Password, Comment))
                {
                    SecurityHandler.ResetFailedEsignAttempts();
                    this.DialogResult = true;
                    return;
                }
                CustomMessageBox.Show((Window)this, StringTable.ESignFailed, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                if (SecurityHandler.RegisterWrongEsignAttempt())
                    return;
                this.DialogResult = false;
                SecurityHandler.LogoffAfterWrongEsignAttempts();
                return;
            }

            // A selected combo value replaces the domainOwner passed to the constructor.
            if (comboDomain.SelectedValue != null)
                domainOwner = comboDomain.SelectedValue.ToString();
            LoginResult = SecurityHandler.Login(userLogin, pbPassword.Password, domainOwner, domainPassword, true);
            switch (LoginResult)
            {
                case LoginError.OK:
                    this.DialogResult = true;
                    return;
                case LoginError.PasswordExpired:
                case LoginError.PasswordMustChange:
                    // If the user cannot be fetched, the dialog stays open with no message.
                    User i = SecurityHandler.TryGetUser(userLogin, domainOwner, domainPassword, true);
                    if (i == null)
                        return;
                    ChangePassword changePassword = new ChangePassword(i, StringTable.Expired_Password);
                    changePassword.Owner = this;
                    changePassword.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    ChangePassword changePassword1 = changePassword;
                    // ShowDialog returns bool?; only true prints as bool.TrueString, so false and
                    // null both take the cancel message below.
                    if (changePassword1.ShowDialog().ToString().Equals(bool.TrueString))
                    {
                        // The old password is the one typed in this dialog; if the change fails
                        // the dialog stays open, and after a successful change it logs in again
                        // with the new password and closes only on OK.
                        string password = changePassword1.GetPassword(i.Password);
                        if (!ServiceClientHelper.ChangeUserPassword(userLogin, password, pbPassword.Password, domainOwner, domainPassword))
                            return;
                        LoginResult = SecurityHandler.Login(userLogin, password, domainOwner, domainPassword, true);
                        if (LoginResult == LoginError.OK)
                            this.DialogResult = true;
                        return;
                    }
                    string str = string.Format(StringTable.Login_ExpiredPassword_Cancel, userLogin);
                    // When the owner is the splash screen, the message goes through the overload
                    // that takes the owner's Dispatcher.
                    if (!(base.Owner is WPFHelpers.Splash.SplashScreen))
                        CustomMessageBox.Show((Window)this, str, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    else
                        CustomMessageBox.Show(base.Owner.Dispatcher, (Window)this, str, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                case LoginError.TFARequired:
                case LoginError.TFASesssionExpired:
                    // Any result other than true, including null, counts as a failed second
                    // factor.
                    bool? twoFactorResult = new TwoFactorAuthenticationDialog(userLogin, domainOwner, domainPassword).ShowDialog();
                    if (twoFactorResult == true)
                    {
                        this.DialogResult = true;
                        return;
                    }
                    if (!(base.Owner is WPFHelpers.Splash.SplashScreen))
                        CustomMessageBox.Show((Window)this, StringTable.Security_TFA_Failed, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    else
                        CustomMessageBox.Show(base.Owner.Dispatcher, (Window)this, StringTable.Security_TFA_Failed, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    // Every failing branch except the password-change one ends here, so repeated
                    // failures can block the dialog.
                    CheckBlockedLogin();
                    return;
                case LoginError.InvalidTFAEmail:
                    if (!(base.Owner is WPFHelpers.Splash.SplashScreen))
                        CustomMessageBox.Show((Window)this, StringTable.Security_TFA_InvalidEmail, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    else
                        CustomMessageBox.Show(base.Owner.Dispatcher, (Window)this, StringTable.Security_TFA_InvalidEmail, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    CheckBlockedLogin();
                    return;
                default:
                    if (!(base.Owner is WPFHelpers.Splash.SplashScreen))
                        CustomMessageBox.Show((Window)this, StringTable.Login_Failed, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    else
                        CustomMessageBox.Show(base.Owner.Dispatcher, (Window)this, StringTable.Login_Failed, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    CheckBlockedLogin();
                    return;
            }
        }
        /// <summary>
        /// CheckBlockLoginTries returning true means the limit is not reached; otherwise the window
        /// is disabled, a modal BlockDialog is shown, the failure count is reset and input is
        /// enabled again.
        /// </summary>
        private void CheckBlockedLogin()
        {
            if (ConfigSuite.Security.SecurityHelper.CheckBlockLoginTries(SecurityHandler.FailedLoginAttempts))
                return;
            this.IsEnabled = false;
            new BlockDialog()
            {
                Owner = this
            }.ShowDialog();
            SecurityHandler.ResetFailedAttempts();
            this.IsEnabled = true;
            ((UIElement)pbPassword).Focus();
        }
        private void tb_PreviewKeyUp(object a, KeyEventArgs b)
        {
            // Only a plain Enter submits; Shift+Enter or Ctrl+Enter are ignored, and the handler
            // is called with null event args.
            if (b.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None)
                this.btnLogin_Click(a, null);
        }
        private void Window_Closing(object a, CancelEventArgs b)
        {
            // Blocks closing while CheckBlockedLogin has the window disabled.
            if (!this.IsEnabled)
                b.Cancel = true;
        }
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Properties
        public LoginError LoginResult
        {
            get
            {
                return loginResult;
            }
            private set
            {
                loginResult = value;
            }
        }
        public string Login
        {
            get
            {
                return sLogin;
            }
            set
            {
                // Runs before the equality check, so Habilita is recomputed even when the value is
                // unchanged.
                Habilita = !string.IsNullOrEmpty(value);
                if (value == sLogin)
                    return;
                sLogin = value;
                OnPropertyChanged("Login");
            }
        }
        public string Comment
        {
            get
            {
                return sComment;
            }
            set
            {
                // Double negation: continues only when the new value differs.
                if (!(sComment != value))
                    return;
                sComment = value;
                OnPropertyChanged("Comment");
            }
        }
        public bool IsDomainUser
        {
            get
            {
                return bIsDomainUser;
            }
            set
            {
                if (value == bIsDomainUser)
                    return;
                bIsDomainUser = value;
                OnPropertyChanged("IsDomainUser");
            }
        }
        public bool Habilita
        {
            get
            {
                return m_bHabilita;
            }
            set
            {
                if (m_bHabilita == value)
                    return;
                m_bHabilita = value;
                OnPropertyChanged("Habilita");
            }
        }
        private void btnCancel_Click(object a, RoutedEventArgs b)
        {
            // NotDone lets callers tell a cancel apart from a failed login.
            LoginResult = LoginError.NotDone;
            this.DialogResult = false;
            this.Close();
        }
        #endregion

        #region TouchPanel Event
        /// <summary>
        /// Each of these handlers only refreshes the shared last-interaction time, so activity in
        /// this dialog counts as user interaction.
        /// </summary>
        private void Window_PreviewMouseDown(object a, MouseButtonEventArgs b)
        {
            ViewerTagManager.LastUserInteraction = DateTime.Now;
        }
        private void Window_PreviewMouseMove(object a, MouseEventArgs b)
        {
            ViewerTagManager.LastUserInteraction = DateTime.Now;
        }
        private void Window_PreviewKeyDown(object a, KeyEventArgs b)
        {
            ViewerTagManager.LastUserInteraction = DateTime.Now;
        }
        private void Window_Closed(object a, EventArgs b)
        {
            ViewerTagManager.LastUserInteraction = DateTime.Now;
        }
        #endregion
    }
}
