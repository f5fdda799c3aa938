/*
 * Wraps a gRPC Security client in static methods for login, logoff, user and profile management,
 * audit logging, initial-user settings and object security lookups. Each method builds a request
 * message and calls the matching remote procedure, in most cases with a 60-second deadline. It
 * then maps one reply field to a plain return value. All methods share the single cached client in
 * _client. Any exception discards that client, so the next access to Client opens a new channel,
 * and the method returns a fallback value (-1, false, an empty string or list, or null) instead of
 * throwing.
 */
namespace Kernel.AppClient;

using System;
using System.Collections.Generic;
using System.Linq;
using GrpcProto.Protos;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;
using Logger = Kernel.Helpers.Logger;

/// <summary>
/// Declared abstract and holding only static members, so it is used as a set of calls rather than
/// as an object.
/// </summary>
public abstract class ServiceClientHelper
{
    /// <summary>
    /// Shared cache for the client; null means the next access to Client creates one. Every catch
    /// block and Close set it back to null.
    /// </summary>
    static GrpcProto.Protos.Security.SecurityClient? _client = null;

    /// <summary>
    /// Creates the client on first access, or after a reset, from the channel returned by
    /// GrpcCertificateHelper.CreateGrpcChannel(false), then returns that same instance until it is
    /// cleared. An exception while building it surfaces inside the calling method's try block.
    /// </summary>
    public static GrpcProto.Protos.Security.SecurityClient Client =>
        _client is null ? _client = new GrpcProto.Protos.Security.SecurityClient(GrpcCertificateHelper.CreateGrpcChannel(false)) : _client;



    // login
    public static int Login()
    {
        // The result is either the server's HasLogged value or -1 when the call fails; 0 is only
        // the starting value.
        var reply = 0;
        try
        {
            // The deadline is 60,000 ms after the current UTC time, so a server that does not
            // answer within 60 seconds raises an exception that lands in the catch below. The null
            // argument sends no extra headers.
            reply = Client.Login(
            new LoginRequest{},
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).HasLogged;
        }
        catch
        {
            // Any failure, including one thrown while building the client, drops the cached client
            // and reports -1; these Login overloads do not log the exception.
            _client = null;
            reply = -1;
        }
        return reply;
    }

    public static int Login(string sUser)
    {
        var reply = 0;
        try
        {
            // Sends only the user name, through the Login1 procedure.
            reply = Client.Login1(
            new Login1Request{UserName = sUser},
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).HasLogged;
        }
        catch
        {
            _client = null;
            reply = -1;
        }
        return reply;
    }
    public static int Login(string sUser, string sPassword)
    {
        var reply = 0;
        try
        {
            // Sends user name and password, through Login2.
            reply = Client.Login2(
            new Login2Request{UserName = sUser, SPassword = sPassword},
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).HasLogged;
        }
        catch
        {
            _client = null;
            reply = -1;
        }
        return reply;
    }
    public static int Login(string sUser, bool bIsDomainUser)
    {
        var reply = 0;
        try
        {
            // Sends user name and the domain flag, through Login3.
            reply = Client.Login3(
            new Login3Request{UserName = sUser, BIsDomainUser = bIsDomainUser},
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).HasLogged;
        }
        catch
        {
            _client = null;
            reply = -1;
        }
        return reply;
    }
    public static int Login(string sUser, string sPassword, bool bIsDomainUser)
    {
        var reply = 0;
        try
        {
            // Sends user name, password and domain flag together, through Login4.
            reply = Client.Login4(
            new Login4Request{UserName = sUser, SPassword = sPassword, BIsDomainUser = bIsDomainUser},
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).HasLogged;
        }
        catch
        {
            _client = null;
            reply = -1;
        }
        return reply;
    }
    /// <summary>
    /// The reply of LoginLocal is not read; the method returns 0 whether the call completes or
    /// fails, so a failure shows up only in the log.
    /// </summary>
    public static int LoginLocal(string sUser, string sPassword, bool bIsDomainUser = false)
    {
        try
        {
            Client.LoginLocal(
                new LoginLocalRequest { UserName = sUser, SPassword = sPassword, BIsDomainUser = bIsDomainUser},
                null,
                DateTime.UtcNow.AddMilliseconds(60_000)
            );

            return 0;
        }
        catch (Exception ex)
        {
            _client = null;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.LoginLocal");

            return 0;
        }
    }

