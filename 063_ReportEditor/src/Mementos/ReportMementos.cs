/*
 * Undo and redo steps for the report editor. Each memento holds an index into the view's state
 * ArrayList and a saved value. Restore reads the element at that index, captures its present value
 * in a copy of the memento, writes the saved value and returns the copy, so undoing and redoing
 * are the same call made alternately. Control mementos act on the element directly, while chart
 * and data grid mementos find their item by name inside a collection. DocumentMemento swaps the
 * whole flow document together with the data grid list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using Editors.Controls;
using Editors.PropertyObjects;
using Memento;
using ReportEditor.Objects;
using WPFHelpers.Collections;
using WPFHelpers.Controls;

namespace ReportEditor
{
    /// <summary>
    /// One value held by the element at an index of the view's memento list (a control or a collection of the
    /// document). Restore puts the stored value back and returns the step that puts back the value it replaced.
    /// </summary>
    internal abstract class ReportValueMemento<TTarget, TValue> : ReportMemento where TTarget : class
    {
        /// <summary>
        /// Position of the target in the state list. Restore casts the element there to TTarget, so
        /// an element of another type at that index throws InvalidCastException.
        /// </summary>
        private readonly int index;
        /// <summary>
        /// Not readonly, because Restore overwrites it on the copy it returns as the reverse step.
        /// </summary>
        private TValue value;

        protected ReportValueMemento(int index, TValue value)
        {
            this.index = index;
            this.value = value;
        }

        protected abstract TValue Get(TTarget target);

        protected abstract void Set(TTarget target, TValue value);

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            TTarget target = (TTarget)state[index];
            // MemberwiseClone keeps the subclass fields (chart or grid name, isHeader) along with
            // the index, so only the value needs replacing. For a box showing "b" and a memento
            // holding "a", Restore writes "a" and returns a memento holding "b".
            var redo = (ReportValueMemento<TTarget, TValue>)MemberwiseClone();
            // The present value is read before Set, or the reverse step would hold the value just
            // restored.
            redo.value = Get(target);
            Set(target, value);
            return redo;
        }
    }

    internal class FileNameMemento : ReportValueMemento<PhiTextBox, string>
    {
        public FileNameMemento(int index, string value) : base(index, value) { }
        protected override string Get(PhiTextBox box) { return box.Text; }
        protected override void Set(PhiTextBox box, string value) { box.Text = value; }
    }

    internal class EnableMemento : ReportValueMemento<BoolControl, string>
    {
        public EnableMemento(int index, string value) : base(index, value) { }
        protected override string Get(BoolControl control) { return control.BCExpression; }
        protected override void Set(BoolControl control, string value) { control.BCExpression = value; }
    }

    internal class TriggerMemento : ReportValueMemento<TagPicker, string>
    {
        public TriggerMemento(int index, string value) : base(index, value) { }
        protected override string Get(TagPicker picker) { return picker.TPNameTag; }
        protected override void Set(TagPicker picker, string value) { picker.TPNameTag = value; }
    }

    internal class OutputMemento : ReportValueMemento<ComboBox, int>
    {
        public OutputMemento(int index, int value) : base(index, value) { }
        /// <summary>
        /// SelectedIndex -1 means no selection, and it is stored and put back like any other index.
        /// </summary>
        protected override int Get(ComboBox box) { return box.SelectedIndex; }
        protected override void Set(ComboBox box, int value) { box.SelectedIndex = value; }
    }

    /// <summary>The chart type of the chart with the given name.</summary>
    internal class ChartMemento : ReportValueMemento<RENRIVANObservableCollectionWpf<RChart>, int>
    {
        private readonly string name;

        public ChartMemento(int index, string name, int value) : base(index, value) { this.name = name; }

        protected override int Get(RENRIVANObservableCollectionWpf<RChart> charts)
        {
            // First throws InvalidOperationException when no chart has this name, so a chart
            // renamed or removed after the step was recorded makes Restore fail.
            return charts.First(c => c.Name == name).Config.ChartType.SelectedIndex;
        }

        protected override void Set(RENRIVANObservableCollectionWpf<RChart> charts, int value)
        {
            charts.First(c => c.Name == name).Config.ChartType.SelectedIndex = value;
        }
    }

    /// <summary>A header or cell setting of the data grid with the given name.</summary>
    internal abstract class DataGridValueMemento<TValue> : ReportValueMemento<RENRIVANObservableCollectionWpf<RDataGrid>, TValue>
    {
        /// <summary>
        /// True selects the header settings of the grid, false the cell settings.
        /// </summary>
        protected readonly bool isHeader;
        private readonly string name;

        protected DataGridValueMemento(bool isHeader, int index, string name, TValue value) : base(index, value)
        {
            this.isHeader = isHeader;
            this.name = name;
        }

        protected RDataGrid Grid(RENRIVANObservableCollectionWpf<RDataGrid> grids)
        {
            // The first grid with the stored name is used, with the same exception as ChartMemento
            // when none matches.
            return grids.First(g => g.Name == name);
        }
    }

    internal class DataGridFormatMemento : DataGridValueMemento<object[]>
    {
        /// <summary>
        /// The five settings are packed as family, size, bold, italic, underline, the order that
        /// Get builds and Set unpacks.
        /// </summary>
        public DataGridFormatMemento(bool isHeader, int index, string name, string family, double size, bool bold,
            bool italic, bool underline) : base(isHeader, index, name, new object[] { family, size, bold, italic, underline })
        {
        }

        private PropEditFont Font(RENRIVANObservableCollectionWpf<RDataGrid> grids)
        {
            return isHeader ? Grid(grids).HeaderFormat : Grid(grids).CellFormat;
        }

        protected override object[] Get(RENRIVANObservableCollectionWpf<RDataGrid> grids)
        {
            PropEditFont font = Font(grids);
            return new object[] { font.Family, font.Size, font.Bold, font.Italic, font.Underline };
        }

        protected override void Set(RENRIVANObservableCollectionWpf<RDataGrid> grids, object[] value)
        {
            PropEditFont font = Font(grids);
            // These casts unbox, so each slot must hold exactly the type written here; a float or
            // int in the size slot would throw InvalidCastException.
            font.Family = (string)value[0];
            font.Size = (double)value[1];
            font.Bold = (bool)value[2];
            font.Italic = (bool)value[3];
            font.Underline = (bool)value[4];
        }
    }

    internal class TextAlignmentMemento : DataGridValueMemento<int>
    {
        public TextAlignmentMemento(bool isHeader, int index, string name, int value) : base(isHeader, index, name, value) { }

        private PropCombo Alignment(RENRIVANObservableCollectionWpf<RDataGrid> grids)
        {
            return isHeader ? Grid(grids).HeaderTextAlignment : Grid(grids).CellTextAlignment;
        }

        protected override int Get(RENRIVANObservableCollectionWpf<RDataGrid> grids) { return Alignment(grids).SelectedIndex; }
        protected override void Set(RENRIVANObservableCollectionWpf<RDataGrid> grids, int value) { Alignment(grids).SelectedIndex = value; }
    }

    internal class CellHeightMemento : DataGridValueMemento<double?>
    {
        /// <summary>
        /// The constructor takes a plain double, but Get can return null, and the reverse step then
        /// writes null back.
        /// </summary>
        public CellHeightMemento(bool isHeader, int index, string name, double value) : base(isHeader, index, name, value) { }

        private PropEditDouble Height(RENRIVANObservableCollectionWpf<RDataGrid> grids)
        {
            return isHeader ? Grid(grids).HeaderHeight : Grid(grids).CellHeight;
        }

        protected override double? Get(RENRIVANObservableCollectionWpf<RDataGrid> grids) { return Height(grids).Value; }
        protected override void Set(RENRIVANObservableCollectionWpf<RDataGrid> grids, double? value) { Height(grids).Value = value; }
    }

    /// <summary>
    /// The whole report text: the flow document of the report's RichTextBox and the data grids it held. Restore swaps
    /// the stored document in and keeps the replaced one for the reverse step.
    /// </summary>
    internal class DocumentMemento : ReportMemento
    {
        private readonly int index;
        private readonly FlowDocument document;
        private readonly RENRIVANObservableCollectionWpf<RDataGrid> dataGrids;
        /// <summary>
        /// Snapshot of the grid collection taken when the memento is made; dataGrids is the live
        /// collection that Restore refills.
        /// </summary>
        private readonly List<RDataGrid> grids;

        public DocumentMemento(int index, FlowDocument document, RENRIVANObservableCollectionWpf<RDataGrid> dataGrids)
        {
            this.index = index;
            this.document = document;
            this.dataGrids = dataGrids;
            grids = dataGrids.ToList();
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            // The index is the RichTextBox's, or (for data grid steps) the data grids collection's.
            RichTextBox rtb = (index >= 0 ? state[index] as RichTextBox : null) ?? state.OfType<RichTextBox>().First();
            // The reverse step is built before Clear, because its constructor copies the grid list
            // and would otherwise capture an empty one. It keeps the current document before the
            // stored one replaces it.
            var redo = new DocumentMemento(index, rtb.Document, dataGrids);
            rtb.Document = document;
            // Clearing and refilling, instead of assigning a new list, keeps the same collection
            // instance that dataGrids refers to.
            dataGrids.Clear();
            grids.ForEach(dataGrids.Add);
            return redo;
        }
    }
}
