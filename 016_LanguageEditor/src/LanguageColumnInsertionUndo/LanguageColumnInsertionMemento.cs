/*
 * Undoes a language column removal by inserting the saved grid column and Language at the same
 * index in the grid's Columns and the document's Languages, keeping both lists aligned by
 * position, and returns a removal memento.
 */
using System.Collections;
using System.Windows.Controls;
using LanguageEditor.LanguageColumnRemovalUndo;
using LanguageEditor.Mementos;
using Memento;

namespace LanguageEditor.LanguageColumnInsertionUndo
{
    internal class LanguageColumnInsertionMemento : LanguageMemento
    {
        private readonly int _docIndex;
        private readonly int _itemIndex;
        private readonly object _item;
        private readonly object _dataGridColumn;

        public LanguageColumnInsertionMemento(int docIndex, int itemIndex, DataGridColumn column, Language item)
        {
            _docIndex = docIndex;
            _itemIndex = itemIndex;
            _dataGridColumn = column;
            _item = item;
        }

        public override IMemento<ArrayList> Restore(ArrayList docs)
        {
            // The document is always read from position 0 of the list, while the grid comes from
            // _docIndex.
            LanguageDocument doc = docs[0] as LanguageDocument;
            DataGrid grid = docs[_docIndex] as DataGrid;

            IMemento<ArrayList> result = new LanguageColumnRemovalMemento(_docIndex, _itemIndex, (Language)_item);
            grid.Columns.Insert(_itemIndex, (DataGridColumn)_dataGridColumn);
            doc.Languages.Insert(_itemIndex, (Language)_item);

            return result;
        }
    }
}
