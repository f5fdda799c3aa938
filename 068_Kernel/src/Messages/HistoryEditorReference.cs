/*
 * Points at a history item by its Guid and carries a document name, an info string and a line for
 * display. Only the Guid belongs to the data contract. Equality and hashing rest on it alone, so
 * references with different document names but the same Id are equal.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
	[DataContract(Name = "HistoryEditorReference", Namespace = "Kernel.Messages")]
    public class HistoryEditorReference : EditorReference
    {
		[DataMember(Name = "HistoryId")]
		public Guid m_sHistoryId;

		/// <summary>
		/// The document name, info and line have no DataMember, so they are not part of the
		/// serialized contract.
		/// </summary>
		private string m_sDocName;
		private string m_sInfo;
		private int m_iLine;

		// Constructor of HistoryEditorReference
        public HistoryEditorReference(string docName, string info)
        {
            m_sDocName = "";
            m_sInfo = "";
			m_iLine = -1;
            m_sDocName = docName;
            m_sInfo = info;
        }

        public HistoryEditorReference(string docName)
        {
            m_sDocName = "";
            m_sInfo = "";
            m_iLine = -1;
            m_sDocName = docName;
        }

        /// <summary>
        /// Built from an id only, this leaves the document name empty, so GetReferenceInfo returns
        /// an empty string.
        /// </summary>
        public HistoryEditorReference(Guid id)
        {
            m_sDocName = "";
            m_sInfo = "";
            m_iLine = -1;
            m_sHistoryId = id;
        }

        public HistoryEditorReference() 
        {
            m_sDocName = "";
            m_sInfo = "";
            m_iLine = -1;
        }

        public int Line 
        {
            get
            {
                return m_iLine;
            }
            set 
            {
                m_iLine = value;
            }
        }

        public Guid Id 
        {
            get 
            {
                return m_sHistoryId;
            }
            set 
            {
                m_sHistoryId = value;   
            }
        }

        public string Info 
        {
            get
            {
                return m_sInfo;
            }
            set 
            {
                m_sInfo = value;
            }
        }
       
        // Return reference info
		public override string GetReferenceInfo()
		{
			// Returns the document name only; Info and Line are left out.
			return m_sDocName;
		}

		public override int GetHashCode()
		{
			return m_sHistoryId.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if(!(obj is HistoryEditorReference))
				return false;
			if(m_sHistoryId.CompareTo(((HistoryEditorReference)obj).m_sHistoryId) == 0)
				return true;
			return false;
		}
    }
}
