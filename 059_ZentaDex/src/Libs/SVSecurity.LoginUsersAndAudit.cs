using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Security;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZentaDex.Libs;

/// <summary>
/// This class contains all the functions about security.
/// </summary>
[BriteDex]
public abstract class SVSecurity
{
    /// <summary>
    /// Login user (profile) with the information of the current logged username. Return a int to identify the result.
    /// </summary>
    /// <returns>Return an number to identify the result</returns>
    [DrasaLin("int Login()", "ZentaDex_PHISecurity_Login1")]
    public static int Login() => LoginLocal(null, null);

    /// <summary>
    /// Login user (profile) with the information of the username passed as argument. Return a int to identify the result.
    /// </summary>
    /// <returns>Return an number to identify the result</returns>
    [DrasaLin("int Login(string sLogin)", "ZentaDex_PHISecurity_Login2")]
    public static int Login(string sLogin) => LoginLocal(sLogin, null);

    /// <summary>
    /// Login user (profile) with the information of the username and the password passed as arguments. Return a int to identify the result.
    /// </summary>
    /// <returns>Return an number to identify the result</returns>
    [DrasaLin("int Login(string sLogin, string sPassword)", "ZentaDex_PHISecurity_Login3")]
    public static int Login(string sLogin, string sPassword) => LoginLocal(sLogin, sPassword);

    public static int LoginIsDomain(string sLogin, bool bIsDomainUser) => LoginLocal(sLogin, null, bIsDomainUser);

    /// <summary>
    /// Login user (profile) with the information of the username and the password passed as arguments. Return a int to identify the result.
    /// </summary>
    /// <returns>Return an number to identify the result</returns>
    [DrasaLin("int Login(string sLogin, string sPassword, bool bIsDomainUser)", "ZentaDex_PHISecurity_Login5")]
    public static int Login(string sLogin, string sPassword, bool bIsDomainUser) => LoginLocal(sLogin, sPassword, bIsDomainUser);

    /// <summary>
    /// Login user (profile) with the information of the username and the password passed as arguments. Return a int to identify the result.
    /// </summary>
    /// <returns>Return an number to identify the result</returns>
    [DrasaLin("int Login(bool isDomainUser = false, string domainUser = null, string domainPassword = null)", "ZentaDex_PHISecurity_Login6")]
    public static int Login(bool isDomainUser = false, string domainUser = null, string domainPassword = null) => LoginLocal(null, null, isDomainUser, domainUser, domainPassword);

    /// <summary>
    /// Login user (profile) with the information of the username and the password passed as arguments. Return a int to identify the result.
    /// </summary>
    /// <returns>Return an number to identify the result</returns>
    [DrasaLin("int Login(string login, bool isDomainUser = false, string domainUser = null, string domainPassword = null)", "ZentaDex_PHISecurity_Login7")]
    public static int Login(string login, bool isDomainUser = false, string domainUser = null, string domainPassword = null) => LoginLocal(login, null, isDomainUser, domainUser, domainPassword);

    /// <summary>
    /// Login user (profile) with the information of the username and the password passed as arguments. Return a int to identify the result.
    /// </summary>
    /// <returns>Return an number to identify the result</returns>
    [DrasaLin("int Login(string login, string password, bool isDomainUser = false, string domainUser = null, string domainPassword = null)", "ZentaDex_PHISecurity_Login8")]
    public static int Login(string login, string password, bool isDomainUser = false, string domainUser = null, string domainPassword = null) => LoginLocal(login, password, isDomainUser, domainUser, domainPassword);

    public static int LoginLocal(string sLogin, string sPassword, bool bIsDomainUser = false, string domainUser = null, string domainPassword = null)
    {
        int loginError;
        // If either the login or the password is null, the result is -1 and the security handler
        // is never called. The parameterless Login and the login-only overloads therefore always
        // return -1.
        if (sLogin == null || sPassword == null)
            loginError = -1;
        else
        {
            // The handler result is returned as an int.
            loginError = (int) SecurityHandler.Login(sLogin, sPassword, domainUser, domainPassword, true);
            // The lockout check runs after every real attempt, whether it succeeded or failed, and
            // uses the handler's running count of failed attempts.
            SecurityHelper.CheckBlockLoginTries(SecurityHandler.FailedLoginAttempts);
        }

        return loginError;
    }

