/*
 * Exposes security operations as POST endpoints: user management, login, per-page session queries,
 * logoff, profile and password changes, audit entries, and e-sign or action permissions per
 * document object. Most endpoints pass their arguments to static SVSecurity calls. Endpoints that
 * take a page GUID first look up that page's WebViewer, which holds per-page state: the current
 * user, the activated time, a failed-login counter and a login block. Every login route ends in
 * SVSecurity or in Login2, and only Login2 writes that viewer state; the session queries read it
 * and fall back to SVSecurity when no viewer or user is found. Several e-sign calls run on a new
 * STA thread that is joined at once, so the request waits for the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Kernel.Messages;
using System.Threading;
using WebAppServerApi.Models;
using Kernel.Security;
using Kernel.AppClient;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using ConfigSuite.Security;

namespace WebAppServerApi.Controllers
{
  /// <summary>
  /// "[controller]" resolves to "SVSecurity" because ASP.NET Core drops the Controller suffix, and
  /// each action's route is appended to it, for example POST SVSecurity/login2.
  /// </summary>
  [Route("[controller]")]
  [ApiController]
  public class SVSecurityController : ControllerBase
  {
    #region User methods
    [HttpPost("addUser")]
    public bool AddUser([FromBody] UserModel model)
    {
      // The boolean result comes straight from SVSecurity; no viewer or session state is read or
      // changed here.
      return ZentaDex.Libs.SVSecurity.AddUser(model.sName, model.sLogin, model.sPassword, model.sProfile);
    }

    [HttpPost("removeUser")]
    public bool RemoveUser([FromBody] UserModel model)
    {
      // Only sName identifies the user to remove; the other UserModel fields are ignored.
      return ZentaDex.Libs.SVSecurity.RemoveUser(model.sName);
    }

    [HttpPost("login")]
    public int Login()
    {
      // Returns SVSecurity's integer code unchanged and, unlike Login2, does not touch any page's
      // WebViewer.
      return ZentaDex.Libs.SVSecurity.Login();
    }

    [HttpPost("login1")]
    public int Login1([FromBody] LoginModel model)
    {
      // Passes only the user name and returns SVSecurity's code without updating per-page state.
      return ZentaDex.Libs.SVSecurity.Login(model.sUser);
    }

    [HttpPost("login2")]
    public int Login2([FromBody] LoginModel model)
    {
      // Returns 1 for a missing page GUID, a missing user or an unknown viewer, -1 while the page
      // is blocked, and otherwise the LoginError as an int.
      if (string.IsNullOrEmpty(model.PageGuid)) return 1;

      if (string.IsNullOrEmpty(model.sUser)) return 1;

      WebAppServerApi.Classes.WebViewer webViewer = WebApiServer.getCurrentWebViewer(model.PageGuid);   // get webviewer
      if (webViewer == null) return 1;

      // The block is checked before credentials are tried, so a blocked page neither validates a
      // password nor adds to its attempt count.
      if (webViewer.IsLoginBlocked)                                          // if login is already blocked
        return -1;

      LoginError eLoginError = SecurityHandler.Login(model.sUser, model.sPassword, model.DomainUser, model.DomainPassword, false);

      if (eLoginError == LoginError.NoError)
      {
        // The User object is fetched separately after the credentials are accepted; if that lookup
        // fails the result is 1 and the failed-attempt counter is left as it was.
        ConfigSuite.Security.User user = SecurityHandler.TryGetUser(
          model.sUser, null, null, true);                                    // try to retrieve user
        if (user == null) return 1;

        // ActivatedTime set here is what GetActiveTime and GetActivatedTime later read; Logoff
        // resets it to DateTime.MinValue.
        webViewer.ResetLoginAttempts();                                      // reset failed login attempts counter
        webViewer.CurrentUser = user;                                        // set webviewer current user
        webViewer.ActivatedTime = DateTime.Now;                              // set webviewer last active time
      }
      else if (eLoginError != LoginError.BadRequestData)
      {
        // BadRequestData does not count toward blocking; every other error adds one attempt, and
        // the request that crosses the limit returns -1 instead of its error code.
        webViewer.IncrementLoginAttempts();                                  // increment failed login attempts
        if (webViewer.ShouldBlockLogin)                                      // if login should be blocked
        {
          webViewer.BlockLogin();                                            // block webviewer login
          return -1;
        }
      }

      // Success returns the int value of LoginError.NoError; a failure that does not block returns
      // the error's own value.
      return (int)eLoginError;
    }

    [HttpPost("login3")]
    public int Login3([FromBody] LoginModel model)
    {
      string newUser = model.sUser;
      if (!model.bIsDomainUser)
        newUser = model.sUser;
      else
      {
        if (!model.sUser.Contains('@'))
          newUser = model.sUser + "@" + ProjectSettingsHandler.UsersDomain;
        // The body model is changed in place so that Login2 receives the completed name.
        model.sUser = newUser;
      }

      return Login2(model);
    }

    [HttpPost("login4")]
    public int Login4([FromBody] LoginModel model)
    {
      // Same behaviour as login3 under another route.
      return Login3(model);
    }

    [HttpPost("Login5")]
    public int Login5([FromBody] LoginModel model)
    {
      // Same behaviour as login2; ASP.NET Core route matching ignores case, so the capital L makes
      // no difference to callers.
      return Login2(model);
    }

    [HttpPost("getCurrentProfile")]
    public string GetCurrentProfile([FromBody] PageGuidModel model)
    {
      // The page's logged-in user takes priority; with no viewer or no user, the profile reported
      // by SVSecurity is returned.
      var webViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
      if (webViewer != null)
      {
        if (webViewer.CurrentUser != null)
          return webViewer.CurrentUser.UserProfile.Name;
      }
      return ZentaDex.Libs.SVSecurity.GetCurrentProfile();
    }

    [HttpPost("getUserProfile")]
    public string GetUserProfile([FromBody] UserModel model)
    {
      // The profile is looked up by sName, not by sLogin.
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
      // Returns 1 when the body or sUser is missing, and otherwise SVSecurity's code.
      if (model != null && !string.IsNullOrEmpty(model.sUser))
        return ZentaDex.Libs.SVSecurity.SetInitialUser(model.sUser);
      return 1;
    }


    [HttpPost("getUserProfileFromLogin")]
    public string GetUserProfileFromLogin([FromBody] UserModel model)
    {
      // The user list comes from ServiceClientHelper while ViewerTagManager is running, and
      // otherwise from the current project settings.
      var users = new List<ConfigSuite.Security.User>();
      if (Kernel.Tag.ViewerTagManager.IsRunning)
        users = ServiceClientHelper.GetAllUsers();
      else
        users = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();

      // Logins are compared with string.Equals, which is ordinal and case-sensitive; the first
      // match wins and "" is returned when no login matches.
      foreach (ConfigSuite.Security.User user in users)
        if (user.Login.Equals(model.sLogin))
          return user.UserProfile.GetDependentProfileName();

      return "";
    }

    [HttpPost("getActivatedTime")]
    public string GetActivatedTime([FromBody] PageGuidModel model)
    {
      if (model != null)
      {
        var webViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
        if (webViewer != null)
        {
          // Formatted with the server's current culture; after Logoff the value is
          // DateTime.MinValue and is still formatted rather than returned as "".
          DateTime activatedTime = webViewer.ActivatedTime;
          return activatedTime.ToString();
        }
      }
      return "";
    }

    [HttpPost("getLoginBlockTime")]
    public int getLoginBlockTime([FromBody] PageGuidModel model)
    {
      if (model != null)
      {
        var webViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
        if (webViewer != null && webViewer.IsLoginBlocked)
        {
          // Seconds remaining are returned only while the page is blocked; -1 means no body, no
          // viewer or no block.
          return webViewer.LoginBlockSecondsLeft;
        }
      }
      return -1;
    }

    [HttpPost("getActiveTime")]
    public int GetActiveTime([FromBody] PageGuidModel model)
    {
      if (model != null)
      {
        var webViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
        if (webViewer != null)
        {
          // DateTime.MinValue marks a page with no active login; it is set by Logoff.
          if (webViewer.ActivatedTime == DateTime.MinValue)
            return 0;
          // Despite the variable's name, whole seconds are returned, with the fraction truncated;
          // a login at 10:00:00 checked at 10:05:30 gives 330.
          var minuteInterval = DateTime.Now - webViewer.ActivatedTime;
          return (int)minuteInterval.TotalSeconds;
        }
      }
      return 0;
    }

    [HttpPost("currentUser")]
    public string CurrentUser([FromBody] PageGuidModel model)
    {
      if (model != null)
      {
        var webViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
        if (webViewer != null)
        {
          if (webViewer.CurrentUser != null)
            return webViewer.CurrentUser.Login;
        }
      }
      // This endpoint returns the Login, while currentUserName returns the display Name; both fall
      // back to SVSecurity when the page has no user.
      return ZentaDex.Libs.SVSecurity.CurrentUser();
    }

    [HttpPost("currentUserName")]
    public string CurrentUserName([FromBody] PageGuidModel model)
    {
      if (model != null)
      {
        var webViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
        if (webViewer != null)
        {
          if (webViewer.CurrentUser != null)
            return webViewer.CurrentUser.Name;
        }
      }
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
      
      // These list endpoints read from SVSecurity and ignore per-page state.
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
    #endregion

    #region COntext stuffs
    [HttpPost("logoff")]
    public void Logoff([FromBody] PageGuidModel model)
    {
      // userName stays empty when nothing is logged in, so the log and audit entries then carry an
      // empty name.
      string userName = string.Empty;
      var webViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
      if (webViewer != null)
      {
        if (webViewer.CurrentUser != null)
        {
          userName = webViewer.CurrentUser.Name;
        }
        // The viewer gets SecurityHandler.DefaultUser rather than null, so later currentUser calls
        // return the default user's values instead of falling back to SVSecurity.
        webViewer.CurrentUser = SecurityHandler.DefaultUser;
        webViewer.ActivatedTime = DateTime.MinValue;
        // The log line and audit entry are written only when the viewer exists; an unknown page
        // GUID does nothing.
        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Security, String.Format(StringTable.SecurityHandler_LogoffLog, userName));
        if (ProjectSettingsHandler.AuditEnabled)
        {
          Kernel.Helpers.AuditHelper.AuditLog(userName, "Logoff", "logoff", string.Empty);
        }
      }
    }
    #endregion

    #region Change User Methods
    [HttpPost("ChangeUserProfile")]
    public bool ChangeUserProfile([FromBody] ChangeUserProfileModel model)
    {
      // With no viewer, false is returned before SVSecurity is asked to change anything.
      var webViewer = WebApiServer.getCurrentWebViewer(model.PageGuid);
      if (webViewer == null)
        return false;

      bool bRet = ZentaDex.Libs.SVSecurity.ChangeUserProfile(model.UserName, model.ProfileName);
      if (bRet)
      {
        if(webViewer.CurrentUser != null)
        {
          if (webViewer.CurrentUser.Name == model.UserName)
          {
            // The cached user on this page gets the new profile from project settings; if no
            // profile has that name, false is returned even though SVSecurity already reported
            // success.
            var profile = ConfigSuite.ProjectSettings.ProjectSettingsHandler.UserProfiles.FirstOrDefault(p => p.Name == model.ProfileName);
            if (profile == null)
              return false;
            webViewer.CurrentUser.UserProfile = profile;
          }
        }
      }
      return bRet;
    }



    [HttpPost("ChangeUserPassword")]
    public bool ChangeUserPassword([FromBody] LoginModel model)
    {
      var webViewer = WebApiServer.getCurrentWebViewer(model.PageGuid);
      if (webViewer == null)
        return false;

      bool ret = false;

      string userName = model.sUser;
      // sUser may be a login; if a configured user has that Login, the user's Name is used, and
      // otherwise sUser itself is treated as the name.
      var user = ConfigSuite.ProjectSettings.ProjectSettingsHandler.Users.FirstOrDefault(user => user.Login == userName);
      if (user != null)
        userName = user.Name;

      // With an old password, the domain variant is used only when both domain fields are present.
      // Without one, the change is allowed only for the page's own logged-in user; in any other
      // case ret stays false.
      if (model.OldPassword != null)
      {
        if (model.DomainUser != null && model.DomainPassword != null)
        {
          ret = ZentaDex.Libs.SVSecurity.ChangeUserPassword(userName, model.OldPassword, model.sPassword, model.DomainUser, model.DomainPassword);
        }
        else
        {
          ret = ZentaDex.Libs.SVSecurity.ChangeUserPassword(userName, model.OldPassword, model.sPassword);
        }
      }
      else if (webViewer.CurrentUser != null && webViewer.CurrentUser.Name == userName) {
        ret = ZentaDex.Libs.SVSecurity.ChangeUserPassword(userName, model.sPassword);
      }

      if (ret)
      {
        if (webViewer.CurrentUser != null)
        {
          if (webViewer.CurrentUser.Name == userName)
          {
            // Keeps the page's cached User in step with the new password after SVSecurity accepts
            // the change.
            webViewer.CurrentUser.EncodePassword(model.sPassword);
          }
        }
      }

      return ret;
    }
    #endregion

    #region Audit Methods
    [HttpPost("AuditLog")]
    public bool AuditLog([FromBody] AuditLogModel model)
    {
      // The audit entry is attributed to the page's logged-in Login, not to a name from the body;
      // false without a viewer or a user.
      var webViewer = WebApiServer.getCurrentWebViewer(model.PageGuid);
      if (webViewer != null && webViewer.CurrentUser != null)
      {
        string userName = webViewer.CurrentUser.Login;
        return AuditHelper.AuditLog(userName, model.Message, model.Action, model.Comment);
      }
      return false;
    }
    #endregion

    #region e-sing actions methods
    [HttpPost("EsignObject")]
    public bool EsignObject([FromBody] ShowEsignWindowModel model)
    {
      // message stays "" and eObject stays null unless Params holds exactly two comma-separated
      // parts; for example "Doc1, Valve3" gives "Doc1" and "Valve3" after trimming.
      string message = "";
      IObjectSecurity eObject = null;

      if (!string.IsNullOrEmpty(model.Params))
      {
        string[] param = model.Params != null ? model.Params.Split(",", StringSplitOptions.None) : new string[] { };

        if (param.Length == 2)
        {
          // The lookup runs on a new STA thread, and Join blocks the request until it ends, so
          // message and eObject are set before they are read below.
          Thread t = new Thread(() =>
          {
            eObject = Graphics.Helpers.EsignHelper.GetEsignObject(param[0].Trim(), param[1].Trim(),"E-sign");
            if(eObject != null)
              message = eObject.GetAuditMessage();
          });
          t.SetApartmentState(ApartmentState.STA);
          t.Start();
          t.Join();
        }
      }

      // The CanESign flag in the body is checked before any credential; a refusal is still audited
      // under the user name from the body.
      if (!model.CanESign)
      {
        if (ProjectSettingsHandler.AuditEnabled)
        {
          AuditHelper.AuditLog(model.User, message, "e-sign failed", model.Comment);
        }
        return false;
      }

      var users = new List<ConfigSuite.Security.User>();
      if (Kernel.Tag.ViewerTagManager.IsRunning)
        users = ServiceClientHelper.GetAllUsers();
      else
        users = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();

      // The first user whose Login matches decides the result. Success needs a correct password
      // and CanEsign permission for that user's profile, and each outcome is audited when auditing
      // is enabled.
      foreach (var user in users)
      {
        if (user.Login.Equals(model.User))
        {
          if (user.IsPasswordCorrect(model.Password) && PermissionHandler.CanEsign(eObject, user.UserProfile))
          {
            if (ProjectSettingsHandler.AuditEnabled)
            {
              AuditHelper.AuditLog(user.Login, message, "e-sign", model.Comment);
            }
            return true;
          }
          else
          {
            if (ProjectSettingsHandler.AuditEnabled)
            {
              AuditHelper.AuditLog(user.Login, message, "e-sign failed", model.Comment);
            }
            return false;
          }


        }
      }
      // No matching login is audited as a failure with the name from the body.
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

      var users = new List<ConfigSuite.Security.User>();
      if (Kernel.Tag.ViewerTagManager.IsRunning)
        users = ServiceClientHelper.GetAllUsers();
      else
        users = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();

      foreach (var user in users)
      {
        if (user.Login.Equals(model.User))
        {
          // When security is off, canESign starts true and the short-circuiting || skips the
          // permission lookup; a correct password is still required. Nothing is audited here.
          bool canESign = PermissionHandler.IsSecurityOff();
          Thread t = new Thread(() => canESign = canESign || ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjName, user.UserProfile.Name));
          t.SetApartmentState(ApartmentState.STA);
          t.Start();
          t.Join();
          if (user.IsPasswordCorrect(model.Password) && canESign)
          {
            return true;
          }
          else
          {
            return false;
          }
        }
      }
      return false;
    }

    [HttpPost("ValidateEsign1")]
    public bool ValidateEsign1([FromBody] ValidateEsignModel model)
    {
      if (!model.CanESign)
      {
        return false;
      }

      var users = new List<ConfigSuite.Security.User>();
      if (Kernel.Tag.ViewerTagManager.IsRunning)
        users = ServiceClientHelper.GetAllUsers();
      else
        users = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Users.ToList();

      foreach (var user in users)
      {
        if (user.Login.Equals(model.User))
        {
          // Same check as ValidateEsign under a second route.
          bool canESign = PermissionHandler.IsSecurityOff();
          Thread t = new Thread(() => canESign = canESign || ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjName, user.UserProfile.Name));
          t.SetApartmentState(ApartmentState.STA);
          t.Start();
          t.Join();
          if (user.IsPasswordCorrect(model.Password) && canESign)
          {
            return true;
          }
          else
          {
            return false;
          }
        }
      }
      return false;
    }

    [HttpPost("GetObjectCanDoAction1")]
    public bool GetObjectCanDoAction1([FromBody] CanDoActionESignModel model)
    {
      // Returns the action permission for one profile on one document object.
      return ZentaDex.Libs.SVSecurity.GetObjectCanDoAction(model.DocName, model.ObjectName, model.ProfileName);
    }

    [HttpPost("GetObjectCanDoAction2")]
    public string GetObjectCanDoAction2([FromBody] CanDoActionESignModel model)
    {
      // The map is sent as lowercased, trimmed "profile,bool" pairs joined by '|'; for example
      // {Admin: true, Guest: false} becomes "admin,true|guest,false".
      var dic = ZentaDex.Libs.SVSecurity.GetObjectCanDoAction(model.DocName, model.ObjectName);
      var profilesAndPermissions = "";
      foreach(var d in dic)
      {
        profilesAndPermissions = profilesAndPermissions + d.Key.ToLower().Trim() + "," + d.Value.ToString().ToLower().Trim() + "|";
      }
      // An empty map yields ""; otherwise the trailing '|' is removed.
      if (profilesAndPermissions.Length == 0)
        return profilesAndPermissions;
      return profilesAndPermissions.Remove(profilesAndPermissions.Length - 1);
    }

    [HttpPost("SetObjectCanDoAction1")]
    public void SetObjectCanDoAction1([FromBody] CanDoActionESignModel model)
    {
      ZentaDex.Libs.SVSecurity.SetObjectCanDoAction(model.DocName, model.ObjectName, model.ProfileName, model.Permission);
    }

    [HttpPost("SetObjectCanDoAction2")]
    public void SetObjectCanDoAction2([FromBody] SetMultiCanDoActionESignModel model)
    {
      var dic = new Dictionary<string, bool>();

      // Reads the format produced by GetObjectCanDoAction2: entries are split on '|', the last
      // comma part must parse with bool.TryParse (case-insensitive), and the first part is the
      // key; "admin,true|guest,x" gives {admin: true}.
      var profilesAndPermissions = model.ProfilesAndPermissions.Split("|", StringSplitOptions.None);
      for(var i = 0;i < profilesAndPermissions.Length;i++)
      {
        var profileAndPermission = profilesAndPermissions[i];
        if(!bool.TryParse(profileAndPermission.Split(",", StringSplitOptions.None).Last(), out var permission))
          continue;
        // Keys are not trimmed or lowercased, and Dictionary.Add throws when a profile name
        // appears twice.
        dic.Add(profileAndPermission.Split(",", StringSplitOptions.None).First(),permission);
      }

      ZentaDex.Libs.SVSecurity.SetObjectCanDoAction(model.DocName, model.ObjectName, dic);
    }

    [HttpPost("GetObjectCanESign1")]
    public bool GetObjectCanESign1([FromBody] CanDoActionESignModel model)
    {
      bool ret = false;

      // ret is written on the STA thread and read only after Join returns.
      Thread t = new Thread(() =>
      {
        ret = ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjectName, model.ProfileName);
      });
      t.SetApartmentState(ApartmentState.STA);
      t.Start();
      t.Join();

      return ret;
    }

    [HttpPost("GetObjectCanESign2")]
    public string GetObjectCanESign2([FromBody] CanDoActionESignModel model)
    {
      Dictionary<string, bool> dic = null;

      Thread t = new Thread(() =>
      {
        dic = ZentaDex.Libs.SVSecurity.GetObjectCanESign(model.DocName, model.ObjectName);
      });
      t.SetApartmentState(ApartmentState.STA);
      t.Start();
      t.Join();

      var profilesAndPermissions = "";
      // A null result is treated as an empty map, so the endpoint returns "".
      if (dic != null)
        foreach (var d in dic)
        {
          profilesAndPermissions = profilesAndPermissions + d.Key.ToLower().Trim() + "," + d.Value.ToString().ToLower().Trim() + "|";
        }
      if (profilesAndPermissions.Length == 0)
        return profilesAndPermissions;
      return profilesAndPermissions.Remove(profilesAndPermissions.Length - 1);
    }

    [HttpPost("SetObjectCanESign1")]
    public void SetObjectCanESign1([FromBody] CanDoActionESignModel model)
    {
      // The write runs on its own STA thread, and the request waits for it through Join.
      Thread t = new Thread(() =>
      {
        ZentaDex.Libs.SVSecurity.SetObjectCanESign(model.DocName, model.ObjectName, model.ProfileName, model.Permission);
      });
      t.SetApartmentState(ApartmentState.STA);
      t.Start();
      t.Join();
    }

    [HttpPost("SetObjectCanESign2")]
    public void SetObjectCanESign2([FromBody] SetMultiCanDoActionESignModel model)
    {
      // Same parsing as SetObjectCanDoAction2; the map is built on the request thread before the
      // STA thread runs.
      var ppdic = new Dictionary<string, bool>();

      var ppAndPermissions = model.ProfilesAndPermissions.Split("|", StringSplitOptions.None);
      for (var i = 0; i < ppAndPermissions.Length; i++)
      {
        var profileAndPermission = ppAndPermissions[i];
        if (!bool.TryParse(profileAndPermission.Split(",", StringSplitOptions.None).Last(), out var permission))
          continue;
        ppdic.Add(profileAndPermission.Split(",", StringSplitOptions.None).First(), permission);
      }

      Thread t = new Thread(() =>
      {
        ZentaDex.Libs.SVSecurity.SetObjectCanESign(model.DocName, model.ObjectName, ppdic);
      });
      t.SetApartmentState(ApartmentState.STA);
      t.Start();
      t.Join();
    }

    #endregion
  }

}
