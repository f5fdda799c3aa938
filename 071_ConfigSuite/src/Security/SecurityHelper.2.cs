/*
 * Applies the login and password policies stored in ProjectSettingsHandler.SecuritySettings, and
 * works with the Windows domain through System.DirectoryServices.AccountManagement. Each Check
 * method returns true when its policy switch is off, so callers treat false as "policy violated".
 * For domain users, GetUserDomainByLogin, ChangeUserDomainPassword and IsValidePassword first open
 * a PrincipalContext through one of the GetPrincipalContext overloads, then look up the account
 * and dispose both objects afterwards. Failures are reported through the ref error string rather
 * than thrown, and the inner exception's message is preferred when there is one. New ids come from
 * scanning ProjectSettingsHandler.Users and UserProfiles for the lowest unused value.
 */
using ConfigSuite.ProjectSettings;
using System.DirectoryServices.AccountManagement;
using System.Runtime.InteropServices;

namespace ConfigSuite.Security;
public class SecurityHelper
{
    /// <summary>
    /// Written into error by ChangeUserDomainPassword when the account lookup returns nothing,
    /// including after a lookup exception, whose message it then replaces.
    /// </summary>
    public const string UserNotFound = "Domain does not have this user";
    
    /// <summary>
    /// Returns false once the failed-attempt count reaches LoginBlockedTries; for example, with a
    /// limit of 3, tries 0 to 2 pass and 3 blocks.
    /// </summary>
    public static bool CheckBlockLoginTries(int tries)
    {
        if (!ProjectSettingsHandler.SecuritySettings.HasLoginBlocked)
            return true;

        return tries < ProjectSettingsHandler.SecuritySettings.LoginBlockedTries;
    }

    /// <summary>
    /// Uses the same at-or-above comparison as CheckBlockLoginTries: reaching LoggofWrongEsignTries
    /// wrong signatures returns false.
    /// </summary>
    public static bool CheckWrongEsignTries(int tries)
    {
        if(!ProjectSettingsHandler.SecuritySettings.HasLoggoffWrongEsign)
            return true;

        if (tries >= ProjectSettingsHandler.SecuritySettings.LoggofWrongEsignTries)
            return false;

        return true;
    }
    
    /// <summary>
    /// Returns false once more than LoggoffIdleTime minutes have passed since the last interaction;
    /// with 10:00 and 15 minutes, it stays true up to and including 10:15.
    /// </summary>
    public static bool CheckInativeTimeLogoff(DateTime lastUserInteraction)
    {
        if (!ProjectSettingsHandler.SecuritySettings.HasLoggoffIdle)
            return true;   
        
        // A default DateTime means no interaction has been recorded yet, so the session is not
        // treated as idle.
        if (lastUserInteraction == default(DateTime))
            return true;   
        
        if (lastUserInteraction.AddMinutes(ProjectSettingsHandler.SecuritySettings.LoggoffIdleTime) >= DateTime.Now)
            return true;
        
        return false;
    }

    /// <summary>
    /// Returns false only when the forced-change option is on and the user is still marked
    /// FirstLogin; a null user passes.
    /// </summary>
    public static bool CheckFirstLogin(User user)
    {
        if (ProjectSettingsHandler.SecuritySettings.HasFirstLoginChanged)
        {
            if (user != null)
            {
                if (user.FirstLogin)
                    return false;
            }

            return true;
        }
        
        return true;
    }

    /// <summary>
    /// Returns false when LastPasswordChanged plus ExpirationPeriodDays lies in the past; with the
    /// option off or a null user the result is true.
    /// </summary>
    public static bool CheckHasExpirationPeriod(User user)
    {
        DateTime datePasswordChanged;
        
        if (ProjectSettingsHandler.SecuritySettings.HasExpirationPeriod)
        {
            if (user != null)
                datePasswordChanged = user.LastPasswordChanged;
            else
                return true;
        }
        
        else
            return true;
        
        if (datePasswordChanged.AddDays(ProjectSettingsHandler.SecuritySettings.ExpirationPeriodDays) < DateTime.Now)
            return false;
        
        return true;
    }

