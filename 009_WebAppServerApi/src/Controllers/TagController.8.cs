/*
 * Web API endpoints over the tag runtime: querying tag history, listing alarm fields for a tag,
 * reading tag groups, and storing or reading acknowledgement commentary. The history request turns
 * millisecond offsets into local DateTimes, strips quotes from the tag names, and passes them to
 * the L8YP6gGhqKX handler. The result is returned as a JSON string.
 */
using System;
using System.Collections.Generic;
using Kernel.Tag;
using Microsoft.AspNetCore.Mvc;
using nsUtils;
using TagsGroupEditor.Util;
using WebAppServerApi.Classes;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    public partial class TagController : ControllerBase
    {

        /// <summary>
        /// Signature for a batch history source: takes tag names, a time range and an interval, and
        /// returns a list of strings per key.
        /// </summary>
        public delegate Dictionary<string, List<string>> GetTagsHistoryHandler(List<string> tagsName, DateTime startDate,
          DateTime endDate, long interval);
        public delegate string[] GetTagHistoryHandler(string tagName, DateTime startDate,
          DateTime endDate, long interval);



        [HttpPost("getTagsHistory")]
        public string GetTagsHistory([FromBody] TagHistoryModel model)
        {
            TimeSpan deltaLocal;
            List<string> allTags;

            // The epoch is shifted by today's local UTC offset, so with a +02:00 offset a
            // startDate of 3600000 ms becomes 1970-01-01 03:00.
            DateTime currentTime = new DateTime(1970, 1, 1);
            deltaLocal = System.TimeZoneInfo.Local.GetUtcOffset(System.DateTime.UtcNow);
            currentTime += deltaLocal;
            Dictionary<string, List<string>> result = null;
            DateTime startTime = currentTime.AddMilliseconds(model.startDate);
            DateTime enDate = currentTime.AddMilliseconds(model.endDate);

            // With no handler set, the JSON for a null dictionary is returned instead of failing.
            if (L8YP6gGhqKX == null)
            {
                return JsonHelper.ConvertToJsonString(result);
            }

            allTags = new List<string>();
            // Every double-quote character is removed from each name before the lookup.
            foreach (var name in model.tagsName)
            {
                allTags.Add(StringUtil.RemoveAllOccurrences(name, '"'));
            }

            result = L8YP6gGhqKX(allTags, startTime, enDate, model.interval);

            return JsonHelper.ConvertToJsonString(result);
        }

        [HttpPost("GetAlarmFields")]
        public List<string> GetAlarmFields([FromBody] SVTagModel model)
        {
            List<string> alarms;
            alarms = new List<string>();

            var tag = TagManager.GetRuntimeTagFromTagName(model.TagName);
            // A null or unknown tag fails this test and yields an empty list, as does a tag that
            // is neither numeric nor boolean.
            if (tag is ITag)
            {
                if (tag is ITagNumeric)
                {
                    alarms.Add("LoLo");
                    alarms.Add("Lo");
                    alarms.Add("Hi");
                    alarms.Add("HiHi");
                    alarms.Add("Deviation");
                    alarms.Add("Freeze");
                    alarms.Add("WatchDog");
                }
                else if (tag is ITagBool)
                {
                    alarms.Add("True");
                    alarms.Add("False");
                }
            }

            return alarms;
        }



        [HttpPost("GetTagsFromGroup")]
        public List<String> GetTagsFromGroup([FromBody] TagsGroupModel model)
        {
            return TagsGroupUtil.GetTagsFromGroup(model.GroupName, false);
        }

        [HttpPost("GetAllTagsGroup")]
        public Dictionary<string, List<string>> GetAllTagsGroup()
        {
            return TagsGroupUtil.GetAllTagsGroup(true);
        }

        [HttpPost("SetAckCommentary")]
        public void SetAckCommentary([FromBody] CommentaryModel model)
        {
            // The commentary is keyed by both tag name and type, matching GetAckCommentary's
            // lookup.
            TagManager.EvleVelentary(model.TagName, model.Type, model.Commentary);
        }

        [HttpPost("GetAckCommentary")]
        public string GetAckCommentary([FromBody] CommentaryModel model)
        {
            return TagManager.GetCommentary(model.TagName, model.Type);
        }
    }


}
