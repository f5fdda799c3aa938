/*
 * Exposes the SVAlarms alarm API over HTTP, with every action a POST that copies fields from the
 * bound request model into a call on the static SVAlarms class and returns its result. Actions
 * with a "1" suffix call a different overload of the same SVAlarms method, passing more or fewer
 * fields. Collection queries are serialized with JsonHelper and returned as text, while counts,
 * flags and lists go back through ASP.NET Core's own formatting. The controller holds no state, so
 * any call order is left to SVAlarms. The two CSV endpoints turn optional start and end strings
 * into a concrete time range before querying.
 */
using Microsoft.AspNetCore.Mvc;
using ZentaDex.Libs;
using WebAppServerApi.Models;
using WebAppServerApi.Helpers;
using ConfigSuite.ProjectSettings;

namespace WebAppServerApi.Controllers;

/// <summary>
/// The [controller] token drops the "Controller" suffix, so every action below is reached as
/// SVAlarms/&lt;name&gt;, for example SVAlarms/EnableLoLo. [ApiController] makes ASP.NET Core
/// answer with 400 on its own when the body cannot be bound.
/// </summary>
[Route("[controller]")]
[ApiController]
public class SVAlarmsController : ControllerBase
{
    #region --- swagger Boolean Alarms ---

    /// <summary>
    /// A void action returns an empty success response, so the caller learns nothing about whether
    /// SVAlarms accepted the tag.
    /// </summary>
    [HttpPost("EnableBooleanTrue")]
    public void EnableBooleanTrue([FromBody] AlarmModel model)
    {
        SVAlarms.EnableBooleanTrue(model.Tag);
    }

    /// <summary>
    /// Differs from EnableBooleanTrue only in also forwarding Message and Priority. The shorter
    /// endpoint leaves those to the one-argument SVAlarms overload.
    /// </summary>
    [HttpPost("EnableBooleanTrue1")]
    public void EnableBooleanTrue1([FromBody] AlarmModel model)
    {
        SVAlarms.EnableBooleanTrue(model.Tag, model.Message, model.Priority);
    }

    [HttpPost("EnableBooleanFalse")]
    public void EnableBooleanFalse([FromBody] AlarmModel model)
    {
        SVAlarms.EnableBooleanFalse(model.Tag);
    }

    [HttpPost("EnableBooleanFalse1")]
    public void EnableBooleanFalse1([FromBody] AlarmModel model)
    {
        SVAlarms.EnableBooleanFalse(model.Tag, model.Message, model.Priority);
    }

    /// <summary>
    /// Disabling needs only Tag, so any Limit, Message or Priority in the body is ignored here and
    /// in the other Disable actions.
    /// </summary>
    [HttpPost("DisableBooleanTrue")]
    public void DisableBooleanTrue([FromBody] AlarmModel model)
    {
        SVAlarms.DisableBooleanTrue(model.Tag);
    }

    [HttpPost("DisableBooleanFalse")]
    public void DisableBooleanFalse([FromBody] AlarmModel model)
    {
        SVAlarms.DisableBooleanFalse(model.Tag);
    }

    /// <summary>
    /// Limit is the threshold handed to SVAlarms for the low-low check. The Lo, HiHi and Hi actions
    /// below follow the same pattern, and their "1" variants add Message and Priority.
    /// </summary>
    [HttpPost("EnableLoLo")]
    public void EnableLoLo([FromBody] AlarmModel model)
    {
        SVAlarms.EnableLoLo(model.Tag, model.Limit);
    }

    [HttpPost("EnableLoLo1")]
    public void EnableLoLo1([FromBody] AlarmModel model)
    {
        SVAlarms.EnableLoLo(model.Tag, model.Limit, model.Message, model.Priority);
    }

    [HttpPost("EnableLo")]
    public void EnableLo([FromBody] AlarmModel model)
    {
        SVAlarms.EnableLo(model.Tag, model.Limit);
    }

    [HttpPost("EnableLo1")]
    public void EnableLo1([FromBody] AlarmModel model)
    {
        SVAlarms.EnableLo(model.Tag, model.Limit, model.Message, model.Priority);
    }

    [HttpPost("EnableHiHi")]
    public void EnableHiHi([FromBody] AlarmModel model)
    {
        SVAlarms.EnableHiHi(model.Tag, model.Limit);
    }

    [HttpPost("EnableHiHi1")]
    public void EnableHiHi1([FromBody] AlarmModel model)
    {
        SVAlarms.EnableHiHi(model.Tag, model.Limit, model.Message, model.Priority);
    }