    /// <summary>
    /// Performs the user logoff.
    /// </summary>
    [DrasaLin("void Logoff()", "ZentaDex_PHISecurity_Logoff")]
    public static void Logoff()
    {
        // With no viewer running, logoff is handled locally only.
        if (!ViewerTagManager.IsRunning)
        {
            SecurityHandler.logoff("Logoff", true);
            return;
        }
        // The local user differs from the user the remote service holds, so only the local session
        // is logged off. The remote session is left untouched.
        if (SecurityHandler.CurrentUser.Name != ServiceClientHelper.CurrentUser())
        {
            SecurityHandler.logoff("Logoff", true);
            return;
        }
        // Local and remote users agree here, so logoff is delegated entirely to the service.
        ServiceClientHelper.Logoff();
    }

    /// <summary>
    /// Returns the current user login name.
    /// </summary>
    /// <returns>Returns the current user login name.</returns>
    [DrasaLin("string CurrentUser()", "ZentaDex_PHISecurity_CurrentUser")]
    public static string CurrentUser() => SecurityHandler.CurrentUser.Login;

    /// <summary>
    /// Returns the current user name.
    /// </summary>
    /// <returns>Returns the current user name.</returns>
    [DrasaLin("string CurrentUserName()", "ZentaDex_PHISecurity_CurrentUserName")]
    public static string CurrentUserName() => SecurityHandler.CurrentUser.Name;

    /// <summary>
    /// Returns the current user profile name.
    /// </summary>
    /// <returns>Returns the current user profile name.</returns>
    [DrasaLin("string GetCurrentProfile()", "ZentaDex_PHISecurity_GetCurrentProfile")]
    public static string GetCurrentProfile() => SecurityHandler.CurrentUser.UserProfile.GetDependentProfileName();

    /// <summary>
    /// Returns the initial user name.
    /// </summary>
    /// <returns>Returns the initial user name.</returns>
    [DrasaLin("int GetInitialUser()", "ZentaDex_PHISecurity_GetInitialUser")]
    public static string GetInitialUser()
    {
        // Each of these accessors routes to the local handler when no viewer is running and to the
        // remote service when it is.
        if (!ViewerTagManager.IsRunning)
            return SecurityHandler.GetInitialUser();
        return ServiceClientHelper.GetInitialUser();
    }

    /// <summary>
    /// Sets the initial user.
    /// </summary>
    /// <param name="sUsername">Name of the user to be setted as initial user.</param>
    [DrasaLin("int SetInitialUser(string sUsername)", "ZentaDex_PHISecurity_SetInitialUser")]
    public static int SetInitialUser(string sUsername)
    {
        if (!ViewerTagManager.IsRunning)
            return SecurityHandler.SetInitialUser(sUsername);
        return ServiceClientHelper.SetInitialUser(sUsername);
    }

    /// <summary>
    /// Add a new user (profile) with the information of the strinsg passed as arguments. Return a bool to identify the result.
    /// </summary>
    /// <returns>Return an bool to identify the result</returns>
    [DrasaLin("bool AddUser(string sName, string sLogin, string sPassword, string sProfile)", "ZentaDex_PHISecurity_AddUser")]
    public static bool AddUser(string sName, string sLogin, string sPassword, string sProfile)
    {
        if (!ViewerTagManager.IsRunning)
            return SecurityHandler.addUser(sName, sLogin, sPassword, sProfile);
        return ServiceClientHelper.AddUser(sName, sLogin, sPassword, sProfile);
    }

    /// <summary>
    /// Remove a user (profile) with the name passed as argument and return a bool to identify the result.
    /// </summary>
    /// <returns>Return an bool to identify the result</returns>
    [DrasaLin("bool RemoveUser(string sName)", "ZentaDex_PHISecurity_RemoveUser")]
    public static bool RemoveUser(string sName)
    {
        bool removed;
        // If the current user is being removed, they are logged off first, so the session never
        // refers to a deleted user. Names are compared after trimming on both sides.
        if (SecurityHandler.CurrentUser.Name.Trim() == sName.Trim())
            Logoff();
        // While the viewer runs, removal goes to the service with no local count check.
        if (ViewerTagManager.IsRunning)
            removed = ServiceClientHelper.RemoveUser(sName);
        else if (ProjectSettingsHandler.Users == null || ProjectSettingsHandler.Users.Count <= 1)
            removed = false;
        else
            removed = SecurityHandler.removeUser(sName);

        return removed;
    }

