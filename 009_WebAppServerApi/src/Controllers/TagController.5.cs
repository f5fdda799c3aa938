/*
 * Serves web-viewer HTTP endpoints. They return a viewer page's session details, the caller's IP
 * and short host name, tag names, and numeric tag limits as JSON strings. When the request comes
 * from localhost, the IP and host-name endpoints use the value of the runtime "MachineIP" tag
 * instead. Static events let outside code answer alarm-history and oldest-event queries. Their
 * register methods first remove any matching subscription, so each handler stays subscribed at
 * most once.
 */
using ConfigSuite.ProjectSettings;
using GrpcService.Protos;
using GrpcService.Services;
using Kernel;
using Kernel.Tag;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting.Internal;
using ServiceCommonTypes;
using ServiceCommonTypes.FileInformation;
using System.Globalization;
using System.Net;
using System.Text.Json;
using System.Text.Json.Nodes;
using WebAppServerApi.Abstraction;
using WebAppServerApi.Classes;
using WebAppServerApi.Constants;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    public partial class TagController : ControllerBase
    {
        [HttpGet("getSystemTagsViewer/{pageGuid}")]
        public string[] GetSystemTagsViewer(string pageGuid)
        {
            // Starts as four empty strings, so a caller always gets a four-element array even when
            // the page has no viewer or no current user.
            string[] infos = new string[] { "", "", "", "" };
            WebViewer webViewer = WebApiServer.getCurrentWebViewer(pageGuid);

            if (webViewer != null && webViewer.CurrentUser != null)
            {
                infos[0] = webViewer.CurrentUser.Name;
                infos[1] = webViewer.CurrentUser.UserProfile.Name;
                infos[2] = webViewer.ActivatedTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture);
                // Elapsed time is cut down to whole seconds, so 90.7 seconds since activation
                // gives "90".
                infos[3] = ((int)(DateTime.Now - webViewer.ActivatedTime).TotalSeconds).ToString();
            }

            return infos;
        }


        [HttpPost("GetViewerIP")]
        public string GetViewerIP()
        {
            var ip = WebApiServer.GetClientIp(this.Request);

            // ToLower makes the test case-insensitive. The IP changes only if a "MachineIP" tag
            // exists and is an ITag; otherwise the raw client address is kept.
            if (ip.ToLower().Contains("localhost"))
            {
                var machineIP = TagManager.GetRuntimeTagFromTagName("MachineIP") as ITag;

                if (machineIP != null)
                    ip = machineIP.Value.ValueString;
            }

            return ip;
        }

        [HttpPost("GetHostName")]
        public string GetHostName()
        {
            var ip = WebApiServer.GetClientIp(this.Request);

            if (ip.ToLower().Contains("localhost"))
            {
                var machineIP = TagManager.GetRuntimeTagFromTagName("MachineIP") as ITag;

                if (machineIP != null)
                    ip = machineIP.Value.ValueString;
            }

            IPHostEntry iPHostEntry = null;
            // A SocketException from the DNS lookup is swallowed and leaves the entry null, so the
            // endpoint returns an empty string. Other exceptions still propagate.
            try
            {
                iPHostEntry = System.Net.Dns.GetHostEntry(ip);
            }
            catch (System.Net.Sockets.SocketException)
            {
            }

            if (iPHostEntry != null)
            {
                string hostName = iPHostEntry.HostName;

                // Keeps only the first label of a dotted name, so "pc01.plant.local" becomes
                // "pc01".
                if (hostName.Contains("."))
                    hostName = hostName.Substring(0, hostName.IndexOf("."));

                return hostName;
            }
            else
                return "";
        }

        [HttpPost("GetITagsNames")]
        public List<string> GetITagsNames(TagModel model)
        {
            return TagManager.GetITagsNames(model.tagName);
        }

        [HttpPost("GetTagsMinMax")]
        public List<string> GetTagsMinMax(TagModel model)
        {
            List<string> list = new();

            // Names that don't resolve to an ITagNumeric are skipped. The result can therefore be
            // shorter than the input list, but it keeps the input order.
            foreach (var tn in model.tagsName)
            {
                ITagNumeric tag = TagManager.GetRuntimeTagFromTagName(tn) as ITagNumeric;

                if (tag != null)
                {
                    // Commas are replaced with dots so decimal limits always use a dot, e.g. "3,5"
                    // becomes "3.5". Min and max are stored as JSON strings, not numbers.
                    var info = new JsonObject
                    {
                        { "name", $"{tn}" },
                        { "min", $"{tag.MinValue.ValueString.Replace(",",".")}" },
                        { "max", $"{tag.MaxValue.ValueString.Replace(",",".")}" }
                    };

                    list.Add(info.ToJsonString());
                }
            }
            return list;
        }

        public static event GetAlarmHistoryHandlerItems? GetAlarmHistoryEventItems;
        /// <summary>
        /// Unregistering before adding keeps at most one copy of the same delegate in the event.
        /// </summary>
        public static void RegisterOnGetAlarmHistoryEventItems(GetAlarmHistoryHandlerItems handler)
        {
            if (GetAlarmHistoryEventItems == null)
                GetAlarmHistoryEventItems += handler;
            else
            {
                UnregisterOnGetAlarmHistoryEventItems(handler);
                GetAlarmHistoryEventItems += handler;
            }
        }

        public static void UnregisterOnGetAlarmHistoryEventItems(GetAlarmHistoryHandlerItems handler)
        {
            if (GetAlarmHistoryEventItems != null)
            {
                var existingHandlers = GetAlarmHistoryEventItems.GetInvocationList();

                for (int i = 0; i < existingHandlers.Length; i++)
                {
                    var existingHandler = existingHandlers[i];

                    // A subscription counts as the same handler when both its method and its
                    // target object match. Each match found removes one occurrence, so duplicates
                    // are all cleared.
                    if (existingHandler.Method == handler.Method && existingHandler.Target == handler.Target)
                        GetAlarmHistoryEventItems -= handler;
                }
            }
        }

        public static event GetOldestEventHandler? GetOldestEvent;
        /// <summary>
        /// Works like the alarm-history registration: any existing copy of the handler is removed
        /// before it is added again.
        /// </summary>
        public static void RegisterOnGetOldestEvent(GetOldestEventHandler handler)
        {
            if (GetOldestEvent == null)
                GetOldestEvent += handler;
            else
            {
                UnregisterOnGetOldestEvent(handler);
                GetOldestEvent += handler;
            }
        }

        public static void UnregisterOnGetOldestEvent(GetOldestEventHandler handler)
        {
            if (GetOldestEvent != null)
            {
                var existingHandlers = GetOldestEvent.GetInvocationList();

                for (int i = 0; i < existingHandlers.Length; i++)
                {
                    var existingHandler = existingHandlers[i];

                    if (existingHandler.Method == handler.Method && existingHandler.Target == handler.Target)
                        GetOldestEvent -= handler;
                }
            }
        }


        /// <summary>
        /// Unlike the two events above, this one has no register or unregister helpers here, so
        /// callers subscribe to it directly.
        /// </summary>
        public static event GetEventsHandler? GetEventsEvent;
    }
}
