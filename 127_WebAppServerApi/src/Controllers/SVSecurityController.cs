/*
 * Exposes user, profile, login and e-signature operations as POST endpoints that either pass
 * straight through to the ZentaDex security library or act on a per-page session. A session is a
 * WebViewer found by the page GUID sent in the request body. Login stores the authenticated user
 * and activation time on that viewer, and later calls such as currentUser, getActiveTime,
 * ChangeUserPassword and AuditLog read them back. Logoff restores the default user and the
 * MinValue activation sentinel. When no viewer or user is found, the read endpoints fall back to
 * the library's global answers or return fixed codes such as 1, -1, 0 or an empty string.
 */
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using Kernel.Tag;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using WebAppServerApi.Classes;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    /// <summary>
    /// The "[controller]" token makes the route prefix "SVSecurity", so each action is reached as
    /// SVSecurity/&lt;name&gt; by POST.
    /// </summary>
    [Route("[controller]")]
    [ApiController]
    public class SVSecurityController : ControllerBase
    {
        [HttpPost("addUser")]
        public Boolean AddUser([FromBody] UserModel model)
        {
            return ZentaDex.Libs.SVSecurity.AddUser(model.sName, model.sLogin, model.sPassword, model.sProfile);
        }

        [HttpPost("removeUser")]
        public Boolean RemoveUser([FromBody] UserModel model)
        {
            // Only sName is used here; the login and password fields of the model are ignored.
            return ZentaDex.Libs.SVSecurity.RemoveUser(model.sName);
        }

        [HttpPost("login")]
        public int Login()
        {
            throw new NotImplementedException("This functionality has not been implemented on Linux yet. Please contact support for assistance.");
        }

        [HttpPost("login1")]
        public int Login1([FromBody] LoginModel model)
        {
            throw new NotImplementedException("This functionality has not been implemented on Linux yet. Please contact support for assistance.");
        }
        /// <summary>
        /// Returns 1 when the page GUID or user is missing, when no viewer exists for the page, or
        /// when the user cannot be loaded after a successful login. Returns -1 while this page's
        /// login is blocked or when this failure triggers a block. Otherwise it returns the
        /// LoginError value cast to int.
        /// </summary>
        [HttpPost("login2")]
        public int Login2([FromBody] LoginModel model)
        {
            if (string.IsNullOrEmpty(model.PageGuid))
                return 1;

            if (string.IsNullOrEmpty(model.sUser))
                return 1;

            var oWebAppServer = WebApiServer.getCurrentWebViewer(model.PageGuid);
            if (oWebAppServer == null)
                return 1;

            if (oWebAppServer.IsLoginBlocked)
                return -1;

            var error = Kernel.Security.SecurityHandler.Login(model.sUser, model.sPassword, model.DomainUser, model.DomainPassword, false);
            if (error != LoginError.LoginOK)
            {
                // A disabled account returns before the attempt counter is touched, so it never
                // counts toward blocking the page.
                if (error == LoginError.UserDisabled)
                    return (int)error;

                // The counter is raised before ShouldBlockLogin is checked, so the failure that
                // reaches the limit is the one that returns -1 and starts the block.
                oWebAppServer.IncrementLoginAttempts();

                if (oWebAppServer.ShouldBlockLogin)
                {
                    oWebAppServer.BlockLogin();
                    return -1;
                }

                return (int)error;
            }

            // The user object is fetched only after the credentials are accepted; if it cannot be
            // found, the session stays unchanged and the caller gets 1.
            var user = Kernel.Security.SecurityHandler.TryGetUser(model.sUser, null, null, true);
            if (user == null)
                return 1;

            // The attempt counter is reset only on a full success, so failures on one page keep
            // counting across calls until a login succeeds.
            oWebAppServer.ResetLoginAttempts();
            oWebAppServer.CurrentUser = user;
            // The activation time stamped here is what getActiveTime and getActivatedTime report
            // for this page.
            oWebAppServer.ActivatedTime = DateTime.Now;

            return (int)error;
        }

        [HttpPost("login3")]
        public int Login3([FromBody] LoginModel model)
        {
            // Local accounts keep their name. Domain accounts keep a name that already contains
            // '@'. Any other domain name gets '@' plus the configured users domain appended, so
            // "op" becomes "op@" followed by that domain.
            string userName;
            if (!model.bIsDomainUser)
                userName = model.sUser;
            else if (model.sUser.Contains('@'))
                userName = model.sUser;
            else
                userName = model.sUser + "@" + ProjectSettingsHandler.UsersDomain;

            // The qualified name is written back into the model, so Login2 authenticates and looks
            // up the user under that form.
            model.sUser = userName;
            return Login2(model);
        }

        [HttpPost("login4")]
        public int Login4([FromBody] LoginModel model)
        {
            return Login3(model);
        }

        [HttpPost("Login5")]
        public int Login5([FromBody] LoginModel model)
        {
            return Login2(model);
        }

        [HttpPost("getCurrentProfile")]
        public string GetCurrentProfile([FromBody] PageGuidModel model)
        {
            WebViewer oWebAppServer = WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (oWebAppServer != null && oWebAppServer.CurrentUser != null)
                return oWebAppServer.CurrentUser.UserProfile.Name;
            else
                return ZentaDex.Libs.SVSecurity.GetCurrentProfile();
        }

        [HttpPost("getUserProfile")]
        public string GetUserProfile([FromBody] UserModel model)
        {
            return ZentaDex.Libs.SVSecurity.GetUserProfile(model.sName);
        }

        [HttpPost("getInitialUser")]
        public string GetInitialUser()
        {
            return ZentaDex.Libs.SVSecurity.GetInitialUser();
        }

        [HttpPost("setInitialUser")]
        public int SetInitialUser([FromBody] LoginModel model)
        {
            if (model == null || string.IsNullOrEmpty(model.sUser))
                return 1;

            return ZentaDex.Libs.SVSecurity.SetInitialUser(model.sUser);
        }

        [HttpPost("getUserProfileFromLogin")]
        public string GetUserProfileFromLogin([FromBody] UserModel model)
        {
            // Users are read from the project settings when the viewer tag manager is not running,
            // and from the service client when it is. The first user whose Login matches wins, and
            // an empty string means no match.
            if (!ViewerTagManager.IsRunning)
            {
                var users = ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();

                foreach (var user in users)
                    if (user.Login.Equals(model.sLogin))
                        return user.UserProfile.GetDependentProfileName();

                return "";
            }

            var allUsers = Kernel.AppClient.ServiceClientHelper.GetAllUsers();
            foreach (var user in allUsers)
                if (user.Login.Equals(model.sLogin))
                    return user.UserProfile.GetDependentProfileName();

            return "";
        }

        [HttpPost("getActivatedTime")]
        public string GetActivatedTime([FromBody] PageGuidModel model)
        {
            WebViewer oWebAppServer = WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (oWebAppServer == null)
                return "";

            // An activation time is always present, so after Logoff this returns the string form
            // of DateTime.MinValue rather than an empty string.
            return oWebAppServer.ActivatedTime.ToString();
        }

        /// <summary>
        /// Returns the seconds left on an active login block, or -1 when the page has no viewer or
        /// is not blocked.
        /// </summary>
        [HttpPost("getLoginBlockTime")]
        public int getLoginBlockTime([FromBody] PageGuidModel model)
        {
            WebViewer oWebAppServer = WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (oWebAppServer == null)
                return -1;

            if (oWebAppServer.IsLoginBlocked)
                return oWebAppServer.LoginBlockSecondsLeft;

            return -1;
        }

        [HttpPost("getActiveTime")]
        public int GetActiveTime([FromBody] PageGuidModel model)
        {
            WebViewer oWebAppServer = WebApiServer.getCurrentWebViewer(model.pageGuid);
            // MinValue marks a page with no active login. Otherwise the elapsed seconds are
            // truncated by the int cast, so 90.7 seconds reports as 90.
            if (oWebAppServer != null && oWebAppServer.ActivatedTime != DateTime.MinValue)
                return (int)(DateTime.Now - oWebAppServer.ActivatedTime).TotalSeconds;
            else
                return 0;
        }

        [HttpPost("currentUser")]
        public string CurrentUser([FromBody] PageGuidModel model)
        {
            // Without a viewer or a logged-in user on it, the library's global current user is
            // returned instead of a per-page value.
            WebViewer oWebAppServer = WebApiServer.getCurrentWebViewer(model.pageGuid);

            if (oWebAppServer != null && oWebAppServer.CurrentUser != null)
                return oWebAppServer.CurrentUser.Login;
            else
                return ZentaDex.Libs.SVSecurity.CurrentUser();
        }

        [HttpPost("currentUserName")]
        public string CurrentUserName([FromBody] PageGuidModel model)
        {
            WebViewer oWebAppServer = WebApiServer.getCurrentWebViewer(model.pageGuid);

            if (oWebAppServer != null && oWebAppServer.CurrentUser != null)
                return oWebAppServer.CurrentUser.Name;
            else
                return ZentaDex.Libs.SVSecurity.CurrentUserName();
        }



        [HttpPost("profileCount")]
        public int ProfileCount()
        {
            return ZentaDex.Libs.SVSecurity.ProfileCount();
        }

        [HttpPost("allProfiles")]
        public List<string> AllProfiles()
        {
            return ZentaDex.Libs.SVSecurity.AllProfiles();
        }

        [HttpPost("allUsers")]
        public List<string> AllUsers()
        {
            return ZentaDex.Libs.SVSecurity.AllUsers();
        }
        [HttpPost("allUsersNames")]
        public List<string> AllUsersNames()
        {
            return ZentaDex.Libs.SVSecurity.AllUsersNames();
        }

        [HttpPost("logoff")]
        public void Logoff([FromBody] PageGuidModel model)
        {
            WebViewer oWebAppServer = WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (oWebAppServer == null)
                return;

            // The name is captured before the user is replaced, so the log and audit entries name
            // the user who is leaving, or "" when none was set.
            var login = oWebAppServer.CurrentUser == null ? "" : oWebAppServer.CurrentUser.Name;
            // The page falls back to the default user rather than null, so later checks for a
            // current user still find one.
            oWebAppServer.CurrentUser = Kernel.Security.SecurityHandler.DefaultUser;
            // Setting MinValue makes getActiveTime report 0 for this page until the next login.
            oWebAppServer.ActivatedTime = DateTime.MinValue;
            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Audit, string.Format(ConfigSuite.Internationalization.StringTable.SecurityHandler_LogoffLog, login));

            // The runtime log entry is always written, but the audit record only when auditing is
            // enabled in the project settings.
            if (ProjectSettingsHandler.AuditEnabled)
                Kernel.Helpers.AuditHelper.AuditLog(login, "Logoff", "logoff", string.Empty);
        }

        [HttpPost("ChangeUserProfile")]
        public bool ChangeUserProfile([FromBody] ChangeUserProfileModel model)
        {
            WebViewer oWebAppServer = WebApiServer.getCurrentWebViewer(model.PageGuid);
            if (oWebAppServer == null)
                return false;

            // The library change is made first. The cached user on this page is updated only if
            // that succeeds and the changed user is the one logged in here.
            bool ret = ZentaDex.Libs.SVSecurity.ChangeUserProfile(model.UserName, model.ProfileName);

            if (ret)
            {
                if (oWebAppServer.CurrentUser != null && oWebAppServer.CurrentUser.Name == model.UserName)
                {
                    // If no configured profile has the requested name, false is returned even
                    // though the library call already reported success.
                    var profile = ProjectSettingsHandler.UserProfiles.FirstOrDefault(p => p.Name == model.ProfileName);
                    if (profile == null)
                        return false;

                    oWebAppServer.CurrentUser.UserProfile = profile;
                }
            }

            return ret;
        }

        [HttpPost("ChangeUserPassword")]
        public bool ChangeUserPassword([FromBody] LoginModel model)
        {
            WebViewer oWebAppServer = WebApiServer.getCurrentWebViewer(model.PageGuid);
            if (oWebAppServer == null)
                return false;

            // sUser is matched as a login and replaced by the user's Name when found; otherwise it
            // is passed on unchanged as the name.
            string userName = model.sUser;
            bool ret = false;

            var user = ProjectSettingsHandler.Users.FirstOrDefault(user => user.Login == userName);
            if (user != null)
                userName = user.Name;

            // With an old password, the change goes through the library, also passing domain
            // credentials when both are given. Without one, it is allowed only when the target is
            // the user logged in on this page; any other case leaves ret false.
            if (model.OldPassword != null)
            {
                if (model.DomainUser != null && model.DomainPassword != null)
                    ret = ZentaDex.Libs.SVSecurity.ChangeUserPassword(userName, model.OldPassword, model.sPassword, model.DomainUser, model.DomainPassword);
                else
                    ret = ZentaDex.Libs.SVSecurity.ChangeUserPassword(userName, model.OldPassword, model.sPassword);
            }
            else if (oWebAppServer.CurrentUser != null && oWebAppServer.CurrentUser.Name == userName)
                ret = ZentaDex.Libs.SVSecurity.ChangeUserPassword(userName, model.sPassword);

            if (ret)
            {
                // After a successful change, the cached user on this page re-encodes the new
                // password so its stored credentials match.
                if (oWebAppServer.CurrentUser != null && oWebAppServer.CurrentUser.Name == userName)
                    oWebAppServer.CurrentUser.EncodePassword(model.sPassword);
            }
            return ret;
        }

        [HttpPost("AuditLog")]
        public bool AuditLog([FromBody] AuditLogModel model)
        {
            WebViewer oWebAppServer = WebApiServer.getCurrentWebViewer(model.PageGuid);

            string login = "";
            // The entry is attributed to the login of the user on this page. Without a viewer or
            // user nothing is logged and false is returned.
            if (oWebAppServer != null && oWebAppServer.CurrentUser != null)
                login = oWebAppServer.CurrentUser.Login;
            else
                return false;

           return Kernel.Helpers.AuditHelper.AuditLog(login, model.Message, model.Action, model.Comment);
        }

        [HttpPost("EsignObject")]
        public bool EsignObject([FromBody] ShowEsignWindowModel model)
        {
            throw new NotImplementedException("This functionality has not been implemented on Linux yet. Please contact support for assistance.");
        }

        [HttpPost("ValidateEsign")]
        public bool ValidateEsign([FromBody] ValidateEsignModel model)
        {
            // When CanESign is false, the result is false without any user lookup.
            if (model.CanESign)
            {
                // Users come from the project settings or the service client, as in
                // GetUserProfileFromLogin. The first matching login decides: its password must be
                // correct, and either security must be off or its profile must be allowed to
                // e-sign the object. No match gives false.
                if (!ViewerTagManager.IsRunning)
                {
                    var users = ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();

                    foreach (var user in users)
                        if (user.Login.Equals(model.User))
                            return user.IsPasswordCorrect(model.Password) && (Kernel.Security.PermissionHandler.IsSecurityOff() || ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjName, user.UserProfile.Name));

                    return false;
                }

                var allUsers = Kernel.AppClient.ServiceClientHelper.GetAllUsers();
                foreach (var user in allUsers)
                    if (user.Login.Equals(model.User))
                        return user.IsPasswordCorrect(model.Password) && (Kernel.Security.PermissionHandler.IsSecurityOff() || ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjName, user.UserProfile.Name));

                return false;
            }

            return false;
        }

        [HttpPost("ValidateEsign1")]
        public bool ValidateEsign1([FromBody] ValidateEsignModel model)
        {
            // Gives the same result as ValidateEsign, but records the first match in ret and
            // breaks out of the loop instead of returning from inside it.
            if (model.CanESign)
            {
                bool ret = false;

                if (!ViewerTagManager.IsRunning)
                {
                    var users = ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();

                    foreach (var user in users)
                        if (user.Login.Equals(model.User))
                        {
                            ret = user.IsPasswordCorrect(model.Password) && (Kernel.Security.PermissionHandler.IsSecurityOff() || ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjName, user.UserProfile.Name));
                            break;
                        }
                }
                else
                {
                    var allUsers = Kernel.AppClient.ServiceClientHelper.GetAllUsers();
                    foreach (var user in allUsers)
                        if (user.Login.Equals(model.User))
                        {
                            ret = user.IsPasswordCorrect(model.Password) && (Kernel.Security.PermissionHandler.IsSecurityOff() || ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjName, user.UserProfile.Name));
                            break;
                        }
                }

                return ret;
            }

            return false;
        }

        [HttpPost("GetObjectCanDoAction1")]
        public bool GetObjectCanDoAction1([FromBody] CanDoActionESignModel model)
        {
            // Reports whether the named profile may perform the action on the given document
            // object.
            return ZentaDex.Libs.SVSecurity.GetObjectCanDoAction(model.DocName, model.ObjectName, model.ProfileName);
        }

        [HttpPost("GetObjectCanDoAction2")]
        public string GetObjectCanDoAction2([FromBody] CanDoActionESignModel model)
        {
            // Builds "key,value" pairs joined by '|' with keys and values lowercased and trimmed.
            // For example {"Admin": true, "Guest": false} gives "admin,true|guest,false" once the
            // trailing '|' is removed.
            string ret = "";
            var dic = ZentaDex.Libs.SVSecurity.GetObjectCanDoAction(model.DocName, model.ObjectName);
            foreach (KeyValuePair<string, bool> pair in dic)
                ret += pair.Key.ToLower().Trim() + "," + pair.Value.ToString().ToLower().Trim() + "|";
            return ret.Remove(ret.Length - 1);
        }

        [HttpPost("SetObjectCanDoAction1")]
        public void SetObjectCanDoAction1([FromBody] CanDoActionESignModel model)
        {
            throw new NotImplementedException("This functionality has not been implemented on Linux yet. Please contact support for assistance.");
        }


        [HttpPost("SetObjectCanDoAction2")]
        public void SetObjectCanDoAction2([FromBody] SetMultiCanDoActionESignModel model)
        {
            throw new NotImplementedException("This functionality has not been implemented on Linux yet. Please contact support for assistance.");
        }

        [HttpPost("GetObjectCanESign1")]
        public bool GetObjectCanESign1([FromBody] CanDoActionESignModel model)
        {
            bool ret = false;
            // The library call runs on a newly created thread, and Join blocks the request thread
            // until it ends, so ret is read only after the lambda has assigned it.
            Thread thread = new Thread(() =>
            {
                ret = ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjectName, model.ProfileName);
            });
            thread.Start();
            thread.Join();

            return ret;
        }

        [HttpPost("GetObjectCanESign2")]
        public string GetObjectCanESign2([FromBody] CanDoActionESignModel model)
        {
            Dictionary<string, bool> dic = null;
            // As in GetObjectCanESign1, the lookup runs on a separate thread and is joined before
            // dic is read. A null result is treated like an empty one.
            Thread thread = new Thread(() =>
            {
                dic = ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjectName);
            });
            thread.Start();
            thread.Join();

            var value = "";

            if (dic != null)
                foreach (KeyValuePair<string, bool> pair in dic)
                    value += pair.Key.ToLower().Trim() + "," + pair.Value.ToString().ToLower().Trim() + "|";

            // The trailing '|' is removed only when something was written, so a null or empty
            // dictionary yields "".
            return value.Length > 0 ? value.Remove(value.Length - 1) : value;
        }

        [HttpPost("SetObjectCanESign1")]
        public void SetObjectCanESign1([FromBody] CanDoActionESignModel model)
        {
            throw new NotImplementedException("This functionality has not been implemented on Linux yet. Please contact support for assistance.");
        }


        [HttpPost("SetObjectCanESign2")]
        public void SetObjectCanESign2([FromBody] SetMultiCanDoActionESignModel model)
        {
            throw new NotImplementedException("This functionality has not been implemented on Linux yet. Please contact support for assistance.");
        }
    }
}