    /// <summary>
    /// Returns nothing; a failure is logged and drops the cached client, but is not reported to the
    /// caller.
    /// </summary>
    public static void Logoff()
    {
        try
        {
            Client.Logoff(
                new LogoffRequest { },
                null,
                DateTime.UtcNow.AddMilliseconds(60_000)
            );
        }
        catch (Exception ex)
        {
            _client = null;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.Logoff");
        }
    }

    //GetCurrentUser
    public static string CurrentUser()
    {
        // Stays empty when the call fails, so an empty string is also the failure value.
        var reply = "";
        try
        {
            reply = Client.CurrentUser(
            new CurrentUserRequest(),
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).CurrentUser;
        }
        catch (Exception ex)
        {
            _client = null;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.CurrentUser");
        }
        return reply;
    }

    //AddUser
    public static bool AddUser(string sName, string sLogin, string sPassword, string sProfile)
    {
        var bRetour = false;
        try
        {
            // The result is the server's HasAdded flag; false covers both a refusal by the server
            // and any exception.
            bRetour = Client.AddUser(
            new AddUserRequest { SName = sName, SLogin = sLogin, SPassword = sPassword, SProfile = sProfile },
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).HasAdded;
        }
        catch (Exception ex)
        {
            _client = null;
            bRetour = false;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.AddUser");
        }
        return bRetour;
    }

    //RemoveUser
    public static bool RemoveUser(string sName)
    {
        var bRetour = false;
        try
        {
            // Returns the server's HasRemoved flag, or false after any exception.
            bRetour = Client.RemoveUser(
            new RemoveUserRequest { SName = sName },
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).HasRemoved;
        }
        catch (Exception ex)
        {
            _client = null;
            bRetour = false;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.RemoveUser");
        }
        return bRetour;
    }

    //AllProfiles
    public static List<string> AllProfiles()
    {
        try
        {
            // Copies the repeated Profiles field into a new List. On failure a new empty list is
            // returned, so callers always receive a list.
            return Client.AllProfiles(
            new AllProfilesRequest(),
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).Profiles.ToList();
        }
        catch (Exception ex)
        {
            _client = null;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.AllProfiles");
            return new List<string>(); // Retour vide en cas d'erreur
        }
    }

    //GetAllUsers
    public static List<ConfigSuite.Security.User> GetAllUsers()
    {
        try
        {
            // The reply's Users entries are copied to a list and handed to
            // ProtobufConverter.ConvertToUsers to become ConfigSuite.Security.User objects. An
            // exception from the conversion is handled by the same catch and yields an empty list.
            return ProtobufConverter.ConvertToUsers(Client.GetAllUsers(
                new GetAllUsersRequest(),
                null,
                DateTime.UtcNow.AddMilliseconds(60_000)
            ).Users.ToList());
        }
        catch (Exception ex)
        {
            _client = null;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.GetAllUsers");
            return new List<ConfigSuite.Security.User>(); // Retour vide en cas d'erreur
        }
    }

    // ProfileCount
    public static int ProfileCount()
    {
        var reply = 0;
        try
        {
            reply = Client.ProfileCount(
            new ProfileCountRequest(),
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).NumberOfProfiles;
        }
        catch (Exception ex)
        {
            _client = null;
            // -1 separates a failed call from a server answer of zero profiles.
            reply = -1;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.ProfileCount");
        }
        return reply;
    }

    //ChangeUserProfile
    public static bool ChangeUserProfile(string userName, string profileName)
    {
        var bRetour = false;
        try
        {
            // Returns the server's HasChanged flag, or false after any exception.
            bRetour = Client.ChangeUserProfile(
            new ChangeUserProfileRequest { UserName = userName, ProfileName = profileName },
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).HasChanged;
        }
        catch (Exception ex)
        {
            _client = null;
            bRetour = false;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.ChangeUserProfile");
        }
        return bRetour;
    }

