/*
 * Undoes or redoes a change to one table column's width. Restore finds the live table whose Tag
 * matches the stored path in the dictionary at index _j of the list. It reads that column's
 * current width and applies the stored width through the report view's selected table. It then
 * puts the saved FlowDocument snapshot into the RichTextBox at index _i and rebuilds the report's
 * table dictionary. It returns the opposite step, which holds the previous width and a new copy of
 * the document.
 */
namespace ReportEditor.Mementos.ColumnWidth
{
    using Editors.PropertyObjects;
    using Memento;
    using System;
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using ReportEditor.Objects;
    using System.Linq;
    using System.Collections.Generic;

    internal class ColumnWidthMemento : ReportMemento
    {
        private int _i;
        private object _objColumnWidth;
        private double _columnWidth;
        private object _document;
        private object _report;
        private object _table;
        private int _selectedColummnIndex;
        private int _j;
        private object _path;

        public ColumnWidthMemento(int i,
            PropEditDouble objColumnWidth, 
            double columnWidth,
            FlowDocument document,
            ReportView report,
            RTable table,
            int selectedColummnIndex,
            int j,
            string path)
        {
            _i = i;
            _objColumnWidth = objColumnWidth;
            _columnWidth = columnWidth;
            _document = document;
            _report = report;
            _table = table;
            _selectedColummnIndex = selectedColummnIndex;
            _j = j;
            _path = path;
        }

        public override IMemento<ArrayList> Restore(ArrayList arraylist)
        {
            RichTextBox rtb = (arraylist[_i] as UIElement) as RichTextBox;

            // The match is made on each table's Tag against the stored path, so the path must
            // equal the Tag of the table being edited.
            var selectedTable = (arraylist[_j] as Dictionary<int, Table>).FirstOrDefault(kp => kp.Value.Tag.Equals(_path));
            RTable table = new RTable(selectedTable.Value);

            table.ColumnName.SelectedIndex = _selectedColummnIndex;
            table.ColumnName.SetValue(table.ColumnName, "SelectedIndex");

            // This width is read before any change, so the returned step can put it back.
            // _selectedColummnIndex must be a valid index into the table's Columns.
            double undoValue = table._table.Columns[_selectedColummnIndex].Width.Value;

            ((ReportView)_report)._selectedTable = (RTable)_table;

            ((ReportDocument)((ReportView)_report).Document).InUndoRedo = true;
            
            ((PropEditDouble)((ReportView)_report)._selectedTable.ColumnWidth).Value = _columnWidth;

            ((ReportDocument)((ReportView)_report).Document).InUndoRedo = false;

            // The snapshot is swapped in after the width is set. Then the dictionary is rebuilt
            // and the selected table is wrapped again under the key found earlier, so selection
            // and change notification refer to the table in the new document.
            rtb.Document = (FlowDocument)_document;
            ((ReportView)_report).UpdateTableDictionary();
            ((ReportView)_report)._selectedTable = new RTable(((ReportView)_report).Settings.TableDictionary[selectedTable.Key]);
            ((ReportView)_report).SetNotificationChangesForTable(((ReportView)_report)._selectedTable);

            // The opposite step takes undoValue together with a copy of the report view's Document
            // as it stands at this point, after the snapshot was swapped in.
            return new ColumnWidthMemento(_i, 
            (PropEditDouble)_objColumnWidth,
            undoValue,
            ((ReportDocument)((ReportView)_report).Document).CopyFlowDocument(),
            (ReportView)_report,
            (RTable)_table,
            _selectedColummnIndex, _j, (string)_path);
        }
    }
}
