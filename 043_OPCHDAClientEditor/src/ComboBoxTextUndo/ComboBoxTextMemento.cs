/*
 * Stores a tab index and an earlier text value for a ComboBox. Restore puts that text back into
 * the ComboBox at that position of the opened-tabs list. It returns a memento holding the text it
 * replaced, so undo and redo can alternate between the two values.
 */
using Memento;
using System.Collections;
using OPCHDAClientEditor.Controls;

namespace ComboBoxTextUndo
{
    internal class ComboBoxTextMemento : OPCHDAClientEditor.Mementos.OPCHDAMemento
    {
        private object previousValue;

        private int tabIndex;

        public ComboBoxTextMemento(int idTab, object sender)
        {
            this.tabIndex = idTab;
            this.previousValue = sender;
        }        

        public override Memento.IMemento<System.Collections.ArrayList> Restore(ArrayList openedTabs)
        {
            System.Windows.UIElement element = ((System.Windows.UIElement)openedTabs[this.tabIndex]);
            System.Windows.Controls.ComboBox sender = (System.Windows.Controls.ComboBox)(object)element;
            // The current text is built into the reverse memento first, before the old value is
            // written back.
            ComboBoxTextMemento memento = new ComboBoxTextMemento(this.tabIndex, sender.Text);

            // If the data context is null, the assignment is skipped. The returned memento then
            // holds the unchanged current text.
            if (element is System.Windows.FrameworkElement && (OPCHDAWrapper)(object)((System.Windows.FrameworkElement)(object)element).DataContext != null)
            {
                ((OPCHDAWrapper)(object)((System.Windows.FrameworkElement)(object)element).DataContext).InUndoRedo = true;
                // The wrapper's InUndoRedo flag is set to true only around this assignment and
                // reset to false right after it.
                sender.Text = (string)this.previousValue;
                ((OPCHDAWrapper)(object)((System.Windows.FrameworkElement)(object)element).DataContext).InUndoRedo = false;
            }
            return memento;
        }
    }
}
