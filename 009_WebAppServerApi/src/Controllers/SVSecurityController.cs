/*
 * Exposes user, login and permission operations as POST routes, mostly mapping a JSON body onto
 * calls into ZentaDex.Libs.SVSecurity, SecurityHandler or the project settings. Per-page state
 * lives in a WebViewer found by page GUID through WebApiServer.getCurrentWebViewer. Login stores
 * the user and activation time there, counts failed attempts and blocks further tries; logoff and
 * profile or password changes update the same viewer. Several read routes fall back to SVSecurity
 * when no viewer or logged-in user is found. Every SVSecurity e-sign permission call runs on a
 * separate STA thread that is joined before the route returns.
 */
using ConfigSuite.ConfigSuiteConstants;
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.Security;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel.Security;
using Kernel.Helpers;
using Kernel.Tag;
using Kernel.AppClient;
using WebAppServerApi.Helpers;
using Graphics.Helpers;
using Kernel.Settings;
using WebAppServerApi.Models;
using WebAppServerApi.Classes;
using System.Threading;
using Microsoft.AspNetCore.Mvc;

namespace WebAppServerApi.Controllers;

/// <summary>
/// Routes are built from the controller name, so each action is reached as SVSecurity/&lt;action
/// route&gt; and accepts POST only.
/// </summary>
[ApiController]
[Route("[controller]")]
public class SVSecurityController: ControllerBase
{
    [HttpPost("addUser")]
    public bool AddUser([FromBody] UserModel model)
    {
        // The four model fields are passed straight through, and the result is whatever SVSecurity
        // reports.
        return ZentaDex.Libs.SVSecurity.AddUser(model.sName, model.sLogin, model.sPassword, model.sProfile);
    }

    [HttpPost("removeUser")]
    public bool RemoveUser([FromBody] UserModel model)
    {
        // Only sName from the body is used to pick the user to remove.
        return ZentaDex.Libs.SVSecurity.RemoveUser(model.sName);
    }

    [HttpPost("login")]
    public int Login()
    {
        return ZentaDex.Libs.SVSecurity.Login();
    }

    [HttpPost("login1")]
    public int Login1([FromBody] LoginModel model)
    {
        // Uses only sUser from the body; other LoginModel fields are ignored.
        return ZentaDex.Libs.SVSecurity.Login(model.sUser);
    }

    [HttpPost("login2")]
    public int Login2([FromBody] LoginModel model)
    {
        // The same code 1 is returned for a missing page GUID, missing user, unknown viewer or
        // failed user lookup, so callers cannot tell these cases apart.
        if (string.IsNullOrEmpty(model.PageGuid))
        {
            return 1;
        }

        if (string.IsNullOrEmpty(model.sUser))
        {
            return 1;
        }
        
        var viewer = WebApiServer.getCurrentWebViewer(model.PageGuid);
        if (viewer == null)
        {
            return 1;
        }
        
        // handle login attempts
        if (viewer.IsLoginBlocked)
        {
            // display alert/countdown in login window
            return -1;
        }
        
        // Checks the credentials, including the optional domain pair, through SecurityHandler; a
        // success still needs TryGetUser to yield the User object stored on the viewer.
        LoginError loginResult = SecurityHandler.Login(model.sUser, model.sPassword, model.DomainUser, model.DomainPassword, false);

        if (loginResult == LoginError.Success)
        {
            var user = SecurityHandler.TryGetUser(model.sUser, null, null, true);
            if (user == null)
            {
                return 1;
            }

            // Attempts are reset before the user is stored, so a later failed login starts
            // counting from zero.
            viewer.ResetLoginAttempts();
            viewer.CurrentUser = user;
            viewer.ActivatedTime = DateTime.Now;
            return (int)LoginError.Success;
        }
        else if (loginResult == LoginError.PwdEmpty)
        {
            // An empty password is reported without counting as a failed attempt.
            return (int)loginResult;
        }
        else
        {
            // Every other failure counts; once the viewer says the limit is reached it is blocked
            // and -1 is returned, the same code as for an already blocked viewer.
            viewer.IncrementLoginAttempts();
            if (viewer.ShouldBlockLogin)
            {
                viewer.BlockLogin();
                return -1;
            }

            return (int)loginResult;
        }
    }

