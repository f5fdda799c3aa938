/*
 * Runs a WPF login window that either signs a user in through SecurityHandler or, when given an
 * object to e-sign, checks the entered credentials and comment against that object. The
 * constructor arranges the layout (domain row, e-sign comment row, title) and may fill the users
 * domain from Active Directory. Accept, or Enter with no modifier key, builds the full username,
 * then runs the e-sign path or the login path, and for an expired password or a forced password
 * change it opens ChangePassword and logs in again. Mouse and key handlers refresh
 * ViewerTagManager.LastUserInteraction.
 */
using System;
using System.Linq;
using System.Windows;
using ConfigSuite.Security;
using Kernel.Security;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.AppClient;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using static Kernel.Messages.RuntimeSource;
using ConfigSuite.ProjectSettings;

namespace WPFHelpers.Dialogs;

public partial class LoginDialog : INotifyPropertyChanged
{
    #region Fields
    private LoginError loginResult;
    private string login;
    private string comment;
    private bool isDomainUser;
    private string domainUser;
    private string domainPassword;
    /// <summary>
    /// Object to e-sign; when it is set, Accept signs this object instead of logging in.
    /// </summary>
    private IObjectSecurity eSignObject;
    public bool m_bHabilita;

    #endregion
    #region Constructors

    public LoginDialog(string haslogin = null,
                       bool isDomainUser = false,
                       bool hasDomain = false,
                       string domainUser = null,
                       string domainPassword = null,
                       IObjectSecurity esignObj = null,
                       string commentary = "")
    {
        // Comment starts as an empty string, not null; the commentary argument is only shown in
        // the e-sign case below.
        comment = string.Empty;

        InitializeComponent();

        ConfigurationHelper.SetWindowImage(oWindow: this, project: "WPFHelpers");

        ViewerTagManager.LastUserInteraction = DateTime.Now;

        // With a login already supplied the caret goes straight to the password box.
        if (!string.IsNullOrEmpty(haslogin))
        {
            pbPassword.Focus();
        }
        else
        {
            tbLogin.Focus();
        }

        // Going through the property also recomputes Habilita from whether the login is empty.
        Login = haslogin;
        this.domainUser = domainUser;
        this.domainPassword = domainPassword;
        this.eSignObject = esignObj;
        checkDomain.IsChecked = isDomainUser;

        // The domain is looked up once and kept in ProjectSettingsHandler, so later dialogs skip
        // the lookup; if it fails, the combo may hold a single empty or null entry.
        if (string.IsNullOrEmpty(ProjectSettingsHandler.UsersDomain))
        {
            LoadUsersDomain();
        }

        comboDomain.ItemsSource = new List<string> { ProjectSettingsHandler.UsersDomain };

        // Without a domain the domain row is hidden and the window shrinks to 150.
        if (!hasDomain)
        {
            gridDomain.Visibility = Visibility.Collapsed;
            Height = 150;
        }

        if (esignObj is not null)
        {
            Title = StringTable.ESign;
        }
        else
        {
            Title = StringTable.LoginDialog_Title;
        }

        // Rows 4 and 5 are opened to 50 and 5 for e-signing, and the window grows by their 55, so
        // with the domain row hidden it ends at 205.
        if (eSignObject is not null && grid.RowDefinitions.Count > 5)
        {
            grid.RowDefinitions[4].Height = new GridLength(50);
            grid.RowDefinitions[5].Height = new GridLength(5);
            Height += 55;

            if (!string.IsNullOrEmpty(commentary))
            {
                tbComment.Text = commentary;
            }
        }
    }

    #endregion

    #region Events

    #region Event

