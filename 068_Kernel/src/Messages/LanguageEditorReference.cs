/*
 * Wraps a language name as an editor reference whose display text is that name; the language
 * string is its only serialized member.
 */
using System.Runtime.Serialization;

namespace Kernel.Messages
{
	[DataContract(Name = "AlarmEditorReference", Namespace = "Kernel.Messages")]
	public class LanguageEditorReference : EditorReference
	{

		[DataMember(Name = "Language")]
		private string m_sLanguage;
		public LanguageEditorReference(string language)
		{
			m_sLanguage = "";
			m_sLanguage = language;
		}

		// Return reference info
		public override string GetReferenceInfo()
		{
			return m_sLanguage;
		}
	}
}