    /// <summary>
    /// Only the enabled rules run, in the order length, digit, special character, upper case, lower
    /// case, and the first failing rule returns false. With no rules enabled, any password passes.
    /// </summary>
    public static bool CheckStrongPassword(string password)
    {
        if (ProjectSettingsHandler.SecuritySettings.HasPasswordMinLength)
        {
            if (!LengthValidation(password, ProjectSettingsHandler.SecuritySettings.PasswordMinLength))
                return false;
        }

        if (ProjectSettingsHandler.SecuritySettings.HasPasswordNumbers)
        {
            if (!NumbersValidation(password))
                return false;
        }

        if (ProjectSettingsHandler.SecuritySettings.HasPasswordSpecialCharacters)
        {
            if (!SpecialCharsValidation(password))
                return false;
        }

        if (ProjectSettingsHandler.SecuritySettings.HasPasswordUpperCase)
        {
            if (!UpperCaseValidation(password))
                return false;
        }

        if (ProjectSettingsHandler.SecuritySettings.HasPasswordLowerCase)
        {
            if (!LowerCaseValidation(password))
                return false;
        }
        
        return true;
    }

    /// <summary>
    /// Compares the encoded new password with the most recent RepeatPasswordLast entries of
    /// OldPasswords, so the history must hold encoded values in oldest-to-newest order.
    /// </summary>
    public static bool CheckRepeatedPassword(User user, string newPassword)
    {
        if (!ProjectSettingsHandler.SecuritySettings.HasRepeatPasswordLast)
            return true;

        var password = user.EncodePassword(newPassword);

        // With 5 stored passwords and a limit of 3, index is 2 and the loop checks entries 4, 3
        // and 2; Math.Max keeps index at 0 when the history is shorter than the limit.
        var index = Math.Max(0, user.OldPasswords.Count - ProjectSettingsHandler.SecuritySettings.RepeatPasswordLast);
        
        for (int i = user.OldPasswords.Count-1; i >= index; i--)
        {
            if (user.OldPasswords[i].Equals(password))
                return false;
        }
        
        return true;
    }

    private static bool LengthValidation(object value, int minLength)
    {
        return ((string)value).Length >= minLength;
    }

    private static bool NumbersValidation(object value)
    {
        return ((string)value).Any(char.IsDigit);
    }

    private static bool SpecialCharsValidation(object value)
    {
        // Passes when at least one character from this fixed punctuation set appears; other
        // symbols do not count.
        return ((string)value).IndexOfAny("!@#$%^&*?_~-£().,".ToCharArray()) != -1;
    }

    private static bool UpperCaseValidation(object value)
    {
        // char.IsUpper and char.IsLower test Unicode categories, so accented letters also satisfy
        // these rules.
        return ((string)value).Any(char.IsUpper);
    }

    private static bool LowerCaseValidation(object value)
    {
        return ((string)value).Any(char.IsLower);
    }
    
