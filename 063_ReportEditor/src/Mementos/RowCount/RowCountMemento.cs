/*
 * Undoes or redoes a change to the number of rows in a table. Restore finds the live table whose
 * Tag matches the stored path in the dictionary at index _j. It reads that table's current row
 * count and builds the opposite step from it. It then sets the stored count through the report
 * view's selected table and puts the saved document snapshot into the RichTextBox at index _i.
 * Last, it rebuilds the table dictionary and notifications.
 */
namespace ReportEditor.Mementos.RowCount
{
    using Memento;
    using System;
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;
    using Editors.PropertyObjects;
    using System.Windows.Documents;
    using ReportEditor.Objects;
    using System.Linq;
    using System.Collections.Generic;

    internal class RowCountMemento : ReportMemento
    {
        private int _i;
        private object _objNumberOfRows;
        private int _numberOfRows;
        private object _document;
        private object _report;
        private object _table;
        private int _j;
        private object _path;

        public RowCountMemento(int i, PropEditInt objNumberOfRows, int numberOfRows, FlowDocument document, ReportView report, RTable table, int j, string path)
        {
            _i = i;
            _objNumberOfRows = objNumberOfRows;
            _numberOfRows = numberOfRows;
            _document = document;
            _report = report;
            _table = table;
            _j = j;
            _path = path;
        }

        public override IMemento<ArrayList> Restore(ArrayList arraylist)
        {
            RichTextBox rtb = (arraylist[_i] as UIElement) as RichTextBox;
            int undoValue = ((PropEditInt)_objNumberOfRows).Value;
            var selectedTable = (arraylist[_j] as Dictionary<int, Table>).FirstOrDefault(kp => kp.Value.Tag.Equals(_path));
            RTable liveTable = new RTable(selectedTable.Value);
            // The live row count is read from a new RTable over the matched table, before any
            // change, and becomes the value of the returned step.
            int liveRowCount = ((PropEditInt)liveTable.NumberOfRows).Value;

            // The returned step copies the report view's Document before the stored snapshot is
            // put in, so it holds the document as it was before this restore.
            IMemento<ArrayList> ret = new RowCountMemento(
                _i,
                (PropEditInt)_objNumberOfRows,
                liveRowCount,
                ((ReportDocument)((ReportView)_report).Document).CopyFlowDocument(),
                (ReportView)_report, (RTable)_table,
                _j,
                (string)_path);

            ((ReportView)_report)._selectedTable = (RTable)_table;
            ((PropEditInt)((ReportView)_report)._selectedTable.NumberOfRows).Value = _numberOfRows;
            // The snapshot is swapped in after the row count is set. The dictionary rebuild then
            // wraps the selected table again from the key found earlier.
            rtb.Document = (FlowDocument)_document;

            ((ReportView)_report).UpdateTableDictionary();
            ((ReportView)_report)._selectedTable = new RTable(((ReportView)_report).Settings.TableDictionary[selectedTable.Key]);
            ((ReportView)_report).SetNotificationChangesForTable(((ReportView)_report)._selectedTable);

            return ret;
        }
    }
}
