/*
 * Holds a reference into an editor: an info text plus an optional column, length and tag name,
 * marked for data-contract serialization. GetReferenceInfo returns the info text.
 */
using System.Runtime.Serialization;

namespace Kernel.Messages
{
    [DataContract(Name="VXLEditorReference",Namespace="Kernel.Messages")]
    public class VXLEditorReference : EditorReference
    {
        /// <summary>
        /// Has no DataMember attribute, so it is left out of the serialized contract; only Column,
        /// Length and TagName are serialized.
        /// </summary>
        private string info;
        /// <summary>
        /// -1 stays when a constructor is given no position, e.g. new VXLEditorReference("x",
        /// "tag") keeps Column and Length at -1.
        /// </summary>
        [DataMember(Name="Column")]
        private int column=-1;
        [DataMember(Name="Length")]
        private int length=-1;
        [DataMember(Name="TagName")]
        private string tagName;
        /// <summary>
        /// Sets info to empty so GetReferenceInfo returns "" rather than null; tagName stays null.
        /// </summary>
        public VXLEditorReference()
        {
            info = "";
        }
        public VXLEditorReference(string info)
        {
            this.info = info;
        }
        public VXLEditorReference(string info,string tagName)
        {
            this.info = info;
            this.tagName = tagName;
        }
        public VXLEditorReference(string info,int column,int length)
        {
            this.info = info;
            this.column = column;
            this.length = length;
        }
        public VXLEditorReference(string info,int column,int length,string tagName)
        {
            this.info = info;
            this.column = column;
            this.length = length;
            this.tagName = tagName;
        }
        public int Column
        {
            get
            {
                return column;
            }
        }
        public int Length
        {
            get
            {
                return length;
            }
        }
        public string TagName
        {
            get
            {
                return tagName;
            }
        }
        public override string GetReferenceInfo()
        {
            return info;
        }
    }
}
