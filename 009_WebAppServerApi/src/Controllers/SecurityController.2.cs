/*
 * Exposes HTTP endpoints that a browser page calls to learn about its own viewer session and what
 * its signed-in user may do. Each request carries a page GUID, which is used to look up the
 * WebViewer for that page in the WebApiServer registry; that viewer holds the current user, the
 * activated time and the login block state. Graphic checks build the file path from the graphic
 * name, open the document, and ask PermissionHandler about it using the viewer user's profile.
 * GetSecurityInfo bundles several of these checks into one JSON reply, and the heartbeat endpoints
 * record the client IP in the license's connected-viewer list.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using Editors;
using Graphics;
using Graphics.Objects;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Security;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using WebApiServer;
using WebAppServerApi.Classes;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class SecurityController : ControllerBase
    {
        /// <summary>
        /// Liveness probe that needs no session; it returns true whenever the server is reachable.
        /// </summary>
        [HttpGet("CheckServer")]
        public bool CheckServer()
        {
            return true;
        }

        /// <summary>
        /// Returns true only when the page GUID still maps to a registered viewer, so the page can
        /// detect that its session is gone.
        /// </summary>
        [HttpPost("CheckServer")]
        public bool CheckServer(PageGuidModel pageGuidModel)
        {
            WebViewer? webViewer = null;
            webViewer = WebApiServer.WebApiServer.getCurrentWebViewer(pageGuidModel.pageGuid);
            return webViewer != null;
        }

        [HttpGet("canRegisterViewer")]
        public bool CanRegisterViewer()
        {
            return WebApiServer.WebApiServer.CanAddNewViewer(Request);
        }

        /// <summary>
        /// The capacity check is repeated here rather than relying on an earlier canRegisterViewer
        /// call. Once it passes, true is returned whatever TryAddViewer does.
        /// </summary>
        [HttpPost("registerViewer")]
        public bool RegisterViewer([FromBody] GraphicsModel model)
        {
            bool flag = WebApiServer.WebApiServer.CanAddNewViewer(Request);
            if (flag)
            {
                WebApiServer.WebApiServer.TryAddViewer(model.pageGuid, model.graphicName, model.screenPath);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Heartbeat without a body: registers the client IP as a connected viewer, then refreshes
        /// its ping time.
        /// </summary>
        [HttpPost("browserAlive")]
        public void BrowserAliveOld()
        {
            var clientIp = WebApiServer.WebApiServer.GetClientIp(Request);
            var licenseInfo = Kernel.ProjectInfo.LicenseInfo;
            licenseInfo.addViewerConnected(clientIp);

            // Atualizar carimbo de tempo para indicar que o cliente está vivo
            licenseInfo.updateConnectedViewerPing(clientIp);
        }


        /// <summary>
        /// Heartbeat that also keeps per-page document counters. A body that is not a JsonElement
        /// only refreshes the IP ping.
        /// </summary>
        [HttpPost("IsBrowserAlive")]
        public void BrowserAlive([FromBody] object requestData)
        {
            var clientIp = WebApiServer.WebApiServer.GetClientIp(Request);
            Kernel.ProjectInfo.LicenseInfo.addViewerConnected(clientIp);

            // Atualizar carimbo de tempo para indicar que o cliente está vivo
            Kernel.ProjectInfo.LicenseInfo.updateConnectedViewerPing(clientIp);

            // Atualizando o timestamp de contagem de documentos abertos
            if (requestData is JsonElement docPageGuid)
            {
                // Without pageGuid there is no viewer to update, so only the IP ping above takes
                // effect.
                if (!docPageGuid.TryGetProperty("pageGuid", out var pageGuid))
                    return;

                // With docNameId the count for that one document is raised; otherwise the
                // viewer-wide count is raised. A pageGuid with no viewer is ignored through the
                // null-conditional calls.
                if (docPageGuid.TryGetProperty("docNameId", out var docNameId))
                {
                    var webViewer = WebApiServer.WebApiServer.GetWebViewer(pageGuid.GetString());

                    webViewer?.IncrementCount(docNameId.GetString());
                    return;
                }

                var viewer = WebApiServer.WebApiServer.GetWebViewer(pageGuid.GetString());
                viewer?.IncrementCount();
            }
        }

        /// <summary>
        /// Returns false for an empty name, a null document or any exception, and true when the
        /// page has no viewer or no signed-in user. Otherwise the graphic's close permission for
        /// the user's profile decides.
        /// </summary>
        [HttpPost("canCloseGraphic")]
        public bool CanCloseGraphic([FromBody] GraphicsModel model)
        {
            try
            {
                string path;
                if (!string.IsNullOrEmpty(model.graphicName))
                    path = Paths.FormPath(Paths.GraphicsPath, model.graphicName);
                else
                    return false;
                GEditor gEditor = new GEditor();
                AbstractEditor abstractEditor = (AbstractEditor)gEditor;
                IDocument document = abstractEditor.CreateDocument(model.graphicName);
                WebViewer webViewer = WebApiServer.WebApiServer.getCurrentWebViewer(model.pageGuid);

                if (webViewer == null)
                    return true;

                if (webViewer.CurrentUser == null)
                    return true;

                bool flag = false;
                if (document != null)
                    flag = PermissionHandler.CanCloseGraphics((object)document as IGraphicSecurity, webViewer.CurrentUser.UserProfile);

                // A refusal is logged as a warning naming the user and the graphic; the caller
                // gets only false.
                if (!flag)
                {
                    var msg = string.Format(StringTable.Security_CantCloseGraphic, webViewer.CurrentUser.Name, model.graphicName);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Net, msg);
                }

                return flag;
            }
            catch (Exception exc)
            {
                // Any failure while creating the document or checking permission is logged as an
                // error and ends in false.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Unknown, exc.Message);
            }

            return false;
        }


        /// <summary>
        /// Returns a CanOpenGraphicResponse value as int. An empty name gives False, a missing
        /// viewer, user or file gives Invalid, and a refused permission gives False.
        /// </summary>
        [HttpPost("canOpenGraphic")]
        public int CanOpenGraphic([FromBody] GraphicPageGuidModel model)
        {
            string pageGuid = model.pageGuid;
            int canOpenGraphicResponse;

            try
            {
                string str1 = model.graphicName;

                WebViewer viewer;
                bool canOpenGraphic = false;
                string message;
                bool flag;

                if (!string.IsNullOrEmpty(str1))
                {
                    // Each "*SV_SV*" token in the name becomes "/", so "A*SV_SV*B" is looked up as
                    // "A/B".
                    if (str1.Contains("*SV_SV*"))
                        str1 = str1.Replace("*SV_SV*", "/");

                    viewer = WebApiServer.WebApiServer.getCurrentWebViewer(pageGuid);
                    if (viewer == null)
                    {
                        return (int)CanOpenGraphicResponse.Invalid;
                    }

                    if (viewer.CurrentUser == null)
                    {
                        return (int)CanOpenGraphicResponse.Invalid;
                    }


                    // Both candidates use "/" separators: for "A/B", one path ends in GraphicsPath
                    // "A/B.gra" and the other in TemplatesPath "A/B.tplt".
                    string graphicPath = Paths.FormPath(Paths.GraphicsPath, str1 + ".gra").Replace(Path.DirectorySeparatorChar.ToString(), "/");
                    string templatePath = Paths.FormPath(Paths.TemplatesPath, str1 + ".tplt").Replace(Path.DirectorySeparatorChar.ToString(), "/");

                    bool isGraphic = System.IO.File.Exists(graphicPath);
                    // When both files exist the .gra graphic wins; the template is used only when
                    // no graphic file is found.
                    string validPath = isGraphic ? graphicPath : templatePath;

                    // Reduces to "graphic exists or template exists". If neither exists the result
                    // is Invalid.
                    flag = isGraphic && System.IO.File.Exists(graphicPath) || System.IO.File.Exists(templatePath);

                    if (flag)
                    {
                        GDocument gdoc1 = CreateDocument(!isGraphic, validPath);
                        if (gdoc1 != null)
                            canOpenGraphic = PermissionHandler.CanOpenGraphics((object)gdoc1 as IGraphicSecurity, viewer.CurrentUser.UserProfile);
                    }
                    else
                        return canOpenGraphicResponse = (int)CanOpenGraphicResponse.Invalid;
                }
                else
                    return canOpenGraphicResponse = (int)CanOpenGraphicResponse.False;

                // viewer is always assigned by here, because the empty-name and missing-viewer
                // branches have already returned.
                if (!canOpenGraphic)
                {
                    message = string.Format(StringTable.Security_CantOpenGraphic, viewer.CurrentUser.Name, str1);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Net, message);
                    return canOpenGraphicResponse = (int)CanOpenGraphicResponse.False;
                }


                canOpenGraphicResponse = (int)CanOpenGraphicResponse.True;

            }
            catch (Exception ex)
            {
                // An exception from opening the document or checking permission is reported as
                // Invalid, not False.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Web, ex.Message);
                return canOpenGraphicResponse = (int)CanOpenGraphicResponse.Invalid;
            }
            return canOpenGraphicResponse;
        }

        /// <summary>
        /// Values sent to the client as ints: -1 invalid request or state, 0 denied, 1 allowed.
        /// </summary>
        public enum CanOpenGraphicResponse { Invalid = -1, False = 0, True = 1 }

        /// <summary>
        /// Opens the document on a separate thread set to single-threaded apartment and blocks
        /// until it finishes. An exception thrown inside is captured and rethrown on the calling
        /// thread. Returns null if Open yields something that is not a GDocument.
        /// </summary>
        private GDocument CreateDocument(bool isTemplate, string path)
        {
            IDocument doc = null;
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    doc = (IDocument)new GDocument(isTemplate).Open(path);
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw error;
            return doc as GDocument;
        }

        [HttpPost("objectsIsEnabled")]
        public Dictionary<string, string[]> ObjectsIsEnabled([FromBody] GraphicPageGuidModel model)
        {
            string str1 = model.graphicName;
            string pageGuid = model.pageGuid;

            if (string.IsNullOrEmpty(str1))
                return new Dictionary<string, string[]>();
            if (str1.Contains("*SV_SV*"))
                str1 = str1.Replace("*SV_SV*", "/");

            Dictionary<string, string[]> dictionary = new Dictionary<string, string[]>();
            List<string> stringList1 = new List<string>();
            List<string> stringList2 = new List<string>();
            GEditor gEditor = new GEditor();
            GEditor gEditor2 = new GEditor(isTemplate: true);
            var wPath = Paths.FormPath(Paths.GraphicsPath, str1 + "." + ((AbstractEditor)gEditor).Extention).Replace("\\", "/");
            var tPath = Paths.FormPath(Paths.TemplatesPath, str1 + "." + ((AbstractEditor)gEditor2).Extention).Replace("\\", "/");
            // Uses the graphic file when it exists and the template path otherwise; isTemplate is
            // set to match.
            GDocument gdoc = this.CreateDocument(!System.IO.File.Exists(wPath), System.IO.File.Exists(wPath) ? wPath : tPath);
            WebViewer currentWebViewer = WebApiServer.WebApiServer.getCurrentWebViewer(pageGuid);

            // With no document, viewer or user, both lists stay empty but both keys are still
            // returned.
            if (gdoc != null && currentWebViewer != null && currentWebViewer.CurrentUser != null)
            {
                foreach (IGraphicObject gobj1 in gdoc.Items)
                {
                    // GViewElement items are left out of both lists.
                    if (!(gobj1 is GViewElement))
                    {
                        // Objects the user may not act on are always disabled, whatever their own
                        // enable expression says.
                        if (!PermissionHandler.CanEditDoAction((IObjectSecurity)gobj1, currentWebViewer.CurrentUser.UserProfile))
                            stringList1.Add(gobj1.Name.Text);
                        else if (gobj1 is AbstractGObject abstractGObject)
                        {
                            // An object whose enable expression refers to tags appears in neither
                            // list, so its state is left for the client to work out.
                            bool hasExp = ((GExpr)abstractGObject.IsEnabled).LogicalExpr != null ? ((ILogicalUnit)((GExpr)abstractGObject.IsEnabled).LogicalExpr).HasTagExpression : false;
                            if (!hasExp)
                            {
                                // With no tag expression, the constant boolean result decides
                                // which list the object name goes into.
                                if (((GExpr)abstractGObject.IsEnabled).ExpressionBool)
                                    stringList2.Add(gobj1.Name.Text);
                                else
                                    stringList1.Add(gobj1.Name.Text);
                            }
                        }
                    }
                }
            }

            // The client reads these two fixed keys; names are taken from each object's Name.Text.
            dictionary["DisabledObjects"] = stringList1.ToArray();
            dictionary["EnabledObjects"] = stringList2.ToArray();
            return dictionary;
        }

        /// <summary>
        /// Formats the viewer's activated time with the project's date-time pattern under the
        /// invariant culture; an unknown page gives "".
        /// </summary>
        [HttpPost("getActivatedTime")]
        public string getActivatedTime([FromBody] PageGuidModel model)
        {
            WebViewer currentWebViewer = WebApiServer.WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (currentWebViewer != null)
            {
                DateTime activatedTime = currentWebViewer.ActivatedTime;
                return activatedTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, (IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
            }
            return "";
        }

        /// <summary>
        /// Returns the seconds left on a login block, or -1 when the page is unknown or not
        /// blocked.
        /// </summary>
        [HttpPost("getLoginBlockTime")]
        public int getLoginBlockTime([FromBody] PageGuidModel model)
        {
            WebViewer currentWebViewer = WebApiServer.WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (currentWebViewer != null)
            {
                if (currentWebViewer.IsLoginBlocked)
                    return currentWebViewer.LoginBlockSecondsLeft;
            }
            return -1;
        }

        /// <summary>
        /// The new time must match the project's date format, a space and its time format, parsed
        /// with en-US culture.
        /// </summary>
        [HttpPost("setActivatedTime")]
        public void setActivatedTime([FromBody] GraphicsModel model)
        {
            try
            {
                WebViewer currentWebViewer = WebApiServer.WebApiServer.getCurrentWebViewer(model.pageGuid);
                IFormatProvider provider = (IFormatProvider)new System.Globalization.CultureInfo("en-US", true);
                Console.WriteLine(model.newTime);
                Console.WriteLine(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat);
                // Parsing happens before the viewer lookup is checked, so a malformed time gives
                // 400 even for an unknown page.
                DateTime activatedTime = DateTime.ParseExact(model.newTime, ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, provider);
                // An unknown page GUID leaves nothing changed and still returns success.
                if (currentWebViewer != null)
                {
                    currentWebViewer.ActivatedTime = activatedTime;
                }
            }
            catch
            {
                Response.StatusCode = StatusCodes.Status400BadRequest;
            }
        }

        /// <summary>
        /// An empty string means no viewer or no signed-in user for the page.
        /// </summary>
        [HttpPost("getCurrentUser")]
        public string getCurrentUser([FromBody] PageGuidModel model)
        {
            WebViewer currentWebViewer = WebApiServer.WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (currentWebViewer == null || currentWebViewer.CurrentUser == null)
                return "";
            return currentWebViewer.CurrentUser.Name;
        }

        [HttpPost("setCurrentUser")]
        public void setCurrentUser([FromBody] GraphicsModel model)
        {
            // The user is looked up by name only; the two null arguments and false are passed as
            // given.
            User user = SecurityHandler.TryGetUser(model.newUser, (string)null, (string)null, false);
            if (user == null)
            {
                return;
            }
            
            WebViewer currentWebViewer = WebApiServer.WebApiServer.getCurrentWebViewer(model.pageGuid);
            if (currentWebViewer == null)
            {
                return;
            }
            
            // Only a user already signed in on a page is carried over to this one.
            lock (WebApiServer.WebApiServer.IdToViewer)
            {
                // The scan is done while holding a lock on IdToViewer. If no viewer has a
                // signed-in user with the same Login, the request does nothing.
                if (!WebApiServer.WebApiServer.IdToViewer.Values.Any(viewer => viewer.CurrentUser != null && viewer.CurrentUser.Login == user.Login))
                {
                    return;
                }
            }

            currentWebViewer.CurrentUser = user;
        }

        /// <summary>
        /// Registers the client IP as a connected viewer. When VerifyAll is set, it also runs the
        /// project, open-graphic and object-enable checks through the same methods the separate
        /// endpoints use.
        /// </summary>
        [HttpPost("GetSecurityInfo")]
        public string GetSecurityInfo([FromBody] SecurityInfoModel model)
        {
            string clientIp = WebApiServer.WebApiServer.GetClientIp(Request);
            Kernel.ProjectInfo.LicenseInfo.addViewerConnected(clientIp);
            CheckSecurityWeb checkSecurity = new CheckSecurityWeb();
            if (model.VerifyAll)
            {
                checkSecurity.CheckProject = this.checkProject(model.project, model.lastModified);

                checkSecurity.CanOpenGraphic = this.CanOpenGraphic(new GraphicPageGuidModel { graphicName = model.graphicName, pageGuid = model.pageGuid });

                checkSecurity.ObjectsIsEnabled = this.ObjectsIsEnabled(new GraphicPageGuidModel { graphicName = model.graphicName, pageGuid = model.pageGuid});
            }

            // The user name and activated time are filled in on every call, whether or not
            // VerifyAll is set.
            checkSecurity.CurrentUser = getCurrentUser(new PageGuidModel { pageGuid = model.pageGuid });

            checkSecurity.ActivatedTime = getActivatedTime(new PageGuidModel { pageGuid = model.pageGuid });

            // Logoff is offered only when the page's user is not the project's initial user.
            checkSecurity.CanLogoff = checkSecurity.CurrentUser != ProjectSettingsHandler.InitialUser;

            return JsonHelper.ConvertToJsonString(checkSecurity);
        }

        [HttpPost("checkProject")]
        public bool CheckProject([FromBody] ProjectModel model)
        {
            return checkProject(model.project, model.lastModified);
        }

        /// <summary>
        /// The decrypted token must contain '&amp;' and its first part must equal the project GUID
        /// exactly. For example, "g&amp;x" passes only when the GUID is "g".
        /// </summary>
        private bool checkProject(string project, string lastModified)
        {
            // Any decrypt or split failure is swallowed and reported as false.
            try
            {
                var decrypt = new Crypt().Decrypt(project);
                var items = decrypt.Split('&');

                if (items.Length > 1)
                {
                    var restored = items[0];

                    if (restored.Equals(ProjectSettingsHandler.Guid))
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
            // The stored SecurityOff setting is decrypted; only the text "False" counts as
            // security being on.
            string isSecurityOff = PermissionConfig._crypt.Decrypt(ProjectSettingsHandler.SecurityOff.ToString());

            // true if security is activated.
            return isSecurityOff == Boolean.FalseString;
        }

    }
}