    [HttpPost("login3")]
    public int Login3([FromBody] LoginModel model)
    {
        if (model.bIsDomainUser)
        {
            {
                // A domain login without '@' gets the configured users domain appended, e.g. "op1"
                // becomes "op1@" plus ProjectSettingsHandler.UsersDomain; a login that already has
                // '@' is kept. The changed sUser then flows into Login2.
                model.sUser = model.sUser.Contains('@') ? model.sUser : $"{model.sUser}@{ProjectSettingsHandler.UsersDomain}";
            }
        }
        return Login2(model);
    }

    [HttpPost("login4")]
    public int Login4([FromBody] LoginModel model)
    {
        // Same behaviour as Login3, including the domain rewrite.
        return Login3(model);    
    }

    [HttpPost("Login5")]
    public int Login5([FromBody] LoginModel model)
    {
        // Same as Login2, without the domain rewrite done by Login3.
        return Login2(model);
    }

    [HttpPost("getCurrentProfile")]
    public string GetCurrentProfile([FromBody] PageGuidModel model)
    {
        // The viewer's logged-in user takes precedence; SVSecurity is asked only when there is no
        // viewer or no user on it.
        var w = WebApiServer.getCurrentWebViewer(model.pageGuid);
        if (w != null && w.CurrentUser != null)
        {
            return w.CurrentUser.UserProfile.Name; 
        }
        else
        {
            return ZentaDex.Libs.SVSecurity.GetCurrentProfile();
        }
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
        // A null body or empty user returns 1 without calling SVSecurity.
        if (model != null && !string.IsNullOrEmpty(model.sUser))
        {
            return ZentaDex.Libs.SVSecurity.SetInitialUser(model.sUser);
                
        }
        return 1;
    }

    [HttpPost("getUserProfileFromLogin")]
    public string GetUserProfileFromLogin([FromBody] UserModel model)
    {
        List<User> users;
        // The user list comes from the service client while the tag manager runs, otherwise from
        // the loaded project settings.
        if (ViewerTagManager.IsRunning)
        {
            users = ServiceClientHelper.GetAllUsers();
        }
        else
        {
            users = ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();
        }

        foreach (var user in users)
        {
            // Matching uses string.Equals, so it is case-sensitive; the first match returns its
            // dependent profile name rather than the profile's own name, and no match yields an
            // empty string.
            if (user.Login.Equals(model.sLogin))
            {
                var profile = user.UserProfile.GetDependentProfileName();
                return profile;
            }
        }
        return "";
    }
    
    [HttpPost("getActivatedTime")]
    public string GetActivatedTime([FromBody] PageGuidModel model)
    {
        var w = WebApiServer.getCurrentWebViewer(model.pageGuid);
        if (w == null)
        {
            return "";
        }
        // After logoff this is DateTime.MinValue, and ToString formats it with the server's
        // current culture.
        var d = w.ActivatedTime;
        return d.ToString();
    }

    [HttpPost("getLoginBlockTime")]
    public int getLoginBlockTime([FromBody] PageGuidModel model)
    {
        // -1 means either no viewer or no active block; only a blocked viewer reports its
        // remaining seconds.
        var w = WebApiServer.getCurrentWebViewer(model.pageGuid);
        if (w == null)
        {
            return -1;
        }
        else if (!w.IsLoginBlocked)
        {
            return -1;
        }
        else
        {
            return w.LoginBlockSecondsLeft;
        }
    }

