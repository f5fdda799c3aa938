/*
 * Undo step for a TagPicker. It holds a tab index and an earlier tag name. Restore writes that
 * name into the TagPicker's TPNameTag at that position of the opened-tabs list. It returns a
 * memento with the name it replaced, so restoring the result swaps the two values back.
 */
using Memento;
using System.Collections;
using OPCHDAClientEditor.Controls;

namespace TagPickerUndo
{
    internal class TagPickerMemento : OPCHDAClientEditor.Mementos.OPCHDAMemento
    {
        private object previousValue;

        private int tabIndex;

        public TagPickerMemento(int idTab, object sender)
        {
            this.tabIndex = idTab;
            this.previousValue = sender;
        }      

        public override Memento.IMemento<System.Collections.ArrayList> Restore(ArrayList openedTabs)
        {
            Editors.Controls.TagPicker sender = (Editors.Controls.TagPicker)(object)((System.Windows.UIElement)openedTabs[this.tabIndex]);
            // The current TPNameTag goes into the reverse memento before it is overwritten.
            TagPickerMemento memento = new TagPickerMemento(this.tabIndex, sender.TPNameTag);

            // A null data context skips the write. The returned memento still holds the present
            // name.
            if (sender is System.Windows.FrameworkElement && (OPCHDAWrapper)(sender as System.Windows.FrameworkElement).DataContext != null)
            {
                ((OPCHDAClientEditor.Controls.OPCHDAWrapper)((System.Windows.FrameworkElement)(object)sender).DataContext).InUndoRedo = true;
                sender.TPNameTag = (string)this.previousValue;
                ((OPCHDAWrapper)((System.Windows.FrameworkElement)(object)sender).DataContext).InUndoRedo = false;
            }
            return memento;
        }
    }
}
