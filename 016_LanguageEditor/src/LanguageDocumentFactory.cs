/*
 * Creates blank LanguageDocument objects for the editor framework and reports that document type
 * to it.
 */
using Editors;

namespace LanguageEditor
{
	public class LanguageDocumentFactory : IDocumentFactory
	{
		IDocument IDocumentFactory.Create()
		{
			return new LanguageDocument();
		}
		public System.Type DocumentType
		{
			get { return typeof(LanguageDocument); }
		}
	}
}
