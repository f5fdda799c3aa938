/*
 * Undoes a row insertion by removing the row at the stored index from the grid's item collection,
 * and returns an insertion memento that can put that same row back.
 */
using System.Collections;
using System.Windows.Controls;
using LanguageEditor.GridItemInsertionUndo;
using LanguageEditor.Mementos;
using Memento;
using WPFHelpers.Collections;

namespace LanguageEditor.GridItemRemovalUndo
{
    internal class GridItemRemovalMemento : LanguageMemento
    {
        private readonly int _docIndex;
        private readonly int _itemIndex;

        public GridItemRemovalMemento(int docIndex, int itemIndex)
        {
            _docIndex = docIndex;
            _itemIndex = itemIndex;
        }

        public override IMemento<ArrayList> Restore(ArrayList docs)
        {
            RENRIVANObservableCollectionWpf<LanguagesDataGridItem> list = (docs[_docIndex] as DataGrid).ItemsSource as RENRIVANObservableCollectionWpf<LanguagesDataGridItem>;
            // The row is read before RemoveAt so the reverse memento holds the actual object;
            // after removal that index names the next row.
            LanguagesDataGridItem item = list[_itemIndex];

            IMemento<ArrayList> result = new GridItemInsertionMemento(_docIndex, _itemIndex, item);
            list.RemoveAt(_itemIndex);
            return result;
        }
    }
}