    //ChangeUserPassword
    public static bool ChangeUserPassword(string userName, string newPassword, string oldPassword, string domain, string domainPassword)
    {
        var bRetour = false;
        try
        {
            // A null domain becomes an empty string and a null domain password becomes the fixed
            // marker string shown, since Google.Protobuf string fields reject null. The other
            // arguments are passed as given.
            bRetour = Client.ChangeUserPassword(
            new ChangeUserPasswordRequest { UserName = userName, NewPassword = newPassword, OldPassword = oldPassword, Domain = domain ?? "", DomainPassword = domainPassword ?? "#SV_NULL#" },
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).HasChanged;
        }
        catch (Exception ex)
        {
            _client = null;
            bRetour = false; // Retour false en cas d'erreur
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.ChangeUserPassword");
        }
        return bRetour;
    }

    public static bool AuditLog(string user, string message)
    {
        // Delegates to the three-argument overload with an empty action string.
        return AuditLog(user, message, "");
    }
    public static bool AuditLog(string user, string message, string action)
    {
        var bRetour = false;
        try
        {
            // Comment is left unset in this overload.
            bRetour = Client.AuditLog(
                new AuditLogRequest { Message = message, Action = action, UserName = user },
                null,
                DateTime.UtcNow.AddMilliseconds(60_000)
            ).HasLogged;
        }
        catch (Exception ex)
        {
            _client = null;
            bRetour = false;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.AuditLog");
        }
        return bRetour;
    }
    public static bool AuditLog(string user, string message, string action, string comment)
    {
        var bRetour = false;
        try
        {
            // Unlike the other calls here, this overload passes no headers or deadline, so it runs
            // with the call defaults.
            bRetour = Client.AuditLog(
                new AuditLogRequest { Message = message, Action = action, Comment = comment, UserName = user }
            ).HasLogged;
        }
        catch (Exception ex)
        {
            _client = null;
            bRetour = false;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.AuditLog");
        }
        return bRetour;
    }


    // Retourner par la fonction GetInitialUser
    public static string GetInitialUser()
    {
        try
        {
            // Returns the reply's Username. After a failure, execution falls through to
            // string.Empty.
            return Client.GetInitialUser(
            new GetInitialUserRequest(),
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).Username;
        }
        catch (Exception ex)
        {
            _client = null;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.GetInitialUser");
        }
        return string.Empty;
    }

    //SetInitialUser
    public static int SetInitialUser(string userName)
    {
        var iRetour = -99;
        try
        {
            // The reply's Status code is returned unchanged; a failure replaces it with -1.
            iRetour = Client.SetInitialUser(
            new SetInitialUserRequest { UserName = userName },
            null,
            DateTime.UtcNow.AddMilliseconds(60_000)
            ).Status;
        }
        catch (Exception ex)
        {
            _client = null;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.SetInitialUser");
            iRetour = -1; // Retour -1 en cas d'erreur
        }
        return iRetour;
    }

    // GetIObjectSecurity
    public static ConfigSuite.Security.IObjectSecurity? GetIObjectSecurity(string docName, string objName, string functioNameLog)
    {
        try
        {
            // The reply's ObjectSecurity message is converted by
            // ProtobufConverter.ConvertObjectSecurity. The method returns null when either the
            // call or the conversion throws. functioNameLog is forwarded to the server as given.
            return ProtobufConverter.ConvertObjectSecurity(Client.GetIObjectSecurity(
                new GetIObjectSecurityRequest { DocName = docName, ObjName = objName, FunctioNameLog = functioNameLog },
                null,
                DateTime.UtcNow.AddMilliseconds(60_000)
            ).ObjectSecurity);
        }
        catch (Exception ex)
        {
            _client = null;
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "ServiceClientHelper.GetIObjectSecurity");
        }
        return null;
    }

    /// <summary>
    /// Only drops the cached reference; the next access to Client builds a new client and channel.
    /// </summary>
    public static void Close()
    {
        _client = null; // Reset client to force re-creation next time
    }
}
