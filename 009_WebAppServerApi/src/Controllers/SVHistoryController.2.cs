/*
 * Maps POST requests under the SVHistory route onto ZentaDex.Libs.SVHistory calls. These cover
 * reading tag history, managing history definitions (tags, deadbands, type, retention, save modes,
 * table type) and querying or exporting values by timestamp. Most actions pass body fields
 * straight through and return the library's result. The read actions first build a time window in
 * one of three ways: from the tag's first stored sample up to now, from epoch milliseconds shifted
 * to local time, or from parsed date strings with fallbacks. They then turn the library output
 * into a JSON string.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers;

[ApiController]
[Route("[controller]")]
public class SVHistoryController : ControllerBase
{
    [HttpPost("LoadHistoryToTag")]
    public void LoadHistoryToTag([FromBody] LoadHistoryToTagModel model)
    {
        ZentaDex.Libs.SVHistory.LoadHistoryToTag(model.startDate, model.daysCount, model.sourceTagName, model.targetTagName, model.numberOfValues);
    }
    [HttpPost("getTagHistoric")]
    public string getTagHistoric([FromBody] HistoryTagModel model)
    {
        // The window covers the tag's whole stored history and ends at the server's local current
        // time.
        var start = Kernel.AppClient.HistoryClientHelper.GetFirstHistoricDate(model.tagName);
        var end = DateTime.Now;
        var jsonObj = ZentaDex.Libs.SVHistory.getTagHistoric(model.tagName, start, end);
        return JsonHelper.ConvertToJsonString(jsonObj);
    }
    [HttpPost("getTagHistoric1")]
    public string getTagHistoric1([FromBody] HistoryTagModel model)
    {
        // The epoch base has unspecified kind, so adding milliseconds gives the UTC instant as a
        // plain date without any zone attached.
        var reference = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        var start = reference.AddMilliseconds(model.startDate);
        // Reads the value as UTC and adds the local offset in force at that instant, so daylight
        // saving is respected. For example, startDate 0 on a server at UTC+2 becomes 1970-01-01
        // 02:00 local wall time.
        start = start.Add(TimeZoneInfo.Local.GetUtcOffset(DateTime.SpecifyKind(start, DateTimeKind.Utc)));

        var end = reference.AddMilliseconds(model.endDate);
        // The end bound is converted on its own, so a window that crosses a daylight-saving change
        // can use a different offset at each end.
        end = end.Add(TimeZoneInfo.Local.GetUtcOffset(DateTime.SpecifyKind(end, DateTimeKind.Utc)));

        var jsonObj = ZentaDex.Libs.SVHistory.getTagHistoric(model.tagName, start, end);
        return JsonHelper.ConvertToJsonString(jsonObj);
    }
    [HttpPost("Create")]
    public bool Create([FromBody] HistoryRTManipulationModel model)
    {
        return ZentaDex.Libs.SVHistory.Create(model.HistoryName, model.ConnectionItem, model.Tags);
    }

    [HttpPost("Delete")]
    public bool Delete([FromBody] HistoryRTManipulationModel model)
    {
        return ZentaDex.Libs.SVHistory.Delete(model.HistoryName);
    }

    [HttpPost("AppendTags")]
    public bool AppendTags([FromBody] HistoryRTManipulationModel model)
    {
        return ZentaDex.Libs.SVHistory.AppendTags(model.HistoryName, model.Tags);
    }

    [HttpPost("RemoveTags")]
    public bool RemoveTags([FromBody] HistoryRTManipulationModel model)
    {
        return ZentaDex.Libs.SVHistory.RemoveTags(model.HistoryName, model.Tags);
    }

    [HttpPost("UpdateTagsDeadband")]
    public bool UpdateTagsDeadband([FromBody] HistoryRTManipulationModel model)
    {
        return ZentaDex.Libs.SVHistory.UpdateTagsDeadband(model.HistoryName, model.TagsDeadbands);
    }

    [HttpPost("ChangeType")]
    public bool ChangeType([FromBody] HistoryRTManipulationModel model)
    {
        return ZentaDex.Libs.SVHistory.ChangeType(model.HistoryName, model.IsProperty, model.ConnectionItem);
    }

    [HttpPost("ChangeSettings")]
    public bool ChangeSettings([FromBody] HistoryRTManipulationModel model)
    {
        return ZentaDex.Libs.SVHistory.ChangeSettings(model.HistoryName, model.NeverDelete, model.DaysToKeep);
    }

    [HttpPost("AddSaveMode")]
    public bool AddSaveMode([FromBody] HistoryRTManipulationModel model)
    {
        return ZentaDex.Libs.SVHistory.AddSaveMode(model.HistoryName, model.Type, model.Param);
    }

    [HttpPost("RemoveSaveMode")]
    public bool RemoveSaveMode([FromBody] HistoryRTManipulationModel model)
    {
        return ZentaDex.Libs.SVHistory.RemoveSaveMode(model.HistoryName, model.Type);
    }

    [HttpPost("GetHistoryHeader")]
    public List<string> GetHistoryHeader([FromBody] HistoryRTManipulationModel model)
    {
        return ZentaDex.Libs.SVHistory.GetHistoryHeader(model.HistoryName);
    }
    
    [HttpPost("GetHistoryTagsList")]
    public List<string> GetHistoryTagsList([FromBody] HistoryRTManipulationModel model)
    {
        return ZentaDex.Libs.SVHistory.GetHistoryTagsList(model.HistoryName);
    }

    [HttpPost("GetTagsByTimestamp")]
    public string getTagsByTimestamp([FromBody] HistoryTagModelByTimestamp model)
    {
        var reference = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        // If tryParseDate gives null, the start falls back to the epoch and the end to now.
        // Omitted or unreadable dates therefore mean all history up to the present.
        var start = ZentaDex.Libs.SVHistory.tryParseDate(model.startDate) ?? reference;
        var end = ZentaDex.Libs.SVHistory.tryParseDate(model.endDate)   ?? DateTime.Now;

        var  data = ZentaDex.Libs.SVHistory.GetTagsByTimestamp(model.headers, model.tags, start, end, model.filterTag, model.filterValue, model.tsOffset);

        // With nothing to report, callers get an empty string rather than an empty JSON array.
        if(data == null || data.Count == 0) {
            return "";
        }

        // Each row from the library becomes one element of a System.Text.Json array, and the array
        // is returned as its JSON text.
        var jsonArray = new JsonArray();
        data.ForEach(line => 
        {
            jsonArray.Add(line);
        });
        return jsonArray.ToString();
    }

    [HttpPost("ExportTagsByTimestamp")]
    public bool ExportTagsByTimestamp([FromBody] HistoryTagModelByTimestamp model)
    {
        var reference = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        var start = ZentaDex.Libs.SVHistory.tryParseDate(model.startDate) ?? reference;
        var end = ZentaDex.Libs.SVHistory.tryParseDate(model.endDate)   ?? DateTime.Now;

        // Uses the same date fallbacks as GetTagsByTimestamp. True is returned whenever this
        // export call returns, whatever it wrote.
        ZentaDex.Libs.SVHistory.ExportTagsByTimestamp(model.filePath, model.headers, model.tags, start, end, model.filterTag, model.filterValue, model.tsOffset);
        return true;
    }

    [HttpPost("ChangeTableType")]
    public bool ChangeTableType([FromBody] ChangeTableTypeModel model)
    {
       return ZentaDex.Libs.SVHistory.ChangeTableType(model.DocName,model.TableType,model.TableName,model.StoreQUality);
    }
}
