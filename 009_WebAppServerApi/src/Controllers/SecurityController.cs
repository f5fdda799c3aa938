using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Models;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Security;
using Editors;
#if WINDOWS
using Graphics;
using Graphics.Objects;
#endif
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using Kernel.ProjectInfo;
using System.Text.Json;
using WebAppServerApi.Helpers;
using ConfigSuite.Internationalization;
using ServiceCommonTypes.Tags;
using Kernel.Logic;

namespace WebAppServerApi.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class SecurityController : ControllerBase
    {
        [HttpGet("CheckServer")]
        public bool CheckServer()
        {
            return true;
        }

        [HttpPost("CheckServer")]
        public bool CheckServer(PageGuidModel pageGuidModel)
        {
            var currentViewer = WebApiServer.getCurrentWebViewer(pageGuidModel.pageGuid);
            return currentViewer != null;
        }

        [HttpGet("canRegisterViewer")]
        public bool CanRegisterViewer()
        {
            return WebApiServer.CanAddNewViewer(Request);
        }

        [HttpPost("registerViewer")]
        public bool RegisterViewer([FromBody] GraphicsModel model)
        {
            var canRegisterViewer = WebApiServer.CanAddNewViewer(Request);
            if (!(canRegisterViewer))
            {
                string sessionId = WebApiServer.GetClientIp(Request);
                LicenseInfo.RemoveDisconnectedIpAtWeb(sessionId);
                return false;
            
            }
            
            WebApiServer.TryAddViewer(model.pageGuid, model.graphicName, model.screenPath);
            return true;
        }

        [HttpPost("browserAlive")]
        public void BrowserAliveOld()
        {
            var sessionId = WebApiServer.GetClientIp(Request);
            if (LicenseInfo.CheckDisconnectedIpAtWeb(sessionId))
            {
                LicenseInfo.AddViewerConnected(sessionId, true,"");
            }

            LicenseInfo.UpdateConnectedViewerPing(sessionId, true,"");
            return;
        }

        [HttpPost("IsBrowserAlive")]
        public void BrowserAlive([FromBody] object requestData)
        {
            string sessionId;

            if (requestData is JsonElement)
            {
                var data = (JsonElement)requestData;
                if(data.TryGetProperty("pageGuid", out var pageGuid)){
                    var currentWeViewer = WebApiServer.GetWebViewer(pageGuid.GetString(), false);
                    if (currentWeViewer != null)
                    {
                        if(data.TryGetProperty("docNameId", out var docNameId)){
                            currentWeViewer.IncrementCount(docNameId.GetString());
                        }
                        else{
                            currentWeViewer.IncrementCount();
                        }
                    }
                }
            }

            sessionId = WebApiServer.GetClientIp(Request);

            if (LicenseInfo.CheckDisconnectedIpAtWeb(sessionId))
            {
                LicenseInfo.AddViewerConnected(sessionId, true,"");
            }

            LicenseInfo.UpdateConnectedViewerPing(sessionId, true,"");
            return;
        }

        [HttpPost("canCloseGraphic")]
        public bool CanCloseGraphic([FromBody] GraphicsModel model)
        {
#if WINDOWS
            try
            {
                if (string.IsNullOrEmpty(model.graphicName))
                    return false;

                var currentViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
                if (currentViewer == null)
                    return true;

                if (currentViewer.CurrentUser == null)
                    return true;

                var document = new GEditor().CreateDocument(model.graphicName);
                if (document == null)
                    return true;

                bool retValue = PermissionHandler.CanCloseGraphics(document as IGraphicSecurity, currentViewer.CurrentUser.UserProfile);
                if (!retValue)
                {
                    string msg = string.Format(StringTable.Security_CantCloseGraphic, currentViewer.CurrentUser.Name, model.graphicName);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.Web, msg);
                }
                return retValue;
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.CheckSecurity, e.Message);
                return false;
            }
#else
            // Linux has no screen model (the .gra documents are the Windows graphics engine's).
            throw new NotImplementedException("This functionality has not been implemented on Linux yet. Please contact support for assistance.");
