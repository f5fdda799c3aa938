/*
 * Wraps a cached gRPC security client in static methods for login, logoff, user and profile
 * management, audit logging, the initial user and object security lookups. The client is built
 * lazily by the Client property and shared by all methods through the static field. Each method
 * sends one request and reads one field of the reply. Most calls carry a deadline 60 seconds
 * ahead. On any exception each method clears the cached client, so the next call builds a new
 * channel, and then returns a fallback value: -1, false, an empty string, an empty list or null.
 */
using ConfigSuite.Security;
using GrpcProto.Protos;
using GrpcProto.Protos.Security;
using Kernel.Helpers;
using static ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.AppClient;

/// <summary>
/// Abstract only so it cannot be instantiated. All members are static and share one client.
/// </summary>
public abstract class ServiceClientHelper
{
    /// <summary>
    /// Null until the first access of Client, and again after any failed call or Close. A null
    /// value makes the next access create a fresh channel.
    /// </summary>
    private static SecurityClient s_client;

    /// <summary>
    /// Hands out the cached client, or creates and caches one from
    /// GrpcCertificateHelper.CreateGrpcChannel when the field is null. The field is read and
    /// written without a lock.
    /// </summary>
    public static SecurityClient Client
    {
        get
        {
            if (s_client != null)
            {
                return s_client;
            }

            // Construction happens only here. Every method reaches the server through this
            // property, so resetting the field to null anywhere leads back to this line.
            s_client = new SecurityClient(Helpers.GrpcCertificateHelper.CreateGrpcChannel(false));

            return s_client;
        }
    }

    public static int Login()
    {
        var hasLogged = 0;
        try
        {
            // The deadline is 60000 ms after the current UTC time. If the server has not answered
            // by then, the gRPC call throws and the catch below handles it.
            hasLogged = Client.Login(new LoginRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000))
                .HasLogged;
        }
        catch (Exception)
        {
            // Dropping the client means the next Client access builds a new channel instead of
            // reusing one that just failed.
            s_client = null;

            // -1 is the local failure value. Any other number is whatever the server put in
            // HasLogged.
            hasLogged = -1;
        }

