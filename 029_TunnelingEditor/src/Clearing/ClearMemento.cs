/*
 * Keeps a copy of a list's cleared rows as an undo step. Restore appends them to the collection in
 * the target ArrayList and returns a ClearItemsMemento built for the same index.
 */
namespace TunnelingEditor.Clearing
{
    #region Using directives

    using System.Collections;
    using System.Collections.Generic;
    using TunnelingEditor.Mementos;

    #endregion

    /// <summary>
    /// The rows of a list that was cleared: Restore adds them back to target[m_itemIndex + 1].
    /// </summary>
    class ClearMemento : TunnelingMemento
    {
        private int m_itemIndex;
        private List<TunItem> m_items;

        /// <summary>
        /// The sequence is copied into a new list, so clearing the source afterwards leaves the
        /// stored rows intact. The TunItem objects themselves are shared, not cloned.
        /// </summary>
        public ClearMemento(int itemIndex, IEnumerable<TunItem> items)
        {
            this.m_itemIndex = itemIndex;
            this.m_items = new List<TunItem>(items);
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            var items = (WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TunItem>)target[this.m_itemIndex + 1];
            foreach (TunItem item in m_items)
                items.Add(item);

            // With no stored rows, nothing is added, but a ClearItemsMemento is still returned.
            return new ClearItemsMemento(m_itemIndex);
        }
    }
}
