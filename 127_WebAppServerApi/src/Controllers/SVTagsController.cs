/*
 * Exposes the static SVTags tag operations, plus one TagsGroupUtil lookup, as HTTP POST endpoints.
 * Each action reads a JSON body model, passes selected fields to one call and returns the result
 * unchanged. Loosely typed values go through JsonHelper.GetValue before they reach SVTags, and
 * Filter results come back as a JSON string from JsonHelper.ConvertToJsonString. The clear and
 * remove actions also send a Change notification to clients through TagsService once the change is
 * made. The controller keeps no fields, so each request stands alone.
 */
using Kernel.Tag;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ZentaDex.Libs;
using System;
using System.Collections.Generic;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;
using GrpcService.Services;
using System.Runtime.ExceptionServices;
using Microsoft.AspNetCore.SignalR;
using TagsGroupEditor.Util;
using System.Linq;

namespace WebAppServerApi.Controllers
{
    /// <summary>
    /// The route token makes every address SVTags/&lt;action&gt;, for example a POST to
    /// SVTags/GetValue. With [ApiController], a body that fails model binding gets a 400 response
    /// before the action runs.
    /// </summary>
    [ApiController]
    [Route("[controller]")]
    public class SVTagsController : ControllerBase
    {
        #region SV - Tags

        [HttpPost("AddDynamicTag")]
        public int AddDynamicTag([FromBody] DynamicTagModel model)
        {
            // Only TagName is read from the model, and both boolean arguments are always true.
            return SVTags.AddDynamicTag(model.TagName, true, true);
        }
        [HttpPost("AddDynamicTag1")]
        public int AddDynamicTag1([FromBody] DynamicTagModel model)
        {
            object value = default;

            // JsonHelper.GetValue turns the JSON value into a plain object before SVTags receives
            // it.
            value = JsonHelper.GetValue(model.Value);

            return SVTags.AddDynamicTag(model.TagName, model.Property, value);
        }

        [HttpPost("AddDynamicTag2")]
        public int AddDynamicTag2([FromBody] DynamicTagModel model)
        {
            Dictionary<string, object> propValues = new();
            // Keys and values are paired by position, so PropValues needs at least as many entries
            // as PropKeys, and any extra values are ignored. For example, keys ["A","B"] with
            // values [1,"x"] give {A:1, B:"x"}. A repeated key makes Dictionary.Add throw.
            for (int i = 0; i < model.PropKeys.Length; i++)
            {
                object value = JsonHelper.GetValue(model.PropValues[i]);
                propValues.Add(model.PropKeys[i], value);
            }

            return SVTags.AddDynamicTag(model.TagName, propValues, true, true);
        }

        [HttpPost("ClearDynamicTag")]
        public void ClearDynamicTag([FromBody] DynamicTagModel model)
        {
            SVTags.ClearDynamicTag(model.TagName);
            // The notification is sent only after ClearDynamicTag returns, as a one-element tag
            // array marked Change. If the clear throws, no notification goes out.
            TagsService.SendActionInfoToClients(new string[] { model.TagName }, ServiceCommonTypes.Tags.ActionType.Change);
        }

        [HttpPost("RemoveDynamicTag1")]
        public void RemoveDynamicTag1([FromBody] DynamicTagModel model)
        {
            // model.Index picks the element to remove, and the same single-tag Change notification
            // follows.
            SVTags.RemoveDynamicTag(model.TagName, model.Index);
            TagsService.SendActionInfoToClients(new string[] { model.TagName }, ServiceCommonTypes.Tags.ActionType.Change);
        }

        [HttpPost("DynamicLength")]
        public int DynamicLength([FromBody] DynamicTagModel model)
        {
            return SVTags.DynamicLength(model.TagName);
        }

