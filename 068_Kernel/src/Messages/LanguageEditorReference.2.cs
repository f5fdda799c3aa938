/*
 * Serializable reference to a language, whose label from GetReferenceInfo is the stored language
 * string.
 */
using System.Runtime.Serialization;
namespace Kernel.Messages
{
    [DataContract(Name = "AlarmEditorReference", Namespace = "Kernel.Messages")]
    public class LanguageEditorReference : EditorReference
    {
        [DataMember(Name = "Language")]
        private string sLanguage;

        public LanguageEditorReference(string language)
        {
            sLanguage = "";
            // This replaces the empty string set just above, so a null argument leaves the label
            // null.
            sLanguage = language;
        }

        public override string GetReferenceInfo()
        {
            return sLanguage;
        }
    }
}