        return hasLogged;
    }

    /// <summary>
    /// Each overload fills a different request type with its own parameter set (Login1 to Login4)
    /// and handles failure the same way.
    /// </summary>
    public static int Login(string sUser)
    {
        var hasLogged = 0;
        try
        {
            hasLogged = Client.Login1(new Login1Request() { UserName = sUser }, deadline: DateTime.UtcNow.AddMilliseconds(60000))
                .HasLogged;
        }
        catch (Exception)
        {
            s_client = null;

            hasLogged = -1;
        }

        return hasLogged;
    }

    public static int Login(string sUser, string sPassword)
    {
        var hasLogged = 0;
        try
        {
            hasLogged = Client.Login2(new Login2Request() { UserName = sUser, SPassword = sPassword }, deadline: DateTime.UtcNow.AddMilliseconds(60000))
                .HasLogged;
        }
        catch (Exception)
        {
            s_client = null;

            hasLogged = -1;
        }

        return hasLogged;
    }

    public static int Login(string sUser, bool bIsDomainUser)
    {
        var hasLogged = 0;
        try
        {
            hasLogged = Client.Login3(new Login3Request() { UserName = sUser, BIsDomainUser = bIsDomainUser }, deadline: DateTime.UtcNow.AddMilliseconds(60000))
                .HasLogged;
        }
        catch (Exception)
        {
            s_client = null;

            hasLogged = -1;
        }

        return hasLogged;
    }

    public static int Login(string sUser, string sPassword, bool bIsDomainUser)
    {
        var hasLogged = 0;
        try
        {
            hasLogged = Client.Login4(new Login4Request() { UserName = sUser, SPassword = sPassword, BIsDomainUser = bIsDomainUser }, deadline: DateTime.UtcNow.AddMilliseconds(60000))
                .HasLogged;
        }
        catch (Exception)
        {
            s_client = null;

            hasLogged = -1;
        }

        return hasLogged;
    }

    public static int LoginLocal(string sUser, string sPassword, bool bIsDomainUser = false)
    {
        var hasLogged = 0;
        try
        {
            Client.LoginLocal(new LoginLocalRequest()
            {
                UserName = sUser,
                SPassword = sPassword,
                BIsDomainUser = bIsDomainUser
            }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception ex)
        {
            // Failures are logged under "ServiceClientHelper.LoginLocal" before the client is
            // reset. The Login overloads above reset without logging.
            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(LoginLocal));

            s_client = null;
        }

        return hasLogged;
    }

    public static void Logoff()
    {
        try
        {
            // The reply is ignored. A failure is only logged and resets the client, and the caller
            // is not told.
            Client.Logoff(new LogoffRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception e)
        {
            Logger.Log(ERROR, e, nameof(ServiceClientHelper) + "." + nameof(Logoff));

            s_client = null;
        }
    }

    public static string CurrentUser()
    {
        var sCurrentUser = "";
        try
        {
            // If this call throws, the initial empty value is returned, so callers cannot tell a
            // failure from an empty CurrentUser reply.
            sCurrentUser = Client.CurrentUser(new CurrentUserRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000))
                .CurrentUser;
        }
        catch (Exception ex)
        {
            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(CurrentUser));

            s_client = null;
        }

        return sCurrentUser;
    }

    public static bool AddUser(string sName, string sLogin, string sPassword, string sProfile)
    {
        var bExistent = false;
        try
        {
            // The result comes from HasAdded. A failure yields false, the same as a server-side
            // refusal.
            bExistent = Client.AddUser(new AddUserRequest() { SName = sName, SLogin = sLogin, SPassword = sPassword, SProfile = sProfile }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasAdded;
        }
        catch (Exception ex)
        {
            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(AddUser));

            s_client = null;
        }

        return bExistent;
    }

    public static bool RemoveUser(string sName)
    {
        var bExistent = false;
        try
        {
            bExistent = Client.RemoveUser(new RemoveUserRequest() { SName = sName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasRemoved;
        }
        catch (Exception ex)
        {
            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(RemoveUser));

            s_client = null;
        }

        return bExistent;
    }

    public static List<string> AllProfiles()
    {
        try
        {
            // ToList copies the repeated Profiles field into a new List<string> owned by the
            // caller.
            return Client.AllProfiles(new AllProfilesRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).Profiles
                .ToList();
        }
        catch (Exception ex)
        {
            s_client = null;

            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(AllProfiles));

            // A failure returns an empty list, indistinguishable from a server that reports no
            // profiles.
            return new List<string>();
        }
    }

    public static List<User> GetAllUsers()
    {
        try
        {
            // The protobuf user messages are copied to a list and mapped to User objects by
            // ConvertToUsers.
            return Client.GetAllUsers(new GetAllUsersRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).Users
                .ToList().ConvertToUsers();

        }
        catch (Exception ex)
        {
            s_client = null;

            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(GetAllUsers));

            return new List<User>();
        }
    }

    public static int ProfileCount()
    {
        var iCount = 0;
        try
        {
            iCount = Client.ProfileCount(new ProfileCountRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000))
                .NumberOfProfiles;
        }
        catch (Exception ex)
        {
            s_client = null;

            // -1 marks a failed call, so a real count of 0 stays distinguishable from an error.
            iCount = -1;

            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(ProfileCount));
        }

        return iCount;
    }

    public static bool ChangeUserProfile(string userName, string profileName)
    {
        var bChangedUser = false;
        try
        {
            bChangedUser = Client.ChangeUserProfile(new ChangeUserProfileRequest()
                { UserName = userName, ProfileName = profileName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasChanged;
        }
        catch (Exception ex)
        {
            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(ChangeUserProfile));

            s_client = null;
        }

        return bChangedUser;
    }

    public static bool ChangeUserPassword(string userName, string newPassword, string oldPassword, string? domain, string? domainPassword)
    {
        var bChanged = false;
        try
        {
            // Protobuf string fields reject null, so null inputs are replaced before sending. A
            // null domain becomes "", and a null domainPassword becomes the fixed "#SV_NULL#"
            // text.
            bChanged = Client.ChangeUserPassword(new ChangeUserPasswordRequest()
            {
                UserName = userName,
                NewPassword = newPassword,
                OldPassword = oldPassword,
                Domain = domain ?? "",
                DomainPassword = domainPassword ?? "#SV_NULL#"
            }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasChanged;
        }
        catch (Exception ex)
        {
            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(ChangeUserPassword));

            s_client = null;
        }

        return bChanged;
    }

    /// <summary>
    /// Delegates to the three-argument overload with an empty action string.
    /// </summary>
    public static bool AuditLog(string user, string message)
    {
        return AuditLog(user, message, "");
    }
    
    public static bool AuditLog(string user, string message, string action)
    {
        var bAuditOk = false;
        try
        {
            bAuditOk = Client.AuditLog(new AuditLogRequest() { Message = message, Action = action, UserName = user }, deadline: DateTime.UtcNow.AddMilliseconds(60000))
                .HasLogged;
        }
        catch (Exception ex)
        {
            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(AuditLog));

            s_client = null;

            bAuditOk = false;
        }

        return bAuditOk;
    }

    public static bool AuditLog(string user, string message, string action, string comment)
    {
        var bAuditOk = false;
        try
        {
            // Unlike the other calls, no deadline is passed here, so this call is not cut off
            // after 60 seconds.
            bAuditOk = Client.AuditLog(new AuditLogRequest() { Message = message, Action = action, Comment = comment, UserName = user })
                .HasLogged;
        }
        catch (Exception ex)
        {
            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(AuditLog));

            s_client = null;

            bAuditOk = false;
        }

        return bAuditOk;
    }

    public static string GetInitialUser()
    {
        var user = "";
        try
        {
            // On failure the method logs, resets the client and returns string.Empty.
            user = Client.GetInitialUser(new GetInitialUserRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).Username;
        }
#pragma warning disable S1166
        catch (Exception ex)
#pragma warning restore S1166
        {
            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(GetInitialUser));

            s_client = null;

            user = string.Empty;
        }

        return user;
    }

    public static int SetInitialUser(string userName)
    {
        var i = 0;
        try
        {
            // Status is returned as the server sent it. -1 is set locally when the call throws.
            i = Client.SetInitialUser(new SetInitialUserRequest() { UserName = userName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Status;
        }
        catch (Exception ex)
        {
            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(SetInitialUser));

            s_client = null;

            i = -1;
        }

        return i;
    }

    public static IObjectSecurity? GetIObjectSecurity(string docName, string objName, string functioNameLog)
    {
        IObjectSecurity? o;
        try
        {
            // The reply's ObjectSecurity message is turned into an IObjectSecurity by
            // ConvertObjectSecurity. An exception thrown during that conversion is caught by the
            // same handler as a transport failure.
            o = Client.GetIObjectSecurity(new GetIObjectSecurityRequest()
            {
                DocName = docName,
                ObjName = objName,
                FunctioNameLog = functioNameLog
            }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).ObjectSecurity.ConvertObjectSecurity();

        }
        catch (Exception ex)
        {
            s_client = null;

            Logger.Log(ERROR, ex, nameof(ServiceClientHelper) + "." + nameof(GetIObjectSecurity));

            // null is the failure result, so callers must check it before use.
            o = null;
        }

        return o;
    }

    public static void Close()
    {
        // Only the cached reference is cleared. The next access to Client creates a new client and
        // channel.
        s_client = null;
    }
}
