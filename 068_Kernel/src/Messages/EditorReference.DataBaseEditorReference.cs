/*
 * Locates an item for the database editor with a display string, an optional column and length,
 * and an optional tag name. Column, Length and TagName are serialized data members, while the
 * display string is not. Each constructor fills a different subset of the fields, and any field it
 * leaves alone keeps its initial value.
 */
using System.Runtime.Serialization;

namespace Kernel.Messages
{
    [DataContract(Name = "DatabaseEditorReference", Namespace = "Kernel.Messages")]
    public class DataBaseEditorReference : EditorReference
    {
        private string infoString = "";
        /// <summary>
        /// A value of -1 means no column was given. Only the two constructors that take a column
        /// and length overwrite it.
        /// </summary>
        [DataMember(Name = "Column")]
        private int col = -1;
        [DataMember(Name = "Length")]
        private int length = -1;
        [DataMember(Name = "TagName")]
        private string tagName;

        /// <summary>
        /// Leaves the info empty, the tag name null, and the column and length at -1.
        /// </summary>
        public DataBaseEditorReference()
        {
        }

        public DataBaseEditorReference(string info)
        {
            infoString = info;
        }

        /// <summary>
        /// Sets no column, so Column and Length still read -1.
        /// </summary>
        public DataBaseEditorReference(string info, string tagName)
        {
            infoString = info;
            this.tagName = tagName;
        }

        public DataBaseEditorReference(string info, int column, int length)
        {
            col = column;
            infoString = info;
            this.length = length;
        }

        public DataBaseEditorReference(string info, int column, int length, string tagName)
        {
            infoString = info;
            col = column;
            this.length = length;
            this.tagName = tagName;
        }

        public int Column
        {
            get { return col; }
        }

        public int Length
        {
            get { return length; }
        }

        public string TagName
        {
            get { return tagName; }
        }

        /// <summary>
        /// Returns the info string unchanged. The column, length and tag are not added to it.
        /// </summary>
        public override string GetReferenceInfo()
        {
            return infoString;
        }
    }
}
