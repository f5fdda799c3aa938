/*
 * Sets the common base for the editor's undo steps. Each Restore takes the opened-tabs list,
 * changes one tab, and returns the memento that undoes that change. AddItemMemento removes the
 * last item of a tab's list.
 */
using Memento;
using System.Collections;

namespace OPCHDAClientEditor.Mementos
{
    public abstract class OPCHDAMemento : IMemento<ArrayList>
    {
        /// <summary>
        /// Each override returns the inverse step, so a caller can push the result onto the
        /// opposite stack.
        /// </summary>
        public abstract IMemento<ArrayList> Restore(ArrayList target); 
    }
}

namespace AddItemUndo
{
    internal class AddItemMemento : OPCHDAClientEditor.Mementos.OPCHDAMemento
    {
        private int tabIndex;

        public AddItemMemento(int idTab){
            this.tabIndex=idTab;
        }

        public override IMemento<ArrayList> Restore(ArrayList openedTabs)
        {
            WPFHelpers.DataVirtualization.VirtualizingCollection<OPCHDAClientEditor.Controls.OPCHDAItemWrapper> virtualList=((openedTabs[this.tabIndex] as System.Windows.Controls.ListBox).ItemsSource as WPFHelpers.DataVirtualization.VirtualizingCollection<OPCHDAClientEditor.Controls.OPCHDAItemWrapper>);
            // Needs at least one item. Example: Count 5 gives lastIndex 4, and the returned
            // InsertItemMemento reinserts at 4.
            int lastIndex = virtualList.Count - 1;
            InsertItemUndo.InsertItemMemento creation1 = new InsertItemUndo.InsertItemMemento(this.tabIndex, lastIndex, virtualList[lastIndex]);
            virtualList.RemoveAt(lastIndex);
            return creation1;
        }
    }
}