#endif
        }

        [HttpPost("canOpenGraphic")]
        public int CanOpenGraphic([FromBody] GraphicPageGuidModel model)
        {
#if WINDOWS
            try
            {
                var graphicName = model.graphicName;
                var sessionId = model.pageGuid;

                if (string.IsNullOrEmpty(graphicName))
                    return (int)CanOpenGraphicResponse.False;

                if (graphicName.Contains("*SV_SV*"))
                {
                    graphicName = graphicName.Replace("*SV_SV*", "/");
                }

                var currentViewer = WebApiServer.getCurrentWebViewer(sessionId);
                if (currentViewer == null) return (int)CanOpenGraphicResponse.Invalid;

                if (currentViewer.CurrentUser == null) return (int)CanOpenGraphicResponse.True;

                var graPath = Paths.FormPath(Paths.GraphicsPath, graphicName + ".gra").Replace(Path.DirectorySeparatorChar.ToString(), "/");
                var isTemplate = false;
                if (!System.IO.File.Exists(graPath))
                {
                    isTemplate = true;
                    graPath = Paths.FormPath(Paths.TemplatesPath, graphicName + ".tplt").Replace(Path.DirectorySeparatorChar.ToString(), "/");
                }

                if (!System.IO.File.Exists(graPath))
                    return (int)CanOpenGraphicResponse.True;

                IDocument document = OpenDoc(isTemplate, graPath);

                if (document == null)
                    return (int)CanOpenGraphicResponse.False;

                var retValue = PermissionHandler.CanOpenGraphics(document as IGraphicSecurity, currentViewer.CurrentUser.UserProfile);
                if (!retValue)
                {
                    string msg = string.Format(StringTable.Security_CantOpenGraphic, currentViewer.CurrentUser.Name, graphicName);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.Web, msg);
                }

                return retValue ? (int)CanOpenGraphicResponse.True : (int)CanOpenGraphicResponse.False;
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.CheckSecurity, e.Message);
            }

            return (int)CanOpenGraphicResponse.Invalid;
#else
            // Linux has no screen model (the .gra documents are the Windows graphics engine's).
            throw new NotImplementedException("This functionality has not been implemented on Linux yet. Please contact support for assistance.");
#endif
        }

