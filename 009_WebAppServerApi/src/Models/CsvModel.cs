/*
 * Holds, without any logic, the settings and values for one CSV cell: path, separator, column, row
 * and value.
 */
namespace WebAppServerApi.Models
{
    public class CsvModel
    {
        public string CsvPath { get; set; }
        public string CsvSeparator { get; set; }
        public string ConnectionItem { get; set; }
        public string Value { get; set; }
        public int Column { get; set; }
        public int Row { get; set; }
        public string TagError { get; set; }
    }
}
