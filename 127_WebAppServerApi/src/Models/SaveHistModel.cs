/*
 * Describes history saving for one tag: the tag name, a flag for saving alarm history and a count
 * of days to keep.
 */
namespace WebAppServerApi.Models
{
    public class SaveHistModel
    {
        private string tagName;
        private bool saveAlarmHist;
        /// <summary>
        /// Starts at 0 and is not checked, so zero or negative counts pass through unchanged.
        /// </summary>
        private int daysToKeep;

        public string TagName
        {
            get
            {
                return this.tagName;
            }
            set
            {
                this.tagName = value;
            }
        }

        public bool SaveAlarmHist
        {
            get
            {
                return this.saveAlarmHist;
            }
            set 
            {
                this.saveAlarmHist = value;
            }
        }

        public int DaysToKeep
        {
            get
            {
                return this.daysToKeep;
            }
            set 
            {
                this.daysToKeep = value;
            }
        }
    }
}
