/*
 * Names a source and a target tag, with a start date kept as a string, a day count and a value
 * count.
 */
namespace WebAppServerApi.Models
{
    public class LoadHistoryToTagModel
    {
        public string startDate { get; set; }
        public int daysCount { get; set; }
        public string sourceTagName { get; set; }
        public string targetTagName { get; set; }
        public long numberOfValues { get; set; }
    }
}
