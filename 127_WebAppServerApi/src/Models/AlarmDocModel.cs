/*
 * Carries a document name, an integer save type and a connection item as mutable values, and its
 * properties read and write the fields without checks.
 */
namespace WebAppServerApi.Models
{
    public class AlarmDocModel
    {
        /// <summary>
        /// Fields left unset keep their defaults: null for both strings and 0 for SaveType. Any
        /// int, negatives included, is stored as given.
        /// </summary>
        private string docName;
        private int saveType;
        private string connItem;

        public string DocName
        {
            get
            {
                return this.docName;
            }
            set 
            {
                this.docName = value;
            }
        }

        public int SaveType
        {
            get
            {
                return this.saveType;
            }
            set
            {
                this.saveType = value;
            }
        }

        public string ConnItem
        {
            get
            {
                return this.connItem;
            }
            set
            {
                this.connItem = value;
            }
        }
    }
}
