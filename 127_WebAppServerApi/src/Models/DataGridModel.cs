/*
 * Holds settable fields for a data grid request: connection item, query, filter, paging numbers,
 * date range, CSV source, ordering, columns and headers.
 */
namespace WebAppServerApi.Models
{
    public class DataGridModel
    {
        public string ConnectionItem { get; set; }
        public string Query { get; set; }
        public string Filter { get; set; }        
        /// <summary>
        /// MaxColumns, Offset and DataGridType are ints, so they read 0 when a caller leaves them
        /// unset.
        /// </summary>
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
        /// IsRelativePath is a string, not a bool, so it holds text.
        /// </summary>
        public string IsRelativePath { get; set; }
    }
}
