/*
 * Puts an item back into a tab's virtualized ListBox collection at a fixed index, and returns a
 * RemoveItemMemento for the same tab and index. Applying that memento removes the item again.
 */
using Memento;
using System.Collections;

namespace InsertItemUndo
{
    internal class InsertItemMemento : OPCHDAClientEditor.Mementos.OPCHDAMemento
    {
        private int tabIndex;

        private int itemIndex;

        private object item;

        public InsertItemMemento(int idTab, int idItem, object o)
        {
            this.tabIndex = idTab;
            this.itemIndex = idItem;
            this.item = o;
        }

        public override IMemento<ArrayList> Restore(ArrayList openedTabs)
        {
            WPFHelpers.DataVirtualization.VirtualizingCollection<OPCHDAClientEditor.Controls.OPCHDAItemWrapper> virtualList = ((openedTabs[this.tabIndex] as System.Windows.Controls.ListBox).ItemsSource as WPFHelpers.DataVirtualization.VirtualizingCollection<OPCHDAClientEditor.Controls.OPCHDAItemWrapper>);
            // The reverse memento is made before the insert. It stores only the index, because
            // removal needs no item.
            IMemento<ArrayList> memento = new RemoveItemUndo.RemoveItemMemento(this.tabIndex, this.itemIndex);
            // Example: itemIndex 3 with 5 items puts the item at 3, and the items that were at 3
            // and 4 move to 4 and 5.
            virtualList.Insert(this.itemIndex, (this.item as WPFHelpers.DataVirtualization.DataWrapper<OPCHDAClientEditor.Controls.OPCHDAItemWrapper>));
            return memento;
        }
    }
}