        [HttpPost("ChangeTagProperty")]
        public void ChangeTagProperty([FromBody] DynamicTagModel model)
        {
            // The converted value is wrapped in a ScriptVar, and ScriptVarValue is the only member
            // set here. SVTags gets this wrapper together with PropertyName.
            ScriptVar scriptVar = new();
            object value = null;
            value = JsonHelper.GetValue(model.Value);
            scriptVar.ScriptVarValue = value;

            SVTags.ChangeTagProperty(model.PropertyName, scriptVar);
        }

        [HttpPost("CopyDataTypes")]
        public void CopyDataTypes([FromBody] SVTagCopyModel model)
        {
            // CopyAllProperties is forwarded as given; TagToCopy is the source and TagToPaste the
            // target.
            SVTags.CopyDataTypes(model.TagToCopy, model.TagToPaste, model.CopyAllProperties);
        }

        [HttpPost("ChangeTagPropertyUserFunction1")]
        public void ChangeTagPropertyUserFunction1([FromBody] DynamicTagModel model)
        {
            // Builds the same position-paired dictionary as AddDynamicTag2, with the same rules on
            // length and repeated keys. Only the dictionary is forwarded.
            Dictionary<string, object> propValues = new();
            for (int i = 0; i < model.PropKeys.Length; i++)
            {
                object value = JsonHelper.GetValue(model.PropValues[i]);
                propValues.Add(model.PropKeys[i], value);
            }

            SVTags.ChangeTagPropertyUserFunction(propValues);
        }

        [HttpPost("GetValue")]
        public string GetValue([FromBody] SVTagModel model)
        {
            var value = SVTags.GetValue(model.TagName);

            // The caller always gets the value's ToString text, whatever the tag's type. A null
            // result from SVTags.GetValue would throw here instead of returning an empty string.
            return value.ToString();
        }

        [HttpPost("Filter")]
        public string Filter([FromBody] SVTagModel model)
        {
            // The filter always has exactly one entry: PropKey mapped to its list of accepted
            // values. For example, PropKey "Type" with PropValues ["Int","Real"] gives {Type:
            // [Int, Real]}.
            Dictionary<string, List<string>> propValues = new();
            propValues.Add(model.PropKey, new List<string>(model.PropValues));
            var tags = SVTags.Filter(propValues, model.Satisfies).ToArray();

            // The matches are turned into an array and serialized here, so the response is a JSON
            // array encoded inside a string rather than a structured body.
            return JsonHelper.ConvertToJsonString(tags);
        }

        [HttpPost("Filter1")]
        public string Filter1([FromBody] SVTagModel model)
        {
            Dictionary<string, List<string>> propValues = new();
            propValues.Add(model.PropKey, new List<string>(model.PropValues));
            // Same one-entry filter as Filter, but the overload also takes model.TagName.
            var tags = SVTags.Filter(model.TagName, propValues, model.Satisfies).ToArray();

            return JsonHelper.ConvertToJsonString(tags);
        }

        [HttpPost("Filter2")]
        public string Filter2([FromBody] SVTagModel model)
        {
            Dictionary<string, List<string>> propValues = new();
            propValues.Add(model.PropKey, new List<string>(model.PropValues));
            // Adds model.ExcludeMembers to the TagName-scoped overload used by Filter1.
            string[] arr = SVTags.Filter(model.TagName, propValues, model.Satisfies, model.ExcludeMembers).ToArray();

            return JsonHelper.ConvertToJsonString(arr);
        }

