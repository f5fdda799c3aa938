using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Forms;
using System;
using ConfigSuite.Security;
using Kernel.Security;
using Kernel.VisualControls;
using System.Windows;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;

namespace ZentaDex.Libs
{
    /// <summary>
    /// SVSecurity
    /// </summary>
    [BriteDexAttribute]
    public abstract class SVSecurity
    {

        #region Login

        /// <summary>
        /// Login method: will show to user with dialog LoginDialog for write login and password.
        /// </summary>
        [DrasaLin("int Login()", "ZentaDex_PHISecurity_Login1")]
        public static int Login()
        {
            // Passes null for both login and password, and LoginLocal shows the dialog whenever
            // either is null, so this overload always opens an empty login dialog with domain
            // login off.
            return LoginLocal(null, null);
        }

        /// <summary>
        /// Login method: send as a parameter just login as string for show login dialog with login
        /// </summary>
        /// <param name="sLogin"></param>
        [DrasaLin("int Login(string sLogin)", "ZentaDex_PHISecurity_Login2")]
        public static int Login(string sLogin)
        {
            // The password is null, so this always goes through the dialog, with sLogin already
            // filled in as the login.
            return LoginLocal(sLogin, null);
        }

        /// <summary>
        /// Login method: send as a parameter login and password as string for show login dialog with this parameters.
        /// </summary>
        /// <param name="sLogin"></param>
        /// <param name="sPassword"></param>
        /// <returns></returns>
        [DrasaLin("int Login(string sLogin, string sPassword)", "ZentaDex_PHISecurity_Login3")]
        public static int Login(string sLogin, string sPassword)
        {
            // When both strings are non-null, LoginLocal checks them directly without any dialog;
            // if either is null, it falls back to the dialog with whatever login was given.
            return LoginLocal(sLogin, sPassword);
        }

        /// <summary>
        /// Login method: send as a parameter login and password as string for show login dialog with this parameters.
        /// </summary>
        /// <param name="sLogin"></param>
        /// <param name="bIsDomainUser"></param>
        /// <returns></returns>
        public static int LoginIsDomain(string sLogin, bool bIsDomainUser)
        {
            // The password is always null here, so the dialog is always shown; bIsDomainUser is
            // passed on and reaches both flag parameters of the LoginDialog constructor.
            return LoginLocal(sLogin, null, bIsDomainUser);
        }

        /// <summary>
        /// Same as the two-string overload, but it forwards the domain flag; on the direct path
        /// SecurityHandler.Login receives null for the domain user and domain password.
        /// </summary>
        [DrasaLin("int Login(string sLogin, string sPassword, bool bIsDomainUser)", "ZentaDex_PHISecurity_Login5")]
        public static int Login(string sLogin, string sPassword, bool bIsDomainUser)
        {
            return LoginLocal(sLogin, sPassword, bIsDomainUser);
        }

        /// <summary>
        /// Login method: will show to user with dialog LoginDialog for write login and password.
        /// </summary>
        [DrasaLin("int Login(bool isDomainUser = false, string domainUser = null, string domainPassword = null)", "ZentaDex_PHISecurity_Login6")]
        public static int Login(bool isDomainUser = false, string domainUser = null, string domainPassword = null)
        {
            // Opens the dialog with no prefilled login; the domain user and password are handed to
            // the dialog rather than checked here.
            return LoginLocal(null, null, isDomainUser, domainUser, domainPassword);
        }

        /// <summary>
        /// Login method: send as a parameter just login as string for show login dialog with login
        /// </summary>
        /// <param name="login"></param>
        [DrasaLin("int Login(string login, bool isDomainUser = false, string domainUser = null, string domainPassword = null)", "ZentaDex_PHISecurity_Login7")]
        public static int Login(string login, bool isDomainUser = false, string domainUser = null, string domainPassword = null)
        {
            // The password is null, so the dialog is shown with login filled in and the domain
            // values passed through to it.
            return LoginLocal(login, null, isDomainUser, domainUser, domainPassword);
        }

        /// <summary>
        /// Login method: send as a parameter login and password as string for show login dialog with this parameters.
        /// </summary>
        [DrasaLin("int Login(string login, string password, bool isDomainUser = false, string domainUser = null, string domainPassword = null)", "ZentaDex_PHISecurity_Login8")]
        public static int Login(string login, string password, bool isDomainUser = false, string domainUser = null, string domainPassword = null)
        {
            // With both login and password non-null, the domain user and password go straight to
            // SecurityHandler.Login; otherwise they are passed to the dialog.
            return LoginLocal(login, password, isDomainUser, domainUser, domainPassword);
        }


