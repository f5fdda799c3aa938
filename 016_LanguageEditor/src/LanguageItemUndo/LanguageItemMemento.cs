/*
 * Reverts edits to one grid row in place: the current row is cloned into the reverse memento, then
 * its key and language values are overwritten from the stored snapshot.
 */
using System.Collections;
using System.Windows.Controls;
using LanguageEditor.Mementos;
using Memento;

namespace LanguageEditor.LanguageItemUndo
{
    internal class LanguageItemMemento : LanguageMemento
    {
        private readonly int _docIndex;
        private readonly int _itemIndex;
        private readonly object _item;

        public LanguageItemMemento(int docIndex, int itemIndex, LanguagesDataGridItem item)
        {
            _docIndex = docIndex;
            _itemIndex = itemIndex;
            _item = item;
        }

        public override IMemento<ArrayList> Restore(ArrayList docs)
        {
            DataGrid grid = (DataGrid)docs[_docIndex];
            LanguagesDataGridItem item = grid.Items[_itemIndex] as LanguagesDataGridItem;
            IMemento<ArrayList> result = new LanguageItemMemento(_docIndex, _itemIndex, item.Clone());
            item.Key = ((LanguagesDataGridItem)_item).Key;

            // Loops over the live row's languages and copies only indices the snapshot has; for
            // example, a row with 3 languages and a 2-language snapshot keeps its third value.
            for (int i = 0; i < item.Languages.Count; i++)
            {
                if (((LanguagesDataGridItem)_item).Languages.Count > i)
                    item.Languages[i].Value = ((LanguagesDataGridItem)_item).Languages[i].Value;
            }

            return result;
        }
    }
}
