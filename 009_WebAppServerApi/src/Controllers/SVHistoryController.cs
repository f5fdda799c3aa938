/*
 * Exposes POST endpoints that forward history requests to the static SVHistory class. They cover
 * tag history reads, management of history definitions, and queries and exports filtered by
 * timestamp. Most actions pass model fields through unchanged and return the library's bool or
 * list result. The controller's own work is date handling: epoch-millisecond values become local
 * times, and date strings that can't be parsed fall back to the Unix epoch start or the current
 * time. Query results are turned into JSON strings before they are returned.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Cors;
using System.Text.Json;
using System.Text.Json.Nodes;
using Kernel.AppClient;

using WebAppServerApi.Helpers;
using WebAppServerApi.Models;

#endregion

namespace WebAppServerApi.Controllers
{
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
            // The range starts at the date HistoryClientHelper reports for this tag and ends at
            // the current local time, so the caller has no say over its length.
            DateTime firstDisk = HistoryClientHelper.GetFirstHistoricDate(model.tagName);
            DateTime dateValue = DateTime.Now;
            // The result is serialized by JsonHelper and returned as a string, so the client
            // receives JSON text rather than an object that ASP.NET Core formats.
            var result = ZentaDex.Libs.SVHistory.getTagHistoric(model.tagName, firstDisk, dateValue);
            return JsonHelper.ConvertToJsonString(result);
        }
        [HttpPost("getTagHistoric1")]
        public string getTagHistoric1([FromBody] HistoryTagModel model)
        {
            
            
            // startDate and endDate arrive as milliseconds since the Unix epoch in UTC. Each one
            // becomes a DateTime and is then shifted by the local zone's UTC offset at that
            // instant, which gives local clock time. For example, 3600000 gives 01:00, and in a
            // zone at UTC+2 that becomes 03:00. Taking the offset at each instant keeps both ends
            // right across daylight-saving changes.
            DateTime dateInit = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            DateTime auxInic = dateInit.AddMilliseconds(model.startDate);
            DateTime dtInic = auxInic.Add(TimeZoneInfo.Local.GetUtcOffset(DateTime.SpecifyKind(auxInic, DateTimeKind.Utc)));
            DateTime auxFim = dateInit.AddMilliseconds(model.endDate);
            DateTime dtEnd = auxFim.Add(TimeZoneInfo.Local.GetUtcOffset(DateTime.SpecifyKind(auxFim, DateTimeKind.Utc)));
            var y = ZentaDex.Libs.SVHistory.getTagHistoric(model.tagName, dtInic, dtEnd);
            return JsonHelper.ConvertToJsonString(y);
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

            // The array is filled only when the library returns rows, and each row string becomes
            // one JSON string element.
            JsonArray jsonArray = new JsonArray();

            DateTime dateInit;
            // tryParseDate returns null for a value it can't use. A missing or bad start therefore
            // widens the query back to the Unix epoch, and a missing or bad end stretches it to
            // the current local time.
            DateTime? auxInic = ZentaDex.Libs.SVHistory.tryParseDate(model.startDate);
            if (auxInic is null)
                dateInit = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            else
                dateInit = auxInic.Value;

            DateTime dateEnd;
            DateTime? auxEnd = ZentaDex.Libs.SVHistory.tryParseDate(model.endDate);
            if (auxEnd is null)
                dateEnd = DateTime.Now;
            else
                dateEnd = auxEnd.Value;

            List<string> res = ZentaDex.Libs.SVHistory.GetTagsByTimestamp(model.headers, model.tags, dateInit, dateEnd, model.filterTag, model.filterValue, model.tsOffset);
            // A null or empty result gives an empty string rather than an empty JSON array, so
            // callers must handle a body that isn't JSON.
            if (res is null || res.Count == 0)
                return "";

            res.ForEach(line => 
            {
               jsonArray.Add(line);
            });

            // Each row is stored as a JSON string value, so quotes or backslashes inside a row
            // come out escaped rather than as nested JSON.
            return jsonArray.ToString();
        }

        [HttpPost("ExportTagsByTimestamp")]
        public bool ExportTagsByTimestamp([FromBody] HistoryTagModelByTimestamp model)
        {
            DateTime dateInit;
            // Uses the same fallbacks as GetTagsByTimestamp: a start that can't be parsed becomes
            // the Unix epoch, and an end that can't be parsed becomes the current time.
            DateTime? auxInic = ZentaDex.Libs.SVHistory.tryParseDate(model.startDate);
            if (auxInic is null)
                dateInit = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            else
                dateInit = auxInic.Value;

            DateTime dateEnd;
            DateTime? auxEnd = ZentaDex.Libs.SVHistory.tryParseDate(model.endDate);
            if (auxEnd is null)
                dateEnd = DateTime.Now;
            else
                dateEnd = auxEnd.Value;


            ZentaDex.Libs.SVHistory.ExportTagsByTimestamp(model.filePath, model.headers, model.tags, dateInit, dateEnd, model.filterTag, model.filterValue, model.tsOffset);
            // True is returned whenever the export call finishes without throwing, so the response
            // carries no outcome from the export itself.
            return true;
        }

        [HttpPost("ChangeTableType")]
        public bool ChangeTableType([FromBody] ChangeTableTypeModel model)
        {
            return ZentaDex.Libs.SVHistory.ChangeTableType(model.DocName, model.TableType, model.TableName, model.StoreQUality);
        }
    }
}
