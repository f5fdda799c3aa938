/*
 * Undoes a row removal by putting the saved row back into the grid's item collection at its old
 * index, and returns a removal memento for that index as the reverse step.
 */
using System.Collections;
using System.Windows.Controls;
using LanguageEditor.GridItemRemovalUndo;
using LanguageEditor.Mementos;
using Memento;
using WPFHelpers.Collections;

namespace LanguageEditor.GridItemInsertionUndo
{
    internal class GridItemInsertionMemento : LanguageMemento
    {
        private readonly object _item;
        private readonly int _docIndex;
        private readonly int _itemIndex;

        public GridItemInsertionMemento(int docIndex, int itemIndex, LanguagesDataGridItem item)
        {
            _item = item;
            _docIndex = docIndex;
            _itemIndex = itemIndex;
        }

        public override IMemento<ArrayList> Restore(ArrayList docs)
        {
            RENRIVANObservableCollectionWpf<LanguagesDataGridItem> list = (docs[_docIndex] as DataGrid).ItemsSource as RENRIVANObservableCollectionWpf<LanguagesDataGridItem>;
            // Only indices are needed for the reverse step, since after the insert the row sits at
            // _itemIndex.
            IMemento<ArrayList> result = new GridItemRemovalMemento(_docIndex, _itemIndex);
            list.Insert(_itemIndex, (LanguagesDataGridItem)_item);

            return result;
        }
    }
}
