/*
 * Holds a data source, column paths, a last index, and start-index and count settings with a
 * use-count flag.
 */
namespace WebAppServerApi.Models
{
    public class MtvRowModel
    {
        public string dataSource { get; set; }
        public string columnsPaths { get; set; }
        public int lastIndex { get; set; }
        public bool ConfigUseCount { get; set; }
        public int ConfigStartIndex { get; set; }
        public int ConfigCount { get; set; }
    }
}