    [HttpPost("getActiveTime")]
    public int GetActiveTime([FromBody] PageGuidModel model)
    {
        // Returns whole seconds since activation, truncated: a login 90.7 s ago gives 90. Both an
        // unknown viewer and a logged-off viewer, whose time is MinValue, give 0.
        var w = WebApiServer.getCurrentWebViewer(model.pageGuid);
        if (w == null)
        {
            return 0;
        }
        else if (w.ActivatedTime == DateTime.MinValue)
        {
            return 0;
        }
        else
        {
            var d = DateTime.Now - w.ActivatedTime;
            return (int)(d.TotalSeconds);
        }
    }

    [HttpPost("currentUser")]
    public string CurrentUser([FromBody] PageGuidModel model)
    {
        // Returns the user's Login, whereas CurrentUserName returns the display Name.
        var w = WebApiServer.getCurrentWebViewer(model.pageGuid);
        if (w != null && w.CurrentUser != null)
        {
            return w.CurrentUser.Login;
        }
        else
        {
            return ZentaDex.Libs.SVSecurity.CurrentUser();
        }
    }

    [HttpPost("currentUserName")]
    public string CurrentUserName([FromBody] PageGuidModel model)
    {
        var w = WebApiServer.getCurrentWebViewer(model.pageGuid);
        if (w != null && w.CurrentUser != null)
        {
            return w.CurrentUser.Name;
        }
        else
        {
            return ZentaDex.Libs.SVSecurity.CurrentUserName();
        }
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
        // An unknown page GUID ends the call silently, with no logging or audit.
        var w = WebApiServer.getCurrentWebViewer(model.pageGuid);
        if (w == null)
        {
            return;
        }

        // The name is captured before the user is replaced, so the log and audit refer to who
        // logged off.
        string userName;
        if (w.CurrentUser != null)
        {
            userName = w.CurrentUser.Name;
        }
        else
        {
            userName = "";
        }

        // The viewer gets the default user instead of null, so routes that check CurrentUser !=
        // null keep answering from the viewer rather than falling back to SVSecurity.
        w.CurrentUser = SecurityHandler.DefaultUser;
        // MinValue marks the viewer as inactive, which makes GetActiveTime return 0.
        w.ActivatedTime = DateTime.MinValue;

        RuntimeLogger.Log(
            ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.INFORMATIONAL,
            Kernel.Messages.RuntimeSource.WEB_APPSERVER,
            String.Format(StringTable.SecurityHandler_LogoffLog, userName));
    
        // Audit entries are written only when auditing is enabled in the project settings.
        if (ProjectSettingsHandler.AuditEnabled)
        {
            AuditHelper.AuditLog(userName, "Logoff", "logoff", String.Empty);
        }
    }
    // Change User Profile 
    [HttpPost("ChangeUserProfile")]
    public bool ChangeUserProfile([FromBody] ChangeUserProfileModel model)
    {
        bool retVal = false;

        // Without a viewer nothing is changed and false is returned.
        WebViewer? w = WebApiServer.getCurrentWebViewer(model.PageGuid);
        if (w == null)
        {
            return false;
        }

        retVal = ZentaDex.Libs.SVSecurity.ChangeUserProfile(model.UserName, model.ProfileName);
        // The change is applied through SVSecurity first; the viewer's cached user is updated only
        // when it is the same user, matched by Name.
        if (retVal && w.CurrentUser != null && w.CurrentUser.Name == model.UserName)
        {
            Profile prof = ProjectSettingsHandler.UserProfiles.FirstOrDefault(p => p.Name == model.ProfileName);
            if (prof == null)
            {
                // If the profile is not in the project settings, false is returned even though
                // SVSecurity already reported success.
                return false;
            }
            w.CurrentUser.UserProfile = prof;
        }

        return retVal;
    }