    /// <summary>
    /// Returns a List with all the profiles.
    /// </summary>
    /// <returns>List with all the profiles.</returns>
    [DrasaLin("List<string> AllProfiles()", "ZentaDex_PHISecurity_AllProfiles")]
    public static List<string> AllProfiles()
    {
        // Offline, profile names come from the project settings in their stored order.
        if (ViewerTagManager.IsRunning)
            return ServiceClientHelper.AllProfiles();
        List<string> stringList = new List<string>();
        foreach (Profile userProfile in ProjectSettingsHandler.UserProfiles)
            stringList.Add(userProfile.Name);
        return stringList;
    }

    /// <summary>
    /// Returns a List with all the users name.
    /// </summary>
    /// <returns>List with all the users.</returns>
    [DrasaLin("List<string> AllUsers()", "ZentaDex_PHISecurity_AllUsers")]
    public static List<string> AllUsers()
    {
        List<User> allUsers = GetAllUsers();
        List<string> stringList = new List<string>();
        foreach (User user in allUsers)
            stringList.Add(user.Login);
        return stringList;
    }

    /// <summary>
    /// Returns a List with the complete names of all users.
    /// </summary>
    /// <returns>List with all the users.</returns>
    [DrasaLin("List<string> AllUsersNames()", "ZentaDex_PHISecurity_AllUsersNames")]
    public static List<string> AllUsersNames()
    {
        List<User> allUsers = GetAllUsers();
        List<string> stringList = new List<string>();
        foreach (User user in allUsers)
            stringList.Add(user.Name);
        return stringList;
    }

    /// <summary>
    /// This backs AllUsers, which returns logins, and AllUsersNames, which returns display names.
    /// Offline it returns a copy of the project's users, so changing the list does not change the
    /// settings.
    /// </summary>
    public static List<User> GetAllUsers()
    {
        if (ViewerTagManager.IsRunning)
            return ServiceClientHelper.GetAllUsers();
        return ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();
    }

    /// <summary>
    /// Returns the user profile name given the user login.
    /// </summary>
    [DrasaLin("string GetUserProfile(string user)", "ZentaDex_PHISecurity_GetUserProfile")]
    public static string GetUserProfile(string user)
    {
        // The source is the project's users offline and the service's users while running, the
        // same choice GetAllUsers makes.
        List<User> source = !ViewerTagManager.IsRunning ? ProjectSettingsHandler.CurrentProjectSetting.Users.ToList() : ServiceClientHelper.GetAllUsers();
        string userProfile = "";
        foreach (User user1 in source)
        {
            // Matching is on the display Name, not the Login, with an exact case-sensitive
            // comparison. The first match wins.
            if (user1.Name.Equals(user))
            {
                userProfile = user1.UserProfile.GetDependentProfileName();
                break;
            }
        }

        // An empty string means no user with that name was found.
        return userProfile;
    }

    [DrasaLin("bool ChangeUserProfile(string userName, string profileName)", "ZentaDex_PHISecurity_ChangeUserProfile")]
    public static bool ChangeUserProfile(string userName, string profileName)
    {
        // Offline, only the local handler is changed and its result is returned.
        if (!ViewerTagManager.IsRunning)
            return SecurityHandler.ChangeUserProfile(userName, profileName);
        // While running, the local copy is updated first and its result is ignored. The service's
        // result is what the caller gets.
        SecurityHandler.ChangeUserProfile(userName, profileName);
        return ServiceClientHelper.ChangeUserProfile(userName, profileName);
    }

    /// <summary>
    /// Change password for userName with newPassword.
    /// </summary>
    /// <param name="userName">User name for set/change password.</param>
    /// <param name="newPassword">New password for user name.</param>
    [DrasaLin("bool ChangeUserPassword(string userName, string newPassword)", "ZentaDex_PHISecurity_ChangeUserPassword")]
    public static bool ChangeUserPassword(string userName, string newPassword)
    {
        if (!ViewerTagManager.IsRunning)
            return SecurityHandler.ChangeUserPassword(userName, newPassword);
        // The local password is set first and its result is discarded. The service is then called
        // with empty old-password and domain fields and a null final argument, and its answer is
        // returned.
        SecurityHandler.ChangeUserPassword(userName, newPassword);
        return ServiceClientHelper.ChangeUserPassword(userName, newPassword, "", "", null);
    }

