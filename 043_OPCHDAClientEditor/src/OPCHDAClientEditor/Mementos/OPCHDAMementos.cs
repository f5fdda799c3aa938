using System.Collections;
using System.Reflection;
using System.Windows;
using Editors.Controls;
using Memento;
using OPCHDAClientEditor.Controls;
using WPFHelpers.DataVirtualization;

namespace OPCHDAClientEditor
{
    /// <summary>
    /// One property of the item at a row of the items list (PushOPCHDAListMemento): Restore writes the stored value
    /// back (with the view's start/end time indexes of the time it was taken) and returns the step that puts back the
    /// value it replaced.
    /// </summary>
    internal class OPCHDAMemento2 : Mementos.OPCHDAMemento
    {
        private readonly int listIndex;
        private readonly int itemIndex;
        private readonly string propertyName;
        private readonly object value;
        private readonly int stIndex;
        private readonly int etIndex;
        private readonly OPCHDAView view;

        public OPCHDAMemento2(int listIndex, int itemIndex, string propertyName, object value, int stIndex, int etIndex, OPCHDAView view)
        {
            this.listIndex = listIndex;
            this.itemIndex = itemIndex;
            this.propertyName = propertyName;
            this.value = value;
            this.stIndex = stIndex;
            this.etIndex = etIndex;
            this.view = view;
        }

        public override IMemento<ArrayList> Restore(ArrayList openedTabs)
        {
            var list = (openedTabs[listIndex] as System.Windows.Controls.ListBox).ItemsSource as VirtualizingCollection<OPCHDAItemWrapper>;
            OPCHDAItemWrapper item = list[itemIndex].Data;
            PropertyInfo property = typeof(OPCHDAItemWrapper).GetProperty(propertyName);
            var redo = new OPCHDAMemento2(listIndex, itemIndex, propertyName, property == null ? "" : property.GetValue(item), view.STIndex, view.ETIndex, view);
            // Names the list does not record (stored as "") restore nothing.
            if (property != null)
            {
                view.InUndoRedo = true;
                view.STIndex = stIndex;
                view.ETIndex = etIndex;
                property.SetValue(item, value);
                view.InUndoRedo = false;
            }
            return redo;
        }
    }

    /// <summary>The Enable expression (BoolControl), as the other control mementos of the view.</summary>
    internal class EnableMementoData : Mementos.OPCHDAMemento
    {
        private readonly int tabIndex;
        private readonly object previousValue;

        public EnableMementoData(int idTab, object sender)
        {
            tabIndex = idTab;
            previousValue = sender;
        }

        public override IMemento<ArrayList> Restore(ArrayList openedTabs)
        {
            BoolControl sender = (BoolControl)openedTabs[tabIndex];
            EnableMementoData memento = new EnableMementoData(tabIndex, sender.BCExpression);
            OPCHDAWrapper wrapper = ((FrameworkElement)sender).DataContext as OPCHDAWrapper;
            if (wrapper != null)
            {
                wrapper.InUndoRedo = true;
                sender.BCExpression = (string)previousValue;
                wrapper.InUndoRedo = false;
            }
            return memento;
        }
    }
}
