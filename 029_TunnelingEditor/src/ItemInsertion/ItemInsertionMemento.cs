/*
 * Re-inserts a stored copy of an item at a fixed position in one item collection of the target
 * list. It returns an indexed-removal memento that deletes that same position again.
 */
namespace TunnelingEditor.ItemInsertion
{
    #region Using directives

    using System.Collections;
    using System.Collections.ObjectModel;
    using System.Windows;
    using TunnelingEditor.IndexedRemoval;
    using TunnelingEditor.Mementos;

    #endregion

    class ItemInsertionMemento : TunnelingMemento
    {
        private int m_itemIndex;
        private int m_rowIndex;
        private int m_memIndex;
        private TunItem m_item;

        public ItemInsertionMemento(int itemIndex, int rowIndex, int memento, TunItem item)
        {
            this.m_itemIndex = itemIndex;
            this.m_rowIndex = rowIndex;
            this.m_memIndex = memento;

            // The item is cloned, so later edits to the caller's item leave the stored one
            // unchanged; only the stored copy gets ForceValidation.
            m_item = item.Clone() as TunItem;
            m_item.ForceValidation = true;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            var items = (WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TunItem>)target[this.m_itemIndex + 1];
            // The reverse memento keeps the same three indices, so it removes exactly the slot
            // filled by the Insert below.
            var memento = new IndexedRemovalMemento(m_itemIndex, m_rowIndex, m_memIndex);

            items.Insert(m_memIndex, m_item);

            // This checks m_rowIndex, which can differ from the insert position; a row with
            // warning text keeps its current visibility.
            if (string.IsNullOrEmpty(((Collection<TunItem>)items)[m_rowIndex].Warning))
                ((Collection<TunItem>)items)[m_rowIndex].WarningVisibility = Visibility.Collapsed;

            return memento;
        }
    }
}