        [HttpPost("Filter3")]
        public string Filter3([FromBody] SVTagModel model)
        {
            Dictionary<string, List<string>> propValues = new();
            propValues.Add(model.PropKey, new List<string>(model.PropValues));
            // Uses ExcludeMembers without a TagName, the fourth of the Filter overloads.
            string[] arr = SVTags.Filter(propValues, model.Satisfies, model.ExcludeMembers).ToArray();

            return JsonHelper.ConvertToJsonString(arr);
        }
        [HttpPost("StartTagSimulation")]
        public void StartTagSimulation([FromBody] SVTagModel model)
        {
            // Simulation start and stop return void, so the client gets an empty response with no
            // status from SVTags.
            SVTags.StartTagSimulation(model.TagName);
        }
        [HttpPost("StopTagSimulation")]
        public void StopTagSimulation([FromBody] SVTagModel model)
        {
            SVTags.StopTagSimulation(model.TagName);
        }
        [HttpPost("RemoveTagCommunication")]
        public void RemoveTagCommunication([FromBody] SVTagModel model)
        {
            SVTags.RemoveTagCommunication(model.TagName);
        }

        [HttpPost("Create")]
        public bool Create([FromBody] ManipulateRuntimeModel model)
        {
            return SVTags.Create(model.DocName);
        }

        [HttpPost("CreateTag")]
        public bool CreateTag([FromBody] ManipulateRuntimeModel model)
        {
            // DocName, TagName and Type are forwarded unchanged; the bool result says whether
            // SVTags created the tag.
            return SVTags.CreateTag(model.DocName, model.TagName, model.Type);
        }

        [HttpPost("CreateDynamicTag")]
        public bool CreateDynamicTag([FromBody] ManipulateRuntimeModel model)
        {
            return SVTags.CreateDynamicTag(model.DocName, model.TagName, model.Type);
        }

        [HttpPost("CreateArray")]
        public bool CreateArray([FromBody] ManipulateRuntimeModel model)
        {
            // The three dimensions from the model are passed as given, with no checks here.
            return SVTags.CreateArray(model.DocName, model.TagName, model.Type, model.Dim1, model.Dim2, model.Dim3);
        }

        [HttpPost("DeleteTag")]
        public bool DeleteTag([FromBody] ManipulateRuntimeModel model)
        {
            // Only TagName is used, even though ManipulateRuntimeModel also carries DocName.
            return SVTags.DeleteTag(model.TagName);
        }

        [HttpPost("GetCommunicationInfo")]
        public List<string> GetCommunicationInfo([FromBody] SVTagModel model)
        {
            // Each Get*Info action returns SVTags' string list, which ASP.NET Core serializes as a
            // JSON array.
            return SVTags.GetCommunicationInfo(model.TagName);
        }

        [HttpPost("GetSimulationInfo")]
        public List<string> GetSimulationInfo([FromBody] SVTagModel model)
        {
            return SVTags.GetSimulationInfo(model.TagName);
        }

        [HttpPost("GetAlarmInfo")]
        public List<string> GetAlarmInfo([FromBody] SVTagModel model)
        {
            return SVTags.GetAlarmInfo(model.TagName);
        }

        [HttpPost("GetHistoryInfo")]
        public List<string> GetHistoryInfo([FromBody] SVTagDocumentModel model)
        {
            // Uses SVTagDocumentModel instead of SVTagModel, but still reads only TagName.
            return SVTags.GetHistoryInfo(model.TagName);
        }
        [HttpPost("GetTriggersInfo")]
        public List<string> GetTriggersInfo([FromBody] SVTagDocumentModel model)
        {
            return SVTags.GetTriggersInfo(model.TagName);
        }

        [HttpPost("GetAlarmHistoryInfo")]
        public List<string> GetAlarmHistoryInfo([FromBody] SVTagDocumentModel model)
        {
            return SVTags.GetAlarmHistoryInfo(model.TagName);
        }

        [HttpPost("GetListOfTags")]
        public List<string> GetListOfTags([FromBody] ManipulateRuntimeModel model)
        {
            return SVTags.GetListOfTags(model.DocName);
        }

        [HttpPost("CreateTagsGroup")]
        public bool CreateTagsGroup([FromBody] TagsGroupModel model)
        {
            return SVTags.CreateTagsGroup(model.GroupName);
        }

