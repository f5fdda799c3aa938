/*
 * Exposes tag operations as HTTP POST endpoints under the "SVTags" route, each reading a JSON body
 * into a model and forwarding its fields to a static call, mostly on ZentaDex.Libs.SVTags. The
 * controller keeps no state of its own, so each request stands alone and any ordering between
 * calls is up to the client. Incoming loose values pass through JsonHelper.GetValue before being
 * forwarded, and the filter results go back through JsonHelper.ConvertToJsonString as a JSON
 * string. The two endpoints that take a dynamic tag away also tell connected gRPC clients through
 * TagsService.SendActionInfoToClients.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.IO;
using System;
using System.Linq;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    /// <summary>
    /// The route token resolves to the class name minus "Controller", so the endpoints are reached
    /// as "SVTags/AddDynamicTag" and so on; ApiController makes model binding failures answer 400
    /// before any action runs.
    /// </summary>
    [Route("[controller]")]
    [ApiController]
    public class SVTagsController : ControllerBase
    {
        [HttpPost("AddDynamicTag")]
        public int AddDynamicTag([FromBody] DynamicTagModel model)
        {
            // Only TagName is read from the body here; the two flags are fixed to true, unlike
            // AddDynamicTag1, where they come from the request.
            return ZentaDex.Libs.SVTags.AddDynamicTag(model.TagName, true, true);
        }

        [HttpPost("AddDynamicTag1")]
        public int AddDynamicTag1([FromBody] DynamicTagModel model)
        {
            // Value arrives as raw JSON and is turned into a plain object by JsonHelper before
            // being handed on, so the library never sees JSON types.
            var pv = WebAppServerApi.Helpers.JsonHelper.GetValue(model.Value);
            return ZentaDex.Libs.SVTags.AddDynamicTag(model.TagName, model.Property, pv);
        }

        [HttpPost("AddDynamicTag2")]
        public int AddDynamicTag2([FromBody] DynamicTagModel model)
        {
            // Builds a property map from two parallel arrays: PropValues must have at least as
            // many entries as PropKeys, extra values are ignored, and a repeated key makes
            // Dictionary.Add throw before AddDynamicTag is reached. For example keys ["a","b"]
            // with values [1,2] give { a: 1, b: 2 }.
            var d = new System.Collections.Generic.Dictionary<string, object>();
            for (int i = 0; i < model.PropKeys.Length; i++)
            {
                var pv = WebAppServerApi.Helpers.JsonHelper.GetValue(model.PropValues[i]);
                d.Add(model.PropKeys[i], pv);
            }
            return ZentaDex.Libs.SVTags.AddDynamicTag(model.TagName, d, true, true);
        }

        [HttpPost("ClearDynamicTag")]
        public void ClearDynamicTag([FromBody] DynamicTagModel model)
        {
            ZentaDex.Libs.SVTags.ClearDynamicTag(model.TagName);
            // Clients are told about the removal only after the library call has returned, so an
            // exception in ClearDynamicTag means no notice is sent.
            GrpcService.Services.TagsService.SendActionInfoToClients(new[] { model.TagName }, ServiceCommonTypes.Tags.ActionType.Remove);
        }

        [HttpPost("RemoveDynamicTag1")]
        public void RemoveDynamicTag1([FromBody] DynamicTagModel model)
        {
            // Here the notice goes out before the removal, the reverse of ClearDynamicTag; clients
            // get only the tag name, not the removed Index.
            GrpcService.Services.TagsService.SendActionInfoToClients(new[] { model.TagName }, ServiceCommonTypes.Tags.ActionType.Remove);
            ZentaDex.Libs.SVTags.RemoveDynamicTag(model.TagName, model.Index);
        }

        [HttpPost("DynamicLength")]
        public int DynamicLength([FromBody] DynamicTagModel model)
        {
            return ZentaDex.Libs.SVTags.DynamicLength(model.TagName);
        }

        [HttpPost("ChangeTagProperty")]
        public void ChangeTagProperty([FromBody] DynamicTagModel model)
        {
            // The converted value is wrapped in a new ScriptVar, and the property is identified by
            // PropertyName alone; TagName from the model is not forwarded.
            var sv = new Kernel.Tag.ScriptVar();
            var val = WebAppServerApi.Helpers.JsonHelper.GetValue(model.Value);
            sv.ScriptVarValue = val;
            ZentaDex.Libs.SVTags.ChangeTagProperty(model.PropertyName, sv);
        }

        [HttpPost("CopyDataTypes")]
        public void CopyDataTypes([FromBody] SVTagCopyModel model)
        {
            ZentaDex.Libs.SVTags.CopyDataTypes(model.TagToCopy, model.TagToPaste, model.CopyAllProperties);
        }


        [HttpPost("ChangeTagPropertyUserFunction1")]
        public void ChangeTagPropertyUserFunction1([FromBody] DynamicTagModel model)
        {
            // Same key/value pairing as AddDynamicTag2, with the same length and duplicate-key
            // rules, but the map is the only argument and carries no tag name.
            var d = new System.Collections.Generic.Dictionary<string, object>();
            for (int i = 0; i < model.PropKeys.Length; i++)
            {
                var pv = WebAppServerApi.Helpers.JsonHelper.GetValue(model.PropValues[i]);
                d.Add(model.PropKeys[i], pv);
            }
            ZentaDex.Libs.SVTags.ChangeTagPropertyUserFunction(d);
        }

        [HttpPost("GetValue")]
        public string GetValue([FromBody] SVTagModel model)
        {
            var scriptVar = ZentaDex.Libs.SVTags.GetValue(model.TagName);
            // Returns whatever ScriptVar.ToString produces, so the caller gets text and must parse
            // it back into a typed value.
            return scriptVar.ToString();
        }

        [HttpPost("Filter")]
        public string Filter([FromBody] SVTagModel model)
        {
            // Every filter endpoint builds a map with exactly one key, so only one property can be
            // matched per request; PropKey "Type" with PropValues ["A","B"] becomes { "Type":
            // ["A","B"] }. This variant passes no tag name and no exclusion list.
            var d = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
            d.Add(model.PropKey, new System.Collections.Generic.List<string>(model.PropValues));
            var filter = ZentaDex.Libs.SVTags.Filter(d, model.Satisfies).ToArray();
            return WebAppServerApi.Helpers.JsonHelper.ConvertToJsonString(filter);
        }

        [HttpPost("Filter1")]
        public string Filter1([FromBody] SVTagModel model)
        {
            var d = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
            d.Add(model.PropKey, new System.Collections.Generic.List<string>(model.PropValues));
            // Same single-key map as Filter, but the search is handed TagName as well.
            var filter = ZentaDex.Libs.SVTags.Filter(model.TagName, d, model.Satisfies).ToArray();
            return WebAppServerApi.Helpers.JsonHelper.ConvertToJsonString(filter);
        }

        [HttpPost("Filter3")]
        public string Filter3([FromBody] SVTagModel model)
        {
            var d = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
            d.Add(model.PropKey, new System.Collections.Generic.List<string>(model.PropValues));
            // Adds model.ExcludeMembers to the Filter call, still without a tag name.
            var filter = ZentaDex.Libs.SVTags.Filter(d, model.Satisfies, model.ExcludeMembers).ToArray();
            return WebAppServerApi.Helpers.JsonHelper.ConvertToJsonString(filter);
        }

        [HttpPost("Filter2")]
        public string Filter2([FromBody] SVTagModel model)
        {
            var d = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
            d.Add(model.PropKey, new System.Collections.Generic.List<string>(model.PropValues));
            // The fullest overload: tag name, the single-key map, Satisfies and ExcludeMembers are
            // all passed through.
            var filter = ZentaDex.Libs.SVTags.Filter(model.TagName, d, model.Satisfies, model.ExcludeMembers).ToArray();
            return WebAppServerApi.Helpers.JsonHelper.ConvertToJsonString(filter);
        }

        [HttpPost("StartTagSimulation")]
        public void StartTagSimulation([FromBody] SVTagModel model)
        {
            ZentaDex.Libs.SVTags.StartTagSimulation(model.TagName);
        }

        [HttpPost("StopTagSimulation")]
        public void StopTagSimulation([FromBody] SVTagModel model)
        {
            ZentaDex.Libs.SVTags.StopTagSimulation(model.TagName);
        }

        [HttpPost("RemoveTagCommunication")]
        public void RemoveTagCommunication([FromBody] SVTagModel model)
        {
            ZentaDex.Libs.SVTags.RemoveTagCommunication(model.TagName);
        }

        [HttpPost("Create")]
        public bool Create([FromBody] ManipulateRuntimeModel model)
        {
            // Only DocName is used; the returned bool is the library's success flag, passed to the
            // client unchanged.
            return ZentaDex.Libs.SVTags.Create(model.DocName);
        }

        [HttpPost("CreateTag")]
        public bool CreateTag([FromBody] ManipulateRuntimeModel model)
        {
            return ZentaDex.Libs.SVTags.CreateTag(model.DocName, model.TagName, model.Type);
        }

        [HttpPost("CreateDynamicTag")]
        public bool CreateDynamicTag([FromBody] ManipulateRuntimeModel model)
        {
            return ZentaDex.Libs.SVTags.CreateDynamicTag(model.DocName, model.TagName, model.Type);
        }

        [HttpPost("CreateArray")]
        public bool CreateArray([FromBody] ManipulateRuntimeModel model)
        {
            // Dim1, Dim2 and Dim3 are passed as given; the controller does no range check on them.
            return ZentaDex.Libs.SVTags.CreateArray(model.DocName, model.TagName, model.Type, model.Dim1, model.Dim2, model.Dim3);
        }

        [HttpPost("DeleteTag")]
        public bool DeleteTag([FromBody] ManipulateRuntimeModel model)
        {
            // Only TagName is forwarded; DocName in the same model is not used for deletion.
            return ZentaDex.Libs.SVTags.DeleteTag(model.TagName);
        }

        [HttpPost("GetCommunicationInfo")]
        public System.Collections.Generic.List<string> GetCommunicationInfo([FromBody] SVTagModel model)
        {
            return ZentaDex.Libs.SVTags.GetCommunicationInfo(model.TagName);
        }

        [HttpPost("GetSimulationInfo")]
        public System.Collections.Generic.List<string> GetSimulationInfo([FromBody] SVTagModel model)
        {
            return ZentaDex.Libs.SVTags.GetSimulationInfo(model.TagName);
        }

        [HttpPost("GetAlarmInfo")]
        public System.Collections.Generic.List<string> GetAlarmInfo([FromBody] SVTagModel model)
        {
            return ZentaDex.Libs.SVTags.GetAlarmInfo(model.TagName);
        }

        [HttpPost("GetHistoryInfo")]
        public System.Collections.Generic.List<string> GetHistoryInfo([FromBody] SVTagDocumentModel model)
        {
            // The history, trigger and alarm-history lookups take SVTagDocumentModel but read only
            // its TagName.
            return ZentaDex.Libs.SVTags.GetHistoryInfo(model.TagName);
        }
        [HttpPost("GetTriggersInfo")]
        public System.Collections.Generic.List<string> GetTriggersInfo([FromBody] SVTagDocumentModel model)
        {
            return ZentaDex.Libs.SVTags.GetTriggersInfo(model.TagName);
        }

        [HttpPost("GetAlarmHistoryInfo")]
        public System.Collections.Generic.List<string> GetAlarmHistoryInfo([FromBody] SVTagDocumentModel model)
        {
            return ZentaDex.Libs.SVTags.GetAlarmHistoryInfo(model.TagName);
        }

        [HttpPost("GetListOfTags")]
        public System.Collections.Generic.List<string> GetListOfTags([FromBody] ManipulateRuntimeModel model)
        {
            // Returns the library's list for the named document as-is; ASP.NET Core serializes it
            // as a JSON array.
            return ZentaDex.Libs.SVTags.GetListOfTags(model.DocName);
        }

        #region
        [HttpPost("CreateTagsGroup")]
        public bool CreateTagsGroup([FromBody] TagsGroupModel model)
        {
            return ZentaDex.Libs.SVTags.CreateTagsGroup(model.GroupName);
        }

        [HttpPost("DeleteTagsGroup")]
        public bool DeleteTagsGroup([FromBody] TagsGroupModel model)
        {
            return ZentaDex.Libs.SVTags.DeleteTagsGroup(model.GroupName);
        }

        [HttpPost("AddTagsToGroup")]
        public bool AddTagsToGroup([FromBody] TagsGroupModel model)
        {
            // ToList copies the incoming TagsName into a new List, which is the type the library
            // call expects.
            return ZentaDex.Libs.SVTags.AddTagsToGroup(model.GroupName, model.TagsName.ToList());
        }

        [HttpPost("RemoveTagsFromGroup")]
        public bool RemoveTagsFromGroup([FromBody] TagsGroupModel model)
        {
            return ZentaDex.Libs.SVTags.RemoveTagsFromGroup(model.GroupName, model.TagsName.ToList());
        }

        [HttpPost("GetTagsFromGroup")]
        public System.Collections.Generic.List<string> GetTagsFromGroup([FromBody] TagsGroupModel model)
        {
            // Unlike the other group endpoints, this read goes to TagsGroupUtil instead of SVTags,
            // with its flag fixed to true.
            return TagsGroupEditor.Util.TagsGroupUtil.GetTagsFromGroup(model.GroupName, true);
        }
        #endregion

        [HttpPost("GetAlarmConfig")]
        public System.Collections.Generic.List<string> GetAlarmConfig([FromBody] AlarmDocModel model)
        {
            return ZentaDex.Libs.SVTags.GetAlarmConfig(model.DocName);
        }

        [HttpPost("SetAlarmConfig")]
        public bool SetAlarmConfig([FromBody] AlarmDocModel model)
        {
            // SaveType and ConnItem are passed with DocName; the bool reply is the library's own
            // result.
            return ZentaDex.Libs.SVTags.SetAlarmConfig(model.DocName, model.SaveType, model.ConnItem);
        }

        [HttpPost("GetSaveHist")]
        public System.Collections.Generic.List<string> GetSaveHist([FromBody] SaveHistModel model)
        {
            return ZentaDex.Libs.SVTags.GetSaveHist(model.TagName);
        }

        [HttpPost("SetSaveHist")]
        public bool SetSaveHist([FromBody] SaveHistModel model)
        {
            // SaveAlarmHist and DaysToKeep go through unchanged; the controller checks no bounds
            // on DaysToKeep.
            return ZentaDex.Libs.SVTags.SetSaveHist(model.TagName, model.SaveAlarmHist, model.DaysToKeep);
        }

        #region
        [HttpPost("GetNotificationInfo")]
        public System.Collections.Generic.Dictionary<string, string> GetNotificationInfo([FromBody] TagGroupNotificationModel model)
        {
            // With an alias this overload yields one dictionary for that notification in the
            // group.
            return ZentaDex.Libs.SVTags.GetNotificationInfo(model.TagGroup, model.NotificationAlias);
        }
        [HttpPost("GetNotificationsInfo")]
        public System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>> GetNotificationsInfo([FromBody] TagGroupNotificationModel model)
        {
            // The same library method called without an alias returns a list of dictionaries for
            // the group.
            return ZentaDex.Libs.SVTags.GetNotificationInfo(model.TagGroup);
        }
        [HttpPost("CreateNotification")]
        public int CreateNotification([FromBody] TagGroupNotificationPropertyModel model)
        {
            // Properties are forwarded as bound from the body; the int reply is whatever the
            // library returns, unchanged.
            return ZentaDex.Libs.SVTags.CreateNotification(model.TagGroup, model.NotificationAlias, model.Properties);
        }
        [HttpPost("DeleteNotification")]
        public int DeleteNotification([FromBody] TagGroupNotificationPropertyModel model)
        {
            // Only TagGroup and NotificationAlias are needed to delete; Properties in the model is
            // ignored.
            return ZentaDex.Libs.SVTags.DeleteNotification(model.TagGroup, model.NotificationAlias);
        }
        #endregion
    }
}