#if WINDOWS
        private GDocument OpenDoc(bool isTemplate, string path)
        {
            IDocument doc = null;

            var t = new Thread(() =>
            {
                doc = new GDocument(isTemplate).Open(path);
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();

            return doc as GDocument;
        }
#endif

        [HttpPost("objectsIsEnabled")]
        public Dictionary<string, string[]> ObjectsIsEnabled([FromBody] GraphicPageGuidModel model)
        {
#if WINDOWS
            var graphicName = model.graphicName;
            var sessionId = model.pageGuid;

            if (string.IsNullOrEmpty(graphicName))
                return new Dictionary<string, string[]>();

            if (graphicName.Contains("*SV_SV*"))
            {
                graphicName = graphicName.Replace("*SV_SV*", "/");
            }

            var result = new Dictionary<string, string[]>();

            var disabledObjects = new List<string>();
            var enabledObjects = new List<string>();

            var graPath = Paths.FormPath(Paths.GraphicsPath, graphicName + "." + new GEditor().Extention).Replace("\\", "/");
            var tplPath = Paths.FormPath(Paths.TemplatesPath, graphicName + "." + new GEditor(true).Extention).Replace("\\", "/");

            var isTemplate = false;
            if (!System.IO.File.Exists(graPath))
                isTemplate = true;

            var graphDoc = OpenDoc(isTemplate, System.IO.File.Exists(graPath) ? graPath : tplPath);

            var currentViewer = WebApiServer.getCurrentWebViewer(sessionId);

            if ((graphDoc != null) && (currentViewer != null) && (currentViewer.CurrentUser != null))
            {
                foreach (var item in graphDoc.Items)
                {
                    if (item is GViewElement)
                        continue;

                    if (!PermissionHandler.CanEditDoAction(item, currentViewer.CurrentUser.UserProfile))
                    {
                        disabledObjects.Add(item.Name.Text);
                        continue;
                    }

                    var obj = item as AbstractGObject;
                    if (obj != null)
                    {
                        var hasExpression = obj.IsEnabled.LogicalExpr != null && obj.IsEnabled.LogicalExpr.HasTagExpression;

                        if (!hasExpression)
                        {
                            var retValue = obj.IsEnabled.ExpressionBool;

                            if (retValue)
                                enabledObjects.Add(item.Name.Text);
                            else
                                disabledObjects.Add(item.Name.Text);
                        }
                    }
                }
            }

            result["DisabledObjects"] = disabledObjects.ToArray();
            result["EnabledObjects"] = enabledObjects.ToArray();

            return result;
#else
            // Linux has no screen model (the .gra documents are the Windows graphics engine's).
            throw new NotImplementedException("This functionality has not been implemented on Linux yet. Please contact support for assistance.");
#endif
        }

        [HttpPost("getActivatedTime")]
        public string getActivatedTime([FromBody] PageGuidModel model)
        {
            var currentViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (currentViewer != null)
            {
                var activatedTime = currentViewer.ActivatedTime;

                return activatedTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture);
            }

            return "";
        }

        [HttpPost("getLoginBlockTime")]
        public int getLoginBlockTime([FromBody] PageGuidModel model)
        {
            var currentViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (currentViewer != null)
            {
                if (currentViewer.IsLoginBlocked)
                {
                    return currentViewer.LoginBlockSecondsLeft;
                }
            }

            return -1;
        }

        [HttpPost("setActivatedTime")]
        public void setActivatedTime([FromBody] GraphicsModel model)
        {
            try
            {
                var currentViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
                if (currentViewer != null)
                {
                    var customCulture = new CultureInfo("en-US", true);

                    DateTime date;
                    date = DateTime.ParseExact(model.newTime,
                                                ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, customCulture);

                    Console.WriteLine(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat);
                    Console.WriteLine(model.newTime);

                    currentViewer.ActivatedTime = date;
                }
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Web, e.Message);
            }
        }

        [HttpPost("getCurrentUser")]
        public string getCurrentUser([FromBody] PageGuidModel model)
        {
            var currentViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (currentViewer != null)
            {
                if (currentViewer.CurrentUser != null)
                {
                    return currentViewer.CurrentUser.Name;
                }
            }

            return "";
        }

        [HttpPost("getCurrentUser2")]
        public object getCurrentUser2([FromBody] PageGuidModel model)
        {
            var currentViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (currentViewer != null)
            {
                if (currentViewer.CurrentUser != null)
                {
                    var result = new {
                        CanCloseGraphics = currentViewer.CurrentUser.UserProfile.CanCloseGraphics,
                        CanSwitchTask = currentViewer.CurrentUser.UserProfile.CanSwitchTask
                    };

                    return result;
                }
            }

            return null;
        }

        [HttpPost("setCurrentUser")]
        public void setCurrentUser([FromBody] GraphicsModel model)
        {
            var currentViewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (currentViewer != null)
            {
                var newUser = SecurityHandler.TryGetUser(model.newUser);
                if (newUser != null)
                {
                    // Only a user already signed in on a page is carried over to this one.
                    lock (WebApiServer.IdToViewer)
                    {
                        if (WebApiServer.IdToViewer.Values.Any(viewer => viewer.CurrentUser != null && viewer.CurrentUser.Login == newUser.Login))
                        {
                            currentViewer.CurrentUser = newUser;
                        }
                    }
                }
            }
        }

        [HttpPost("GetSecurityInfo")]
        public string GetSecurityInfo([FromBody] SecurityInfoModel model)
        {
            var result = new CheckSecurityWeb();

            var sessionId = WebApiServer.GetClientIp(Request);

                //Verifica se IP foi desconectado
                if (LicenseInfo.CheckDisconnectedIpAtWeb(sessionId))
                {
                    LicenseInfo.AddViewerConnected(sessionId, true,"");
                }
                else
                {
                    var resultDesc = new CheckSecurityWeb();
                    resultDesc.IsDisconnected = true;
                    return JsonHelper.ConvertToJsonString(resultDesc);
                }

                result.CanOpenGraphic = CanOpenGraphic(new GraphicPageGuidModel
                {
                    graphicName = model.graphicName,
                    pageGuid = model.pageGuid
                });

                if (model.VerifyAll)
                {
                    result.CurrentUser = getCurrentUser(new PageGuidModel
                    {
                        pageGuid = model.pageGuid
                    });
                }

            result.IsDisconnected = false;
            result.CanLogoff = getCurrentUser(new PageGuidModel { pageGuid = model.pageGuid }) != ProjectSettingsHandler.InitialUser;
            result.ObjectsIsEnabled = ObjectsIsEnabled(new GraphicPageGuidModel()
            {
                graphicName = model.graphicName,
                pageGuid = model.pageGuid
            });

            result.ActivatedTime = getActivatedTime(new PageGuidModel()
            {
                pageGuid = model.pageGuid
            });
            
            //Check Project
            result.CheckProject = IsProjectValid(model.project, model.lastModified);

            return JsonHelper.ConvertToJsonString(result);
        }

        [HttpPost("checkProject")]
        public bool CheckProject([FromBody] ProjectModel model)
        {
            return IsProjectValid(model.project, model.lastModified);
        }

        private bool IsProjectValid(string project, string lastModified)
        {
            try
            {
                var decryptString = new Crypt().Decrypt(project);
                string[] tokens = decryptString.Split('&');

                if (tokens.Length > 1)
                {
                    string guid = tokens[0];
                    if(guid.Equals(ProjectSettingsHandler.Guid))
                    {
                            return true;
                    }
                }
            }
            catch (Exception)
            {
                
            }

            return false;
        }

        [HttpPost("isSecurityEnabled")]
        public bool IsSecurityEnabled()
        {
            string retValue = PermissionConfig._crypt.Decrypt(ProjectSettingsHandler.SecurityOff.ToString());
            return (retValue == "False");
        }

        public enum CanOpenGraphicResponse
        {
            Invalid = -1,
            False,
            True,
        }
    }
}
