/*
 * Undoes or redoes a dead band edit on one event row. The memento keeps the value as text and
 * parses it back to a double when it writes it.
 */
using System.Collections;
using EventsEditor.Controls;
using EventsEditor.Mementos;
using System.Windows.Controls;

namespace Mementos.EventDeadBand
{
    class EventDeadBandMemento : EventsMemento
    {
        private int index;
        private int selectedRowIndex;
        private object value = "";

        public EventDeadBandMemento(int index, int selectedRowIndex, string value)
        {
            this.index = index;
            this.selectedRowIndex = selectedRowIndex;
            this.value = value;
        }

        /// <summary>
        /// Takes the current dead band as a string before overwriting it, so the returned memento
        /// can put it back. For example, a current value of 0.5 becomes that memento's text, and
        /// the stored text is parsed into the row.
        /// </summary>
        public override Memento.IMemento<ArrayList> Restore(ArrayList state)
        {
            EventsWrapper eventsWrapper = (((state[index] as System.Windows.Controls.ListBox).ItemsSource as WPFHelpers.DataVirtualization.VirtualizingCollection<EventsEditor.Controls.EventsWrapper>)[selectedRowIndex].Data as EventsWrapper);
           EventDeadBandMemento foo = new EventDeadBandMemento(index, selectedRowIndex, eventsWrapper.EventDeadBand.ToString());
            eventsWrapper.EventDeadBand = double.Parse((string) value);
            
           return foo;
        }
    }
}
