/*
 * Carries a reference into a database-related editor: a text description returned by
 * GetReferenceInfo, plus an optional column, length and tag name that are serialized through the
 * data contract. Each constructor first resets the fields to their defaults and then applies its
 * arguments, so any omitted position value reads as -1.
 */
using System.Runtime.Serialization;

namespace Kernel.Messages
{
    [DataContract(Name = "DatabaseEditorReference", Namespace = "Kernel.Messages")]
    public class DataBaseEditorReference : EditorReference
    {
        /// <summary>
        /// Not marked DataMember, so it is not part of the serialized contract; only Column, Length
        /// and TagName travel.
        /// </summary>
        private string sReferenceInfo;
        
        [DataMember(Name = "Column")] 
        private int column;
        
        [DataMember(Name = "Length")]
        private int length;

        [DataMember(Name = "TagName")] 
        private string tagName;

        /// <summary>
        /// Column and Length start at -1, and TagName stays null unless a constructor supplies it.
        /// </summary>
        public DataBaseEditorReference()
        {
            sReferenceInfo = "";
            column = -1;
            length = -1;
        }

        public DataBaseEditorReference(string info)
        {
            sReferenceInfo = "";
            column = -1;
            length = -1;
            sReferenceInfo = info;
        }

        public DataBaseEditorReference(string info, string tagName)
        {
            sReferenceInfo = "";
            column = -1;
            length = -1;
            sReferenceInfo = info;
            this.tagName = tagName;
        }

        public DataBaseEditorReference(string info, int column, int length)
        {
            sReferenceInfo = "";
            this.column = -1;
            this.length = -1;
            sReferenceInfo = info;
            this.column = column;
            this.length = length;
        }

        public DataBaseEditorReference(string info, int column, int length, string tagName)
        {
            sReferenceInfo = "";
            this.column = -1;
            this.length = -1;
            sReferenceInfo = info;
            this.column = column;
            this.tagName = tagName;
            this.length = length;
        }

        public int Column => column;

        public int Length => length;

        public string TagName => tagName;

        /// <summary>
        /// Returns the info string given to a constructor, or an empty string from the
        /// parameterless one.
        /// </summary>
        public override string GetReferenceInfo()
        {
            return sReferenceInfo;
        }
    }
}
