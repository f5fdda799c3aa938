/*
 * Holds event settings as plain settable properties with no logic, so unset strings stay null,
 * numbers zero and flags false.
 */
namespace WebAppServerApi.Models
{
    public class EventModel
    {
        public string DocName { get; set; }
        public string Alias { get; set; }
        public int Type { get; set; }
        public int ActionType { get; set; }
        public string ActionValue { get; set; }
        public string Parameter { get; set; }
        public bool SaveEventsToDisk { get; set; }
        public bool NeverDeleteEventsHistory { get; set; }
        /// <summary>
        /// Nothing here relates this value to NeverDeleteEventsHistory, so both can be set at once.
        /// </summary>
        public int DaysToKeepEvents { get; set; }
        public string DatabaseConnection { get; set; }
    }
}
