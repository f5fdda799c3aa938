/*
 * Reverts a document's IsLanguageEnabled flag: Restore sets the stored value and returns a memento
 * with the flag's prior value, so each restore can be reversed by the next.
 */
using System.Collections;
using LanguageEditor.Mementos;
using Memento;

namespace LanguageEditor.IsLanguageEnabledUndo
{
    internal class IsLanguageEnabledMemento : LanguageMemento
    {
        /// <summary>
        /// Holds the IsLanguageEnabled value to restore, not whether anything changed.
        /// </summary>
        private readonly bool _isLanguageChanged;
        private readonly int _docIndex;

        public IsLanguageEnabledMemento(int docIndex, bool isLanguageChanged)
        {
            _docIndex = docIndex;
            _isLanguageChanged = isLanguageChanged;
        }

        public override IMemento<ArrayList> Restore(ArrayList docs)
        {
            LanguageDocument doc = (LanguageDocument)docs[_docIndex];
            IMemento<ArrayList> result = new IsLanguageEnabledMemento(_docIndex, doc.IsLanguageEnabled);
            doc.IsLanguageEnabled = _isLanguageChanged;
            return result;
        }
    }
}
