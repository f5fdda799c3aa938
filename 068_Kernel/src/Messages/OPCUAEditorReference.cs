/*
 * Holds the position and tag name of an OPC UA reference inside an editor, with Column, Length,
 * TagName and Flag marked as data members. Every constructor sets the defaults (empty info, column
 * and length -1, flag true) before applying its arguments. A -1 column or length means no position
 * was given. GetReferenceInfo returns the info text, which is not a data member.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace Kernel.Messages {
    public class OPCUAEditorReference : EditorReference {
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
        public OPCUAEditorReference() {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_bFlag = true;
        }
        public OPCUAEditorReference(string info) {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_bFlag = true;
            m_sInfo = info;
        }
        public OPCUAEditorReference(string info, string tagName) {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_bFlag = true;
            m_sInfo = info;
            m_sTagName = tagName;
        }
        public OPCUAEditorReference(string info, int column, int length) {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_bFlag = true;
            m_sInfo = info;
            m_iColumn = column;
            m_iLength = length;
        }
        public OPCUAEditorReference(string info, int column, int length, string tagName, bool flag) {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_bFlag = true;
            m_sInfo = info;
            m_iColumn = column;
            // Length follows the tag name at one more than its character count, and the length
            // argument goes unused. The tag "Valve12" (7 characters) gives 8. A null tag throws
            // NullReferenceException here.
            m_iLength = tagName.Length + 1;
            m_sTagName = tagName;
            m_bFlag = flag;
        }
        public override string GetReferenceInfo() {
            return m_sInfo;
        }
    }
}
