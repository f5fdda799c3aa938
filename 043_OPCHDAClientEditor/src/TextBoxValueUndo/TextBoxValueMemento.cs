/*
 * Undo step for the Valor property of a PhiTextBox. It holds a tab index and the earlier value.
 * Restore looks up the control at that index of the opened-tabs list and writes the value back,
 * with the wrapper's InUndoRedo flag raised during the write. It returns a memento with the value
 * it replaced.
 */
using Memento;
using System.Collections;
using OPCHDAClientEditor.Controls;

namespace TextBoxValueUndo
{
    internal class TextBoxValueMemento : OPCHDAClientEditor.Mementos.OPCHDAMemento
    {
        private object previousValue;

        private int tabIndex;

        public TextBoxValueMemento(int idTab, object sender)
        {
            this.tabIndex = idTab;
            this.previousValue = sender;
        }

        public override Memento.IMemento<System.Collections.ArrayList> Restore(ArrayList openedTabs)
        {
            WPFHelpers.Controls.PhiTextBox sender = (WPFHelpers.Controls.PhiTextBox)(object)((System.Windows.UIElement)openedTabs[this.tabIndex]);
            // Valor is read here, before the write, so the returned memento can bring this value
            // back.
            TextBoxValueMemento memento = new TextBoxValueMemento(this.tabIndex, sender.Valor);  
            
            // Without a data context nothing is written, and the returned memento simply holds the
            // current Valor.
            if (sender is System.Windows.FrameworkElement && (OPCHDAWrapper)(sender as System.Windows.FrameworkElement).DataContext != null)
            {
                ((OPCHDAClientEditor.Controls.OPCHDAWrapper)((System.Windows.FrameworkElement)(object)sender).DataContext).InUndoRedo = true;
                sender.Valor = (string)this.previousValue;
                ((OPCHDAWrapper)((System.Windows.FrameworkElement)(object)sender).DataContext).InUndoRedo = false;
            }
            return memento;
        }
    }
}