    [HttpPost("EnableHi")]
    public void EnableHi([FromBody] AlarmModel model)
    {
        SVAlarms.EnableHi(model.Tag, model.Limit);
    }

    [HttpPost("EnableHi1")]
    public void EnableHi1([FromBody] AlarmModel model)
    {
        SVAlarms.EnableHi(model.Tag, model.Limit, model.Message, model.Priority);
    }

    [HttpPost("DisableLoLo")]
    public void DisableLoLo([FromBody] AlarmModel model)
    {
        SVAlarms.DisableLoLo(model.Tag);
    }

    [HttpPost("DisableLo")]
    public void DisableLo([FromBody] AlarmModel model)
    {
        SVAlarms.DisableLo(model.Tag);
    }

    [HttpPost("DisableHiHi")]
    public void DisableHiHi([FromBody] AlarmModel model)
    {
        SVAlarms.DisableHiHi(model.Tag);
    }

    [HttpPost("DisableHi")]
    public void DisableHi([FromBody] AlarmModel model)
    {
        SVAlarms.DisableHi(model.Tag);
    }
    #endregion

    #region --- swagger Aanalogue Alarms ---

    /// <summary>
    /// In this region the suffixes are reversed: the plain name forwards Message and Priority, and
    /// the "1" variant omits them. Variance and TimeToLevelUp are passed in both.
    /// </summary>
    [HttpPost("EnableDeviation")]
    public void EnableDeviation([FromBody] AlarmModel model)
    {
        SVAlarms.EnableDeviation(model.Tag, model.Variance, model.TimeToLevelUp, model.Message, model.Priority);
    }

    [HttpPost("EnableDeviation1")]
    public void EnableDeviation1([FromBody] AlarmModel model)
    {
        SVAlarms.EnableDeviation(model.Tag, model.Variance, model.TimeToLevelUp);
    }

    [HttpPost("DisableDeviation")]
    public void DisableDeviation([FromBody] AlarmModel model)
    {
        SVAlarms.DisableDeviation(model.Tag);
    }

    /// <summary>
    /// Time is the only parameter besides Tag. EnableWatchDog1 calls the overload that drops
    /// Message and Priority.
    /// </summary>
    [HttpPost("EnableWatchDog")]
    public void EnableWatchDog([FromBody] AlarmModel model)
    {
        SVAlarms.EnableWatchDog(model.Tag, model.Time, model.Message, model.Priority);
    }

    [HttpPost("EnableWatchDog1")]
    public void EnableWatchDog1([FromBody] AlarmModel model)
    {
        SVAlarms.EnableWatchDog(model.Tag, model.Time);
    }

    [HttpPost("DisableWatchDog")]
    public void DisableWatchDog([FromBody] AlarmModel model)
    {
        SVAlarms.DisableWatchDog(model.Tag);
    }

    /// <summary>
    /// Freeze takes both a Deadband and a Time from the same AlarmModel body.
    /// </summary>
    [HttpPost("EnableFreeze")]
    public void EnableFreeze([FromBody] AlarmModel model)
    {
        SVAlarms.EnableFreeze(model.Tag, model.Deadband, model.Time, model.Message, model.Priority);
    }

    [HttpPost("EnableFreeze1")]
    public void EnableFreeze1([FromBody] AlarmModel model)
    {
        SVAlarms.EnableFreeze(model.Tag, model.Deadband, model.Time);
    }

    [HttpPost("DisableFreeze")]
    public void DisableFreeze([FromBody] AlarmModel model)
    {
        SVAlarms.DisableFreeze(model.Tag);
    }
    #endregion

    #region --- swagger Tag State, Ack ---

    /// <summary>
    /// Declared as POST even though it reads no body. The result is turned into a JSON string, and
    /// returning a string sends that text as the response body.
    /// </summary>
    [HttpPost("GetAllAlarmedTags")]
    public string GetAllAlarmedTags()
    {
        var res = SVAlarms.GetAllAlarmedTags();
        return JsonHelper.ConvertToJsonString(res);
    }

    [HttpPost("GetAllAlarmedTags1")]
    public string GetAllAlarmedTags1([FromBody] TagAlarmModel model)
    {
        // StartDate arrives as text and is converted by Converters.ConvertToDateTime. Types and
        // State are passed unchanged to narrow the query. The Acknowledged and Normalized "1"
        // variants below use the same three arguments.
        var res = SVAlarms.GetAllAlarmedTags(Converters.ConvertToDateTime(model.StartDate), model.Types, model.State);
        return JsonHelper.ConvertToJsonString(res);
    }

