/*
 * Pairs an enumeration name with a tag value, both stored as strings and passed through the
 * properties unchanged.
 */
namespace WebAppServerApi.Models
{
    public class AlarmEnumeratorModel
    {
        /// <summary>
        /// Both fields start as null, and the setters accept null or empty strings.
        /// </summary>
        private string enumName;
        private string tagValue;

        public string EnumName
        {
            get
            {
                return this.enumName;
            }
            set 
            {
                this.enumName = value;
            }
        }

        public string TagValue
        {
            get
            {
                return this.tagValue;
            }
            set
            {
                this.tagValue = value;
            }
        }
    }
}
