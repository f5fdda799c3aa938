/*
 * Deletes the item at a given row of one item collection in the target list. It returns an
 * insertion memento that can put a copy of it back.
 */
namespace TunnelingEditor.ItemRemoval
{
    #region Using directives

    using System.Collections;
    using System.Collections.ObjectModel;
    using TunnelingEditor.ItemInsertion;
    using TunnelingEditor.Mementos;

    #endregion

    class ItemRemovalMemento : TunnelingMemento
    {
        private int m_itemIndex;
        private int m_rowIndex;

        public ItemRemovalMemento(int index, int row)
        {
            m_itemIndex = index;
            m_rowIndex = row;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TunItem> items = (WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TunItem>)target[this.m_itemIndex + 1];
            var item = ((Collection<TunItem>)items)[m_rowIndex];
            // IndexOf returns the first entry equal to the item, which is m_rowIndex unless an
            // earlier entry compares equal; the insertion memento re-inserts the copy there.
            int index = ((Collection<TunItem>)items).IndexOf(item);
            var m = new ItemInsertionMemento(m_itemIndex, m_rowIndex, index, item.Clone() as TunItem);
            items.Remove(item);

            return m;
        }
    }
}