        /// <summary>
        /// Login method: send as a parameter login and password as string for show login dialog with this parameters.
        /// </summary>
        /// <param name="sLogin"></param>
        /// <param name="sPassword"></param>
        /// <param name="bIsDomainUser"></param>
        /// <returns></returns>
        public static int LoginLocal(string sLogin, string sPassword, bool bIsDomainUser = false, string domainUser = null, string domainPassword = null)
        {            
            // Every return in this method casts loginResult to int, so callers compare the number
            // with LoginError values; only LoginError.LoginSuccessful leads on to the permission
            // and graphics steps.
            LoginError loginResult;
            WPFHelpers.Dialogs.LoginDialog login;
            // Holds the result of the document's CanOpenThisGraphic check; it is nullable so that
            // "no entry for this profile" can be told apart from an explicit false. It is declared
            // outside the loop, so a value carries over from one pass to the next.
            bool? editor = null;

            // A missing login or a missing password means the user has to type credentials, so the
            // dialog path is taken. Only when both strings are supplied are they checked without
            // UI.
            if (sLogin == null || sPassword == null)
            {                
                login = new WPFHelpers.Dialogs.LoginDialog(sLogin, bIsDomainUser, bIsDomainUser, domainUser, domainPassword);
                // The dialog is registered on the shared notification object and shown through it,
                // and the outcome is read back from its loginResult field, so this path depends on
                // LoginShowDialog having set that field before it returns.
                WPFHelpers.MockHelper.Mock.notification.loginDlg = login;

                WPFHelpers.MockHelper.Mock.notification.LoginShowDialog();
                loginResult = WPFHelpers.MockHelper.Mock.notification.loginResult;
            }
            else
            {                
                // Direct path: the credentials and domain values are checked by SecurityHandler
                // without showing anything.
                loginResult = SecurityHandler.Login(sLogin, sPassword, domainUser, domainPassword, true);

                // After a direct attempt the failed-attempt counter is tested; when
                // CheckBlockLoginTries returns false, a modal BlockDialog is shown and the counter
                // is reset, so counting starts again from zero. The dialog path does not run this
                // check here.
                if (!ConfigSuite.Security.SecurityHelper.CheckBlockLoginTries(SecurityHandler.FailedLoginAttempts))
                {
                    new WPFHelpers.Dialogs.BlockDialog().ShowDialog();
                    SecurityHandler.ResetFailedAttempts();
                }
            }

            // A failed login returns its error code at once, before the counter reset, the
            // graphics refresh and the permission loop.
            if (loginResult != LoginError.LoginSuccessful)
                return (int)loginResult;

            // A successful login clears the failed-attempt counter, so earlier failures no longer
            // count toward a block.
            SecurityHandler.ResetFailedAttempts();

            // Verify if security is off
            if (PermissionHandler.IsSecurityOff())
                return (int)loginResult;

            // Refreshes read-only state and edit/do-action components so the open graphics follow
            // the new user's rights; this happens even when the profile check below returns early.
            GraphicsEngine.GEngine.UpdateReadOnlyObjects();
            GraphicsEngine.GEngine.UpdateEditDoActionComponents();

            // Without a current profile, the method returns here, so the graphics-permission loop,
            // enableAllGraphics and the taskbar update are all skipped.
            if (SecurityHandler.CurrentProfile == null)
                return (int)loginResult;

            // The document is captured once, before the loop, from the active view. When no view
            // is active, doc stays null and the loop can only end through
            // GetDependentCanOpenGraphics becoming true.
            Graphics.GDocument doc = null;
            if ((GraphicsEngine.GEngine.ActualView() != null))
            {                        
                doc = (Graphics.GDocument)((Graphics.GRuntimeView)GraphicsEngine.GEngine.ActualView()).Document;
            }

            // Repeats while the current profile lacks the dependent can-open-graphics right. Each
            // pass first asks the active document's own CanOpenThisGraphic permission and leaves
            // the loop if it grants access; otherwise it disables all graphics, tells the user,
            // logs the event and shows the login dialog again. The loop condition is then tested
            // against whichever profile is current after that dialog.
            while (!SecurityHandler.CurrentProfile.GetDependentCanOpenGraphics())
            {
                if (doc != null)
                {
                    // For a domain profile with dependent profiles, each dependent's local
                    // permission is queried until one yields true; once editor is true, the
                    // remaining profiles are skipped. Example: dependents A returns null, B
                    // returns true, C is never asked, so editor ends as true.
                    if (SecurityHandler.CurrentProfile.IsDomainProfile && SecurityHandler.CurrentProfile.DependentProfiles.Count > 0)
                    {
                        foreach (Profile currentProfile in SecurityHandler.CurrentProfile.DependentProfiles)
                        {
                            if (editor == null || editor == false)
                                editor = doc.CanOpenThisGraphic.getLocalPermission(currentProfile.Id);
                        }
                    }
                    else
                        editor = doc.CanOpenThisGraphic.getLocalPermission(SecurityHandler.CurrentProfile.Id);

                    // A profile with no local entry (null) counts as a denial.
                    if (!editor.HasValue)
                        editor = false;

                    // A granted document permission ends the loop without disabling graphics or
                    // showing the message, and control goes to enableAllGraphics below.
                    if (editor == true)
                        break;
                }

                // Graphics stay disabled until a later pass of the loop is satisfied;
                // enableAllGraphics after the loop is what turns them back on.
                GraphicsEngine.GEngine.disableAllGraphics();
                WPFHelpers.Dialogs.CustomMessageBox.Show(StringTable.Runtime_UserWithoutGraphicsPermission, StringTable.Runtime_UserWithoutGraphicsPermission_Title, MessageBoxButton.OK);
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Information, Kernel.Messages.RuntimeSource.EngineSecurity, StringTable.Runtime_UserWithoutGraphicsPermission);

                // The repeated dialog starts with no prefilled login but keeps the same domain
                // settings. Its result is not read back into loginResult, so the value returned is
                // still the code of the first successful login.
                login = new WPFHelpers.Dialogs.LoginDialog(null, bIsDomainUser, bIsDomainUser, domainUser, domainPassword);
                WPFHelpers.MockHelper.Mock.notification.loginDlg = login;

                WPFHelpers.MockHelper.Mock.notification.LoginShowDialog();
            }

            // Reached once the profile may open graphics or the document granted access; graphics
            // are re-enabled and components and taskbar access are refreshed for the user now
            // logged in.
            GraphicsEngine.GEngine.enableAllGraphics();
            GraphicsEngine.GEngine.UpdateReadOnlyObjects();
            GraphicsEngine.GEngine.UpdateEditDoActionComponents();
            GraphicsEngine.GEngine.UpdateTaskbarAccess(SecurityHandler.CanAccessTaskbar);

            return (int)loginResult;
        }

        /// <summary>
        /// Logoff method
        /// </summary>
        [DrasaLin("void Logoff()", "ZentaDex_PHISecurity_Logoff")]
        public static void Logoff()
        {
            // When ViewerTagManager is running and the local current user's Name equals the name
            // the service client reports, the logoff goes through the service client; in every
            // other case SecurityHandler.logoff runs locally with the "Logoff" text and true.
            if (Kernel.Tag.ViewerTagManager.IsRunning && (SecurityHandler.CurrentUser.Name == Kernel.AppClient.ServiceClientHelper.CurrentUser()))
                Kernel.AppClient.ServiceClientHelper.Logoff();
            else
                SecurityHandler.logoff("Logoff",true);

            // The UI refresh only runs while security is on; with security off, edit state and
            // taskbar access are left as they are.
            if (!PermissionHandler.IsSecurityOff())
            {
                GraphicsEngine.GEngine.UpdateEditDoActionComponents();
                GraphicsEngine.GEngine.UpdateReadOnlyObjects();         
                GraphicsEngine.GEngine.UpdateTaskbarAccess(SecurityHandler.CanAccessTaskbar);
            }
        }

        #endregion

        #region TwoFactorAuthentication

        /// <summary>
        /// ValidateTFACode
        /// </summary>
        [DrasaLin("bool ValidateTFACode(string login, string code)", "TalleFen_SVSecurity_ValidateTFACode")]
        public static bool ValidateTFACode(string login, string code)
        {
            // Passes empty strings for the two middle arguments of
            // CheckTwoFactorAuthenticationCode, so only the login and the code take part here; the
            // result is SecurityHandler's answer unchanged.
            return SecurityHandler.CheckTwoFactorAuthenticationCode(login, "", "", code);
        }

