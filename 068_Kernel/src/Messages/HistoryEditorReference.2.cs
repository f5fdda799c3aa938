/*
 * Serializable reference to a history entry, identified by a Guid and optionally carrying an
 * object name, info text and line. GetReferenceInfo returns the object name, while equality and
 * hashing both use only the Guid.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
    [DataContract(Name = "HistoryEditorReference", Namespace = "Kernel.Messages")]
    public class HistoryEditorReference : EditorReference
    {
        /// <summary>
        /// This is the only data member, so the object name, info and line are not carried through
        /// serialization.
        /// </summary>
        [DataMember(Name = "HistoryId")]
        public Guid m_sHistoryId;

        private string sObjectName = "";
        private string sInfo = "";
        private int iLine = -1;

        public HistoryEditorReference(string docName, string info)
        {
            this.sObjectName = docName;
            this.sInfo = info;
        }

        public HistoryEditorReference(string docName)
        {
            this.sObjectName = docName;
        }

        public HistoryEditorReference(Guid id)
        {
            this.m_sHistoryId = id;
        }

        public HistoryEditorReference()
        {
            
        }

        public Int32 Line
        {
            get { return iLine; }
            set { iLine = value; }
        }

        public Guid Id
        {
            get { return m_sHistoryId; }
            set { m_sHistoryId = value; }
        }

        public string Info
        {
            get { return sInfo; }
            set { sInfo = value; }
        }

        public override string GetReferenceInfo()
        {
            return sObjectName;
        }

        public override int GetHashCode()
        {
            // Hashing by the same Guid that Equals compares keeps equal references in the same
            // hash bucket.
            return m_sHistoryId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (obj is HistoryEditorReference && this.m_sHistoryId.CompareTo(((HistoryEditorReference)obj).m_sHistoryId) == 0)
            {
                return true;
            }


            return false;
        }
    }
}
