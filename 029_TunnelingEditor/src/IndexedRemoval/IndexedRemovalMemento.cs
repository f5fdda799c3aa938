/*
 * Undoes an insertion by deleting the item at a stored position in one item collection of the
 * target list. It returns an insertion memento holding a copy of that item, so undo and redo
 * alternate between the two memento kinds.
 */
namespace TunnelingEditor.IndexedRemoval
{
    #region Using directives

    using System.Collections;
    using System.Collections.ObjectModel;
    using TunnelingEditor.ItemInsertion;
    using TunnelingEditor.Mementos;

    #endregion

    class IndexedRemovalMemento :  TunnelingMemento
    {
        private int m_itemIndex;
        private int m_rowIndex;
        private int m_memIndex; 

        public IndexedRemovalMemento(int itemIndex, int rowIndex, int memIndex)
        {
            this.m_itemIndex = itemIndex;
            this.m_rowIndex = rowIndex;
            this.m_memIndex = memIndex; 
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            // The collection sits at slot m_itemIndex + 1 of the target, so an m_itemIndex of 0
            // reads target[1].
            var items = (WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TunItem>)target[this.m_itemIndex + 1];
            var item  = ((Collection<TunItem>)items)[this.m_memIndex];
            // The copy is taken before RemoveAt, while the item is still in the collection.
            var m = new ItemInsertionMemento(m_itemIndex, m_rowIndex, m_memIndex, item.Clone() as TunItem);
            items.RemoveAt(m_memIndex);

            return m;
        }
    }
}
