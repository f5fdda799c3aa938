/*
 * Holds the position and tag name of an OPC DA reference inside an editor, as a data contract that
 * carries Column, Length, TagName and Flag. Each constructor first resets the fields to their
 * defaults (empty info, column and length -1, flag true) and then overwrites the ones its
 * arguments cover. A -1 column or length therefore marks a position that was never given. The info
 * text stays out of the contract and is handed back by GetReferenceInfo.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace Kernel.Messages {
    [DataContract(Name = "OPCDAEditorReference", Namespace = "Kernel.Messages")]
    public class OPCDAEditorReference : EditorReference {
        [DataMember(Name = "Column")]
        private int m_iColumn;
        [DataMember(Name = "Length")]
        private int m_iLength;
        [DataMember(Name = "TagName")]
        private string m_sTagName;
        [DataMember(Name = "Flag")]
        private bool m_bFlag;
        /// <summary>
        /// This field is not a data member, so the serializer leaves it out. Only the constructors
        /// set it.
        /// </summary>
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
        public OPCDAEditorReference() {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_bFlag = true;
        }
        public OPCDAEditorReference(string info) {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_bFlag = true;
            m_sInfo = info;
        }
        public OPCDAEditorReference(string info, string tagName) {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_bFlag = true;
            m_sInfo = info;
            m_sTagName = tagName;
        }
        public OPCDAEditorReference(string info, int column, int length) {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_bFlag = true;
            m_sInfo = info;
            m_iColumn = column;
            m_iLength = length;
        }
        public OPCDAEditorReference(string info, int column, int length, string tagName, bool flag) {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_bFlag = true;
            m_sInfo = info;
            m_iColumn = column;
            // Length comes from the tag name, not from the length argument. For the tag "Tank1" (5
            // characters) it becomes 6. A null tagName throws NullReferenceException here.
            m_iLength = tagName.Length + 1;
            m_sTagName = tagName;
            m_bFlag = flag;
        }
        public override string GetReferenceInfo() {
            return m_sInfo;
        }
    }
}