    /// <summary>
    /// Change password for userName.
    /// </summary>
    /// <param name="userName">User name for set/change password.</param>
    /// <param name="oldPassword">Current user password</param>
    /// <param name="newPassword">New password to be assigned to user.</param>
    [DrasaLin("bool ChangeUserPassword(string userName, string oldPassword, string newPassword)", "ZentaDex_PHISecurity_ChangeUserPassword1")]
    public static bool ChangeUserPassword(string userName, string oldPassword, string newPassword)
    {
        if (!ViewerTagManager.IsRunning)
            return SecurityHandler.ChangeUserPassword(userName, oldPassword, newPassword);
        // The local change is tried with the old password, but only the service result is
        // returned. Note that the service call takes the new password before the old one.
        SecurityHandler.ChangeUserPassword(userName, oldPassword, newPassword);
        return ServiceClientHelper.ChangeUserPassword(userName, newPassword, oldPassword, "", null);
    }

    /// <summary>
    /// Change password for userName.
    /// </summary>
    /// <param name="userName">User name for set/change password.</param>
    /// <param name="oldPassword">Current user password</param>
    /// <param name="newPassword">New password to be assigned to user.</param>
    /// <param name="domainUser">Domain Username</param>
    /// <param name="domainPassword">Domain Password</param>
    [DrasaLin("bool ChangeUserPassword(string userName, string oldPassword, string newPassword, string domainUser, string domainPassword)", "ZentaDex_PHISecurity_ChangeUserPassword2")]
    public static bool ChangeUserPassword(
      string userName,
      string oldPassword,
      string newPassword,
      string domainUser,
      string domainPassword)
    {
        // This overload always goes through the local handler, even while the viewer runs. The
        // output text filled in by the handler is not returned to the script.
        string output = "";
        return SecurityHandler.ChangeUserPassword(ref output, userName, oldPassword, newPassword, domainUser, domainPassword);
    }

    /// <summary>
    /// Returns the number of profiles existing.
    /// </summary>
    /// <returns>Returns the number of profiles existing.</returns>
    [DrasaLin("int ProfileCount()", "ZentaDex_PHISecurity_ProfileCount")]
    public static int ProfileCount()
    {
        // Offline, this is the number of profiles defined in the project settings.
        if (ViewerTagManager.IsRunning)
            return ServiceClientHelper.ProfileCount();
        return ProjectSettingsHandler.UserProfiles.Count;
    }

    /// <summary>
    /// Store a message in the audit log file.
    /// </summary>
    /// <param name="message">The log event text.</param>
    /// <returns>True if has been logged</returns>
    [DrasaLin("bool AuditLog(string message)", "ZentaDex_PHISecurity_AuditLog")]
    public static bool AuditLog(string message)
    {
        return AuditLog(message, string.Empty, string.Empty);
    }

    /// <summary>
    /// Store a message in the audit log file.
    /// </summary>
    /// <param name="message">The log event text.</param>
    /// <param name="action">An action string description.</param>
    /// <returns>True if has been logged</returns>
    [DrasaLin("bool AuditLog(string message, string action)", "ZentaDex_PHISecurity_AuditLog1")]
    public static bool AuditLog(string message, string action)
    {
        return AuditLog(message, action, string.Empty);
    }

    /// <summary>
    /// Store a message in the audit log file.
    /// </summary>
    /// <param name="message">The log event text.</param>
    /// <param name="action">An action string description.</param>
    /// <param name="comment">An comment to be assigned to the audit message.</param>
    /// <returns>True if has been logged</returns>
    [DrasaLin("bool AuditLog(string message, string action, string comment)", "ZentaDex_PHISecurity_AuditLog2")]
    public static bool AuditLog(string message, string action, string comment)
    {
        // With auditing disabled, nothing is written and the result is false, regardless of the
        // running state.
        if (!ProjectSettingsHandler.AuditEnabled)
            return false;
        // Every entry is recorded under the current user's Login, not their display name. While
        // running, the service writes it; otherwise the local audit helper does.
        if (ViewerTagManager.IsRunning)
            return ServiceClientHelper.AuditLog(SecurityHandler.CurrentUser.Login, message, action, comment);
        return AuditHelper.AuditLog(SecurityHandler.CurrentUser.Login, message, action, comment);
    }

