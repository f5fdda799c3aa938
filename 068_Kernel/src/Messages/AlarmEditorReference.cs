/*
 * Identifies an alarm for an editor: equality and hash code go only by the alarm Guid, while
 * GetReferenceInfo returns the document name.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Messages
{    
    [DataContractAttribute(Name="AlarmEditorReference", Namespace = "Kernel.Messages")]
    public class AlarmEditorReference : EditorReference
    {
        [DataMember(Name = "AlarmId")]
        public Guid m_sAlarmId;

        /// <summary>
        /// Not a DataMember, so the data contract serializer does not write it; the Guid-only
        /// constructor leaves it empty.
        /// </summary>
        private string m_sDocName = "";

        public AlarmEditorReference(Guid id)
        {
            this.m_sAlarmId = id;
        }

        /// <summary>
        /// Leaves the alarm Guid as Guid.Empty, so two references built from names alone compare
        /// equal.
        /// </summary>
        public AlarmEditorReference(string docName)
        {
            m_sDocName = docName;
        }

        public AlarmEditorReference(string docName, Guid id)
        {
            this.m_sAlarmId = id;
            m_sDocName = docName;
        }


        public override bool Equals(object obj)
        {
            if (!(obj is AlarmEditorReference))
                return false;

            if (m_sAlarmId.CompareTo(((AlarmEditorReference)obj).m_sAlarmId) == 0)
                return true;
            else
                return false;
        }

        public override int GetHashCode()
        {
            return m_sAlarmId.GetHashCode();
        }

        public override string GetReferenceInfo()
        {
            return m_sDocName;
        }
    }
}