    /// <summary>
    /// Does nothing while Login is empty; every exit that sets DialogResult closes the window, and
    /// the others leave it open for another try.
    /// </summary>
    private void b_Accept_Click(object sender, RoutedEventArgs e)
    {
        string Username;

        if (string.IsNullOrEmpty(Login))
        {
            return;
        }

        Username = Login.Trim();

        //Complete the username with the users domain
        if (IsDomainUser)
        {
            if (!Username.Contains("@"))
            {
                Username = string.Concat(Username, "@", ProjectSettingsHandler.UsersDomain);
            }
            else if (ProjectSettingsHandler.UsersDomain.ToLower().Trim().EndsWith(Username.Substring(Username.IndexOf('@') + 1).ToLower().Trim()))
            {
                Username = string.Concat(Username.Substring(0, Username.IndexOf('@')).Trim(), "@", ProjectSettingsHandler.UsersDomain);
            }
        }

        //Tries to process the eSign
        if (eSignObject is not null)
        {
            if (SecurityHandler.CanEsignObject(obj: eSignObject,
                                               login: Username,
                                               password: pbPassword.Password,
                                               comment: Comment))
            {
                DialogResult = true;
                return;
            }

            CustomMessageBox.Show(owner: this,
                                  messageBoxText: StringTable.ESignFailed,
                                  caption: StringTable.Warning);

            // When this check returns true the dialog stays open for another e-sign try; otherwise
            // the dialog fails, a critical error is logged and the current user is logged off.
            if (SecurityHelper.CheckWrongEsignTries(SecurityHandler.FailedLoginAttempts))
            {
                return;
            }

            DialogResult = false;

            string message = string.Format(StringTable.Security_Logout_EsignTires, SecurityHandler.CurrentUser.Name);
            RuntimeLogger.Log(MessageSeverity.CriticalError, Security, message);

            SecurityHandler.logoff(StringTable.Audit_Logout_ESignTries, true);
            return;
        }

        // A selected combo entry overwrites the stored domainUser, and it stays overwritten for
        // later tries.
        if (comboDomain.SelectedValue != null)
        {
            domainUser = comboDomain.SelectedValue.ToString();
        }

        LoginResult = SecurityHandler.Login(Username,
                                            pbPassword.Password,
                                            domainUser,
                                            domainPassword,
                                            update: true);

        if (LoginResult == LoginError.LoginOK)
        {
            DialogResult = true;
            return;
        }

        //Login failed
        if (LoginResult != LoginError.PasswordExpired && LoginResult != LoginError.UserMustChangePassword)
        {
            CustomMessageBox.Show(owner: this,
                                  messageBoxText: StringTable.Login_Failed,
                                  caption: StringTable.Warning);

            //Excessive failed attempts block the user as maintenance action
            if (!SecurityHelper.CheckBlockLoginTries(tries: SecurityHandler.FailedLoginAttempts))
            {
                IsEnabled = false;

                BlockDialog block = new BlockDialog();
                block.Owner = this;
                block.ShowDialog();

                SecurityHandler.ResetFailedAttempts();

                IsEnabled = true;
                pbPassword.Focus();
            }

            return;
        }

        //Change password case
        ConfigSuite.Security.User user = SecurityHandler.TryGetUser(Username, domainUser, domainPassword, true);

        if (user == null)
        {
            return;
        }

        ChangePassword changePasswordForm = new ChangePassword(user, StringTable.Expired_Password);

        changePasswordForm.Owner = this;

        changePasswordForm.WindowStartupLocation = WindowStartupLocation.CenterOwner;

        bool? result = changePasswordForm.ShowDialog();

        if (result.HasValue && result.Value)
        {
            // The new password from ChangePassword is changed on the server, checked against the
            // old one typed here, and then used for a second login; the dialog closes only if that
            // login succeeds.
            string password = changePasswordForm.GetPassword(user.Password);

            if (!ServiceClientHelper.ChangeUserPassword(Username, password, pbPassword.Password, domainUser, domainPassword))
            {
                return;
            }

            LoginResult = SecurityHandler.Login(Username,
                                                password,
                                                domainUser,
                                                domainPassword,
                                                update: true);

            if (LoginResult == LoginError.LoginOK)
            {
                DialogResult = true;
            }
        }
        else
        {
            // Cancelling the password change only warns, and the dialog stays open.
            string message = string.Format(StringTable.Login_ExpiredPassword_Cancel, Username);
            CustomMessageBox.Show(this, message, StringTable.Warning);
        }
    }
    private void b_Cancel_Click(object sender, RoutedEventArgs e)
    {
        LoginResult = LoginError.Cancel;
        DialogResult = false;
        Close();
    }

    private void TxDataEntry_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            if (Keyboard.Modifiers == ModifierKeys.None)
            {
                // The event args are passed as null; b_Accept_Click does not read them.
                b_Accept_Click(sender, null);
            }
        }
    }

    #endregion
    #region Private
    /// <summary>
    /// Stores the connected domain server's name as the users domain, with a null name stored as
    /// "". Any exception, such as a machine outside a domain, is swallowed and leaves the setting
    /// unchanged.
    /// </summary>
    private void LoadUsersDomain()
    {
        try
        {
            using PrincipalContext context = new PrincipalContext(ContextType.Domain);
            string connectedDomain = context.ConnectedServer;

            if (connectedDomain == null)
                connectedDomain = "";

            ProjectSettingsHandler.UsersDomain = connectedDomain;
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>
    /// These handlers only stamp the time of the latest user activity.
    /// </summary>
    private void MouseDownChange(object sender, MouseButtonEventArgs e)
    {
        ViewerTagManager.LastUserInteraction = DateTime.Now;
    }
    private void MouseMoveChange(object sender, MouseEventArgs e)
    {
        ViewerTagManager.LastUserInteraction = DateTime.Now;
    }
    private void KeyDownChange(object sender, KeyEventArgs e)
    {
        ViewerTagManager.LastUserInteraction = DateTime.Now;
    }

    private void BackgroundWorker_Closed(object? sender, EventArgs e)
    {
        ViewerTagManager.LastUserInteraction = DateTime.Now;
    }

    /// <summary>
    /// Blocks closing while the window is disabled, which happens only while BlockDialog is open.
    /// </summary>
    private void Window_Closing(object sender, CancelEventArgs e)
    {
        if (IsEnabled)
        {
            return;
        }

        e.Cancel = true;

        return;
    }

    #endregion
    #endregion
    #region Properties

    public LoginError LoginResult
    {
        get { return loginResult; }
        private set { loginResult = value; }
    }
    public string Login
    {
        get { return login; }
        set
        {
            // Habilita is set before the equality check, so it tracks emptiness even when the
            // value is unchanged.
            Habilita = !string.IsNullOrEmpty(value);

            if (value != login)
            {
                login = value;

                RaisePropertyChange("Login");
            }
        }
    }
    public string Comment
    {
        get { return comment; }
        set
        {
            if (comment != value)
            {
                comment = value;

                RaisePropertyChange("Comment");
            }
        }
    }
    public bool IsDomainUser
    {
        get { return isDomainUser; }
        set
        {
            if (value != isDomainUser)
            {
                isDomainUser = value;
                RaisePropertyChange("IsDomainUser");
            }
        }
    }

    public bool Habilita
    {
        get { return m_bHabilita; }
        set
        {
            if (m_bHabilita != value)
            {
                m_bHabilita = value;

                RaisePropertyChange("Habilita");
            }
        }
    }

    #endregion
    #region Protected
    /// <summary>
    /// Notifies bindings of a changed property; nothing is raised when no handler is attached.
    /// </summary>
    private void RaisePropertyChange(string sProperty)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(sProperty));
        }
    }
    #endregion

    #region Interface Members
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion
}