    /// <summary>
    /// Check if objectName has permission to access an action specified in .gra or .tplt file based on profileName.
    /// </summary>
    /// <param name="docName">Document name.</param>
    /// <param name="objectName">Object name.</param>
    /// <param name="profileName">Profile name.</param>
    [DrasaLin("bool GetObjectCanDoAction(string docName, string objectName, string profileName)", "ZentaDex_PHISecurity_GetObjectCanDoAction1")]
    public static bool GetObjectCanDoAction(string docName, string objectName, string profileName)
    {
        string graphicPath = Paths.FormPath(Paths.GraphicsPath, docName + ".gra").Replace(Path.DirectorySeparatorChar.ToString(), "/");
        string templatePath = Paths.FormPath(Paths.TemplatesPath, docName + ".tplt").Replace(Path.DirectorySeparatorChar.ToString(), "/");
        // The .gra file under the graphics path wins when it exists; otherwise the .tplt path is
        // used whether or not that file exists. Directory separators become '/' in both candidates
        // before the lookup.
        Dictionary<string, Dictionary<long?, bool?>> objectsSecurity = PermissionHandler.ReadObjectsSecurityConfig(File.Exists(graphicPath) ? graphicPath : templatePath, "CanEditDoActionPermissions");
        if (!objectsSecurity.ContainsKey(objectName))
            return false;
        LocalSecurityConfig localSecurityConfig = new LocalSecurityConfig();
        // Only entries whose key and value are both set are copied, so a half-filled entry in the
        // file counts as absent rather than as false.
        foreach (KeyValuePair<long?, bool?> keyValuePair in objectsSecurity[objectName])
        {
            long? key = keyValuePair.Key;
            bool? permission = keyValuePair.Value;
            if (key.HasValue && permission.HasValue)
                localSecurityConfig.Permissions.Add(key.Value, permission.Value);
        }

        PermissionConfig[] permissionConfigArray = PermissionHandler.getCanEditDoActionPermissions(new ObjectSecurity
        {
            CanEditDoAction = localSecurityConfig
        }).ToArray();
        if (permissionConfigArray == null)
            return false;
        // The first entry whose ProfileName matches exactly (ordinal, case-sensitive) decides the
        // result. A profile with no entry is treated as having no permission.
        for (int index = 0; index < permissionConfigArray.Length; ++index)
        {
            if (permissionConfigArray[index].ProfileName == profileName)
                return permissionConfigArray[index].IsPermissionTrue;
        }

        return false;
    }

    /// <summary>
    /// Check if objectName has permission to access an action specified in .gra or .tplt file.
    /// </summary>
    /// <param name="docName">Document name.</param>
    /// <param name="objectName">Object name.</param>
    [DrasaLin("Dictionary<string, bool> GetObjectCanDoAction(string docName, string objectName)", "ZentaDex_PHISecurity_GetObjectCanDoAction2")]
    public static Dictionary<string, bool> GetObjectCanDoAction(string docName, string objectName)
    {
        Dictionary<string, bool> profilePermissions = new Dictionary<string, bool>();
        string graphicPath = Paths.FormPath(Paths.GraphicsPath, docName + ".gra").Replace(Path.DirectorySeparatorChar.ToString(), "/");
        string templatePath = Paths.FormPath(Paths.TemplatesPath, docName + ".tplt").Replace(Path.DirectorySeparatorChar.ToString(), "/");
        // Same file choice as the single-profile overload: the .gra file if present, else the
        // .tplt path, with separators turned into '/'.
        Dictionary<string, Dictionary<long?, bool?>> objectsSecurity = PermissionHandler.ReadObjectsSecurityConfig(File.Exists(graphicPath) ? graphicPath : templatePath, "CanEditDoActionPermissions");
        // An unknown object yields an empty dictionary, not null, so callers can enumerate it
        // without a check.
        if (objectsSecurity.ContainsKey(objectName))
        {
            LocalSecurityConfig localSecurityConfig = new LocalSecurityConfig();
            foreach (KeyValuePair<long?, bool?> keyValuePair in objectsSecurity[objectName])
            {
                long? key = keyValuePair.Key;
                bool? permission = keyValuePair.Value;
                if (key.HasValue && permission.HasValue)
                    localSecurityConfig.Permissions.Add(key.Value, permission.Value);
            }

            PermissionConfig[] permissionConfigArray = PermissionHandler.getCanEditDoActionPermissions(new ObjectSecurity
            {
                CanEditDoAction = localSecurityConfig
            }).ToArray();
            if (permissionConfigArray != null)
            {
                // Dictionary.Add throws if two entries share a ProfileName, so each profile must
                // appear at most once in the permission list.
                foreach (PermissionConfig permissionConfig in permissionConfigArray)
                    profilePermissions.Add(permissionConfig.ProfileName, permissionConfig.IsPermissionTrue);
            }
        }

        return profilePermissions;
    }

