/*
 * Two reference types, one for an alarm identified by a Guid and one for a notification that
 * carries only a document name. In the alarm reference, only the id is a data member, so the
 * document name is display text for GetReferenceInfo and is left out of equality and hashing.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{
	[DataContract(Name = "AlarmEditorReference", Namespace = "Kernel.Messages")]
	public class AlarmEditorReference : EditorReference
	{
		[DataMember(Name = "AlarmId")]
		public Guid m_sAlarmId;
		private string doc_name = "";

		public AlarmEditorReference(Guid id)
		{
			m_sAlarmId = id;
		}

		/// <summary>
		/// The id stays at the Guid default, so references built this way compare equal to each
		/// other.
		/// </summary>
		public AlarmEditorReference(string docName)
		{
			doc_name = docName;
		}

		public AlarmEditorReference(string docName, Guid id)
		{
			m_sAlarmId = id;
			doc_name = docName;
		}

		/// <summary>
		/// References with the same alarm id are equal even when their document names differ.
		/// CompareTo checks the runtime type before it calls this.
		/// </summary>
		public override bool Equals(Object obj)
		{
			if (obj != null)
			{
				if (m_sAlarmId.CompareTo(((AlarmEditorReference)obj).m_sAlarmId) == 0)
					return true;
			}
			return false;
		}


		/// <summary>
		/// The hash code is derived from the alarm id, so references that compare equal share it.
		/// </summary>
		public override int GetHashCode()
		{
			return m_sAlarmId.GetHashCode();
		}

		public override string GetReferenceInfo()
		{
			return doc_name;
		}
	}

	[DataContract(Name = "AlarmNotificationReference", Namespace = "Kernel.Messages")]
	public class AlarmNotificationReference : EditorReference
	{
		private String docName = "";

		public AlarmNotificationReference(string docName)
		{
			this.docName = docName;
		}
		
		public override string GetReferenceInfo()
		{
			return docName;
		}
	}
}
