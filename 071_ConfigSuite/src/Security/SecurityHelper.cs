/*
 * Applies the configured security policy to logins and passwords, and turns directory accounts
 * into the application's users and profiles. Each policy check reads a switch and a limit from
 * ProjectSettingsHandler.SecuritySettings. It returns true when the rule is off or met, and false
 * when the rule blocks. The directory methods build a PrincipalContext and look up a UserPrincipal
 * by account name. They then validate credentials, change a password, or merge the account's
 * groups into a domain Profile attached to a new User. Exceptions on the directory path are caught
 * and reported through the ref error string.
 */
using ConfigSuite.ProjectSettings;
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Runtime.InteropServices;

namespace ConfigSuite.Security
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// All members are static and read the shared ProjectSettingsHandler state at call time, so a
    /// change to the settings is seen on the next check without any reset.
    /// </summary>
    public class SecurityHelper
    {
        /// <summary>
        /// ChangeUserDomainPassword writes this into error when the account lookup returns no
        /// principal. Callers can compare against it to tell a missing account from other failures,
        /// whose text comes from exception messages.
        /// </summary>
        public const string UserNotFound = "Domain does not have this user";

        #region "Methods"

        #region PASSWORD RULES

        /// <summary>   
        /// Check if user can try to login again  
        /// </summary>
        /// <param name="tries">Wrong user tries for login</param>
        /// <returns></returns>
        public static bool CheckBlockLoginTries(int tries)
        {
            // Blocking starts once the count reaches the limit, not after it. With
            // LoginBlockedTries 3, tries 2 returns true and tries 3 returns false. With the switch
            // off, any count passes.
            if (ProjectSettingsHandler.SecuritySettings.HasLoginBlocked &&
                tries >= ProjectSettingsHandler.SecuritySettings.LoginBlockedTries)
                return false;
            return true;
        }

        /// <summary>   
        /// Check wrong esign tries   
        /// </summary>
        /// <param name="tries">Wrong esign tries - number  </param>
        /// <returns></returns>
        public static bool CheckWrongEsignTries(int tries)
        {
            // CHECK WRONG ESIGN TRIES
            if (!ProjectSettingsHandler.SecuritySettings.HasLoggoffWrongEsign)
                return true;
            // Uses the same boundary as the login check: false starts when tries equals
            // LoggofWrongEsignTries. A limit of 0 therefore rejects any non-negative count while
            // the switch is on.
            return !(tries >= ProjectSettingsHandler.SecuritySettings.LoggofWrongEsignTries);
        }

        /// <summary>   
        /// Check if user has idle time to logoff after active before.   
        /// </summary>
        /// <param name="lastUserInteraction">Last user interaction.</param>
        /// <returns></returns>
        public static bool CheckInativeTimeLogoff(DateTime lastUserInteraction)
        {
            // CHECK IF USER HAS IDLE TIME TO LOGOFF AFTER ACTIVE BEFORE    
            if (ProjectSettingsHandler.SecuritySettings.HasLoggoffIdle && 
                lastUserInteraction != default(DateTime) &&
                lastUserInteraction.AddMinutes(ProjectSettingsHandler.SecuritySettings.LoggoffIdleTime) < DateTime.Now)
                return false;
            // Reached when the switch is off, when lastUserInteraction is still default(DateTime),
            // or when the idle window has not passed. An unset timestamp never forces a logoff.
            // With LoggoffIdleTime 10 and a last interaction at 12:00, the check fails only once
            // DateTime.Now is later than 12:10, because the comparison is strict.
            return true;
        }

        /// <summary>   
        /// Check first login   
        /// </summary>
        /// <param name="user">User to check</param>
        /// <returns></returns>
        public static bool CheckFirstLogin(User user)
        {
            // Returns false only when the switch is on and a non-null user still has FirstLogin
            // set. A null user passes, and so does anyone when the switch is off.
            if (ProjectSettingsHandler.SecuritySettings.HasFirstLoginChanged)
            {
                if (user != null)
                {
                    if (user.FirstLogin)
                        return false;
                }
            }

            return true;
        }

        /// <summary> 
        /// Check password expiration  
        /// </summary>
        /// <param name="user">User to check</param> 
        /// <returns></returns>
        public static bool CheckHasExpirationPeriod(User user)
        {
            // CHECK HAS EXPIRATION PERIOD
            if (ProjectSettingsHandler.SecuritySettings.HasExpirationPeriod)
            {
                // A null user passes instead of failing the expiry check.
                if (user != null)
                {
                    var lDate = user.LastPasswordChanged;
                    // The password counts as expired when LastPasswordChanged plus
                    // ExpirationPeriodDays lies before DateTime.Now. With 90 days, the moment
                    // exactly 90 days after the change still passes and any later moment fails.
                    if (lDate.AddDays(ProjectSettingsHandler.SecuritySettings.ExpirationPeriodDays) < DateTime.Now)
                        return false;
                }
            }

            return true;
        }

        /// <summary>  
        /// Check strong password
        /// </summary>
        /// <param name="password">Password to check</param> 
        /// <returns></returns>
        public static bool CheckStrongPassword(string password)
        {
            // Rules run in a fixed order and the first failing one returns false, so the caller
            // learns only that some rule failed, not which. With every switch off, any string
            // passes, even an empty one. The helpers read password directly, so it must be
            // non-null once any rule is enabled.
            if (ProjectSettingsHandler.SecuritySettings.HasPasswordMinLength)
            {
                if (!HasMinimumLength(password, ProjectSettingsHandler.SecuritySettings.PasswordMinLength))
                    return false;
            }
            if (ProjectSettingsHandler.SecuritySettings.HasPasswordNumbers)
            {
                if (!HasNumber(password))
                    return false;
            }
            if (ProjectSettingsHandler.SecuritySettings.HasPasswordUpperCase)
            {
                if (!HasUpperChar(password))
                    return false;
            }
            if (ProjectSettingsHandler.SecuritySettings.HasPasswordLowerCase)
            {
                if (!HasLowerChar(password))
                    return false;
            }
            if (ProjectSettingsHandler.SecuritySettings.HasPasswordSpecialCharacters)
            {
                if (!HasSpecialCharacters(password))
                    return false;
            }

            return true;
        }

        /// <summary> 
        /// Check if user can use same password
        /// </summary>
        /// <param name="user">User to check</param>
        /// <param name="newPassword">New password</param>
        /// <returns></returns>
        public static bool CheckRepeatedPassword(User user, string newPassword)
        {
            // With history checking off, any new password is accepted.
            if (!ProjectSettingsHandler.SecuritySettings.HasRepeatPasswordLast)
                return true;

            // A null user has no history to compare against, so the password passes.
            if (user == null)
                return true;

            // Get the number of history passwords to check
            var numberOfOldPasswordsToCheck = ProjectSettingsHandler.SecuritySettings.RepeatPasswordLast;

            // If no check to do return true
            if (numberOfOldPasswordsToCheck <= 0)
                return true;

            // Get the encoded password for comparison
            var passwordToCheck = user.EncodePassword(newPassword);

            // Prepare the history list (last used last)
            List<string> previousPasswords;

            if (user.OldPasswords == null)
            {
                previousPasswords = [];
            }
            else
            {
                // The list is copied so that appending the current password below leaves
                // user.OldPasswords unchanged.
                previousPasswords = new List<string>(user.OldPasswords);
            }

            // Add the current password unless it is already the last entry
            if (!string.IsNullOrEmpty(user.Password) &&
                (previousPasswords.Count == 0 || previousPasswords[previousPasswords.Count - 1] != user.Password))
            {
                // The current password is treated as the newest history entry. It is skipped when
                // OldPasswords already ends with it, so it does not take two places inside the
                // checked window.
                previousPasswords.Add(user.Password);
            }

            // Calculate the first entry to compare inclusively
            var startIndex = Math.Max(0, previousPasswords.Count - numberOfOldPasswordsToCheck);

            // Check all history entries from the end down to the first checked entry
            for (var i = previousPasswords.Count - 1; i >= startIndex; i--)
            {
                // Entries are compared ordinally with the encoded candidate, so a match needs the
                // stored values to be in the form EncodePassword returns. Example: OldPasswords
                // [A, B, C], current D, RepeatPasswordLast 2. The list becomes [A, B, C, D],
                // startIndex is 2, and only D and C are checked, so reusing B is allowed.
                if (string.Equals(previousPasswords[i], passwordToCheck, StringComparison.Ordinal))
                    return false;
            }

            return true;
        }

        /// <summary>   
        /// Check has minimum length      
        /// </summary>
        /// <param name="password">Password to check</param>
        /// <param name="minLength">Minimum length allowed</param>
        /// <returns></returns>
        static bool HasMinimumLength(string password, int minLength)
        {
            // Length counts UTF-16 code units, so a character outside the Basic Multilingual Plane
            // counts as two.
            return password.Length >= minLength;
        }

        /// <summary>  
        /// Has numbers
        /// </summary>
        /// <param name="password">Password to check</param>
        /// <returns></returns>
        static bool HasNumber(string password)
        {
            // char.IsDigit accepts any Unicode decimal digit, not only ASCII 0 to 9.
            return password.Any(char.IsDigit);
        }

        /// <summary>  
        /// Has upper char  
        /// </summary>
        /// <param name="password">Password to check</param>
        /// <returns></returns>
        static bool HasUpperChar(string password)
        {
            // char.IsUpper follows the Unicode category, so accented capitals count and digits or
            // symbols never do.
            return password.Any(char.IsUpper);
        }

        /// <summary>  
        /// Has lower chars
        /// </summary>
        /// <param name="password">Password to check</param>
        /// <returns></returns>
        static bool HasLowerChar(string password)
        {
            // char.IsLower follows the Unicode category, so accented small letters count as well.
            return password.Any(char.IsLower);
        }

        /// <summary>  
        /// Check if has special characters
        /// </summary>
        /// <param name="password">Password to check</param>
        /// <returns></returns>
        static bool HasSpecialCharacters(string password)
        {
            // Only the characters in this literal count as special. A space, '+' or '=' does not
            // satisfy the rule.
            return password.IndexOfAny("!@#$%^&*?_~-£().,".ToCharArray()) != -1;
        }

        #endregion

        #region USER POLICY

        /// <summary>
        /// Builds a new User for a directory account. The context uses the given service
        /// credentials when domainUser is non-empty and domainPassword is non-null; otherwise it
        /// uses the default domain context. Null is returned when no context could be built, no
        /// account matched, or an exception was caught. An empty UsersDomain on the credential path
        /// gives null without setting error.
        /// </summary>
        public static User GetUserDomainByLogin(ref string error, string sLogin, string domainUser = null,string domainPassword = null)
        {
            User user = null;
            PrincipalContext pc = null;
            UserPrincipal principal = null;

            try
            {
                if (!string.IsNullOrEmpty(domainUser) && domainPassword != null)
                    pc = GetPrincipalContext(ref error, domainUser, domainPassword);
                else
                    pc = GetPrincipalContext(ref error);

                principal = GetUserPrincipalUser(ref error, sLogin, pc);

                if (principal == null)
                    return null;

                List<Profile> profiles = new List<Profile>();
                List<string> profileNames = new List<string>();

                bool canEditDoAction = false;
                bool canOpenGraphics = false;
                bool canCloseGraphics = false;
                bool canStartApp = false;
                bool canShutdownApp = false;
                bool canSwitchTask = false;
                bool canOpenTaskManager = false;
                // Permissions start denied and are ORed in from each matched profile. Read-only
                // starts true and is ANDed, so the result is read-only only when every matched
                // profile is. With no match at all, the user ends with no permissions and
                // read-only set.
                bool isReadOnly = true;

                // Group membership is read only on Windows. Elsewhere the defaults above go into
                // the profile unchanged.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    PrincipalSearchResult<Principal> groups = null;
                    try
                    {
                        // Either group lookup may throw. A failure leaves that collection null,
                        // and the other lookup still contributes its groups.
                        groups = principal.GetGroups();
                    }
                    catch
                    {
                    }

                    PrincipalSearchResult<Principal> authorizationGroups = null;
                    try
                    {
                        // Authorization groups add security groups, including nested ones, to the
                        // directly held groups from GetGroups.
                        authorizationGroups = principal.GetAuthorizationGroups();
                    }
                    catch
                    {
                    }

                    List<Principal> allGroups = groups != null ? new List<Principal>(groups) : new List<Principal>();

                    if (authorizationGroups != null)
                    {
                        using (var enumerator = authorizationGroups.GetEnumerator())
                        {
                            while (true)
                            {
                                // Each MoveNext has its own try, so a NoMatchingPrincipalException
                                // for one group skips that group and enumeration carries on. Any
                                // other exception leaves through the outer catch.
                                try
                                {
                                    if (!enumerator.MoveNext())
                                        break;
                                    Principal authorizationGroup = enumerator.Current;
                                    // Contains relies on Principal equality, which drops groups
                                    // already returned by GetGroups.
                                    if (!allGroups.Contains(authorizationGroup))
                                        allGroups.Add(authorizationGroup);
                                }
                                catch (NoMatchingPrincipalException)
                                {
                                }
                            }
                        }
                    }

                    foreach (Principal group in allGroups)
                    {
                        // make sure to add only group principals
                        if (group is GroupPrincipal && group.Name != null)
                        {
                            // A profile matches when the part of its Name before the first '{',
                            // lowercased and trimmed, equals the group name lowercased and
                            // trimmed. For example, profile "Operators {x}" matches group
                            // "operators". Only the first matching profile is used for each group.
                            Profile userProfile = ProjectSettingsHandler.UserProfiles.FirstOrDefault(prolile => prolile.Name.Split('{').First().ToLower().Trim() == group.Name.ToLower().Trim());
                            if (userProfile != null)
                            {
                                canOpenTaskManager |= userProfile.CanOpenTaskManager;
                                canEditDoAction |= userProfile.CanEditDoAction;
                                canStartApp |= userProfile.CanStartApp;
                                canShutdownApp |= userProfile.CanShutdownApp;
                                canOpenGraphics |= userProfile.CanOpenGraphics;
                                canCloseGraphics |= userProfile.CanCloseGraphics;
                                canSwitchTask |= userProfile.CanSwitchTask;
                                isReadOnly &= userProfile.IsReadOnly;

                                // Several groups can map to the same profile. It is listed once,
                                // and merging its flags again does not change the result.
                                if (userProfile != null && !profiles.Contains(userProfile))
                                {
                                    profiles.Add(userProfile);
                                    profileNames.Add(userProfile.Name);
                                }
                            }
                        }
                    }
                }

                Profile domainProfile = new Profile();
                // Takes the lowest id not used in UserProfiles at this moment. The new profile is
                // not added to that list here.
                domainProfile.SetId(GetNextProfileId(true));
                string[] profileNamesStr = new string[profileNames.Count];
                for (int i = 0; i < profileNames.Count; i++)
                {
                    profileNamesStr[i] = profileNames[i].ToString();
                }
                // The name joins every matched profile name with ';', for example
                // "Operators;Viewers", and is empty when none matched. DependentProfiles keeps the
                // profile objects themselves.
                domainProfile.Name = String.Join(";",profileNamesStr);
                domainProfile.IsDomainProfile = true;
                domainProfile.CanEditDoAction = canEditDoAction;
                domainProfile.CanOpenGraphics = canOpenGraphics;
                domainProfile.CanCloseGraphics = canCloseGraphics;
                domainProfile.CanStartApp = canStartApp;
                domainProfile.CanShutdownApp = canShutdownApp;
                domainProfile.CanSwitchTask = canSwitchTask;
                domainProfile.CanOpenTaskManager = canOpenTaskManager;
                domainProfile.IsReadOnly = isReadOnly;
                domainProfile.DependentProfiles = profiles;

                user = new User();
                // Takes the lowest id not used in Users. A result of -1 means ids 0 to 9999 are
                // all taken.
                user.SetId(GetNextProfileId(false));
                user.Name = principal.Name;
                // The login is stored lowercased and trimmed, and keeps any '@' part that the
                // principal lookup removed.
                user.Login = sLogin.ToLower().Trim();
                user.UserProfile = domainProfile;
                user.IsDomainUser = true;

                return user;
            }
            catch (Exception ex)
            {
                // Prefers the inner exception's message. user is still null unless the failure
                // came after it was created.
                error = (ex.InnerException == null) ? ex.Message : ex.InnerException.Message;
                return user;
            }
            finally
            {
                // Runs on every exit, including the early null return when no principal was found.
                principal?.Dispose();
                pc?.Dispose();
            }
        }
        /// <summary>
        /// Checks a password against the directory, returning false without touching error when not
        /// on Windows. On Windows it uses the UsersDomain context with empty credentials, and it
        /// returns false with error untouched when UsersDomain is empty.
        /// </summary>
        public static bool IsValidePassword(ref string error, string userName, string userPassword)
        {
            var cred = false;
            PrincipalContext pc = null;
            try
            {

                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    pc = GetPrincipalContext(ref error, "", "");

                    if (pc != null)
                    {
                        // Only the part before '@' is passed, so "name@x" is validated as "name".
                        if (userName.Contains("@"))
                            userName = userName.Substring(0, userName.IndexOf("@"));

                        cred = pc.ValidateCredentials(userName, userPassword);

                        // On a failed validation, the account is looked up to explain the failure.
                        // The result stays false, and error receives a short code string instead
                        // of a message.
                        if (!cred)
                        {
                            using UserPrincipal u = UserPrincipal.FindByIdentity(pc, userName);
                            if (u != null)
                            {
                                if (!u.Enabled.Value)
                                    error = "5";

                                // This check runs after the enabled check and can overwrite the
                                // code written there. A past expiry date takes precedence, and a
                                // missing LastPasswordSet is tested only when the account has not
                                // expired.
                                if (u.AccountExpirationDate.HasValue &&
                                    u.AccountExpirationDate.Value < DateTime.Now)
                                {
                                    error = "3";
                                }
                                else if (!u.LastPasswordSet.HasValue)
                                {
                                    error = "4";
                                }

                                u.Dispose();
                            }
                        }

                        pc.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                cred = false;
                // Any exception makes the result false and puts the inner message, or the outer
                // one, into error.
                error = e.InnerException is not null ? e.InnerException.Message : e.Message;
            }
            finally
            {
                // Runs on every path, including when an exception is thrown before the Dispose
                // call above.
                pc?.Dispose();
            }

            return cred;
        }


        /// <summary>
        /// Binds to the default domain context. On failure, error receives the message and null is
        /// returned, which callers treat as having no directory.
        /// </summary>
        static PrincipalContext GetPrincipalContext(ref string error)
        {
            try
            {
                return new PrincipalContext(ContextType.Domain);
            }
            catch (Exception ex)
            {
                error = (ex.InnerException == null) ? ex.Message : ex.InnerException.Message;
                return null;
            }

        }
        static PrincipalContext GetPrincipalContext(ref string error, string domainUser, string domainPassword)
        {
            try
            {
                string usersDomain = ProjectSettingsHandler.UsersDomain;

                // Without a configured domain this returns null and leaves error untouched.
                if (string.IsNullOrEmpty(usersDomain))
                    return null;

                // The first dot-separated label becomes the domain name and the rest become the
                // container. "abc.local.net" gives domain "abc" and container "DC=local,DC=net"; a
                // single label "abc" gives an empty container.
                string[] domainStr = usersDomain.Split(".");

                string container = "";
                string domain = "";

                for (var i = 0; i < domainStr.Length; i++)
                {
                    if (i == 0) // Get the domain
                        domain = domainStr[0];
                    else
                        container += "DC=" + domainStr[i] + (i == (domainStr.Length - 1) ? "" : ",");
                }

                // Credentials are passed when either value is non-empty, so one empty value still
                // selects the credential overload.
                if (!string.IsNullOrEmpty(domainUser) || !string.IsNullOrEmpty(domainPassword))
                    return new PrincipalContext(ContextType.Domain, domain, container, domainUser, domainPassword);
                else
                    return new PrincipalContext(ContextType.Domain, domain, container);
            }
            catch (Exception ex)
            {
                string msg;
                if (ex.InnerException == null)
                    msg = ex.Message;
                else
                    msg = ex.InnerException.Message;

                error = msg;
                return null;
            }
        }

        static UserPrincipal GetUserPrincipalUser(ref string error, string user, PrincipalContext pc)
        {
            try
            {
                if (pc != null)
                {
                    // Strips any '@' suffix and searches by SAM account name, so "name@x" and
                    // "name" find the same account. A null context returns null without touching
                    // error.
                    if (user.Contains("@"))
                        user = user.Substring(0, user.IndexOf("@"));

                    return UserPrincipal.FindByIdentity(pc, IdentityType.SamAccountName, user);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                string msg;
                if (ex.InnerException == null)
                    msg = ex.Message;
                else
                    msg = ex.InnerException.Message;

                error = msg;
                return null;
            }
        }
        #endregion




        /// <summary>
        /// Changes the domain password.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="oldPassword">The old password.</param>
        /// <param name="newPassword">The new password.</param>
        /// <returns></returns>
        public static bool ChangeUserDomainPassword(ref string error, string userName, string oldPassword, string newPassword, string domainUser = null, string domainUserPassword = null)
        {
            // The context is chosen the same way as in GetUserDomainByLogin. Returns false when no
            // context could be built, with error holding the context failure if one was caught.
            // When the account is missing, it returns false with UserNotFound.
            bool resp = false;
            PrincipalContext pc;

            if (!string.IsNullOrEmpty(domainUser) && domainUserPassword != null)
                pc = GetPrincipalContext(ref error, domainUser, domainUserPassword);
            else
                pc = GetPrincipalContext(ref error);

            if (null == pc)
                return resp;

            UserPrincipal user = GetUserPrincipalUser(ref error, userName, pc);

            if (null == user)
            {
                resp = false;
                error = UserNotFound;
            }
            else
            {
                // The principal is disposed right after the change attempt, and the context after
                // that, whether or not the change succeeded.
                resp = ChangePassword(ref error, oldPassword, newPassword, user);
                user.Dispose();
            }

            pc.Dispose();

            return resp;
        }

        static bool ChangePassword(ref string error, string oldPassword, string newPassword, UserPrincipal user)
        {
            var ok = false;
            try
            {
                if (user != null)
                {
                    // The old password is passed with the new one. ok becomes true only after both
                    // ChangePassword and Save return; an exception from either leaves it false
                    // with error set.
                    user.ChangePassword(oldPassword, newPassword);
                    user.Save();
                    ok = true;
                }
            }
            catch (Exception ex)
            {
                string msg;
                if (ex.InnerException == null)
                    msg = ex.Message;
                else
                    msg = ex.InnerException.Message;

                error = msg;
                ok = false;
            }

            return ok;
        }



        #region Login logs

        /// <summary>  
        ///  Get next free profile or user id.
        /// </summary>
        /// <param name="profile">True for a profile id, false for a user id.</param>
        /// <returns>The free id, or -1 when none was found.</returns>
        private static long GetNextProfileId(bool profile)
        {
            // Linear scan from 0 returns the lowest id with no match. For example, ids 0, 1 and 3
            // in use give 2. Profile and user ids are searched in separate lists, so a profile and
            // a user can share a number.
            for (var i = 0; i < 10000; i++)
            {
                var initId = i;

                if (profile && 
                    ProjectSettingsHandler.UserProfiles.FirstOrDefault(p => p.Id == initId) != null)
                    continue;
                if (!profile &&
                    ProjectSettingsHandler.Users.FirstOrDefault(u => u.Id == initId) != null)
                    continue;

                return initId;
            }

            return -1;
        }

        /// <summary>  
        ///  Get next free profile or user name.
        /// </summary>
        /// <param name="profile">True for a profile name, false for a user name.</param>
        /// <returns>The free name, or an empty string when none was found.</returns>
        private static string GetNextUserProfileName(bool profile)
        {
            // Tries NewProfile1 to NewProfile999 (or NewUser1 to NewUser999) and returns the first
            // name with no exact, case-sensitive match. With NewProfile1 and NewProfile2 taken, it
            // returns NewProfile3.
            for (var i = 1; i < 1000; i++)
            {
                if (profile)
                {
                    var profileName = "NewProfile" + i.ToString();
                    if (ProjectSettingsHandler.UserProfiles.FirstOrDefault(p => p.Name == profileName) == null)
                        return profileName;
                }
                else
                {
                    var userName = "NewUser" + i.ToString();
                    if (ProjectSettingsHandler.Users.FirstOrDefault(u => u.Name == userName) == null)
                        return userName;
                }
            }

            return "";
        }
        #endregion
        #endregion
    }
}