    [HttpPost("GetAllAcknowledgedTags")]
    public string GetAllAcknowledgedTags()
    {
        var res = SVAlarms.GetAllAcknowledgedTags();
        return JsonHelper.ConvertToJsonString(res);
    }

    [HttpPost("GetAllAcknowledgedTags1")]
    public string GetAllAcknowledgedTags1([FromBody] TagAlarmModel model)
    {
        var res = SVAlarms.GetAllAcknowledgedTags(Converters.ConvertToDateTime(model.StartDate), model.Types, model.State);
        return JsonHelper.ConvertToJsonString(res);
    }

    [HttpPost("GetAllNormalizedTags")]
    public string GetAllNormalizedTags()
    {
        var res = SVAlarms.GetAllNormalizedTags();
        return JsonHelper.ConvertToJsonString(res);
    }

    [HttpPost("GetAllNormalizedTags1")]
    public string GetAllNormalizedTags1([FromBody] TagAlarmModel model)
    {
        var res = SVAlarms.GetAllNormalizedTags(Converters.ConvertToDateTime(model.StartDate), model.Types, model.State);
        return JsonHelper.ConvertToJsonString(res);
    }

    /// <summary>
    /// The count is returned as an int and serialized by the framework. It is not passed through
    /// JsonHelper.
    /// </summary>
    [HttpPost("GetAlarmedTagsNumber")]
    public int GetAlarmedTagsNumber()
    {
        return SVAlarms.GetAlarmedTagsNumber();
    }

    [HttpPost("GetAlarmedTagsNumber1")]
    public int GetAlarmedTagsNumber1([FromBody] TagAlarmModel model)
    {
        return SVAlarms.GetAlarmedTagsNumber(Converters.ConvertToDateTime(model.StartDate), model.Types, model.State);
    }

    [HttpPost("GetAcknowledgedTagsNumber")]
    public int GetAcknowledgedTagsNumber()
    {
        return SVAlarms.GetAcknowledgedTagsNumber();
    }

    [HttpPost("GetAcknowledgedTagsNumber1")]
    public int GetAcknowledgedTagsNumber1([FromBody] TagAlarmModel model)
    {
        return SVAlarms.GetAcknowledgedTagsNumber(Converters.ConvertToDateTime(model.StartDate), model.Types, model.State);
    }

    [HttpPost("GetNormalizedTagsNumber")]
    public int GetNormalizedTagsNumber()
    {
        return SVAlarms.GetNormalizedTagsNumber();
    }

    [HttpPost("GetNormalizedTagsNumber1")]
    public int GetNormalizedTagsNumber1([FromBody] TagAlarmModel model)
    {
        return SVAlarms.GetNormalizedTagsNumber(Converters.ConvertToDateTime(model.StartDate), model.Types, model.State);
    }

    /// <summary>
    /// Uses AlarmStatusModel, which carries a single Type rather than the Types field of
    /// TagAlarmModel.
    /// </summary>
    [HttpPost("GetTagAlarmStatus")]
    public string GetTagAlarmStatus([FromBody] AlarmStatusModel model)
    {
        return SVAlarms.GetTagAlarmStatus(model.TagName, model.Type);
    }

    [HttpPost("GetTagAlarmsByState")]
    public List<string> GetTagAlarmsByState([FromBody] TagAlarmModel model)
    {
        return SVAlarms.GetTagAlarmsByState(model.TagName, model.State);
    }

    /// <summary>
    /// Acknowledges the alarm types listed in Types for the one tag named in TagName.
    /// </summary>
    [HttpPost("Ack")]
    public void Ack([FromBody] TagAlarmModel model)
    {
        SVAlarms.Ack(model.TagName, model.Types);
    }
    #endregion

    #region --- swagger Alarm Historization ---

    /// <summary>
    /// The historization endpoints all bind AlarmsRTManipulationModel and read only the fields each
    /// SVAlarms call needs. Their bool results are SVAlarms' own success values.
    /// </summary>
    [HttpPost("Create")]
    public bool Create([FromBody] AlarmsRTManipulationModel model)
    {
        return SVAlarms.Create(model.AlarmName, model.ConnectionItem);
    }

    [HttpPost("Delete")]
    public bool Delete([FromBody] AlarmsRTManipulationModel model)
    {
        return SVAlarms.Delete(model.AlarmName);
    }

    [HttpPost("UpdateTags")]
    public bool UpdateTags([FromBody] AlarmsRTManipulationModel model)
    {
        // NeverDelete and DaysToKeep are forwarded next to the tag list, so retention is set in
        // the same call as the tags.
        return SVAlarms.UpdateTags(model.AlarmName, model.TagsToUpdate, model.NeverDelete, model.DaysToKeep);
    }

