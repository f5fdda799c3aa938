/*
 * Mutable property bag with no behaviour: single and list forms of tag names, descriptions and
 * fields sit side by side, and nothing here keeps them consistent.
 */
using System.Collections.Generic;
namespace WebAppServerApi.Models
{
    public class AlarmHistoryModel
    {
        public string tagName { get; set; }
        public List<string> tagNames { get; set; }
        public string fields { get; set; }
        public string description { get; set; }
        public List<string> descriptions { get; set; }
        public List<List<string>> fieldsList { get; set; }
        /// <summary>
        /// Kept as strings, so this class neither parses nor validates these times.
        /// </summary>
        public string start {  get; set; }
        public string end { get; set; }
        public bool isAbsolut { get; set; }
        public bool isForward { get; set; }
        public bool isBackward { get; set; }
        public string relative { get; set; }
        public string dateFormat { get; set; }
        public bool GroupHistItems { get; set; }
        public string Message { get; set; }
    }
}
