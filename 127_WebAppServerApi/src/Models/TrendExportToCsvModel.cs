/*
 * Pairs an optional path with nested lists of untyped values.
 */
namespace WebAppServerApi.Models
{
    public class TrendExportToCsvModel
    {
        public string? Path { get; set; }

        public List<List<object>> Data { get; set; }
    }
}
