/*
 * Removes the item at a fixed index from a tab's virtualized ListBox collection. It returns an
 * InsertItemMemento that holds the removed item, so it can be put back at the same place.
 */
using Memento;
using System.Collections;

namespace RemoveItemUndo
{    
    internal class RemoveItemMemento : OPCHDAClientEditor.Mementos.OPCHDAMemento
    {   
        private int tabIndex;

        private int itemIndex;

        public RemoveItemMemento(int idTab, int idItem) 
        {
            this.tabIndex = idTab;
            this.itemIndex = idItem;
        }

        public override IMemento<ArrayList> Restore(ArrayList openedTabs)
        {
            WPFHelpers.DataVirtualization.VirtualizingCollection<OPCHDAClientEditor.Controls.OPCHDAItemWrapper> virtualList = ((openedTabs[this.tabIndex] as System.Windows.Controls.ListBox).ItemsSource as WPFHelpers.DataVirtualization.VirtualizingCollection<OPCHDAClientEditor.Controls.OPCHDAItemWrapper>);
            WPFHelpers.DataVirtualization.DataWrapper<OPCHDAClientEditor.Controls.OPCHDAItemWrapper> wrapper = virtualList[this.itemIndex];
            // The item is captured before RemoveAt, because the index stops pointing at it
            // afterwards.
            IMemento<ArrayList> memento = new InsertItemUndo.InsertItemMemento(this.tabIndex, this.itemIndex, virtualList[this.itemIndex]);
            // Example: index 2 of 5 items removes the third item, and the items at 3 and 4 shift
            // down to 2 and 3.
            virtualList.RemoveAt(this.itemIndex);
            return memento;
        }
    }
}