    // Change User Password
    [HttpPost("ChangeUserPassword")]
    public bool ChangeUserPassword([FromBody] LoginModel model)
    {
        WebViewer w = WebApiServer.getCurrentWebViewer(model.PageGuid);
        if (w != null)
        {
            bool retVal = false;
            string userName = model.sUser;

            // sUser is treated as a login and translated to the user's Name; when no user has that
            // login, sUser is used as given.
            User user = ProjectSettingsHandler.Users.FirstOrDefault(user => user.Login == userName);
            if (user != null)
            {
                userName = user.Name;
            }

            // Without an old password the change is allowed only for the viewer's own user;
            // otherwise retVal stays false.
            if (model.OldPassword == null)
            {
                if (w.CurrentUser != null && w.CurrentUser.Name == userName)
                {
                    retVal = ZentaDex.Libs.SVSecurity.ChangeUserPassword(userName, model.sPassword);
                }
            }
            else if (model.DomainUser == null || model.DomainPassword == null)
            {
                // An old password with an incomplete domain pair uses the three-argument overload;
                // only when both domain values are present is the five-argument one used.
                retVal = ZentaDex.Libs.SVSecurity.ChangeUserPassword(userName, model.OldPassword, model.sPassword);
            }
            else
            {
                retVal = ZentaDex.Libs.SVSecurity.ChangeUserPassword(userName, model.OldPassword, model.sPassword, model.DomainUser, model.DomainPassword);
            }

            if (retVal)
            {
                // Keeps the viewer's cached copy of its own user in step with the new password.
                if (w.CurrentUser != null && w.CurrentUser.Name == userName)
                {
                    w.CurrentUser.EncodePassword(model.sPassword);
                }
            }

            return retVal;
        }
        return false;
    }
    // Audit Log 
    [HttpPost("AuditLog")]
    public bool AuditLog([FromBody] AuditLogModel model)
    {
        WebViewer w = WebApiServer.getCurrentWebViewer(model.PageGuid);
        // Requires a logged-in user on the viewer; the entry is written under that user's Login,
        // not the name sent by the client.
        if (w != null && w.CurrentUser != null)
        {
            string userName = w.CurrentUser.Login;

            return AuditHelper.AuditLog(userName, model.Message, model.Action, model.Comment);
        }
        return false;
    }

    // E-sign Audit Log
    [HttpPost("EsignObject")]
    public bool EsignObject([FromBody] ShowEsignWindowModel model)
    {
        string message = "";
        IObjectSecurity ePasswordVerification = null;

        // Params must be exactly "document,object", e.g. " Doc1 , Btn2 " gives "Doc1" and "Btn2";
        // any other shape leaves the verification object null and the message empty.
        if (!string.IsNullOrEmpty(model.Params))
        {
            string[] param = model.Params.Split(",");
            if (param.Length == 2)
            {
                // EsignHelper runs on an STA thread; Join waits so the captured message and
                // verification object are set before they are read below.
                Thread thr = new Thread(() =>
                {
                    ePasswordVerification = Graphics.Helpers.EsignHelper.GetEsignObject(param[0].Trim(), param[1].Trim(), "E-sign");
                    if (ePasswordVerification == null)
                    {
                        return;
                    }
                    message = ePasswordVerification.GetAuditMessage();
                });
                thr.SetApartmentState(ApartmentState.STA);
                thr.Start();
                thr.Join();
            }
        }

        // A client that reports it cannot e-sign is rejected before any password check, audited
        // under the login name it sent.
        if (!model.CanESign)
        {
            if (ProjectSettingsHandler.AuditEnabled)
            {
                AuditHelper.AuditLog(model.User, message, "e-sign failed", model.Comment);
            }
            return false;
        }

        List<User> users;
        if (ViewerTagManager.IsRunning)
        {
            users = ServiceClientHelper.GetAllUsers();
        }
        else
        {
            users = ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();
        }

        foreach (var user in users)
        {
            if (user.Login.Equals(model.User))
            {
                // Success needs both a correct password and e-sign permission for the user's
                // profile on the object found above.
                bool isOK = user.IsPasswordCorrect(model.Password) && PermissionHandler.CanEsign(ePasswordVerification, user.UserProfile);
                if (ProjectSettingsHandler.AuditEnabled)
                {
                    if (!isOK)
                    {
                        AuditHelper.AuditLog(user.Login, message, "e-sign failed", model.Comment);
                    }
                    else
                    { // e-Sign OK
                        AuditHelper.AuditLog(user.Login, message, "e-sign", model.Comment);
                    }
                }

                return isOK;
            }
        }

        // No user with that login: the attempt is audited as a failure and false is returned.
        if (ProjectSettingsHandler.AuditEnabled)
        {
            AuditHelper.AuditLog(model.User, message, "e-sign failed", model.Comment);
        }

        return false;
    }

