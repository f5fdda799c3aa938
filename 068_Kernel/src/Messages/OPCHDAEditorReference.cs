/*
 * Identifies an OPC HDA item in an editor by its Guid, along with optional column, length, line,
 * tag and flag data carried by the data contract. The constructors set column and length to -1 and
 * the tag to empty before applying their arguments. Line and flag are not reset, so they stay 0
 * and false unless a caller sets them. Equality and hashing both depend on the Guid alone. Two
 * references to the same item therefore match whatever their position, which keeps them consistent
 * as dictionary or set keys.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
namespace Kernel.Messages {
    [DataContract(Name = "OPCHDAEditorReference", Namespace = "Kernel.Messages")]
    public class OPCHDAEditorReference : EditorReference {
        [DataMember(Name = "OPCHDAId")]
        private Guid m_oOPCHDAId;
        [DataMember(Name = "Column")]
        private int m_iColumn;
        [DataMember(Name = "Length")]
        private int m_iLength;
        [DataMember(Name = "Line")]
        private int m_iLine;
        [DataMember(Name = "Flag")]
        private bool m_bFlag;
        [DataMember(Name = "Tag")]
        private string m_sTag;
        /// <summary>
        /// This field is public but not a data member, so the serializer leaves it out.
        /// GetReferenceInfo returns it.
        /// </summary>
        public string m_sInfo;
        public Guid OPCHDAId {
            get
            {
                return m_oOPCHDAId;
            }
        }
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
        public string Tag {
            get
            {
                return m_sTag;
            }
            set
            {
                m_sTag = value;
            }
        }
        public int Line {
            get
            {
                return m_iLine;
            }
            set
            {
                m_iLine = value;
            }
        }
        public OPCHDAEditorReference(string info, Guid oOPCHDAId) {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_sTag = "";
            m_sInfo = info;
            m_oOPCHDAId = oOPCHDAId;
        }
        /// <summary>
        /// The argument order differs from the other constructors: the Guid comes first and info
        /// fourth.
        /// </summary>
        public OPCHDAEditorReference(Guid oOPCHDAId, int column, int length, string info, bool flag) {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_sTag = "";
            m_sInfo = info;
            m_oOPCHDAId = oOPCHDAId;
            m_iColumn = column;
            m_iLength = length;
            m_bFlag = flag;
        }
        public OPCHDAEditorReference() {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_sTag = "";
        }
        public OPCHDAEditorReference(string info) {
            m_sInfo = "";
            m_iColumn = -1;
            m_iLength = -1;
            m_sTag = "";
            m_sInfo = info;
        }
        /// <summary>
        /// Returns false when obj is not an OPCHDAEditorReference.
        /// </summary>
        public override bool Equals(object obj) {
            OPCHDAEditorReference other = obj as OPCHDAEditorReference;
            if (other == null) {
                return false;
            }
            // Guid.CompareTo returns 0 only for identical values, so column, line, tag and info
            // play no part in equality.
            return m_oOPCHDAId.CompareTo(other.m_oOPCHDAId) == 0;
        }
        public override int GetHashCode() {
            // Hashes the same Guid that Equals compares, so equal references always share a hash
            // code.
            return m_oOPCHDAId.GetHashCode();
        }
        public override string GetReferenceInfo() {
            return m_sInfo;
        }
    }
}