        #endregion

        #region Users/Profiles

        #region GetInfo

        /// <summary>
        /// Get the name of the current User
        /// </summary>
        [DrasaLin("string CurrentUser()", "ZentaDex_PHISecurity_CurrentUser")]
        public static string CurrentUser()
        {
            // Returns the user's Login value; CurrentUserName below returns the Name value of the
            // same user.
            return SecurityHandler.CurrentUser.Login;
        }

        /// <summary>
        /// Get the Complete Name of the current User
        /// </summary>
        [DrasaLin("string CurrentUserName()", "ZentaDex_PHISecurity_CurrentUserName")]
        public static string CurrentUserName()
        {
            // Reads SecurityHandler.CurrentUser directly, with no service-client routing, so it
            // gives the locally logged-in user in both modes.
            return SecurityHandler.CurrentUser.Name;
        }

        /// <summary>
        /// Get the name of the current User Profile
        /// </summary>
        [DrasaLin("string GetCurrentProfile()", "ZentaDex_PHISecurity_GetCurrentProfile")]
        public static string GetCurrentProfile()
        {
            // Returns the dependent profile name of the current user's profile, the same value
            // GetUserProfile returns for a matching user.
            return SecurityHandler.CurrentUser.UserProfile.GetDependentProfileName();
        }

        /// <summary>
        /// Get the name of the initial user logged by ProduceAPP
        /// when this is configured to auto login
        /// </summary>
        /// <returns>string with user name</returns>
        [DrasaLin("int GetInitialUser()", "ZentaDex_PHISecurity_GetInitialUser")]
        public static string GetInitialUser()
        {
            // Follows the routing used by most methods here: the service client when
            // ViewerTagManager is running, SecurityHandler otherwise.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.ServiceClientHelper.GetInitialUser();
            else
                return SecurityHandler.GetInitialUser();
        }

        #endregion

        #region SetInfo

        /// <summary>
        /// Set the name of the initial user logged by ProduceAPP
        /// when this is configured to auto login
        /// </summary>
        /// <param name="sUsername"></param>
        /// <returns>success?</returns>
        [DrasaLin("int SetInitialUser(string sUsername)", "ZentaDex_PHISecurity_SetInitialUser")]
        public static int SetInitialUser(string sUsername)
        {
            // The int returned comes unchanged from whichever side handled the call.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.ServiceClientHelper.SetInitialUser(sUsername);
            else
                return SecurityHandler.SetInitialUser(sUsername);
        }

        /// <summary>
        /// Add a User to User's List
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="sLogin"></param>
        /// <param name="sPassword"></param>
        /// <returns></returns>
        [DrasaLin("bool AddUser(string sName, string sLogin, string sPassword, string sProfile)", "ZentaDex_PHISecurity_AddUser")]
        public static bool AddUser(string sName, string sLogin, string sPassword, string sProfile)
        {
            // The name, login, password and profile are passed in that order to either side; the
            // returned bool is theirs.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.ServiceClientHelper.AddUser(sName, sLogin, sPassword, sProfile);
            else
                return SecurityHandler.addUser(sName, sLogin, sPassword, sProfile);
        }

        /// <summary>
        /// Remove a User to User's List
        /// </summary>
        /// <param name="sName"></param>
        /// <returns></returns>
        [DrasaLin("bool RemoveUser(string sName)", "ZentaDex_PHISecurity_RemoveUser")]
        public static bool RemoveUser(string sName)
        {
            // Stays false when neither branch below runs, so the caller sees failure in that case.
            bool bRet = false;

            // Both names are trimmed before comparing, so removing the logged-in user, even with
            // extra spaces, logs that user off first, before the removal is attempted.
            if (SecurityHandler.CurrentUser.Name.Trim() == sName.Trim())
            {
                Logoff();
            }

            // On the local path a user is only removed while more than one user exists: with
            // exactly one user, or no list, nothing is removed and false is returned. The
            // service-client branch has no such count check in this method.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                bRet = Kernel.AppClient.ServiceClientHelper.RemoveUser(sName);
            else if (ProjectSettingsHandler.Users != null && ProjectSettingsHandler.Users.Count > 1)
                bRet = SecurityHandler.removeUser(sName);

            // Permission-dependent UI is refreshed only after a successful removal and only with
            // security on.
            if (bRet && !PermissionHandler.IsSecurityOff())
            {
                GraphicsEngine.GEngine.UpdateReadOnlyObjects();
                GraphicsEngine.GEngine.UpdateEditDoActionComponents();
                GraphicsEngine.GEngine.UpdateTaskbarAccess(SecurityHandler.CanAccessTaskbar);
            }

            return bRet;
        }

        #endregion

        #region GetProfiles

        /// <summary>
        /// Get User's Profiles
        /// </summary>
        [DrasaLin("List<string> AllProfiles()", "ZentaDex_PHISecurity_AllProfiles")]
        public static List<string> AllProfiles()
        {
            // In service mode the list comes from the service client; locally it is built from
            // ProjectSettingsHandler.UserProfiles.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.ServiceClientHelper.AllProfiles();
            else
            {
                // Collects each profile's Name in the order of UserProfiles; an empty profile
                // collection gives an empty list.
                List<string> aProfiles = new List<string>();
                foreach (Profile ptemp in ProjectSettingsHandler.UserProfiles)
                {
                    aProfiles.Add(ptemp.Name);
                }

                return aProfiles;
            }
        }

        /// <summary>
        /// Get All Users
        /// </summary>        
        [DrasaLin("List<string> AllUsers()", "ZentaDex_PHISecurity_AllUsers")]
        public static List<string> AllUsers()
        {
            // Projects GetAllUsers onto each user's Login value, keeping the list order.
            var userList = GetAllUsers();
            List<string> aUsers = new List<string>();
            foreach (User service in userList)
                aUsers.Add(service.Login);

            return aUsers;
        }

        /// <summary>
        /// Get All Users Names
        /// </summary>        
        [DrasaLin("List<string> AllUsersNames()", "ZentaDex_PHISecurity_AllUsersNames")]
        public static List<string> AllUsersNames()
        {
            // Same list as AllUsers, but with each user's Name instead of Login, so the two lists
            // line up index by index.
            var userList = GetAllUsers();
            List<string> aUsers = new List<string>();
            foreach (User service in userList)
                aUsers.Add(service.Name);

            return aUsers;
        }

