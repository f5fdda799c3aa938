/*
 * Undoes a language column insertion: removes the column at the stored index from the grid and the
 * Language from the document, and returns an insertion memento that restores both.
 */
using System.Collections;
using System.Windows.Controls;
using LanguageEditor.LanguageColumnInsertionUndo;
using LanguageEditor.Mementos;
using Memento;

namespace LanguageEditor.LanguageColumnRemovalUndo
{
    internal class LanguageColumnRemovalMemento : LanguageMemento
    {
        private readonly int _docIndex;
        private readonly int _itemIndex;
        private readonly object _item;

        public LanguageColumnRemovalMemento(int docIndex, int itemIndex, Language item)
        {
            _docIndex = docIndex;
            _itemIndex = itemIndex;
            _item = item;
        }

        public override IMemento<ArrayList> Restore(ArrayList docs)
        {
            LanguageDocument doc = docs[0] as LanguageDocument;
            DataGrid grid = docs[_docIndex] as DataGrid;

            // Captured before RemoveAt so the same column object is reinserted.
            IMemento<ArrayList> result = new LanguageColumnInsertionMemento(_docIndex, _itemIndex, grid.Columns[_itemIndex], (Language)_item);
            grid.Columns.RemoveAt(_itemIndex);
            // Removal is by value, so with duplicates the first equal entry goes.
            doc.Languages.Remove((Language)_item);
            return result;
        }
    }
}
