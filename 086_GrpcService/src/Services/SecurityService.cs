/*
 * Maps each security call to the runtime's own security code. Logins, users, profiles and the
 * initial user go through SVSecurity, password changes go through SecurityHandler, and audit
 * entries go through AuditHelper. String results that may be null are replaced with empty strings
 * before they are put in a reply. GetIObjectSecurity reads the saved DoAction and e-signature
 * permissions for one object from its screen or template file and converts them to protobuf form
 * with ToConfig.
 */
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Security;
using ZentaDex.Libs;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace GrpcService.Services
{
    /// <summary>
    /// Answers Kernel's ServiceClientHelper (the function library's security calls in a viewer) with the runtime's own
    /// security: the function library's local paths, SecurityHandler, the project's users and profiles, the audit log and
    /// the object permissions saved in the screens.
    /// </summary>
    public class SecurityService : Security.SecurityBase
    {
        #region Login
        // The runtime has no login dialog: a login without a password answers -1, as SVSecurity does.
        public override Task<LoginReply> Login(LoginRequest request, ServerCallContext context)
        {
            return Task.FromResult(new LoginReply { HasLogged = SVSecurity.Login() });
        }

        public override Task<Login1Reply> Login1(Login1Request request, ServerCallContext context)
        {
            return Task.FromResult(new Login1Reply { HasLogged = SVSecurity.Login(request.UserName) });
        }

        public override Task<Login2Reply> Login2(Login2Request request, ServerCallContext context)
        {
            return Task.FromResult(new Login2Reply { HasLogged = SVSecurity.Login(request.UserName, request.SPassword) });
        }

        public override Task<Login3Reply> Login3(Login3Request request, ServerCallContext context)
        {
            // Login3 names a user and a domain flag without a password, and uses the separate
            // LoginIsDomain method.
            return Task.FromResult(new Login3Reply { HasLogged = SVSecurity.LoginIsDomain(request.UserName, request.BIsDomainUser) });
        }

        public override Task<Login4Reply> Login4(Login4Request request, ServerCallContext context)
        {
            return Task.FromResult(new Login4Reply { HasLogged = SVSecurity.Login(request.UserName, request.SPassword, request.BIsDomainUser) });
        }

        public override Task<LoginLocalReply> LoginLocal(LoginLocalRequest request, ServerCallContext context)
        {
            // LoginLocal takes the same three values as Login4 but calls the local variant of the
            // login.
            return Task.FromResult(new LoginLocalReply { HasLogged = SVSecurity.LoginLocal(request.UserName, request.SPassword, request.BIsDomainUser) });
        }

        public override Task<LogoffReply> Logoff(LogoffRequest request, ServerCallContext context)
        {
            SVSecurity.Logoff();
            return Task.FromResult(new LogoffReply());
        }

        public override Task<CurrentUserReply> CurrentUser(CurrentUserRequest request, ServerCallContext context)
        {
            // Protobuf string fields do not accept null, so a missing current user is sent as an
            // empty string.
            return Task.FromResult(new CurrentUserReply { CurrentUser = SVSecurity.CurrentUser() ?? "" });
        }
        #endregion

        #region Users and profiles
        public override Task<AddUserReply> AddUser(AddUserRequest request, ServerCallContext context)
        {
            return Task.FromResult(new AddUserReply { HasAdded = SVSecurity.AddUser(request.SName, request.SLogin, request.SPassword, request.SProfile) });
        }

        public override Task<RemoveUserReply> RemoveUser(RemoveUserRequest request, ServerCallContext context)
        {
            return Task.FromResult(new RemoveUserReply { HasRemoved = SVSecurity.RemoveUser(request.SName) });
        }

        public override Task<AllProfilesReply> AllProfiles(AllProfilesRequest request, ServerCallContext context)
        {
            return Task.FromResult(new AllProfilesReply { Profiles = { SVSecurity.AllProfiles() } });
        }

        public override Task<ProfileCountReply> ProfileCount(ProfileCountRequest request, ServerCallContext context)
        {
            return Task.FromResult(new ProfileCountReply { NumberOfProfiles = SVSecurity.ProfileCount() });
        }

        public override Task<GetAllUsersReply> GetAllUsers(GetAllUsersRequest request, ServerCallContext context)
        {
            // Users pass through ConvertToUsersProto before they are copied into the repeated
            // reply field.
            return Task.FromResult(new GetAllUsersReply { Users = { ConvertProtobuf.ConvertToUsersProto(SVSecurity.GetAllUsers()) } });
        }

        public override Task<ChangeUserProfileReply> ChangeUserProfile(ChangeUserProfileRequest request, ServerCallContext context)
        {
            return Task.FromResult(new ChangeUserProfileReply { HasChanged = SVSecurity.ChangeUserProfile(request.UserName, request.ProfileName) });
        }

        // The client sends an empty old password when the caller gave none (the password is set, not changed).
        public override Task<ChangeUserPasswordReply> ChangeUserPassword(ChangeUserPasswordRequest request, ServerCallContext context)
        {
            // Choosing the two-argument overload for an empty or null old password lets the new
            // password be set without checking an old one.
            bool hasChanged = string.IsNullOrEmpty(request.OldPassword)
                ? SecurityHandler.ChangeUserPassword(request.UserName, request.NewPassword)
                : SecurityHandler.ChangeUserPassword(request.UserName, request.OldPassword, request.NewPassword);
            return Task.FromResult(new ChangeUserPasswordReply { HasChanged = hasChanged });
        }

        public override Task<GetInitialUserReply> GetInitialUser(GetInitialUserRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetInitialUserReply { Username = SVSecurity.GetInitialUser() ?? "" });
        }

        public override Task<SetInitialUserReply> SetInitialUser(SetInitialUserRequest request, ServerCallContext context)
        {
            return Task.FromResult(new SetInitialUserReply { Status = SVSecurity.SetInitialUser(request.UserName) });
        }
        #endregion

        #region Audit and object permissions
        // The entry is written under the user the client names (its current user).
        public override Task<AuditLogReply> AuditLog(AuditLogRequest request, ServerCallContext context)
        {
            // Because of the &&, AuditHelper is never called while auditing is disabled in the
            // project settings, and the reply then reports false.
            bool hasLogged = ProjectSettingsHandler.AuditEnabled && AuditHelper.AuditLog(request.UserName, request.Message, request.Action, request.Comment);
            return Task.FromResult(new AuditLogReply { HasLogged = hasLogged });
        }

        // The DoAction and e-signature permissions saved for the object in its screen (.gra) or template (.tplt), as
        // SVSecurity.GetObjectCanDoAction/GetObjectCanESign read them; an object the document does not hold has none.
        public override Task<GetIObjectSecurityReply> GetIObjectSecurity(GetIObjectSecurityRequest request, ServerCallContext context)
        {
            // Both candidate paths have their separators turned into '/'. The screen path is
            // preferred when that file exists; otherwise the template path is used, whether or not
            // it exists.
            string graphic = Paths.FormPath(Paths.GraphicsPath, request.DocName + ".gra").Replace(Path.DirectorySeparatorChar.ToString(), "/");
            string template = Paths.FormPath(Paths.TemplatesPath, request.DocName + ".tplt").Replace(Path.DirectorySeparatorChar.ToString(), "/");
            string path = File.Exists(graphic) ? graphic : template;
            var doAction = PermissionHandler.ReadObjectsSecurityConfig(path, "CanEditDoActionPermissions");
            var esign = PermissionHandler.ReadObjectsSecurityConfig(path, "CanESign");
            // An object absent from the DoAction permissions gets a warning logged with the
            // caller's function name and an empty reply whose ObjectSecurity is left unset, even
            // if the object has e-signature permissions.
            if (doAction == null || !doAction.ContainsKey(request.ObjName))
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Security, request.FunctioNameLog + ": " + request.DocName + "/" + request.ObjName);
                return Task.FromResult(new GetIObjectSecurityReply());
            }
            var security = new ObjectSecurity
            {
                CanEditDoAction = ToConfig(doAction[request.ObjName]),
                CanEsign = ToConfig(esign != null && esign.ContainsKey(request.ObjName) ? esign[request.ObjName] : null),
                AuditMessage = ""
            };
            return Task.FromResult(new GetIObjectSecurityReply { ObjectSecurity = ConvertProtobuf.ConvertObjectSecurity(security) });
        }

        /// <summary>
        /// Copies only entries whose key and value both have values, so {1: true, null: false, 2:
        /// null} gives just 1 mapped to true; a null dictionary gives an empty config.
        /// </summary>
        private static LocalSecurityConfig ToConfig(Dictionary<long?, bool?> permissions)
        {
            var config = new LocalSecurityConfig();
            foreach (var permission in permissions ?? new Dictionary<long?, bool?>())
                if (permission.Key.HasValue && permission.Value.HasValue)
                    config.Permissions.Add(permission.Key.Value, permission.Value.Value);
            return config;
        }
        #endregion
    }
}
