/*
 * Carries a document name for an alarm notification and returns it from GetReferenceInfo; the name
 * has no DataMember, so it is not serialized.
 */
using System.Runtime.Serialization;

namespace Kernel.Messages
{    
    [DataContractAttribute(Name = "AlarmNotificationReference", Namespace = "Kernel.Messages")]
    public class AlarmNotificationReference : EditorReference
    {
        private string m_sDocName = "";

        public AlarmNotificationReference(string docName)
        {
            m_sDocName = docName;
        }

        public override string GetReferenceInfo()
        {
            return m_sDocName;
        }
    }
}
