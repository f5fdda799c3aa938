/*
 * Describes a reference into a driver editor: a display name and message that form the text from
 * GetReferenceInfo, plus a tag and a column and length position exposed to the data contract. Each
 * constructor sets Tag to empty and Column and Length to -1 before applying its arguments.
 */
using System.Runtime.Serialization;

namespace Kernel.Messages
{
    [DataContract(Name = "DriverEditorReference", Namespace = "Kernel.Messages")]
    public class DriverEditorReference : EditorReference
    {
        /// <summary>
        /// Neither Name nor message is a DataMember, so only Tag, Column and Length are serialized.
        /// </summary>
        private string Name;

        private string message;

        [DataMember(Name = "Tag")]
        private string tagName;

        [DataMember(Name = "Column")]
        private int column;

        [DataMember(Name = "Length")]
        private int length;

        public DriverEditorReference(string info)
        {
            tagName = "";
            column = -1;
            length = -1;
            message = info;
        }

        public DriverEditorReference(string Name, string info)
        {
            tagName = "";
            column = -1;
            length = -1;
            this.Name = Name;
            message = info;
        }

        public DriverEditorReference(string Name, string info, string tag)
        {
            tagName = "";
            column = -1;
            length = -1;
            this.Name = Name;
            message = info;
            tagName = tag;
        }

        /// <summary>
        /// Name stays null here, so GetReferenceInfo returns the bare message.
        /// </summary>
        public DriverEditorReference(string info, int column, int length)
        {
            tagName = "";
            this.column = -1;
            this.length = -1;
            message = info;
            this.column = column;
            this.length = length;
        }

        public string Info
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        public string Tag
        {
            get
            {
                return tagName;
            }
            set
            {
                tagName = value;
            }
        }

        public int Column => column;

        public int Length => length;

        /// <summary>
        /// Builds the display text; a message of exactly "Tags List", or a null or empty Name,
        /// yields the message alone. Otherwise the name is prefixed: Name "D1" with message
        /// "timeout" gives "D1 - timeout".
        /// </summary>
        public override string GetReferenceInfo()
        {
            if (Info == "Tags List")
            {
                return message;
            }
            if (string.IsNullOrEmpty(Name))
            {
                return message;
            }
            return Name + " - " + message;
        }
    }
}