    /// <summary>
    /// Check if objectName has permission to access an action specified in .gra or .tplt file based on profileName.
    /// </summary>
    /// <param name="docName">Document name.</param>
    /// <param name="objectName">Object name.</param>
    /// <param name="profileName">Profile name.</param>
    [DrasaLin("bool GetObjectCanESign(string docName, string objectName, string profileName)", "ZentaDex_PHISecurity_GetObjectCanESign1")]
    public static bool GetObjectCanESign(string docName, string objectName, string profileName)
    {
        // A null profile can never match, so it returns false before any file is read.
        if (profileName == null)
            return false;
        string graphicPath = Paths.FormPath(Paths.GraphicsPath, docName + ".gra").Replace(Path.DirectorySeparatorChar.ToString(), "/");
        string templatePath = Paths.FormPath(Paths.TemplatesPath, docName + ".tplt").Replace(Path.DirectorySeparatorChar.ToString(), "/");
        // E-signature permissions are read from the "CanESign" section of the same document file
        // that holds the action permissions.
        Dictionary<string, Dictionary<long?, bool?>> objectsSecurity = PermissionHandler.ReadObjectsSecurityConfig(File.Exists(graphicPath) ? graphicPath : templatePath, "CanESign");
        if (!objectsSecurity.ContainsKey(objectName))
            return false;
        LocalSecurityConfig localSecurityConfig = new LocalSecurityConfig();
        foreach (KeyValuePair<long?, bool?> keyValuePair in objectsSecurity[objectName])
        {
            long? key = keyValuePair.Key;
            bool? permission = keyValuePair.Value;
            if (key.HasValue && permission.HasValue)
                localSecurityConfig.Permissions.Add(key.Value, permission.Value);
        }

        PermissionConfig[] permissionConfigArray = PermissionHandler.getCanEsignPermissions(new ObjectSecurity()
        {
            CanEsign = localSecurityConfig
        }).ToArray();
        if (permissionConfigArray == null)
            return false;
        // As with the action check, the first exact ProfileName match decides. Absence means
        // false.
        for (int index = 0; index < permissionConfigArray.Length; ++index)
        {
            if (permissionConfigArray[index].ProfileName == profileName)
                return permissionConfigArray[index].IsPermissionTrue;
        }

        return false;
    }

    /// <summary>
    /// Check if objectName has permission to access an action specified in .gra or .tplt file.
    /// </summary>
    /// <param name="docName">Document name.</param>
    /// <param name="objectName">Object name.</param>
    [DrasaLin("Dictionary<string, bool> GetObjectCanESign(string docName, string objectName)", "ZentaDex_PHISecurity_GetObjectCanESign2")]
    public static Dictionary<string, bool> GetObjectCanESign(string docName, string objectName)
    {
        Dictionary<string, bool> profilePermissions = new Dictionary<string, bool>();
        string graphicPath = Paths.FormPath(Paths.GraphicsPath, docName + ".gra").Replace(Path.DirectorySeparatorChar.ToString(), "/");
        string templatePath = Paths.FormPath(Paths.TemplatesPath, docName + ".tplt").Replace(Path.DirectorySeparatorChar.ToString(), "/");
        // This is the same lookup as the single-profile e-signature overload, but it returns every
        // profile's result keyed by profile name.
        Dictionary<string, Dictionary<long?, bool?>> objectsSecurity = PermissionHandler.ReadObjectsSecurityConfig(File.Exists(graphicPath) ? graphicPath : templatePath, "CanESign");
        if (objectsSecurity.ContainsKey(objectName))
        {
            LocalSecurityConfig localSecurityConfig = new LocalSecurityConfig();
            foreach (KeyValuePair<long?, bool?> keyValuePair in objectsSecurity[objectName])
            {
                long? key = keyValuePair.Key;
                bool? permission = keyValuePair.Value;
                if (key.HasValue && permission.HasValue)
                    localSecurityConfig.Permissions.Add(key.Value, permission.Value);
            }

            PermissionConfig[] permissionConfigArray = PermissionHandler.getCanEsignPermissions(new ObjectSecurity()
            {
                CanEsign = localSecurityConfig
            }).ToArray();
            if (permissionConfigArray != null)
            {
                foreach (PermissionConfig permissionConfig in permissionConfigArray)
                    profilePermissions.Add(permissionConfig.ProfileName, permissionConfig.IsPermissionTrue);
            }
        }

        return profilePermissions;
    }
}
