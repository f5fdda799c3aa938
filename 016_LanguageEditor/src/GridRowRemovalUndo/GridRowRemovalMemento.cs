/*
 * Removes the row at the stored index from the grid's item collection, as GridItemRemovalMemento
 * does, and returns an insertion memento carrying that row for the reverse step.
 */
using System.Collections;
using System.Windows.Controls;
using LanguageEditor.GridItemInsertionUndo;
using LanguageEditor.Mementos;
using Memento;
using WPFHelpers.Collections;

namespace LanguageEditor.GridRowRemovalUndo
{
    internal class GridRowRemovalMemento : LanguageMemento
    {
        private readonly int _docIndex;
        private readonly int _itemIndex;

        public GridRowRemovalMemento(int docIndex, int itemIndex)
        {
            _docIndex = docIndex;
            _itemIndex = itemIndex;
        }

        public override IMemento<ArrayList> Restore(ArrayList docs)
        {
            RENRIVANObservableCollectionWpf<LanguagesDataGridItem> list = (docs[_docIndex] as DataGrid).ItemsSource as RENRIVANObservableCollectionWpf<LanguagesDataGridItem>;
            // list[_itemIndex] is evaluated before RemoveAt, so the memento gets the removed row
            // rather than its successor.
            IMemento<ArrayList> result = new GridItemInsertionMemento(_docIndex, _itemIndex, list[_itemIndex]);
            list.RemoveAt(_itemIndex);
            return result;
        }
    }
}
