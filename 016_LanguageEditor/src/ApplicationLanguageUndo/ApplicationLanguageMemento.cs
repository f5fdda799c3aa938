/*
 * Reverts a document's application language: Restore writes the stored string into the
 * LanguageDocument at the stored index and returns a memento holding the replaced value, so
 * applying the result undoes this step.
 */
using System.Collections;
using LanguageEditor.Mementos;
using Memento;

namespace LanguageEditor.ApplicationLanguageUndo
{
    internal class ApplicationLanguageMemento : LanguageMemento
    {
        private readonly object _language;
        private readonly int _docIndex;

        public ApplicationLanguageMemento(int docIndex, string language)
        {
            _docIndex = docIndex;
            _language = language;
        }

        public override IMemento<ArrayList> Restore(ArrayList docs)
        {
            LanguageDocument doc = (LanguageDocument)docs[_docIndex];
            IMemento<ArrayList> result = new ApplicationLanguageMemento(_docIndex, doc.ApplicationLanguage);
            doc.ApplicationLanguage = (string)_language;
            return result;
        }
    }
}
