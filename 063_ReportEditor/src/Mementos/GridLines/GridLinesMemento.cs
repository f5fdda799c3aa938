/*
 * Undoes or redoes turning a table's grid lines on or off. Restore finds the live table whose Tag
 * matches the stored path in the dictionary at index _j of the list. It reads that table's current
 * grid-line setting and applies the stored setting through the report view's selected table. It
 * then puts the saved document snapshot into the RichTextBox at index _i and refreshes the table
 * dictionary and notifications. It returns the opposite step, built from the earlier setting.
 */
namespace ReportEditor.Mementos.GridLines
{
    using Memento;
    using System;
    using System.Collections;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using Editors.PropertyObjects;

    internal class GridLinesMemento : ReportMemento
    {
        private int _i;
        private object _objGridLines;
        private bool _gridLines;
        private object _document;
        private object _report;
        private object _table;
        private int _j;
        private object _path;

        public GridLinesMemento(int i, 
            PropBool objGridLines, 
            bool gridLines,
            FlowDocument document,
            ReportView report,
            Objects.RTable table,
            int j,
            string path)
        {
            _i = i;
            _objGridLines = objGridLines;
            _gridLines = gridLines;
            _document = document;
            _report = report;
            _table = table;
            _j = j;
            _path = path;
        }

        public override IMemento<ArrayList> Restore(ArrayList arraylist)
        {
            RichTextBox rtb = (arraylist[_i] as UIElement) as RichTextBox;

            var selectedTable = (arraylist[_j] as System.Collections.Generic.Dictionary<int, Table>).FirstOrDefault(kp => kp.Value.Tag.Equals(_path));
            Objects.RTable table = new Objects.RTable(selectedTable.Value);
            // The setting is read from a new RTable over the live table before the stored value is
            // applied. It becomes the value of the returned step.
            bool gridLines = table.GridLines.Value;

            ((ReportView)_report)._selectedTable = (Objects.RTable)_table;
            ((ReportView)_report)._selectedTable.GridLines.Value = _gridLines;
            // The snapshot replaces the editor content only after the grid-line value is set on
            // the stored table.
            rtb.Document = (FlowDocument)_document;

            ((ReportView)_report).UpdateTableDictionary();
            ((ReportView)_report)._selectedTable = new Objects.RTable(((ReportView)_report).Settings.TableDictionary[selectedTable.Key]);
            ((ReportView)_report).SetNotificationChangesForTable(((ReportView)_report)._selectedTable);

            // The document copy for the returned step is taken after the snapshot was put in.
            return new GridLinesMemento(_i, (PropBool)_objGridLines, gridLines, 
            ((ReportDocument)((ReportView)_report).Document).CopyFlowDocument(),
            ((ReportView)_report),
            (Objects.RTable)_table,
            _j, (string)_path);
        }
    }
}