    /// <summary>
    /// Get User by pc domain
    /// </summary>
    public static User? GetUserDomainByLogin(ref string error, string sLogin, string? domainUser = null, string? domainPassword = null)
    {
        User? user = null;
        PrincipalContext? pc = null;
        UserPrincipal? up = null;
        List<Profile> allDependentProfiles = null!;
        List<string> profileNames = null!;
        bool canOpenGraphics = false, canEditDoAction = false, canOpenTaskManager = false, canSwitchTask = false, canStartApp = false, canCloseGraphics = false, canShutdownApp = false, isReadOnly = true;
        Profile profile = null!;
        PrincipalSearchResult<Principal>? groups = null;
        PrincipalSearchResult<Principal>? authorizationGroups = null;
        List<Principal> listGroups = null!;
        
        try
        {
            // A custom context is used only when both a user name and a password are supplied;
            // otherwise the current machine's domain is used.
            if (string.IsNullOrEmpty(domainUser) || domainPassword is null)
                pc = GetPrincipalContext(ref error);
            
            else
                pc = GetPrincipalContext(ref error, domainUser, domainPassword);
            
            if (pc is not null)
                up = GetUser(ref error, sLogin, pc);

            if (up is not null)
            {
                allDependentProfiles = new List<Profile>();
                profileNames = new List<string>();

                // Group membership is read only on Windows. Elsewhere, the user is still built,
                // with every permission false, IsReadOnly true and an empty profile name.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    try
                    {
                        // A failure in either group query is swallowed, so the user can still be
                        // built from whichever list was obtained.
                        groups = up.GetGroups();
                    }
                    catch (Exception)
                    {
                        // ignored
                    }

                    try
                    {
                        authorizationGroups = up.GetAuthorizationGroups();
                    }
                    catch (Exception)
                    {
                        // ignored
                    }

                    // Direct groups come first, then authorization groups not already present are
                    // appended. A group that cannot be resolved is skipped without ending the
                    // enumeration.
                    listGroups = groups is not null ? new List<Principal>(groups) : new List<Principal>();

                    if (authorizationGroups is not null)
                    {
                        try
                        {
                            using (var enumerator = authorizationGroups.GetEnumerator())
                            {
                                while (enumerator.MoveNext())
                                {
                                    try
                                    {
                                        var group = enumerator.Current;

                                        if (!listGroups.Contains(group))
                                            listGroups.Add(group);
                                    }
                                    catch (NoMatchingPrincipalException)
                                    {
                                        // ignored
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // ignored
                        }
                    }

                    foreach (var group in listGroups)
                    {
                        // Only group principals with a name can map to a profile.
                        if (group is not GroupPrincipal || group.Name is null)
                            continue;

                        // A profile matches when its name, cut at the first '{' and trimmed,
                        // equals the group name ignoring case; for example, "Operators {x}"
                        // matches group "operators".
                        var dependentProfile = ProjectSettingsHandler.UserProfiles.FirstOrDefault(p => p.Name.Split('{').First().ToLower().Trim() == group.Name.ToLower().Trim());

                        // Each matched profile is added once, even when several groups lead to it.
                        if (dependentProfile is null || allDependentProfiles.Contains(dependentProfile))
                            continue;

                        allDependentProfiles.Add(dependentProfile);
                        profileNames.Add(dependentProfile.Name);

                        // Grant flags are OR-combined, so one matching profile is enough to grant
                        // a permission.
                        canEditDoAction |= dependentProfile.CanEditDoAction;
                        canOpenGraphics |= dependentProfile.CanOpenGraphics;
                        canCloseGraphics |= dependentProfile.CanCloseGraphics;
                        canStartApp |= dependentProfile.CanStartApp;
                        canShutdownApp |= dependentProfile.CanShutdownApp;
                        canSwitchTask |= dependentProfile.CanSwitchTask;
                        canOpenTaskManager |= dependentProfile.CanOpenTaskManager;

                        // Read-only is AND-combined and starts as true, so the merged profile is
                        // read-only unless some matching profile is not; with no matches it stays
                        // read-only.
                        isReadOnly &= dependentProfile.IsReadOnly;
                    }
                }

                // The merged profile's name joins the matched profile names with ';', and the
                // profiles it came from are kept in DependentProfiles.
                profile = new()
                {
                    CanEditDoAction = canEditDoAction,
                    CanOpenGraphics = canOpenGraphics,
                    CanOpenTaskManager = canOpenTaskManager,
                    CanShutdownApp = canShutdownApp,
                    CanSwitchTask = canSwitchTask,
                    CanStartApp = canStartApp,
                    CanCloseGraphics = canCloseGraphics,
                    IsReadOnly = isReadOnly,
                    IsDomainProfile = true,
                    Name = string.Join(";", profileNames),
                    DependentProfiles = allDependentProfiles
                };

                // The profile and user ids are the lowest ids free in UserProfiles and Users, so
                // they are not yet added to either list.
                profile.SetId(CalculateId(true));
                
                user = new()
                {
                    IsDomainUser = true,
                    Name = up.Name,
                    Login = sLogin.ToLower().Trim(),
                    UserProfile = profile
                }; 
                
                user.SetId(CalculateId(false));
            }
        }
        catch
        {
        }
        finally
        {
            // Cleanup runs whether or not an exception was swallowed above, releasing the search
            // results, the principal and the context.
            groups?.Dispose();
            authorizationGroups?.Dispose();

            if(up is not null)
                up.Dispose();

            if(pc is not null)
                pc.Dispose();
        }

        // Null means the context could not be opened, the account was not found, or an exception
        // occurred; error is set only on the paths that write it.
        return user;
    }

    /// <summary>
    /// Get PrincipalContext of the current domain
    /// </summary>
    private static PrincipalContext? GetPrincipalContext(ref string error)
    {
        PrincipalContext? pc = null;
        string? sErro;
        
        try
        {
            // Binds to the domain of the current machine or user; failures are turned into a null
            // result plus an error message.
            pc = new(ContextType.Domain);
        }
        catch (Exception e)
        {
            sErro = e.Message;
            
            if (e.InnerException is not null)
                sErro = e.InnerException.Message;

            error = sErro;
            pc = null;
        }
        
        return pc;
    }

    /// <summary>
    /// Builds the context from ProjectSettingsHandler.UsersDomain. The first dot-separated label is
    /// the server name and the rest become the container; "srv.corp.local" gives server "srv" and
    /// container "DC=corp,DC=local".
    /// </summary>
    private static PrincipalContext? GetPrincipalContext(ref string error, object? domainUser, object? domainUserPassword)
    {
        string[] pathSplited;
        string? userPath;
        string serverPath = string.Empty;
        
        PrincipalContext? pc = null;
        
        var usersDomains = ProjectSettingsHandler.UsersDomain;
        
        try
        {
            // When UsersDomain is empty, null is returned without setting error.
            if (!string.IsNullOrEmpty(usersDomains))
            {
                pathSplited = usersDomains.Split(".");

                userPath = "";

                for (int i = 0; i < pathSplited.Length; i++)
                {
                    if (i == 0)
                        serverPath = pathSplited[i];
                    else
                        userPath = $"{userPath}DC={pathSplited[i]}{((i == pathSplited.Length - 1) ? "" : ",")}";
                }

                // The supplied credentials are used only if at least one of them is non-empty;
                // otherwise the context binds with the caller's own identity.
                if (string.IsNullOrEmpty((string?)domainUser) && string.IsNullOrEmpty((string?)domainUserPassword))
                    pc = new(ContextType.Domain, serverPath, userPath);
                else
                    pc = new(ContextType.Domain, serverPath, userPath, (string?)domainUser, (string?)domainUserPassword);
            }
        }
        catch (Exception e)
        {
            pc = null;

            var sErro = e.Message;

            if (e.InnerException is not null)
                sErro = e.InnerException.Message;

            error = sErro;
        }

        return pc;
    }
    
    /// <summary>
    /// Get User By PC Domain
    /// </summary>
    private static UserPrincipal? GetUser(ref string error, object sLogin, object? pc)
    {
        UserPrincipal? up = null;

        try
        {
            if ((object?)pc is not null)
            {
                if(((string)sLogin).Contains("@"))
                    sLogin = ((string)sLogin)[..((string)sLogin).IndexOf("@")];

                up = UserPrincipal.FindByIdentity((PrincipalContext?)pc, IdentityType.SamAccountName, (string?)sLogin);
            }
            
        }
        catch (Exception e)
        {
            var sErro = e.Message;
            
            if (e.InnerException is not null)
                sErro = e.InnerException.Message;

            error = sErro;
        }
        return up;
    }

    /// <summary>
    /// User domain password changed 
    /// </summary>
    public static bool ChangeUserDomainPassword(ref string error, string userName, string oldPassword, string newPassword, string? domainUser = null, string? domainUserPassword = null)
    {
        bool operationResult = false;
        PrincipalContext? pc = null;
        UserPrincipal? up = null;

        if (string.IsNullOrEmpty(domainUser) || domainUserPassword is null)
            pc = GetPrincipalContext(ref error);
        else
            pc = GetPrincipalContext(ref error, domainUser, domainUserPassword);

        if (pc is not null)
        {
            up = GetUser(ref error, userName, pc);
            if (up is not null)
            {
                operationResult = UserPasswordChangeResult(ref error, oldPassword, newPassword, up);

                up.Dispose();
            }
            else
                error = UserNotFound;

            // The context is disposed only on this branch; when none was created there is nothing
            // to release.
            pc.Dispose();
        }

        return operationResult;
    }

    /// <summary>
    /// Get the return by a user password domain changing
    /// </summary>
    private static bool UserPasswordChangeResult(ref string error, object oldPassword, object newPassword, object? up)
    {
        bool result = false;
        
        try
        {
            if ((object?)up is not null)
            {
                ((UserPrincipal?)up).ChangePassword((string)oldPassword, (string)newPassword);
                ((Principal?)up).Save();
                result = true;
            }
            
        }
        catch (Exception e)
        {
            var sError = e.Message;
            
            if (e.InnerException is not null)
                sError = e.InnerException.Message;

            error = sError;
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Returns false off Windows without touching error. On Windows, the context comes from
    /// UsersDomain with empty credentials, so it binds as the caller.
    /// </summary>
    public static bool IsValidePassword(ref string error, string userName, string userPassword)
    {
        var result = false;
        PrincipalContext? pc = null;
        
        try
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                pc = GetPrincipalContext(ref error, "", "");

                if (pc is not null)
                {
                    if(userName.Contains("@"))
                        userName = userName[..userName.IndexOf("@")];
                    
                    // When validation fails, the account is looked up to write a code string into
                    // error.
                    result = pc.ValidateCredentials(userName, userPassword);

                    if (!result)
                    {
                        using var user = UserPrincipal.FindByIdentity(pc, userName);

                        if (user is not null)
                        {
                            // The checks run in order, so an expired account overwrites the
                            // disabled code. The missing-last-password-set code applies only when
                            // the account has not expired.
                            if (!user.Enabled!.Value)
                                error = "5";
                            
                            if (user.AccountExpirationDate.HasValue && user.AccountExpirationDate.Value < DateTime.Now)
                                error = "3";

                            else if (user.LastPasswordSet is null)
                                error = "4";

                            user.Dispose();
                        }
                    }

                    pc.Dispose();
                }
            }
        }
        catch (Exception e)
        {
            result = false;
            error = e.InnerException is not null ? e.InnerException.Message : e.Message;
        }
        finally
        {
            pc?.Dispose();
        }
        
        return result;
    }

    /// <summary>
    /// Returns the lowest id from 0 to 9999 not used in UserProfiles (isProfile true) or Users
    /// (false), or -1 when all are taken.
    /// </summary>
    private static long CalculateId(bool isProfile)
    {
        for (int i = 0; i < 10000; i++)
        {
            if (isProfile)
            {
                if (ProjectSettingsHandler.UserProfiles.FirstOrDefault(p => p.Id == i) == null)
                    return i;
            }

            else
            {
                if (ProjectSettingsHandler.Users.FirstOrDefault(u => u.Id == i) == null)
                    return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Returns the first free name from 1 to 999: "NewProfileN" checked against UserProfiles when
    /// isDomainProfile is true, else "NewUserN" checked against Users. An empty string is returned
    /// when none is free.
    /// </summary>
    private static string CalculateUserProfileName(bool isDomainProfile)
    {
        for (int i = 1; i < 1000; i++)
        {
            if (isDomainProfile)
            {
                var name = $"NewProfile{i}";
                
                if (ProjectSettingsHandler.UserProfiles.FirstOrDefault(p => p.Name == name) == null)
                    return $"NewProfile{i}";
            }

            else
            {
                var name = $"NewUser{i}";
                
                if (ProjectSettingsHandler.Users.FirstOrDefault(p => p.Name == name) == null)
                    return $"NewUser{i}";
            }
        }

        return "";
    }
}
