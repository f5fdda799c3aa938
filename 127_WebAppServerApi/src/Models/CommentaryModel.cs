/*
 * Links a commentary text to a tag name and a type string, and exposes all three as plain fields
 * through get/set properties without validation.
 */
namespace WebAppServerApi.Models
{
    public class CommentaryModel
    {
        private string tagName;
        /// <summary>
        /// Type is a free string, not an enum, so any text, null included, is stored as given.
        /// </summary>
        private string type;
        private string commentary;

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

        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public string Commentary
        {
            get
            {
                return this.commentary;
            }
            set
            {
                this.commentary = value;
            }
        }
    }
}