        [HttpPost("DeleteTagsGroup")]
        public bool DeleteTagsGroup([FromBody] TagsGroupModel model)
        {
            return SVTags.DeleteTagsGroup(model.GroupName);
        }

        [HttpPost("AddTagsToGroup")]
        public bool AddTagsToGroup([FromBody] TagsGroupModel model)
        {

            // TagsName is copied into a List with LINQ ToList, which throws if the array is null.
            return SVTags.AddTagsToGroup(model.GroupName, model.TagsName.ToList());
        }

        [HttpPost("RemoveTagsFromGroup")]
        public bool RemoveTagsFromGroup([FromBody] TagsGroupModel model)
        {

            return SVTags.RemoveTagsFromGroup(model.GroupName, model.TagsName.ToList());
        }

        [HttpPost("GetTagsFromGroup")]
        public List<string> GetTagsFromGroup([FromBody] TagsGroupModel model)
        {
            // This lookup goes to TagsGroupUtil rather than SVTags, with the second argument
            // always true.
            return TagsGroupUtil.GetTagsFromGroup(model.GroupName, true);
        }

        [HttpPost("GetAlarmConfig")]
        public List<string> GetAlarmConfig([FromBody] AlarmDocModel model)
        {
            return SVTags.GetAlarmConfig(model.DocName);
        }

        [HttpPost("SetAlarmConfig")]
        public bool SetAlarmConfig([FromBody] AlarmDocModel model)
        {
            // SaveType and ConnItem are forwarded alongside the document name; the bool comes
            // straight from SVTags.
            return SVTags.SetAlarmConfig(model.DocName, model.SaveType, model.ConnItem);
        }

        [HttpPost("GetSaveHist")]
        public List<string> GetSaveHist([FromBody] SaveHistModel model)
        {
            return SVTags.GetSaveHist(model.TagName);
        }
        [HttpPost("SetSaveHist")]
        public bool SetSaveHist([FromBody] SaveHistModel model)
        {
            // SaveAlarmHist and DaysToKeep are passed through without any range check here.
            return SVTags.SetSaveHist(model.TagName, model.SaveAlarmHist, model.DaysToKeep);
        }

        [HttpPost("GetNotificationInfo")]
        public Dictionary<string, string> GetNotificationInfo([FromBody] TagGroupNotificationModel model)
        {
            // With an alias, this overload returns one dictionary for that notification.
            return SVTags.GetNotificationInfo(model.TagGroup, model.NotificationAlias);
        }

        [HttpPost("GetNotificationsInfo")]
        public List<Dictionary<string, string>> GetNotificationsInfo([FromBody] TagGroupNotificationModel model)
        {
            // Without an alias, the same SVTags method returns one dictionary for each
            // notification in the group.
            return SVTags.GetNotificationInfo(model.TagGroup);
        }

        [HttpPost("CreateNotification")]
        public int CreateNotification([FromBody] TagGroupNotificationPropertyModel model)
        {
            // The int result of SVTags is returned to the caller unchanged; it is not mapped to an
            // HTTP status.
            return SVTags.CreateNotification(model.TagGroup, model.NotificationAlias, model.Properties);
        }

        [HttpPost("DeleteNotification")]
        public int DeleteNotification([FromBody] TagGroupNotificationPropertyModel model)
        {
            return SVTags.DeleteNotification(model.TagGroup, model.NotificationAlias);
        }

        [HttpPost("GetBit")]
        public bool GetBit([FromBody] ManipulateBitsModel model)
        {
            // Works on model.Operand and BitPosition directly, with no tag lookup.
            return SVTags.GetBit(model.Operand, model.BitPosition);
        }

        [HttpPost("SetBit")]
        public int SetBit([FromBody] ManipulateBitsModel model)
        {
            // BitValue is written at BitPosition of Operand, and SVTags' int result is returned as
            // is.
            return SVTags.SetBit(model.Operand, model.BitValue, model.BitPosition);
        }

        #endregion
    }
}
