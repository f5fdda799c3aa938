/*
 * Keeps the application's static login state. When project settings start, it indexes the
 * project's users and profiles, picks a default user and makes it current. Login checks a timed
 * block, finds the user, checks the password, counts failures, and then switches CurrentUser,
 * which copies the user name, profile name and activity time into ViewerTagManager. User, profile
 * and password edits go through ProjectSettingsHandler, with m_blnChangingProjectSettingsFile
 * raised during the edit. In the viewer it also locks the desktop through Windows policy registry
 * values and a low-level keyboard hook. init must run first so the settings-started handler is
 * registered.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Tag;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Kernel.Messages;
using ConfigSuite.Internationalization;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Security
    {
    public abstract partial class SecurityHandler
    {
        /// <summary>
        /// Filled by ProjectSettingsStarted with keys from User.Login. TryGetUser reads it when the
        /// service is not queried. Dictionary.Add throws on a repeated key, so two users with the
        /// same Login make the rebuild throw.
        /// </summary>
        private static Dictionary<string, User> m_Users;//store by Login
        /// <summary>
        /// Keyed by Profile.Name and rebuilt with the other lookups. A repeated profile name throws
        /// in Add.
        /// </summary>
        private static Dictionary<string, Profile> m_Profile;//store by Name
        /// <summary>
        /// Keyed by User.Id and filled in the same loop as m_Users, so a repeated Id also stops the
        /// rebuild.
        /// </summary>
        private static Dictionary<long, User> m_UserId;//store by Id
        private static Dictionary<long, Profile> m_ProfileId;//store by Id

        /// <summary>
        /// Backing value for LastActivatedTime. It is refreshed whenever a different user becomes
        /// current.
        /// </summary>
        private static DateTime m_LastActivatedTime;
        /// <summary>
        /// Moment a login block started. Null means no block is in force. It is set when
        /// CheckBlockLoginTries fails and cleared by the first Login call made after the block time
        /// has passed.
        /// </summary>
        private static DateTime? m_LastBlockLogon = null;
        private static User m_CurrentUser;
        private static User m_DefaultUser = null;
        /// <summary>
        /// Public field that backs the UserLogin property. Both can be written from outside.
        /// </summary>
        public static User m_UserLogin = null;
        /// <summary>
        /// Changed here only by HiddenExplorer, which sets it to match the permission it is given.
        /// </summary>
        public static bool CanAccessTaskbar = true;
        /// <summary>
        /// While true, ProjectSettingsStarted stops after rebuilding the lookups, so CurrentUser
        /// and the desktop restrictions are left as they are.
        /// </summary>
        private static bool m_blnChangingProjectSettingsFile = false;
        /// <summary>
        /// Counts failed logins made with update true. A successful Login or ResetFailedAttempts
        /// sets it back to zero.
        /// </summary>
        private static int m_FailedLoginAttempts = 0;

        /// <summary>
        /// Must run before project settings start. Until ProjectSettingsStarted has run, m_Users is
        /// null and the local lookup in TryGetUser would throw.
        /// </summary>
        public static void init()
        {
            ProjectSettingsHandler.RegisterProjectSettingsStarted(ProjectSettingsStarted);
        }

        public static bool ChangingProjectSettingsFile
        {
            get { return m_blnChangingProjectSettingsFile; }
            set { m_blnChangingProjectSettingsFile = value; }
        }

        /// <summary>
        /// Picks as default the user whose Name equals InitialUser, falling back to the first user.
        /// Users[0] throws if the project has no users. All four lookups are rebuilt from scratch
        /// on every call.
        /// </summary>
        private static void ProjectSettingsStarted()
        {
            DefaultUser = ProjectSettingsHandler.CurrentProjectSetting.Users.FirstOrDefault(user => user.Name == ProjectSettingsHandler.InitialUser);
            if (DefaultUser == null)
                DefaultUser = ProjectSettingsHandler.CurrentProjectSetting.Users[0];

            m_Users = new Dictionary<string, User>();
            m_UserId = new Dictionary<long, User>();

            foreach (User user in ProjectSettingsHandler.CurrentProjectSetting.Users) 
                {
                m_Users.Add(user.Login, user);
                m_UserId.Add(user.Id, user);
                }

            m_Profile = new Dictionary<string, Profile>();
            m_ProfileId = new Dictionary<long, Profile>();
            foreach (Profile oProfile in ProjectSettingsHandler.CurrentProjectSetting.UserProfiles)
                {
                m_Profile.Add(oProfile.Name, oProfile);
                m_ProfileId.Add(oProfile.Id, oProfile);
                }

            // Set by the edit methods here, so saving a user or profile change does not log the
            // current operator off to the default user.
            if (m_blnChangingProjectSettingsFile)
                return;

            // Goes through the property setter, so the ViewerTagManager user and profile names
            // follow.
            CurrentUser = DefaultUser;

            // Only the viewer changes the registry and the keyboard hook. Other programs stop
            // after choosing the user.
            if (!ConfigSuite.RuntimeConfiguration.Program.IsViewer)
                return;

            // A false argument locks: EnableTaskManager(false) writes DisableTaskMgr=1 and
            // EnableTaskSwitch(false) installs the keyboard hook. The middle branch passes the
            // negated permissions.
            if (DefaultUser.UserProfile.CanOpenTaskManager)
                {
                EnableTaskManager(PermissionHandler.CanOpenTaskManager());
                EnableTaskSwitch(PermissionHandler.CanSwitchTask());
                }
            else if (CurrentUser.UserProfile.CanOpenTaskManager)
                {
                EnableTaskManager(!PermissionHandler.CanOpenTaskManager());
                EnableTaskSwitch(!PermissionHandler.CanSwitchTask());
                }
            else
                {
                EnableTaskManager(PermissionHandler.CanOpenTaskManager());
                EnableTaskSwitch(PermissionHandler.CanSwitchTask());
                }
        }
        public static User CurrentUser
        {
            get { return m_CurrentUser; }
            // Acts only when the assigned user differs from the current one, so assigning the same
            // user again leaves LastActivatedTime unchanged. A non-null user must have a
            // UserProfile, which is read for the tag.
            private set
            {
                if (m_CurrentUser != value)
                {
                    m_CurrentUser = value;
                    if (m_CurrentUser != null)
                    {
                        ViewerTagManager.CurrentUserName = value.Name;
                        ViewerTagManager.CurrentUserProfileName = value.UserProfile.Name;
                        LastActivatedTime = DateTime.Now;
                    }
                    else
                    {
                        // Null clears both tag strings to empty rather than leaving the previous
                        // user's names.
                        ViewerTagManager.CurrentUserName = "";
                        ViewerTagManager.CurrentUserProfileName = "";
                    }
                }
            }
        }

        public static DateTime LastActivatedTime
        {
            get { return m_LastActivatedTime; }
            // Writes the field and the ViewerTagManager tag together so the two always hold the
            // same time.
            set
            {
                m_LastActivatedTime = value;
                ViewerTagManager.LastActivatedTime = value;
            }
        }

        public static User DefaultUser
        {
            get { return m_DefaultUser; }
            set { m_DefaultUser = value; }
        }

        public static Profile CurrentProfile
        {
            get
            {
                // With no current user there is no profile, so callers get null instead of an
                // exception.
                if (m_CurrentUser == null)
                    return null;

                return m_CurrentUser.UserProfile;
            }
        }

        public static int FailedLoginAttempts
        {
            get
            {
                return m_FailedLoginAttempts;
            }
        }

        public static User UserLogin
        {
            get { return m_UserLogin; }
            set { m_UserLogin = value; }
        }

        public static void ResetFailedAttempts()
        {
            m_FailedLoginAttempts = 0;
        }

        private static bool CheckForDelay()
        {
            // Without a recorded block, logins are never delayed.
            if (!m_LastBlockLogon.HasValue)
                return false;

            TimeSpan? usedTimeSpan = DateTime.Now - m_LastBlockLogon;

            // LoginBlockedTime is read as minutes. With 5 minutes and a block set 3 minutes ago, 3
            // < 5 returns true and the login is refused. At exactly 5 minutes it returns false.
            TimeSpan securityTimeSpan = new TimeSpan(0, ProjectSettingsHandler.SecuritySettings.LoginBlockedTime, 0);
            return usedTimeSpan < securityTimeSpan;
        }

        public static LoginError Login(string sLogin, string sPassword, string domainUser, string domainPassword, bool update = true)
        {
            // The block is checked before the user lookup, so during a block no lookup is made and
            // the counter does not change.
            if (CheckForDelay())
                {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Security, string.Format(StringTable.SecurityHandler_LoginBlocked_Msg, ProjectSettingsHandler.SecuritySettings.LoginBlockedTime));
                return LoginError.DelayedLogin;
                }

            // Reached only after any block has expired. Clearing it means the next block starts
            // only from a new count result.
            m_LastBlockLogon = null;

            // Domain credentials are passed on so an unrecorded domain user can still be found.
            User oUser = TryGetUser(sLogin, domainUser, domainPassword);

            if (oUser == null)
                {//User not found
                // With update false, failures are not counted. They are still audited and can
                // still start a block if the count is already at the limit.
                if (update)
                    ++m_FailedLoginAttempts;

                if (ProjectSettingsHandler.AuditEnabled)
                    AuditHelper.AuditLog(sLogin, "Login failed", "login failed", string.Empty);

                // A false result for the current count starts the block. The counter itself is not
                // reset here, only on success.
                if (!SecurityHelper.CheckBlockLoginTries(m_FailedLoginAttempts))
                    {
                    m_LastBlockLogon = DateTime.Now;
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Security, string.Format(StringTable.SecurityHandler_LoginBlocked_Msg, ProjectSettingsHandler.SecuritySettings.LoginBlockedTime));
                    }

                return LoginError.UserNotFound;
                }

            string passwordMessage = string.Empty;
            // IsPasswordCorrect can fill passwordMessage with extra detail, used below to choose
            // the error code.
            if (!oUser.IsPasswordCorrect(sPassword, ref passwordMessage))
                {
                if (update)
                    ++m_FailedLoginAttempts;

                if (ProjectSettingsHandler.AuditEnabled)
                    AuditHelper.AuditLog(sLogin, "Login failed", "login failed", string.Empty);

                if (!SecurityHelper.CheckBlockLoginTries(m_FailedLoginAttempts))
                    {
                    m_LastBlockLogon = DateTime.Now;
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Security, string.Format(StringTable.SecurityHandler_LoginBlocked_Msg, ProjectSettingsHandler.SecuritySettings.LoginBlockedTime));
                    }

                int errorCode;
                // A numeric message is cast straight to LoginError; for example "5" returns
                // (LoginError)5. A non-numeric message is ignored and PasswordIncorrect is
                // returned.
                if (!string.IsNullOrEmpty(passwordMessage) && int.TryParse(passwordMessage, out errorCode))
                    return (LoginError)errorCode;

                return LoginError.PasswordIncorrect;
                }

            // The first-login and expiry checks run only in the viewer or runtime. Failing them
            // returns before the user switch and without resetting the counter.
            if (ConfigSuite.RuntimeConfiguration.Program.IsViewer || ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                if (!SecurityHelper.CheckFirstLogin(oUser) || !SecurityHelper.CheckHasExpirationPeriod(oUser))
                    return LoginError.PasswordExpired;
                }

            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Security, string.Format(StringTable.SecurityHandler_Loginlog, oUser.Name));

            // Only an update call commits the login. It switches CurrentUser, records the login
            // name in settings and applies the new user's task manager and task switch
            // permissions.
            if (update)
                {
                CurrentUser = oUser;
                ProjectSettingsHandler.UserLogin = oUser.Name;
                EnableTaskManager(PermissionHandler.CanOpenTaskManager());
                EnableTaskSwitch(PermissionHandler.CanSwitchTask());
                }

            if (ProjectSettingsHandler.AuditEnabled == true)
                AuditHelper.AuditLog(sLogin, "Login accepted", "login", string.Empty);

            // Reached for update true and false alike, so a validation-only call also clears
            // earlier failures.
            ResetFailedAttempts();
            return LoginError.LoginOK;
        }

        public static string GetInitialUser()
        {
            return ProjectSettingsHandler.InitialUser;
        }

        /// <summary>
        /// Returns 0 when a user with that Name exists and 1 otherwise. The match is on Name, not
        /// Login.
        /// </summary>
        public static int SetInitialUser(string userName)
        {
            string logMsg = "";
            User oUser = ProjectSettingsHandler.Users.FirstOrDefault(user => user.Name == userName);

            if (oUser != null)
                {
                // The flag is raised only around the settings write, so a settings-started run
                // caused by it keeps the current user.
                m_blnChangingProjectSettingsFile = true;
                ProjectSettingsHandler.InitialUser = oUser.Name;
                m_blnChangingProjectSettingsFile = false;
                // UserProfile?.Name lets a user without a profile still be logged, with an empty
                // profile part.
                logMsg = string.Format(StringTable.ChangeInitialUserProfile_User, userName, oUser.UserProfile?.Name);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Security, logMsg);
                return 0;
                }
            else
                {
                logMsg = string.Format(StringTable.ChangeUserProfile_User_NotFound, userName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Security, logMsg);
                return 1;
                }
        }

        public static User TryGetUser(string username, string domainUser = null, string domainPassword = null, bool requestUsers = true)
        {
            User oUser = null;

            string userMessage = "";

            // While the viewer tag manager runs, users come from the service. Domain users are
            // skipped there, and the match is on Login. Otherwise the local Login dictionary is
            // used.
            if (ViewerTagManager.IsRunning && requestUsers)
                oUser = ServiceClientHelper.GetAllUsers().FirstOrDefault(userInfo =>
                {
                    if (userInfo.IsDomainUser)
                        return false;
                    else
                        return userInfo.Login == username;
                });
            else 
                m_Users.TryGetValue(username, out oUser);

            // Any miss falls back to a domain lookup with the given credentials. A message from
            // that lookup is logged as an error, and the method returns null if nothing is found.
            if (oUser == null)
                {//user is on domain, but has not been recorded
                oUser = ConfigSuite.Security.SecurityHelper.GetUserDomainByLogin(ref userMessage, username, domainUser, domainPassword);
                if (!string.IsNullOrEmpty(userMessage))
                    {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Security, userMessage);
                    }
                }

            return oUser;
        }

        /// <summary>
        /// Makes DefaultUser current again and records its name as the settings login.
        /// </summary>
        public static void logoff(string auditMessage, bool updateLastUserInteraction = true)
        {
            // The name is captured before the switch so the log and the audit name the user who
            // left.
            string username = CurrentUser != null ? CurrentUser.Name : "";
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Security, String.Format(StringTable.SecurityHandler_LogoffLog, username));
            CurrentUser = DefaultUser;

            if (DefaultUser != null)
                ProjectSettingsHandler.UserLogin = DefaultUser.Name;

            // Outside the viewer, the method stops here: no desktop changes, no interaction time
            // and no audit record.
            if (!ConfigSuite.RuntimeConfiguration.Program.IsViewer)
                return;

            // Same three-way choice as at settings start. DefaultUser and its UserProfile must be
            // non-null here.
            if (DefaultUser.UserProfile.CanOpenTaskManager)
                {
                EnableTaskManager(PermissionHandler.CanOpenTaskManager());
                EnableTaskSwitch(PermissionHandler.CanSwitchTask());
                }
            else if (CurrentUser.UserProfile.CanOpenTaskManager)
                {
                EnableTaskManager(!PermissionHandler.CanOpenTaskManager());
                EnableTaskSwitch(!PermissionHandler.CanSwitchTask());
                }
            else
                {
                EnableTaskManager(PermissionHandler.CanOpenTaskManager());
                EnableTaskSwitch(PermissionHandler.CanSwitchTask());
                }

            if (updateLastUserInteraction)
                ViewerTagManager.LastUserInteraction = DateTime.Now;

            // Written without checking AuditEnabled.
            AuditHelper.AuditLog(username, auditMessage, "logoff", string.Empty);
        }

        /// <summary>
        /// Returns false for an empty name or login, an unknown profile name, a weak password or a
        /// repeated user. The profile is looked up in the new user's ListOfUserProfiles.
        /// </summary>
        public static bool addUser(string sName, string sLogin, string sPassword, string sProfile)
        {
            //test null or empty string
            if (string.IsNullOrEmpty(sName))
                return false;

            if (string.IsNullOrEmpty(sLogin))
                return false;

            User oUser = new User(sName, sLogin, sPassword);
            oUser.UserProfile = oUser.ListOfUserProfiles.FirstOrDefault(oProfile => oProfile.Name == sProfile);

            if (oUser.UserProfile == null)//User Profile exists?
                return false;

            // The strength check comes after the profile check, so a weak password with an unknown
            // profile returns false without this log entry.
            if (!SecurityHelper.CheckStrongPassword(sPassword))
                {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Security, StringTable.AddUser_Error_StrongPassword);
                return false;
                }

            // As used here, element 1 is a bool that is true when the user repeats an existing
            // one, and element 0 is the value named in that log message.
            object[] vReturn = ProjectSettingsHandler.CurrentProjectSetting.AddNewUser(oUser);

            // Settings are saved before the repeat flag is checked, so a save also happens on the
            // repeat path.
            ProjectSettingsHandler.saveProjectSettings();

            if ((bool)vReturn[1])
                {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Security, String.Format(StringTable.SecurityHandler_Repeated, vReturn[0].ToString()));
                return false;
                }

            return true;
        }

        public static bool removeUser(string sName)
        {
            // The user is found by Name. The change is saved at once and logged on success.
            User oUser = ProjectSettingsHandler.Users.FirstOrDefault(user => user.Name == sName);

            if (oUser == null)//User exists?
                return false;

            ProjectSettingsHandler.CurrentProjectSetting.RemoveUser(oUser);
            ProjectSettingsHandler.saveProjectSettings();
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Security, String.Format(StringTable.SecurityHandler_UserRemoved, sName));
            return true;
        }

        /// <summary>
        /// Returns false with an error log for an empty argument, an unknown user Name or an
        /// unknown profile Name. Otherwise it assigns the profile and returns true.
        /// </summary>
        public static bool ChangeUserProfile(string userName, string profileName)
        {
            User oUser = null;
            string strOK = null;

            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(profileName))
                {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Security, StringTable.ChangeUserProfile_EmptyParam);
                return false;
                }

            oUser = ConfigSuite.ProjectSettings.ProjectSettingsHandler.Users.FirstOrDefault(user => user.Name == userName);

            if (oUser == null)
                {
                string strLog = String.Format(StringTable.ChangeUserProfile_User_NotFound, userName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Security, strLog);
                return false;
                }

            Profile oNewProfile = ProjectSettingsHandler.UserProfiles.FirstOrDefault(p => p.Name == profileName);

            if (oNewProfile == null)
                {
                string strLog = String.Format(StringTable.ChangeUserProfile_Profile_NotFound, profileName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Security, strLog);
                return false;
                }

            // Raised so any settings reload during the change does not reset the current user.
            m_blnChangingProjectSettingsFile = true;
            oUser.UserProfile = oNewProfile;
            // The current user may be a separate object from the one in settings, for example one
            // fetched from the service, so it is updated as well when the Name matches.
            if (CurrentUser != null && CurrentUser.Name == userName)
                CurrentUser.UserProfile = oNewProfile;

            // Only the runtime saves and logs. Elsewhere the change stays in memory.
            if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                ConfigSuite.ProjectSettings.ProjectSettingsHandler.saveProjectSettings();

                strOK = String.Format(StringTable.ChangeUserProfile_Successfully, userName, profileName);

                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Security, strOK);
                }

            m_blnChangingProjectSettingsFile = false;
            return true;
        }

        /// <summary>
        /// Admin reset without the old password. The user and the current-user copy are found by
        /// Name. A non-empty message from setNewPassword means the password was rejected.
        /// </summary>
        public static bool ChangeUserPassword(string userName, string newPassword)
        {
            User oUser = null;
            string strError = null, strOK = null;

            if (string.IsNullOrEmpty(userName))
                {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Security, StringTable.ChangeUserPassword_EmptyParam);
                return false;
                }
            else
                {
                oUser = ConfigSuite.ProjectSettings.ProjectSettingsHandler.Users.FirstOrDefault(user => user.Name == userName);

                if (oUser == null)
                    {
                    strError = String.Format(StringTable.ChangeUserPassword_User_NotFound, userName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Security, strError);
                    return false;
                    }
                }

            // The rejection is not logged here; the caller gets only false.
            if (!string.IsNullOrEmpty(oUser.setNewPassword(newPassword)))
                return false;

            m_blnChangingProjectSettingsFile = true;
            // Restarts the password age and clears the first-login state, which Login checks in
            // the viewer and runtime.
            oUser.LastPasswordChanged = DateTime.Now;
            oUser.FirstLogin = false;

            // copyData brings the current-user object in line when it is a different object with
            // the same Name.
            if (CurrentUser != null && CurrentUser.Name == userName)
                CurrentUser.copyData(oUser);

            // Saved only in a runtime that is not the viewer.
            if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime && !ConfigSuite.RuntimeConfiguration.Program.IsViewer)
                {
                ConfigSuite.ProjectSettings.ProjectSettingsHandler.saveProjectSettings();

                strOK = String.Format(StringTable.ChangeUserPassword_Successfully, userName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Security, strOK);
                }

            m_blnChangingProjectSettingsFile = false;
            return true;
        }

        /// <summary>
        /// Tries the domain change first. If that fails, it changes the password of a local user
        /// with that Name, provided the old password matches. Returns true when either path
        /// succeeds.
        /// </summary>
        public static bool ChangeUserPassword(string userName, string oldPassword, string newPassword)
        {
            User oUser = null;
            string strError = "", strOK = null;

            bool blnOk = SecurityHelper.ChangeUserDomainPassword(ref strError, userName, oldPassword, newPassword, null, null);

            if (!blnOk)
                {
                oUser = ConfigSuite.ProjectSettings.ProjectSettingsHandler.Users.FirstOrDefault(user => user.Name == userName);

                if (oUser != null)
                    {
                    // The stored password is compared with the old password after encoding it the
                    // same way, so only encoded forms are compared.
                    if (oUser.Password == oUser.EncodePassword(oldPassword))
                        {
                        // An empty message from setNewPassword means the new password was
                        // accepted.
                        strError = oUser.setNewPassword(newPassword);

                        if (string.IsNullOrEmpty(strError))
                            {
                            m_blnChangingProjectSettingsFile = true;
                            oUser.LastPasswordChanged = DateTime.Now;
                            oUser.FirstLogin = false;

                            if (CurrentUser != null && CurrentUser.Name == userName)
                                CurrentUser.copyData(oUser);

                            if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime && !ConfigSuite.RuntimeConfiguration.Program.IsViewer)
                                {
                                ConfigSuite.ProjectSettings.ProjectSettingsHandler.saveProjectSettings();

                                strOK = String.Format(StringTable.ChangeUserPassword_Successfully, userName);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Security, strOK);
                                }

                            m_blnChangingProjectSettingsFile = false;
                            return true;
                            }
                        }
                    else
                        strError = StringTable.ChangeUserPassword_Error_OldPassword;
                    }
                }

            // Errors are logged only in a runtime that is not the viewer. If the user was not
            // found, strError still holds the domain call's message.
            if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime && !ConfigSuite.RuntimeConfiguration.Program.IsViewer && !string.IsNullOrEmpty(strError))
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Security, strError);

            // Reached only when the domain change succeeded (true) or the local change did not
            // (false).
            return blnOk;
        }

        public static bool ChangeUserPassword(ref string error, string userName, string oldPassword, string newPassword, string domainUser, string domainPassword)
        {
            // Same as the longer overload with logging turned on.
            return ChangeUserPassword(ref error, userName, oldPassword, newPassword, domainUser, domainPassword, true);
        }

        public static bool ChangeUserPassword(ref string error, string userName, string oldPassword, string newPassword, string domainUser, string domainPassword, bool showLog)
        {
            // Domain only: unlike the three-argument overload, there is no fallback to a local
            // user.
            bool blnOk = SecurityHelper.ChangeUserDomainPassword(ref error, userName, oldPassword, newPassword, domainUser, domainPassword);

            if (showLog && !string.IsNullOrEmpty(error))
                {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Security, error);
                }

            return blnOk;
        }

        public static void EnableTaskManager(bool enable)
        {
            Microsoft.Win32.RegistryKey key;
            try
            {
                // Opens the per-user system policy key with write access. A missing key returns
                // null and nothing is created.
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                @"Software\Microsoft\Windows\CurrentVersion\Policies\System", true);

                if (key == null)
                    return;

                // Disabling always writes 1. Enabling writes 0 only when the value exists and is
                // not already "0", so an absent value stays absent.
                if (!enable)
                    key.SetValue("DisableTaskMgr", 1, RegistryValueKind.DWord);
                else
                {
                    if (key.GetValueNames().Contains("DisableTaskMgr"))
                    {
                        if (key.GetValue("DisableTaskMgr").ToString() != "0")
                            key.SetValue("DisableTaskMgr", 0, RegistryValueKind.DWord);
                    }
                }

                key.Close();
            }
            catch (Exception ex)
            {
                // A registry failure is logged as a warning. On that path the key is not closed by
                // this code.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Security, ex);
            }
        }

        /// <summary>
        /// Only moves CanAccessTaskbar to match permission; it changes nothing else.
        /// </summary>
        public static void HiddenExplorer(bool permission)
        {
            Process process = new Process();
            if (CanAccessTaskbar)
            {
                if (!permission)
                {
                    CanAccessTaskbar = false;
                }
            }
            else if(permission)
            {
                CanAccessTaskbar = true;
            }
        }

        public static void EnableSASOptions(bool enable)
        {
            Microsoft.Win32.RegistryKey key;
            Microsoft.Win32.RegistryKey key1;

            try
            {
                // Handles three policy locations in order: per-user System, per-user Explorer,
                // then machine-wide System. A missing key returns early and skips all later steps.
                key = Microsoft.Win32.Registry.CurrentUser;

                key1 = key.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\System", true);
                if (key1 == null)
                    return;

                // Enabling resets a value to 0 only if it exists, while disabling writes 1
                // unconditionally. The same rule applies to the other two keys.
                if (enable)
                {
                    if (key1.GetValueNames().Contains("DisableLockWorkstation"))
                        key1.SetValue("DisableLockWorkstation", 0, RegistryValueKind.DWord);

                    if (key1.GetValueNames().Contains("DisableChangePassword"))
                        key1.SetValue("DisableChangePassword", 0, RegistryValueKind.DWord);
                }
                else
                {
                    key1.SetValue("DisableLockWorkstation", 1, RegistryValueKind.DWord);
                    key1.SetValue("DisableChangePassword", 1, RegistryValueKind.DWord);
                }

                key1.Close();

                // Runs only when the per-user System key exists, since a missing key returns
                // before this call.
                HiddenExplorer(enable);

                key1 = key.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", true);
                if (key1 == null)
                    return;

                if (enable)
                {
                    if (key1.GetValueNames().Contains("nologoff"))
                        key1.SetValue("nologoff", 0, RegistryValueKind.DWord);
                }
                else
                {
                    key1.SetValue("nologoff", 1, RegistryValueKind.DWord);
                }
                key1.Close();

                // Writing under HKEY_LOCAL_MACHINE needs administrator rights. Any exception,
                // including a refusal there, is swallowed without a log.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", true);
                if (key == null)
                    return;

                if (enable)
                {
                    if (key.GetValueNames().Contains("HideFastUserSwitching"))
                        key.SetValue("HideFastUserSwitching", 0, RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue("HideFastUserSwitching", 1, RegistryValueKind.DWord);
                }
                key.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks a second-factor (TOTP) code of the user found by login, as Login finds it.
        /// False when the user is unknown or the code does not match.
        /// </summary>
        public static bool CheckTwoFactorAuthenticationCode(string login, string domainUser, string domainPassword, string code)
        {
            User user = TryGetUser(login, domainUser, domainPassword);
            // Unlike Login, this neither counts a failure nor starts a block.
            return user != null && user.ValidateTOTP(code);
        }

        #region KeyBoardHook

        /// <summary>
        /// Kept in a static field so the delegate handed to native code stays alive while the hook
        /// is installed.
        /// </summary>
        private static readonly TaskSwitch.HookProc RawKeyboardFunc = new TaskSwitch.HookProc(HookProcedureCallback);
        /// <summary>
        /// Zero means no hook is installed. EnableTaskSwitch uses it to keep at most one hook.
        /// </summary>
        private static IntPtr KeyHook = IntPtr.Zero;

        /// <summary>
        /// false installs the keyboard hook that swallows the task switching keys, true removes
        /// it. Windows only; elsewhere there is nothing to block.
        /// </summary>
        public static void EnableTaskSwitch(bool enable)
        {
            if (!OperatingSystem.IsWindows())
                return;

            try
            {
                // Install only when none is installed and remove only when one is, so repeated
                // calls with the same argument change nothing. WH_KEYBOARD_LL with thread 0 hooks
                // keyboard input for the whole desktop.
                if (!enable && KeyHook == IntPtr.Zero)
                {
                    using (Process process = Process.GetCurrentProcess())
                        KeyHook = TaskSwitch.SetWindowsHookEx(TaskSwitch.WH_KEYBOARD_LL, RawKeyboardFunc, TaskSwitch.GetModuleHandle(process.MainModule.ModuleName), 0);
                }
                else if (enable && KeyHook != IntPtr.Zero)
                {
                    TaskSwitch.UnhookWindowsHookEx(KeyHook);
                    KeyHook = IntPtr.Zero;
                }
            }
            catch (Exception ex)
            {
                // A failed install or removal is only logged, and KeyHook keeps its previous
                // value.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Security, ex);
            }
        }

        private static IntPtr HookProcedureCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // Negative codes must be passed on untouched, as the hook chain requires.
            if (nCode < 0)
                return TaskSwitch.CallNextHookEx(KeyHook, nCode, wParam, lParam);

            bool isAltPressed = (TaskSwitch.ModifierKeys & Keys.Alt) != 0;
            bool isControlPressed = (TaskSwitch.ModifierKeys & Keys.Control) != 0;
            bool isShiftPressed = (TaskSwitch.ModifierKeys & Keys.Shift) != 0;

            // For a low-level keyboard hook, lParam points to a structure whose first int is the
            // virtual key code. wParam is not read, so key down and key up are treated alike.
            Keys key = (Keys)Marshal.ReadInt32(lParam);

            // Returning 1 swallows the key. Both Windows keys are always blocked.
            if (key == Keys.LWin || key == Keys.RWin)
                return new IntPtr(1);

            // Alt+Tab, Alt+Space and Alt+Esc are blocked.
            if (isAltPressed && (key == Keys.Tab || key == Keys.Space || key == Keys.Escape))
                return new IntPtr(1);

            // Ctrl+Shift+Esc is not matched here because Shift must be up.
            if (isControlPressed && !isShiftPressed && key == Keys.Escape)
                return new IntPtr(1);//Ctrl+Esc

            // Both Alt keys themselves (Menu, LMenu, RMenu) are swallowed, along with the
            // application menu key and these system keys.
            if (key == Keys.None
                || key == Keys.Menu
                || key == Keys.Pause
                || key == Keys.Help
                || key == Keys.Sleep
                || key == Keys.Apps
                || key == Keys.LMenu
                || key == Keys.RMenu)
                {
                return new IntPtr(1);
                }

            // Blocks whole ranges by their Keys value: IME keys, browser and media or launch keys,
            // and everything from ProcessKey to OemClear.
            if ((key >= Keys.KanaMode && key <= Keys.HanjaMode)
                || (key >= Keys.IMEConvert && key <= Keys.IMEModeChange)
                || (key >= Keys.BrowserBack && key <= Keys.BrowserHome)
                || (key >= Keys.MediaNextTrack && key <= Keys.LaunchApplication2)
                || (key >= Keys.ProcessKey && key <= Keys.OemClear))
                {
                return new IntPtr(1);
                }

            // Swallows Ctrl+Alt+Delete as far as this hook receives it.
            if (isControlPressed && isAltPressed && key == Keys.Delete)
                return new IntPtr(1);

            // Any other key goes on to the next hook.
            return TaskSwitch.CallNextHookEx(KeyHook, nCode, wParam, lParam);
        }

        #endregion

        #region Audit Methods

        public static bool CanEsignObject(IObjectSecurity obj, string login, string password, string comment)
        {
            // Uses the object's own audit message and the default "e-sign" and "e-sign failed"
            // actions.
            return CanEsignObject(obj, login, password, null, comment, null, null);
        }
        /// <summary>
        /// Return true if user has permission to esign the object
        /// </summary>        

        public static bool CanEsignObject(IObjectSecurity obj, string login, string password, string message, string comment, string actionTrue, string actionFalse)
        {
            // A null object fails at once, without an audit record.
            if (obj == null)
                return false;

            if (string.IsNullOrEmpty(actionTrue))
                actionTrue = "e-sign";

            if (string.IsNullOrEmpty(actionFalse))
                actionFalse = "e-sign failed";

            if (string.IsNullOrEmpty(message))
                message = obj.GetAuditMessage();

            // Only the login is passed, so a domain fallback runs without domain credentials.
            User oUser = TryGetUser(login);

            // Needs a known user, a correct password and an e-sign permission for that user's
            // profile. Either outcome is audited regardless of AuditEnabled, and the failed-login
            // counter is not touched.
            if (oUser != null && oUser.IsPasswordCorrect(password) && PermissionHandler.CanEsign(obj, oUser.UserProfile))
                {
                AuditHelper.AuditLog(login, message, actionTrue, comment);
                return true;
                }

            AuditHelper.AuditLog(login, message, actionFalse, comment);
            return false;
        }
        #endregion
    }
}
