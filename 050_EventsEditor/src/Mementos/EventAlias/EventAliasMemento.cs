/*
 * Undoes or redoes an alias edit on one event row. The memento records which list box in the state
 * list holds the row, which row it is, and the alias text to put back.
 */
using System.Collections;
using EventsEditor.Controls;
using EventsEditor.Mementos;
using System.Windows.Controls;

namespace Mementos.EventAlias
{
    class EventAliasMemento : EventsMemento
    {
        private int index;
        private int selectedRowIndex;
        private object value = "";

        public EventAliasMemento(int index, int selectedRowIndex, string value)
        {
            this.index = index;
            this.selectedRowIndex = selectedRowIndex;
            this.value = value;
        }

        /// <summary>
        /// Writes the stored alias into the row and returns a new memento that holds the alias it
        /// replaced, so applying that memento reverses this step.
        /// </summary>
        public override Memento.IMemento<ArrayList> Restore(ArrayList state)
        {
            EventsWrapper eventsWrapper = (((state[index] as System.Windows.Controls.ListBox).ItemsSource as WPFHelpers.DataVirtualization.VirtualizingCollection<EventsEditor.Controls.EventsWrapper>)[selectedRowIndex].Data as EventsWrapper);
            EventAliasMemento foo = new EventAliasMemento(index, selectedRowIndex, eventsWrapper.EventAlias);
            eventsWrapper.EventAlias = (string) value;
            
            return foo;
        }
    }
}
