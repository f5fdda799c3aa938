using System.Collections.Generic;

namespace WebAppServerApi.Models
{
    /// <summary>
    /// Request body of the SVHistory routes that change a history document at run time (Create, Delete,
    /// AppendTags, RemoveTags, UpdateTagsDeadband, ChangeType, ChangeSettings, Add/RemoveSaveMode,
    /// GetHistoryHeader, GetHistoryTagsList). Written from SVHistoryController.
    /// </summary>
    public class HistoryRTManipulationModel
    {
        public string HistoryName { get; set; }
        public string ConnectionItem { get; set; }
        public List<string> Tags { get; set; }
        public Dictionary<string, double> TagsDeadbands { get; set; }
        public bool IsProperty { get; set; }
        public bool NeverDelete { get; set; }
        public int DaysToKeep { get; set; }
        public int Type { get; set; }
        public string Param { get; set; }
    }

    /// <summary>
    /// Request body of SVHistory/GetTagsByTimestamp and ExportTagsByTimestamp. The dates stay text and are
    /// parsed by SVHistory.tryParseDate.
    /// </summary>
    public class HistoryTagModelByTimestamp
    {
        public string filePath { get; set; }
        public List<string> headers { get; set; }
        public List<string> tags { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string filterTag { get; set; }
        public string filterValue { get; set; }
        public long tsOffset { get; set; }
    }

    /// <summary>
    /// Request body of SVHistory/ChangeTableType.
    /// </summary>
    public class ChangeTableTypeModel
    {
        public string DocName { get; set; }
        public int TableType { get; set; }
        public string TableName { get; set; }
        public bool StoreQUality { get; set; }
    }
}