        /// <summary>
        /// Single source of the user list for both modes; the local branch copies the project
        /// setting's users into a new list with ToList.
        /// </summary>
        public static List<User> GetAllUsers()
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.ServiceClientHelper.GetAllUsers();
            else
                return ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();
        }

        #endregion

        #region GetUsersProfiles
        /// <summary>
        /// Get User's Profiles
        /// </summary>
        [DrasaLin("string GetUserProfile(string user)", "ZentaDex_PHISecurity_GetUserProfile")]
        public static string GetUserProfile(string user)
        {
            // Builds the user list the same way GetAllUsers does.
            List<User> usersList;

            if (Kernel.Tag.ViewerTagManager.IsRunning)
                usersList = Kernel.AppClient.ServiceClientHelper.GetAllUsers();
            else
                usersList = ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();

            // Matches on Name, not Login, with a case-sensitive Equals; the first matching user
            // wins.
            foreach (User u in usersList)
            {
                if (u.Name.Equals(user))
                    return u.UserProfile.GetDependentProfileName();
            }

            // An empty string, not null, signals that no user has that name.
            return "";
        }

        #endregion

        #region ChangeEnvironment

        /// <summary>
        /// Change User Profile
        /// </summary>
        [DrasaLin("bool ChangeUserProfile(string userName, string profileName)", "ZentaDex_PHISecurity_ChangeUserProfile")]
        public static bool ChangeUserProfile(string userName, string profileName)
        {
            // In service mode the change is applied to the local SecurityHandler first and then
            // sent through the service client; the local result is discarded and the service
            // client's bool is returned.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
            {
                SecurityHandler.ChangeUserProfile(userName, profileName);
                return Kernel.AppClient.ServiceClientHelper.ChangeUserProfile(userName, profileName);
            }
            else
                return SecurityHandler.ChangeUserProfile(userName, profileName);
        }

        /// <summary>
        /// Change User Password
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="newPassword"></param>
        /// <returns></returns>
        [DrasaLin("bool ChangeUserPassword(string userName, string newPassword)", "ZentaDex_PHISecurity_ChangeUserPassword")]
        public static bool ChangeUserPassword(string userName, string newPassword)
        {
            // Same pattern as ChangeUserProfile: local change first, then the service call, whose
            // bool is the result.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
            {
                SecurityHandler.ChangeUserPassword(userName, newPassword);
                return Kernel.AppClient.ServiceClientHelper.ChangeUserPassword(userName,newPassword);
            }

            // Reached only when ViewerTagManager is not running, so only the local change happens.
            return SecurityHandler.ChangeUserPassword(userName, newPassword);
        }

        /// <summary>
        /// Overload that also takes the old password; it follows the same local-then-service order
        /// when running.
        /// </summary>
        [DrasaLin("bool ChangeUserPassword(string userName, string oldPassword, string newPassword)", "ZentaDex_PHISecurity_ChangeUserPassword1")]
        public static bool ChangeUserPassword(string userName, string oldPassword, string newPassword)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
            {
                SecurityHandler.ChangeUserPassword(userName, oldPassword, newPassword);
                return Kernel.AppClient.ServiceClientHelper.ChangeUserPassword(userName,newPassword,oldPassword);
            }

            // Local-only path, returning SecurityHandler's result.
            return SecurityHandler.ChangeUserPassword(userName, oldPassword, newPassword);
        }

        /// <summary>
        /// Overload with domain credentials; it has no service-client branch, so it always runs
        /// against the local SecurityHandler.
        /// </summary>
        [DrasaLin("bool ChangeUserPassword(string userName, string oldPassword, string newPassword, string domainUser, string domainPassword)", "ZentaDex_PHISecurity_ChangeUserPassword2")]
        public static bool ChangeUserPassword(string userName, string oldPassword, string newPassword, string domainUser, string domainPassword)
        {
            string error = "";
            // The error text filled through the ref argument is not returned; callers only get the
            // bool.
            return SecurityHandler.ChangeUserPassword(ref error, userName, oldPassword, newPassword, domainUser, domainPassword);
        }

        #endregion

        #region Profiles

        /// <summary>
        /// Get Profile Count
        /// </summary>
        /// <returns></returns>
        [DrasaLin("int ProfileCount()", "ZentaDex_PHISecurity_ProfileCount")]
        public static int ProfileCount()
        {
            // Counts profiles on the service side when running, otherwise the local UserProfiles
            // collection.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.ServiceClientHelper.ProfileCount();
            else
                return ProjectSettingsHandler.UserProfiles.Count;
        }

        #endregion

        #endregion

        #region Audit

        /// <summary>
        /// Delegates to the three-argument overload with empty action and comment.
        /// </summary>
        [DrasaLin("bool AuditLog(string message)", "ZentaDex_PHISecurity_AuditLog")]
        public static bool AuditLog(string message)
        {
            return AuditLog(message, string.Empty, string.Empty);
        }

        /// <summary>
        /// Delegates with an empty comment.
        /// </summary>
        [DrasaLin("bool AuditLog(string message, string action)", "ZentaDex_PHISecurity_AuditLog1")]
        public static bool AuditLog(string message, string action)
        {
            return AuditLog(message, action, string.Empty);
        }

        [DrasaLin("bool AuditLog(string message, string action, string comment)", "ZentaDex_PHISecurity_AuditLog2")]
        public static bool AuditLog(string message, string action, string comment)
        {
            // With auditing disabled, nothing is written and false is returned.
            if (ProjectSettingsHandler.AuditEnabled == false)
                return false;

            // Each entry is recorded under the current user's Login, through the service client
            // when running or AuditHelper locally.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
                return Kernel.AppClient.ServiceClientHelper.AuditLog(SecurityHandler.CurrentUser.Login, message, action, comment);
            else
                return Kernel.Helpers.AuditHelper.AuditLog(SecurityHandler.CurrentUser.Login, message, action, comment);
        }

        #endregion

        #region Security Features

        /// <summary>
        /// Show E-Signature dialog confirmation custom (docName and objectName)
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="objName"></param>
        /// <returns></returns>
        [DrasaLin("bool ShowEsignWindow(string docName, string objectName)", "ZentaDex_PHISecurity_ShowESignWindow")]
        public static bool ShowEsignWindow(string docName, string objName)
        {
            // Delegates to EsignHelper with the document and object names unchanged.
            return Graphics.Helpers.EsignHelper.ShowEsignWindow(docName, objName);
        }

        /// <summary>
        /// Get E-Signature confirmation
        /// </summary>
        [DrasaLin("bool ValidateEsign(string docName, string objName, string user, string password, string message, string comment)", "ZentaDex_PHISecurity_ValidateEsign")]
        public static bool ValidateEsign(string docName, string objName, string user, string password, string message, string comment)
        {
            // Passes null for both follow-up actions; this overload does not check AuditEnabled,
            // unlike the eight-argument one.
            return Graphics.Helpers.EsignHelper.ValidateEsign(docName, objName, user, password, message, comment, null, null);
        }

        [DrasaLin("bool ValidateEsign(string docName, string objName, string user, string password, string message, string comment, string actionTrue, string actionFalse)", "ZentaDex_PHISecurity_ValidateEsign1")]
        public static bool ValidateEsign(string docName, string objName, string user, string password, string message, string comment , string actionTrue, string actionFalse)
        {
            // With auditing disabled this returns false before EsignHelper is called, so no
            // signature is validated.
            if (ProjectSettingsHandler.AuditEnabled == false)
                return false;

            return Graphics.Helpers.EsignHelper.ValidateEsign(docName, objName, user, password, message, comment, actionTrue, actionFalse);
        }

        /// <summary>
        /// Get Graphics Object Permissions
        /// </summary>
        /// <param name="docName">graphic</param>
        /// <param name="objectName">object</param>
        /// <param name="cdaFlag">if true, then CanDoAction, if false then CanESign</param>
        /// <returns>the document name, or null if the object was not found</returns>
        private static string getGraphicsObjectPermissions(string docName, string objectName, bool cdaFlag)
        {
            #region Get Object

            // graphicsObjects will hold the top-level items plus the children of groupings and
            // user objects; obj is the first of them whose name matches.
            List<Graphics.Objects.IGraphicObject> graphicsObjects;
            Graphics.Objects.AbstractGObject obj;

            PermissionConfig[] permissions;

            // A blank document name returns null at once, so nothing is loaded and nothing is
            // cached.
            if (String.IsNullOrWhiteSpace(docName))
            {
                return null;
            }

            // The extension test is case-insensitive. Without .gra or .tplt, the name is tried
            // first as a graphic and then as a template; example: " Main " becomes "Main.gra" if
            // GraphicsPath holds Main.gra, else "Main.tplt" if TemplatesPath holds it. If neither
            // file exists, docName keeps its original text.
            if (!docName.Trim().ToLower().EndsWith(".gra") && !docName.Trim().ToLower().EndsWith(".tplt"))
            {
                // If it is a Graphic (*.GRA), search in *.GRA
                if (System.IO.File.Exists(System.IO.Path.Combine(Kernel.Helpers.Paths.GraphicsPath, docName.Trim() + ".gra").Replace("/", "\\")))
                {
                    // The resolved name is returned to callers, who must build their cache key
                    // from it to find what this method stored.
                    docName = docName.Trim() + ".gra";
                }
                // If it is a Template (*.TPLT), search in *.TPLT
                else if (System.IO.File.Exists(System.IO.Path.Combine(Kernel.Helpers.Paths.TemplatesPath, docName.Trim() + ".tplt").Replace("/", "\\")))
                {
                    docName = docName.Trim() + ".tplt";
                }
            }

            // Both caches are static on WPFHelper and created on first use, so all callers and the
            // refresh method share the same lists.
            if (WPFHelpers.WPFHelper.GraphicsObjectsCDA == null)
                WPFHelpers.WPFHelper.GraphicsObjectsCDA = new Dictionary<string, List<PermissionConfig>>();

            if (WPFHelpers.WPFHelper.GraphicsObjectsCES == null)
                WPFHelpers.WPFHelper.GraphicsObjectsCES = new Dictionary<string, List<PermissionConfig>>();

            // cdaFlag picks the CanEditDoAction cache when true and the CanESign cache when false;
            // everything after this works on the chosen one.
            Dictionary<string, List<PermissionConfig>> graphicsObjectsPermissions = cdaFlag ? WPFHelpers.WPFHelper.GraphicsObjectsCDA : WPFHelpers.WPFHelper.GraphicsObjectsCES;
            // Key is the trimmed, upper-cased document and object names joined by "|", e.g.
            // "MAIN.GRA|BUTTON1", so lookups ignore case and surrounding spaces. A null objectName
            // throws here.
            string key = docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper();

            // If the GraphicsObject's permissions were previously charged, they are used
            if (graphicsObjectsPermissions.ContainsKey(key) && graphicsObjectsPermissions[key] != null && graphicsObjectsPermissions[key].Count != 0)
            {
                return docName;
            }

            // The editor is created in template mode when the name ends in .tplt, and the document
            // is loaded from the editor's own Path combined with the resolved name.
            Editors.AbstractEditor elem = new Graphics.GEditor(docName.Trim().ToLower().EndsWith(".tplt"));
            Graphics.GDocument doc = elem.CreateDocument(System.IO.Path.Combine(elem.Path, docName)) as Graphics.GDocument;

            // A document that cannot be created is logged as a warning that uses the object name,
            // and null is returned so every caller stops.
            if (doc == null)
            {
                //Report Error
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.EngineSecurity, String.Format(StringTable.Error_ObjectNotFound, objectName));

                return null;
            }

            // Search also inside the groupings and user objects of the Graphics Document
            graphicsObjects = doc.Items.ToList();
            // Searches one level into groupings and user objects by appending their Children;
            // containers nested inside those children are not expanded. Top-level items come
            // first, so a top-level object wins a name clash.
            foreach (Graphics.Objects.IGraphicObject container in doc.Items.Where(item => item is Graphics.Objects.GGrouping || item is Graphics.Objects.GUserObject).ToList())
            {
                if (container is Graphics.Objects.GGrouping)
                    graphicsObjects = graphicsObjects.Concat(((Graphics.Objects.GGrouping)container).Children.ToList()).ToList();
                else if (container is Graphics.Objects.GUserObject)
                    graphicsObjects = graphicsObjects.Concat(((Graphics.Objects.GUserObject)container).Children.ToList()).ToList();
            }

            // Find the first element in the Graphics Document which matches the search
            obj = graphicsObjects.FirstOrDefault(item => item.Name.Text.ToUpper().Trim() == objectName.ToUpper().Trim()) as Graphics.Objects.AbstractGObject;

            // An object that is not found, or not an AbstractGObject, is logged as a warning and
            // yields null, leaving the cache untouched.
            if (obj == null)
            {
                //Report Error
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.EngineSecurity, String.Format(StringTable.Error_ObjectNotFound, objectName));

                return null;
            }

            #endregion

            #region Populate List for ProfileAndPermissions

            // Starts from the list PermissionHandler computes; the object's own PermissionSource
            // replaces it when it exists and has at least as many entries. Example: computed 3 and
            // source 3, so the source is copied; computed 3 and source 2, so the computed list is
            // kept.
            if (cdaFlag)   // Get CanDoAction
            {
                permissions = Kernel.Security.PermissionHandler.getCanEditDoActionPermissions(obj).ToArray();

                if (obj.CanEditDoAction.PermissionSource != null && obj.CanEditDoAction.PermissionSource.Count >= permissions.Length)
                {
                    permissions = new PermissionConfig[obj.CanEditDoAction.PermissionSource.Count];
                    obj.CanEditDoAction.PermissionSource.CopyTo(permissions);
                }
            }
            else    // Get CanESign
            {
                // Same rule for CanESign, using getCanEsignPermissions and the object's CanEsign
                // source.
                permissions = Kernel.Security.PermissionHandler.getCanEsignPermissions(obj).ToArray();

                if (obj.CanEsign.PermissionSource != null && obj.CanEsign.PermissionSource.Count >= permissions.Length)
                {
                    permissions = new PermissionConfig[obj.CanEsign.PermissionSource.Count];
                    obj.CanEsign.PermissionSource.CopyTo(permissions);
                }
            }

            // Update the GraphicsObjects's items for EditorUI
            if (graphicsObjectsPermissions.ContainsKey(key))
            {
                // Remove then Add replaces a stale or empty entry, since Add throws on a key that
                // already exists.
                graphicsObjectsPermissions.Remove(key);
            }

            // Stores a fresh List built from the array, which later getters and setters read and
            // edit.
            graphicsObjectsPermissions.Add(key, permissions.ToList());

            return docName;

            #endregion           
        }

        /// <summary>
        /// Pushes the cached list for one object into every opened copy of the document, matching
        /// top-level items by trimmed, upper-cased name; objects inside groupings or user objects
        /// are not reached here. The cache indexer throws if the key is absent, so callers call it
        /// only after finding the key.
        /// </summary>
        private static void refreshGraphicsObjectPermissions(string docName, string objectName, bool cdaFlag)
        {
            #region Update Graphics Objects
            foreach (Graphics.GDocument docToRefresh in GraphicsEngine.GEngine.GetAllOpenedGDocument(docName))
            {
                if (docToRefresh != null)
                {
                    // Update loaded objects
                    Graphics.Objects.AbstractGObject obj = docToRefresh.Items.FirstOrDefault(item => item.Name.Text.ToUpper().Trim() == objectName.ToUpper().Trim()) as Graphics.Objects.AbstractGObject;
                    if (obj != null)
                    {
                        if (cdaFlag)
                        {
                            // canUpdateSource is set before PermissionSource is assigned and
                            // UpdateItemsSource runs; the CanEditDoAction branch also refreshes
                            // the object's edit/do-action components.
                            obj.CanEditDoAction.canUpdateSource = true;
                            obj.CanEditDoAction.PermissionSource = WPFHelpers.WPFHelper.GraphicsObjectsCDA[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()];
                            obj.CanEditDoAction.UpdateItemsSource();
                            obj.UpdateEditDoActionComponents();
                        }
                        else
                        {
                            // The CanESign branch assigns the source and updates its items, but
                            // calls no component refresh.
                            obj.CanEsign.canUpdateSource = true;
                            obj.CanEsign.PermissionSource = WPFHelpers.WPFHelper.GraphicsObjectsCES[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()];
                            obj.CanEsign.UpdateItemsSource();
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Function for get the CanEditDoAction permission that the GraphicsObject has actually
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="objectName"></param>
        /// <param name="profileName"></param>
        /// <returns></returns>
        [DrasaLin("bool GetObjectCanDoAction(string docName, string objectName, string profileName)", "ZentaDex_PHISecurity_GetObjectCanDoAction1")]
        public static bool GetObjectCanDoAction(string docName, string objectName, string profileName)
        {
            #region Get Correspondents Permissions

            // Loads or reuses the cached list first; its return value replaces docName so the key
            // below matches the one it stored.
            docName = getGraphicsObjectPermissions(docName, objectName, true);
            if (docName == null)
            {
                return false;
            }

            List<PermissionConfig> aPermissions;

            // A missing key gives false.
            if (!WPFHelpers.WPFHelper.GraphicsObjectsCDA.ContainsKey(docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()))
            {
                return false;
            }

            aPermissions = WPFHelpers.WPFHelper.GraphicsObjectsCDA[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()];

            // A null cached list also gives false.
            if (aPermissions == null)
            {
                return false;
            }

            #endregion

            #region Get Permission according the profile

            // A null profile name skips the search and gives false.
            if (profileName != null)
            {
                // Returns the flag of the first entry whose profile name matches after
                // upper-casing and trimming, e.g. " operator " matches "OPERATOR". With no match
                // the result is false.
                using (var temp = aPermissions.GetEnumerator())
                {
                    while (temp.MoveNext())
                    {
                        var current = temp.Current;
                        if (current.ProfileName.ToUpper().Trim().Equals(profileName.ToUpper().Trim()))
                        {
                            return current.IsPermissionTrue;
                        }
                    }
                }
            }

            #endregion

            return false;
        }

        /// <summary>
        /// Get CanDoAction Permissions
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="objectName"></param>
        /// <returns></returns>
        [DrasaLin("Dictionary<string, bool> GetObjectCanDoAction(string docName, string objectName)", "ZentaDex_PHISecurity_GetObjectCanDoAction2")]
        public static Dictionary<string, bool> GetObjectCanDoAction(string docName, string objectName)
        {
            // Returned empty when the object or list cannot be found, so callers cannot tell "not
            // found" from "no profiles".
            Dictionary<string, bool> ret = new Dictionary<string, bool>();

            #region Get Correspondents Permissions

            docName = getGraphicsObjectPermissions(docName, objectName, true);
            if (docName == null)
            {
                return ret;
            }
            if (WPFHelpers.WPFHelper.GraphicsObjectsCDA.ContainsKey(docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()))
            {
                List<PermissionConfig> aPermissions = WPFHelpers.WPFHelper.GraphicsObjectsCDA[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()];

                #region Set Permission

                if (aPermissions != null)
                {
                    foreach (PermissionConfig pap in aPermissions)
                    {
                        {
                            // Keys use each ProfileName exactly as stored; two entries with the
                            // same name make Add throw ArgumentException.
                            ret.Add(pap.ProfileName, pap.IsPermissionTrue);
                        }
                    }
                }
            }

            #endregion

            #endregion

            return ret;
        }

        /// <summary>
        /// Set CanDoAction Permissions
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="objectName"></param>
        /// <param name="profileName"></param>
        /// <param name="permission"></param>
        [DrasaLin("void SetObjectCanDoAction(string docName, string objectName, string profileName, bool permission)", "ZentaDex_PHISecurity_SetObjectCanDoAction1")]
        public static void SetObjectCanDoAction(string docName, string objectName, string profileName, bool permission)
        {
            #region Get Correspondents Permissions

            // The loader resolves the document name and fills the CanEditDoAction cache before
            // anything is changed.
            docName = getGraphicsObjectPermissions(docName, objectName, true);
            if (docName == null)
            {
                return;
            }
            
            List<PermissionConfig> aPermissions;
            if (WPFHelpers.WPFHelper.GraphicsObjectsCDA.ContainsKey(docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()))
            {
                aPermissions = WPFHelpers.WPFHelper.GraphicsObjectsCDA[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()];
            }
            else
            {
                return;
            }

            #endregion

            // Nothing is changed or refreshed when the cached list is null.
            if (aPermissions == null)
            {
                return;
            }
            else
            {
                #region Get Permission according the profile
                using (var temp = aPermissions.GetEnumerator())
                {
                    while (temp.MoveNext())
                    {
                        var current = temp.Current;
                        // Only the first entry whose name matches, ignoring case and surrounding
                        // spaces, gets the new flag; an unknown profile changes nothing, but the
                        // list is still written back and refreshed. A null profileName throws
                        // here.
                        if (current.ProfileName.ToUpper().Trim().Equals(profileName.ToUpper().Trim()))
                        {
                            current.IsPermissionTrue = permission;
                            break;
                        }
                    }
                }
                #endregion
            }

            // Writes the list back under the same key that the loader used.
            WPFHelpers.WPFHelper.GraphicsObjectsCDA[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()] = aPermissions;

            // Makes the opened documents pick up the change; without it only the cache would hold
            // the new value.
            refreshGraphicsObjectPermissions(docName, objectName, true);
        }
        
        /// <summary>
        /// CanEditDoAction Set Permissions
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="objectName"></param>
        /// <param name="profilesAndPermissions"></param>
        [DrasaLin("void SetObjectCanDoAction(string docName, string objectName, Dictionary<string, bool> profilesAndPermissions)", "ZentaDex_PHISecurity_SetObjectCanDoAction2")]
        public static void SetObjectCanDoAction(string docName, string objectName, Dictionary<string, bool> profilesAndPermissions)
        {
            #region Get Correspondents Permissions

            docName = getGraphicsObjectPermissions(docName, objectName, true);
            if (docName == null)
            {
                return;
            }
            List<PermissionConfig> aPermissions;
            if (WPFHelpers.WPFHelper.GraphicsObjectsCDA.ContainsKey(docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()))
            {
                aPermissions = WPFHelpers.WPFHelper.GraphicsObjectsCDA[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()];
            }
            else
            {
                return;
            }

            #endregion

            if (aPermissions != null)
            {
                #region Update Permissions

                // For each cached entry, looks up the dictionary pair whose key matches the
                // profile name, ignoring case and surrounding spaces.
                KeyValuePair<string, bool>? tempBool = null;
                using (var temp = aPermissions.GetEnumerator())
                {
                    while (temp.MoveNext())
                    {
                        var current = temp.Current;
                        // FirstOrDefault on a dictionary yields a default pair with a null Key
                        // when nothing matches; the nullable wrapper always has a value after this
                        // assignment, so the Key test is what tells a miss.
                        tempBool = profilesAndPermissions.FirstOrDefault((pap) => pap.Key.ToUpper().Trim() == current.ProfileName.ToUpper().Trim());
                        if (tempBool != null && tempBool.HasValue)
                        {
                            // Entries with no matching key keep their flags, and dictionary keys
                            // with no entry are ignored. Example: entries ADMIN and OPER with
                            // {"oper": false, "guest": true} sets OPER to false and leaves ADMIN
                            // as it was.
                            if (tempBool.Value.Key != null)
                            {
                                current.IsPermissionTrue = tempBool.Value.Value;
                            }
                        }
                    }
                }

                #endregion

                #region Update Graphics Objects

                // The write-back and refresh run only when the list is non-null, even if no entry
                // matched.
                WPFHelpers.WPFHelper.GraphicsObjectsCDA[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()] = aPermissions;

                refreshGraphicsObjectPermissions(docName, objectName, true);

                #endregion
            }
        }

        /// <summary>
        /// Function for get the permission "CanESign" that the GraphicsObject has actually
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="objectName"></param>
        /// <param name="profileName"></param>
        /// <returns></returns>
        [DrasaLin("bool GetObjectCanESign(string docName, string objectName, string profileName)", "ZentaDex_PHISecurity_GetObjectCanESign1")]
        public static bool GetObjectCanESign(string docName, string objectName, string profileName)
        {
            // Checked before the loader, so a null profile returns false without loading any
            // document.
            if (profileName == null)
            {
                return false;
            }

            #region Get Correspondents Permissions

            // Uses the CanESign cache (flag false) instead of the CanEditDoAction one.
            docName = getGraphicsObjectPermissions(docName, objectName, false);
            if (docName == null)
            {
                return false;
            }

            List<PermissionConfig> aPermissions;

            // A missing key or a null list gives false.
            if (!WPFHelpers.WPFHelper.GraphicsObjectsCES.ContainsKey(docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()))
            {
                return false;
            }

            aPermissions = WPFHelpers.WPFHelper.GraphicsObjectsCES[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()];

            if (aPermissions == null)
            {
                return false;
            }

            #endregion

            #region Get Permission according the profile

            // First match on the trimmed, upper-cased profile name decides; with no match the
            // result is false.
            using (var temp = aPermissions.GetEnumerator())
            {
                while (temp.MoveNext())
                {
                    var current = temp.Current;
                    if (current.ProfileName.ToUpper().Trim().Equals(profileName.ToUpper().Trim()))
                    {
                        return current.IsPermissionTrue;
                    }
                }
            }

            #endregion

            return false;
        }

        /// <summary>
        /// Get CanESign Permissions
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="objectName"></param>
        /// <returns></returns>
        [DrasaLin("Dictionary<string, bool> GetObjectCanESign(string docName, string objectName)", "ZentaDex_PHISecurity_GetObjectCanESign2")]
        public static Dictionary<string, bool> GetObjectCanESign(string docName, string objectName)
        {
            // Empty when the document or object cannot be resolved.
            Dictionary<string, bool> ret = new Dictionary<string, bool>();

            #region Get Correspondents Permissions

            docName = getGraphicsObjectPermissions(docName, objectName, false);
            if (docName == null)
            {
                return ret;
            }
            if (WPFHelpers.WPFHelper.GraphicsObjectsCES.ContainsKey(docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()))
            {
                List<PermissionConfig> aPermissions = WPFHelpers.WPFHelper.GraphicsObjectsCES[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()];

                #region Set Permission

                if (aPermissions != null)
                {
                    foreach (PermissionConfig pap in aPermissions)
                    {
                        {
                            // Duplicate ProfileName values make Add throw ArgumentException.
                            ret.Add(pap.ProfileName, pap.IsPermissionTrue);
                        }
                    }
                }
            }

            #endregion

            #endregion

            return ret;
        }

        /// <summary>
        /// Set CanESign Permissions
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="objectName"></param>
        /// <param name="profileName"></param>
        /// <param name="permission"></param>
        [DrasaLin("void SetObjectCanESign(string docName, string objectName, string profileName, bool permission)", "ZentaDex_PHISecurity_SetObjectCanESign1")]
        public static void SetObjectCanESign(string docName, string objectName, string profileName, bool permission)
        {
            #region Get Correspondents Permissions

            // Loads or reuses the CanESign list for this object before any change.
            docName = getGraphicsObjectPermissions(docName, objectName, false);
            if (docName == null)
            {
                return;
            }
            List<PermissionConfig> aPermissions;
            if (WPFHelpers.WPFHelper.GraphicsObjectsCES.ContainsKey(docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()))
            {
                aPermissions = WPFHelpers.WPFHelper.GraphicsObjectsCES[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()];
            }
            else
            {
                return;
            }

            #endregion

            if (aPermissions == null)
            {
                return;
            }
            else
            {
                #region Get Permission according the profile
                using (var temp = aPermissions.GetEnumerator())
                {
                    while (temp.MoveNext())
                    {
                        var current = temp.Current;
                        // Only the first matching entry is changed; a null profileName throws
                        // here.
                        if (current.ProfileName.ToUpper().Trim().Equals(profileName.ToUpper().Trim()))
                        {
                            current.IsPermissionTrue = permission;
                            break;
                        }
                    }
                }                
                #endregion
                // Unlike the CanEditDoAction version, the write-back and refresh sit inside the
                // else branch, with the same effect because the null case has already returned.
                WPFHelpers.WPFHelper.GraphicsObjectsCES[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()] = aPermissions;
                refreshGraphicsObjectPermissions(docName, objectName, false);
            }
        }

        /// <summary>
        /// CanESign Set Permissions
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="objectName"></param>
        /// <param name="profilesAndPermissions"></param>
        [DrasaLin("void SetObjectCanESign(string docName, string objectName, Dictionary<string, bool> profilesAndPermissions)", "ZentaDex_PHISecurity_SetObjectCanESign2")]
        public static void SetObjectCanESign(string docName, string objectName, Dictionary<string, bool> profilesAndPermissions)
        {
            #region Get Correspondents Permissions

            // Loads or reuses the CanESign list before applying the dictionary.
            docName = getGraphicsObjectPermissions(docName, objectName, false);
            if (docName == null)
            {
                return;
            }
            List<PermissionConfig> aPermissions;
            if (WPFHelpers.WPFHelper.GraphicsObjectsCES.ContainsKey(docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()))
            {
                aPermissions = WPFHelpers.WPFHelper.GraphicsObjectsCES[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()];
            }
            else
            {
                return;
            }

            #endregion

            if (aPermissions != null)
            {
                #region Update Permissions

                KeyValuePair<string, bool>? tempBool = null;
                using (var temp = aPermissions.GetEnumerator())
                {
                    while (temp.MoveNext())
                    {
                        var current = temp.Current;
                        // A miss yields a default pair whose Key is null, which the test below
                        // uses to leave that entry unchanged.
                        tempBool = profilesAndPermissions.FirstOrDefault((pap) => pap.Key.ToUpper().Trim() == current.ProfileName.ToUpper().Trim());
                        if (tempBool != null && tempBool.HasValue)
                        {
                            if (tempBool.Value.Key != null)
                            {
                                current.IsPermissionTrue = tempBool.Value.Value;
                            }
                        }
                    }
                }

                #endregion

                #region Update Graphics Objects

                // Stores the list and refreshes the opened documents only when the list exists.
                WPFHelpers.WPFHelper.GraphicsObjectsCES[docName.Trim().ToUpper() + "|" + objectName.Trim().ToUpper()] = aPermissions;

                refreshGraphicsObjectPermissions(docName, objectName, false);

                #endregion
            }
        }
        #endregion

        #region Audit Security Features
        /// <summary>
        /// Save the Audit History into a file (Generally use for Sign it)
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="sign"></param>
        /// <param name="columns"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        [DrasaLin("void SaveAuditAsFile(string filepath, bool sign = false, string columns = \"\", string filter = \"\")", "ZentaDex_PHISecurity_SaveAuditAsFile")]
        public static bool SaveAuditAsFile(string filePath, bool sign = false, string columns = "", string filter = "")
        {
            // Filled by AuditHelper and then passed by reference to SaveAuditData.
            byte[] auditData;

            // A blank path is logged as a warning and returns false before any audit data is read.
            if (!String.IsNullOrWhiteSpace(filePath))
            {
                // The extension of the target path, including its leading dot, is passed as the
                // format, together with the column and filter strings.
                auditData = Kernel.Helpers.AuditHelper.GetAuditData(Path.GetExtension(filePath), columns, filter);
            }
            else
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.EngineAudits, StringTable.SVSecurity_SaveAuditAdFile_EmptyPath);
                return false;
            }

            // The sign flag is forwarded, and the bool from SaveAuditData is the method's result.
            return Kernel.Helpers.AuditHelper.SaveAuditData(filePath, ref auditData, sign);
        }

        [DrasaLin("bool VerifyAuditSignature(string filepath)", "ZentaDex_PHISecurity_VerifyAuditSignature")]
        public static bool VerifyAuditSignature(string filePath)
        {
            // Delegates to AuditHelper for the file at filePath and returns its answer.
            return Kernel.Helpers.AuditHelper.VerifySignature(filePath);
        }
        #endregion
    }
}