    [HttpPost("RemoveTags")]
    public bool RemoveTags([FromBody] AlarmsRTManipulationModel model)
    {
        return SVAlarms.RemoveTags(model.AlarmName, model.TagsToRemove);
    }

    [HttpPost("GetAlarmHistoryTagsList")]
    public List<string> GetAlarmHistoryTagsList([FromBody] AlarmsRTManipulationModel model)
    {
        return SVAlarms.GetAlarmHistoryTagsList(model.AlarmName);
    }

    [HttpPost("GetAlarmHistoryHeader")]
    public List<string> GetAlarmHistoryHeader([FromBody] AlarmsRTManipulationModel model)
    {
        return SVAlarms.GetAlarmHistoryHeader(model.AlarmName);
    }

    [HttpPost("GetAlarmHistoryTagProperties")]
    public List<string> GetAlarmHistoryTagProperties([FromBody] AlarmsRTManipulationModel model)
    {
        return SVAlarms.GetAlarmHistoryTagProperties(model.AlarmName, model.TagName);
    }

    [HttpPost("SetAlarmHistoryHeader")]
    public void SetAlarmHistoryHeader([FromBody] AlarmsRTManipulationModel model)
    {
        SVAlarms.SetAlarmHistoryHeader(model.AlarmName, model.ConnectionItem);
    }

    [HttpPost("ExportAlarmsToCsv")]
    public bool ExportAlarmsToCsv([FromBody] AlarmExportModel model)
    {
        // tryParseDate yields a nullable value. A null start widens the range to 1970-01-01 00:00,
        // and a null end becomes the current local time. For example, if only End parses, the
        // export covers everything from 1970 up to End.
        DateTime? startDate = SVHistory.tryParseDate(model.Start);
        DateTime? endDate = SVHistory.tryParseDate(model.End);
        
        DateTime start = startDate.HasValue ? startDate.Value : new DateTime(1970, 1, 1, 0, 0, 0, 0);
        DateTime end = endDate.HasValue ? endDate.Value : DateTime.Now;
        
        // The final argument is always false for this endpoint.
        return SVAlarms.ExportAlarmsToCsv(model.FilePath, model.Tags, model.Groups, model.AlarmTypes, model.Priorities, start, end, false);
    }

    [HttpPost("GetAlarmsToCsv")]
    public string GetAlarmsToCsv([FromBody] AlarmExportModel model)
    {
        DateTime? startDate = SVHistory.tryParseDate(model.Start);
        DateTime? endDate = SVHistory.tryParseDate(model.End);
        
        DateTime start = startDate.HasValue ? startDate.Value : new DateTime(1970, 1, 1, 0, 0, 0, 0);
        DateTime end = endDate.HasValue ? endDate.Value : DateTime.Now;
        
        // Same range handling as ExportAlarmsToCsv, but the items come back to this method instead
        // of a bool result.
        Kernel.Alarm.AlarmHistItem[]? alarmHistItems = SVAlarms.GetAlarmsToCsv(model.FilePath, model.Tags, model.Groups, model.AlarmTypes, model.Priorities, start, end);

        // Both a null and an empty result produce an empty string, so the caller cannot tell them
        // apart, and no header row is sent in either case.
        if (alarmHistItems is null) return "";
        if (alarmHistItems.Length == 0) return "";
        System.Text.Json.Nodes.JsonNodeOptions? sJsonOptions = null;
        var jsonArray = new System.Text.Json.Nodes.JsonArray(sJsonOptions);

        // The header is the first array element, joined with the project's ExportSeparator so its
        // columns match the data rows.
        string header = string.Join(ProjectSettingsHandler.ExportSeparator, Kernel.Helpers.Constants.CsvAlarmsHeaders);
        
        jsonArray.Add(header);

        // The separator is read again from the same setting used for the header, so header and
        // rows split the same way.
        string seperator = ConfigSuite.ProjectSettings.ProjectSettingsHandler.ExportSeparator;
        foreach (var item in alarmHistItems)
        {
            // string.Join calls ToString on each field and writes null fields as empty text.
            object[] fields = item.ConvertToCsvLineFields(null);
            jsonArray.Add(string.Join(seperator, fields));
        }
        // The response is a JSON array of strings, one header string followed by one string per
        // alarm item. With two items and ";" as separator it has three elements, and each must be
        // split on ";" by the client.
        return jsonArray.ToString();
    }

    #endregion
}
