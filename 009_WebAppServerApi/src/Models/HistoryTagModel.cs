/*
 * Holds a tag name and a start and end kept as doubles rather than DateTime.
 */
namespace WebAppServerApi.Models
{
    public class HistoryTagModel
    {
        public string tagName { get; set; }
        public double startDate { get; set; }
        public double endDate { get; set; }

    }

}
