using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Editors.Controls;
using HistoryEditor;
using HistoryEditor.Mementos;
using Memento;
using WPFHelpers.Controls;

namespace HistoryEditor.Mementos
{
    /// <summary>
    /// An undo step of the history view. Its subject is the view's control list (the Enable control, the trigger
    /// picker, the items grid, the table type, table name and store quality controls, then the document's default
    /// item). Restore puts back the stored state and returns the step that puts back the state it replaced.
    /// </summary>
    public abstract class HistoryMemento : IMemento<ArrayList>
    {
        public abstract IMemento<ArrayList> Restore(ArrayList state);
    }

    /// <summary>
    /// One value held by the element at an index of the control list (a control or the default item).
    /// </summary>
    internal abstract class HistoryValueMemento<TTarget, TValue> : HistoryMemento where TTarget : class
    {
        private readonly int index;
        private TValue value;

        protected HistoryValueMemento(int index, TValue value)
        {
            this.index = index;
            this.value = value;
        }

        protected abstract TValue Get(TTarget target);

        protected abstract void Set(TTarget target, TValue value);

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            TTarget target = (TTarget)state[index];
            var redo = (HistoryValueMemento<TTarget, TValue>)MemberwiseClone();
            redo.value = Get(target);
            Set(target, value);
            return redo;
        }
    }
}

namespace App.Mementos.NeverDelete
{
    internal class NeverDeleteMemento : HistoryValueMemento<HistoryItem, bool>
    {
        public NeverDeleteMemento(int index, bool value) : base(index, value) { }
        protected override bool Get(HistoryItem item) { return item.NeverDeleteHistory; }
        protected override void Set(HistoryItem item, bool value) { item.NeverDeleteHistory = value; }
    }
}

namespace App.Mementos.SaveToDisk
{
    internal class SaveToDiskMemento : HistoryValueMemento<HistoryItem, bool>
    {
        public SaveToDiskMemento(int index, bool value) : base(index, value) { }
        protected override bool Get(HistoryItem item) { return item.SaveToDisk; }
        protected override void Set(HistoryItem item, bool value) { item.SaveToDisk = value; }
    }
}

namespace App.Mementos.DaysToKeep
{
    internal class DaysToKeepMemento : HistoryValueMemento<HistoryItem, int>
    {
        public DaysToKeepMemento(int index, int value) : base(index, value) { }
        protected override int Get(HistoryItem item) { return item.DaysToKeep; }
        protected override void Set(HistoryItem item, int value) { item.DaysToKeep = value; }
    }
}

namespace App.Mementos.Frequency
{
    internal class TimeFrequencyMemento : HistoryValueMemento<HistoryItem, string>
    {
        public TimeFrequencyMemento(int index, string value) : base(index, value) { }
        protected override string Get(HistoryItem item) { return item.TimeFrequency; }
        protected override void Set(HistoryItem item, string value) { item.TimeFrequency = value; }
    }
}

namespace HistoryEditor
{
    internal class DatabaseConnectionMemento : HistoryValueMemento<HistoryItem, string>
    {
        public DatabaseConnectionMemento(int index, string value) : base(index, value) { }
        protected override string Get(HistoryItem item) { return item.DatabaseConnection; }
        protected override void Set(HistoryItem item, string value) { item.DatabaseConnection = value; }
    }

    internal class TsFormattedMemento : HistoryValueMemento<HistoryItem, bool>
    {
        public TsFormattedMemento(int index, bool value) : base(index, value) { }
        protected override bool Get(HistoryItem item) { return item.SaveTsFormatted; }
        protected override void Set(HistoryItem item, bool value) { item.SaveTsFormatted = value; }
    }

    internal class TsFormatTypeMemento : HistoryValueMemento<HistoryItem, int>
    {
        public TsFormatTypeMemento(int index, int value) : base(index, value) { }
        protected override int Get(HistoryItem item) { return item.TsFormatTypeIndex; }
        protected override void Set(HistoryItem item, int value) { item.TsFormatTypeIndex = value; }
    }

    internal class TsFormatIndexMemento : HistoryValueMemento<HistoryItem, int>
    {
        public TsFormatIndexMemento(int index, int value) : base(index, value) { }
        protected override int Get(HistoryItem item) { return item.TsFormatIndex; }
        protected override void Set(HistoryItem item, int value) { item.TsFormatIndex = value; }
    }

    /// <summary>
    /// The save trigger, through the trigger picker bound to the document's Trigger.
    /// </summary>
    internal class TriggerMemento : HistoryValueMemento<TagPicker, string>
    {
        public TriggerMemento(int index, string value) : base(index, value) { }
        protected override string Get(TagPicker picker) { return picker.TPNameTag; }
        protected override void Set(TagPicker picker, string value) { picker.TPNameTag = value; }
    }

    /// <summary>
    /// The table type, through its combo box bound to the document's TableType.
    /// </summary>
    internal class TableTypeMemento : HistoryValueMemento<ComboBox, int>
    {
        public TableTypeMemento(int index, int value) : base(index, value) { }
        protected override int Get(ComboBox comboBox) { return comboBox.SelectedIndex; }
        protected override void Set(ComboBox comboBox, int value) { comboBox.SelectedIndex = value; }
    }

    /// <summary>
    /// The table name, through its text box bound to the document's TableName.
    /// </summary>
    internal class TableNameMemento : HistoryValueMemento<PhiTextBox, string>
    {
        public TableNameMemento(int index, string value) : base(index, value) { }
        protected override string Get(PhiTextBox textBox) { return textBox.Text; }
        protected override void Set(PhiTextBox textBox, string value) { textBox.Text = value; }
    }

    /// <summary>
    /// The store quality flag, through its check box bound to the document's StoreQuality.
    /// </summary>
    internal class StoreQualityMemento : HistoryValueMemento<CheckBox, bool>
    {
        public StoreQualityMemento(int index, bool value) : base(index, value) { }
        protected override bool Get(CheckBox checkBox) { return checkBox.IsChecked == true; }
        protected override void Set(CheckBox checkBox, bool value) { checkBox.IsChecked = value; }
    }

    /// <summary>
    /// An added row of the items grid: undoing it removes the row.
    /// </summary>
    internal class InsertItemCommand : HistoryMemento
    {
        private readonly int index;
        private readonly HistoryItem item;

        public InsertItemCommand(int index, HistoryItem item)
        {
            this.index = index;
            this.item = item;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            IList<HistoryItem> items = (IList<HistoryItem>)((DataGrid)state[index]).ItemsSource;
            int position = items.IndexOf(item);
            items.RemoveAt(position);
            return new ItemRemovalMemento(index, position, item);
        }
    }

    /// <summary>
    /// A removed row of the items grid: undoing it puts the row back at its position.
    /// </summary>
    internal class ItemRemovalMemento : HistoryMemento
    {
        private readonly int index;
        private readonly int position;
        private readonly HistoryItem item;

        public ItemRemovalMemento(int index, int position, HistoryItem item)
        {
            this.index = index;
            this.position = position;
            this.item = item;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            IList<HistoryItem> items = (IList<HistoryItem>)((DataGrid)state[index]).ItemsSource;
            items.Insert(position, item);
            return new InsertItemCommand(index, item);
        }
    }
}
