namespace TunnelingEditor.ItemChange
{
    #region Using directives

    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using TunnelingEditor.Mementos;

    #endregion

    /// <summary>
    /// A row as it was before a change: Restore puts the stored copy back at its place in the internal list
    /// (target[m_itemIndex]) and in the shown rows (target[m_itemIndex + 1]).
    /// </summary>
    class ItemChangeMemento : TunnelingMemento
    {
        private int m_itemIndex;
        private int m_internalIndex;
        private int m_rowIndex;
        private TunItem m_item;

        public ItemChangeMemento(int itemIndex, int internalIndex, int rowIndex, TunItem item)
        {
            this.m_itemIndex = itemIndex;
            this.m_internalIndex = internalIndex;
            this.m_rowIndex = rowIndex;
            this.m_item = item.Clone() as TunItem;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            var internalItems = (List<TunItem>)target[this.m_itemIndex];
            var items = (Collection<TunItem>)target[this.m_itemIndex + 1];
            // The redo step keeps the row as it is now.
            var memento = new ItemChangeMemento(m_itemIndex, m_internalIndex, m_rowIndex, items[m_rowIndex]);
            items[m_rowIndex] = m_item;
            if (m_internalIndex >= 0)
                internalItems[m_internalIndex] = m_item;

            return memento;
        }
    }
}
