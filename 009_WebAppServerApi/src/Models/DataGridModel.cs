/*
 * Carries, as settable properties with no logic, the inputs for a data grid: connection item,
 * query, filter, column and offset numbers, start and end dates as strings, CSV settings, ordering
 * and headers.
 */
namespace WebAppServerApi.Models
{
    public class DataGridModel
    {
        public string ConnectionItem { get; set; }
        public string Query { get; set; }
        public string Filter { get; set; }
        public int MaxColumns { get; set; }
        public int Offset { get; set; }
        public int DataGridType { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string DateTimeFields { get; set; }
        public string CsvPath { get; set; }
        public string CsvSeparator { get; set; }
        public string TagError { get; set; }
        public string OrderBy { get; set; }
        public string ColumnsInfo { get; set; }
        public string Headers { get; set; }
        /// <summary>
        /// Typed as a string rather than a bool, so any text can be assigned here.
        /// </summary>
        public string IsRelativePath { get; set; }
    }
}
