/*
 * Empties one TunItem list held in the editor's ArrayList state, and returns a ClearMemento built
 * from the same index and list as the memento for the reverse step.
 */
namespace TunnelingEditor.Clearing
{
    #region Using directives

    using System.Collections;
    using TunnelingEditor;
    using TunnelingEditor.Mementos;

    #endregion

    class ClearItemsMemento : TunnelingMemento
    {
        private int m_itemIndex;

        public ClearItemsMemento(int itemIndex)
        {
            this.m_itemIndex = itemIndex;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            // The list sits one slot past the stored index, so index 0 reads target[1]; the cast
            // throws if that slot holds another type.
            var items = (WPFHelpers.Collections.RENRIVANObservableCollectionWpf<TunItem>)target[this.m_itemIndex + 1];
            // The undo memento is created before Clear, while the list still holds its items.
            var memento = new ClearMemento(m_itemIndex, items);
            items.Clear();

            return memento;
        }
    }
}