    [HttpPost("ValidateEsign")]
    public bool ValidateEsign([FromBody] ValidateEsignModel model)
    {
        if (!model.CanESign)
        {
            return false;
        }

        List<User> users;
        if (ViewerTagManager.IsRunning)
        {
            users = ServiceClientHelper.GetAllUsers();
        }
        else
        {
            users = ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();
        }

        foreach (var user in users)
        {
            if (user.Login.Equals(model.User))
            {
                // Because of ||, when security is off the thread skips the GetObjectCanESign call,
                // but the password is still checked below.
                bool canESign = PermissionHandler.IsSecurityOff();
                Thread thr = new Thread(() => canESign = canESign || ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjName, user.UserProfile.Name));
                thr.SetApartmentState(ApartmentState.STA);
                thr.Start();
                // Join makes sure canESign has its final value before it is combined with the
                // password check.
                thr.Join();
                bool isOK = user.IsPasswordCorrect(model.Password) && canESign;
                return isOK;
            }
        }

        return false;
    }

    /// <summary>
    /// Same checks and result as ValidateEsign.
    /// </summary>
    [HttpPost("ValidateEsign1")]
    public bool ValidateEsign1([FromBody] ValidateEsignModel model)
    {
        if (!model.CanESign)
        {
            return false;
        }

        List<User> users;
        if (ViewerTagManager.IsRunning)
        {
            users = ServiceClientHelper.GetAllUsers();
        }
        else
        {
            users = ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();
        }

        foreach (var user in users)
        {
            if (user.Login.Equals(model.User))
            {
                bool canESign = PermissionHandler.IsSecurityOff();
                Thread thr = new Thread(() => canESign = canESign || ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjName, user.UserProfile.Name));
                thr.SetApartmentState(ApartmentState.STA);
                thr.Start();
                thr.Join();
                bool isOK = user.IsPasswordCorrect(model.Password) && canESign;
                return isOK;
            }
        }


        return false;
    }
        
    [HttpPost("GetObjectCanDoAction1")]
    public bool GetObjectCanDoAction1([FromBody] CanDoActionESignModel model)
    {
        return ZentaDex.Libs.SVSecurity.GetObjectCanDoAction(model.DocName, model.ObjectName, model.ProfileName);
    }
 
    [HttpPost("GetObjectCanDoAction2")]
    public string GetObjectCanDoAction2([FromBody] CanDoActionESignModel model)
    {
        string s = "";
        // Serialises the map as "profile,value" pairs joined by '|', lower-cased and trimmed, e.g.
        // {Operator: true, Guest: false} gives "operator,true|guest,false"; a null or empty map
        // gives "".
        Dictionary<string, bool> dic = ZentaDex.Libs.SVSecurity.GetObjectCanDoAction(model.DocName, model.ObjectName);
        if (dic != null)
        {
            foreach (var keyValue in dic)
            {
                s += keyValue.Key.ToLower().Trim() + "," + keyValue.Value.ToString().ToLower().Trim() + "|";
            }
        }
        return s.Length > 0 ? s.Remove(s.Length - 1) : s;
    }
        
    [HttpPost("SetObjectCanDoAction1")]
    public void SetObjectCanDoAction1([FromBody] CanDoActionESignModel model)
    {
        ZentaDex.Libs.SVSecurity.SetObjectCanDoAction(model.DocName, model.ObjectName, model.ProfileName, model.Permission);
    }

    [HttpPost("SetObjectCanDoAction2")]
    public void SetObjectCanDoAction2([FromBody] SetMultiCanDoActionESignModel model)
    {
        Dictionary<string, bool> ppdic = new Dictionary<string, bool>();
        // Parses the format produced by GetObjectCanDoAction2: the first comma field is the
        // profile, the last is parsed as bool, e.g. "Operator,true|Guest,x" gives {Operator:
        // true}. Entries whose last field is not a bool are skipped, and a repeated profile makes
        // Dictionary.Add throw.
        string[] profilesAndPermissions = model.ProfilesAndPermissions.Split("|", StringSplitOptions.None);
        for (int i = 0; i < profilesAndPermissions.Length; i++)
        {
            string s = profilesAndPermissions[i];
            if (bool.TryParse(s.Split(",", StringSplitOptions.None).Last(), out bool v))
            {
                ppdic.Add(s.Split(",", StringSplitOptions.None).First(), v);
            }
        }
        ZentaDex.Libs.SVSecurity.SetObjectCanDoAction(model.DocName, model.ObjectName, ppdic);
    }

    [HttpPost("GetObjectCanESign1")]
    public bool GetObjectCanESign1([FromBody] CanDoActionESignModel model)
    {
        bool ret = false;
        // The call runs on an STA thread; ret stays false unless SVSecurity returns true before
        // Join completes.
        Thread thr = new Thread(() =>
        {
            ret = ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjectName, model.ProfileName);
        });
        thr.SetApartmentState(ApartmentState.STA);
        thr.Start();
        thr.Join();
        return ret;
    }
        
    [HttpPost("GetObjectCanESign2")]
    public string GetObjectCanESign2([FromBody] CanDoActionESignModel model)
    {
        Dictionary<string, bool> dic = null;
        Thread thr = new Thread(() =>
        {
            // Filled on the STA thread; Join guarantees it is set, or still null, before
            // serialisation.
            dic = ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjectName);
        });
        thr.SetApartmentState(ApartmentState.STA);
        thr.Start();
        thr.Join();
        string s = "";
        if (dic != null)
        {
            foreach (var keyValue in dic)
            {
                // Uses the same "profile,value|..." format as GetObjectCanDoAction2.
                s += keyValue.Key.ToLower().Trim() + "," + keyValue.Value.ToString().ToLower().Trim() + "|";
            }
        }
        return s.Length > 0 ? s.Remove(s.Length - 1) : s;
    }
                
    [HttpPost("SetObjectCanESign1")]
    public void SetObjectCanESign1([FromBody] CanDoActionESignModel model)
    {
        // The write runs on an STA thread and the request waits for it through Join.
        Thread thr = new Thread(() =>
        {
            ZentaDex.Libs.SVSecurity.SetObjectCanESign(model.DocName, model.ObjectName, model.ProfileName, model.Permission);
        });
        thr.SetApartmentState(ApartmentState.STA);
        thr.Start();
        thr.Join();
    }

    [HttpPost("SetObjectCanESign2")]
    public void SetObjectCanESign2([FromBody] SetMultiCanDoActionESignModel model)
    {
        Dictionary<string, bool> ppdic = new Dictionary<string, bool>();
        // Same parsing rules as SetObjectCanDoAction2; only the SVSecurity call is moved onto an
        // STA thread.
        string[] profilesAndPermissions = model.ProfilesAndPermissions.Split("|", StringSplitOptions.None);
        for (int i = 0; i < profilesAndPermissions.Length; i++)
        {
            string s = profilesAndPermissions[i];
            if (bool.TryParse(s.Split(",", StringSplitOptions.None).Last(), out bool v))
            {
                ppdic.Add(s.Split(",", StringSplitOptions.None).First(), v);
            }
        }
        Thread thr = new Thread(() =>
        {
            ZentaDex.Libs.SVSecurity.SetObjectCanESign(model.DocName, model.ObjectName, ppdic);
        });
        thr.SetApartmentState(ApartmentState.STA);
        thr.Start();
        thr.Join();
    }
}
