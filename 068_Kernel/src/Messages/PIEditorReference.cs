/*
 * Holds the position and tag name of a PI reference inside an editor, with Column, Length, TagName
 * and Flag as data members. The info text is kept out of the contract. The constructors chain,
 * with each longer form calling a shorter one first. Every path therefore runs the (info)
 * constructor, which resets column and length to -1 and flag to true before any argument is
 * applied.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace Kernel.Messages {
    [DataContract(Name = "PIEditorReference", Namespace = "Kernel.Messages")]
    public class PIEditorReference : EditorReference {
        [DataMember(Name = "Column")]
        private int m_iColumn;
        [DataMember(Name = "Length")]
        private int m_iLength;
        [DataMember(Name = "TagName")]
        private string m_sTagName;
        [DataMember(Name = "Flag")]
        private bool m_bFlag;
        private string m_sInfo;
        public bool Flag {
            get
            {
                return m_bFlag;
            }
            set
            {
                m_bFlag = value;
            }
        }
        public int Column {
            get
            {
                return m_iColumn;
            }
        }
        public int Length {
            get
            {
                return m_iLength;
            }
        }
        public string TagName {
            get
            {
                return m_sTagName;
            }
        }
        public PIEditorReference() {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_bFlag = true;
        }
        public PIEditorReference(string info) {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_bFlag = true;
            m_sInfo = info;
        }
        public PIEditorReference(string info, string tagName) : this(info) {
            m_sTagName = tagName;
        }
        /// <summary>
        /// Column and length are stored as given, replacing the -1 that the chained call has
        /// already put in both.
        /// </summary>
        public PIEditorReference(string info, int column, int length) : this(info) {
            m_iLength = length;
            m_iColumn = column;
        }
        public PIEditorReference(string info, int column, int length, string tagName) : this(info, column, length) {
            m_sTagName = tagName;
        }
        /// <summary>
        /// The chain runs (info), then (info, column, length), then (info, column, length,
        /// tagName), and finally sets the flag. Each argument lands once, in that order, and Length
        /// keeps the value passed in.
        /// </summary>
        public PIEditorReference(string info, int column, int length, string tagName, bool flag) : this(info, column, length, tagName) {
            m_bFlag = flag;
        }
        public override string GetReferenceInfo() {
            return m_sInfo;
        }
    }
}
