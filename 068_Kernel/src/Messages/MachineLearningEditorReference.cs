/*
 * Names a machine learning model type as an editor reference whose display text is the MLTypes
 * name of the number given.
 */
using System.Runtime.Serialization;
using Kernel.Helpers;

namespace Kernel.Messages
{
    [DataContract(Name = "MachineLearningEditorReference", Namespace = "Kernel.Messages")]
    public class MachineLearningEditorReference : EditorReference
    {
        string m_sModelName;
        public MachineLearningEditorReference()
        {
            m_sModelName = "";
        }

        public MachineLearningEditorReference(int type)
        {
            m_sModelName = "";
            // An int outside MLTypes' defined values yields its digits as the name.
            m_sModelName = ((MLTypes)type).ToString();
        }

        // Return reference info
        public override string GetReferenceInfo()
        {
            return m_sModelName;
        }
    }
}
