/*
 * Exposes HTTP endpoints that let a web page subscribe to tag properties, poll for changed values
 * and queued alarm events, unsubscribe, and look up a tag's type. Each page is identified by a
 * page GUID, which WebApiServer resolves to a viewer object that holds that page's state.
 * Subscribing asks for the viewer with true, while the polling endpoints pass false and return an
 * empty result when no viewer is found. SubscribeWithType also records, per document name, the
 * normalized tag;property keys the viewer subscribed to.
 */
using GrpcService.Services;
using Kernel.Engine;
using Kernel.Tag;
using Microsoft.AspNetCore.Mvc;
using ServiceCommonTypes.Tags;
using System.Linq.Expressions;
using System.Security.Cryptography;
using WebAppServerApi.Classes;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public partial class TagController : ControllerBase
    {
        private static EngineInfo _engineInfo = EngineInfo.GetEngineInfo("127.0.0.1", 15466);
        private static GetAlarmHistoryHandlerItems _getAlarmHistoryHandlerItems = new GetAlarmHistoryHandlerItems();
        private static GetOldestEventHandler _getOldestEventHandler = new GetOldestEventHandler();
        private static GetEventsHandler _getEventsHandler = new GetEventsHandler();
        private delegate List<TagHistItem> GetTagHistoryHandler(string p, string currEngineName, int count, DateTime utcTime, string IntervalType);
        private static GetTagHistoryHandler _funcToExecute = null;
        private delegate List<TagsHistItem> GetTagsHistoryHandler(string[] tagNames, DateTime utcBeginDate, DateTime utcEndDate, ReportTypes repFilter);
        private static GetTagsHistoryHandler _funcToExecuteRange = null;

        private static TagController _tagController = new TagController();

        [HttpPost("subscribeWithType")]
        public string SubscribeWithType([FromBody] SubscribeModel model)
        {
            // Tags and properties are parallel arrays: entry i of one pairs with entry i of the
            // other.
            var tags = JsonHelper.ConvertToStringArray(model.tags);
            var properties = JsonHelper.ConvertToIntArray(model.properties);
            ChangedItemWithType[] changedItems = null;
            // String literals are interned, so every request locks the same object, and
            // subscriptions from all pages run one at a time.
            var cloneObj = "SUBSCRIBING_LOCK";
            bool lockTaken = false;
            try
            {
                // The lockTaken flag lets the finally block release the monitor only if it was
                // actually acquired.
                Monitor.Enter(cloneObj, ref lockTaken);
                var viewer = WebApiServer.GetWebViewer(model.pageGuid, true);
                if (viewer == null)
                {
                    // changedItems is still null at this point, so the response is the JSON form
                    // of null.
                    return JsonHelper.ConvertToJsonString(changedItems);
                }
                // At least one tag is required, and the two arrays must have the same length;
                // otherwise nothing is subscribed and the method returns null.
                if (tags.Length >= 1 && tags.Length == properties.Length)
                {
                    changedItems = TagHelper.SubscribeTags(tags, properties, model.pageGuid, ref viewer);
                    // Without a document name, the tags are subscribed but not recorded under any
                    // document.
                    if (string.IsNullOrEmpty(model.DocumentName))
                    {
                        return JsonHelper.ConvertToJsonString(changedItems);
                    }
                    if (!viewer.ItemsSubscribeByDoc.ContainsKey(model.DocumentName))
                    {
                        var list = new HashSet<string>();
                        viewer.ItemsSubscribeByDoc.Add(model.DocumentName, list);
                    }
                    for (int i = 0; i < tags.Length; i++)
                    {
                        var tagName = tags[i];
                        var propId = properties[i];
                        // Keys are built as name;property, keep only the text after the last
                        // slash, and are upper-cased. For example, tag "Area/Pump1" with property
                        // 3 becomes "Area/Pump1;3", then "Pump1;3", then "PUMP1;3".
                        var tagNameWithProp = tagName + ";" + propId;
                        if (tagNameWithProp.Contains("/"))
                        {
                            tagNameWithProp = tagNameWithProp.Substring(tagNameWithProp.LastIndexOf('/') + 1);
                        }
                        tagNameWithProp = tagNameWithProp.ToUpper();
                        if (!viewer.ItemsSubscribeByDoc[model.DocumentName].Contains(tagNameWithProp))
                        {
                            viewer.ItemsSubscribeByDoc[model.DocumentName].Add(tagNameWithProp);
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(cloneObj);
            }
            return JsonHelper.ConvertToJsonString(changedItems);
        }

        [HttpPost("unsubscribe")]
        public void Unsubscribe([FromBody] SubscribeModel model)
        { 
            WebApiServer.Unsubscribe(model.pageGuid);
        }

        [HttpPost("UnsubscribeProperties")]
        public void UnsubscribeProperties([FromBody] SubscribeModel model)
        {
            var tags = JsonHelper.ConvertToStringArray(model.tags);
            WebApiServer.UnsubscribeProperties(model.pageGuid, tags);
        }

        [HttpGet("CheckData")]
        public string CheckDataController(string pageGuid, string graphicName)
        {
            return GetCheckDataItem(pageGuid, graphicName);
        }

        [HttpPost("CheckData")]
        public string CheckDataController([FromBody] SubscribeModel model)
        {
            return GetCheckDataItem(model.pageGuid, model.DocumentName, model.screenPath);
        }

        /// <summary>
        /// The GET route passes no screen path, so the default "/" is used.
        /// </summary>
        private string GetCheckDataItem(string pageGuid, string graphicName, string screenPath = "/")
        {
            var data = new ServiceCommonTypes.Tags.CheckDataWebItem();
            var viewer = WebApiServer.GetWebViewer(pageGuid, false);
            // An unknown page gets an empty CheckDataWebItem rather than an error.
            if (viewer is null)
            {
                return JsonHelper.ConvertToJsonString(data);
            }
            // Removed tags, changed items and the reload flag are gathered from the same viewer
            // into one response.
            data.RemovedTags = TagHelper.CheckRemovedTags(viewer);
            data.ChangedItems = TagHelper.CheckDataWithType(viewer, graphicName, screenPath);
            data.NeedsReload = TagHelper.CheckNeedsReload(viewer, graphicName);
            return JsonHelper.ConvertToJsonString(data);
        }

        [HttpGet("checkEvents/{pageGuid}")]
        public string CheckEvents(string pageGuid)
        {
            var alarms = new List<AlarmEventHistItem>();
            try
            {
                var viewer = WebApiServer.GetWebViewer(pageGuid, false);
                if (viewer != null && viewer.EventItems.Count > 0)
                {
                    // Copying and clearing happen under one lock on the collection. Events are
                    // returned newest first by OrderTime and then cleared, so a later poll returns
                    // only events queued after this one.
                    lock (viewer.EventItems)
                    {
                        alarms = viewer.EventItems.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList();
                        viewer.EventItems.Clear();
                    }
                }
            }
            catch { }
            return JsonHelper.ConvertToJsonString(alarms);
        }

        [HttpGet("getTagType/{tagName}")]
        public string GetTagType(string tagName)
        {
            return TagManager.GetTagType(tagName, true);
        }
    }
}
