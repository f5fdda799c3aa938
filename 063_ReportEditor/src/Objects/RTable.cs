/*
 * Presents a WPF flow-document Table as editable property objects for a property grid, serialized
 * as a data contract. The constructor creates every property object and then reads the table once
 * to fill them: grid lines, column and row counts, alignment choices, column names and the first
 * column's width. Of the setters, only GridLines raises change notifications around the swap; the
 * others just replace the object. Dispose releases each property object and drops the table and
 * figure references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Documents;
using ConfigSuite.AttributeHelper;
using Editors;
using Editors.PropertyObjects;
using Kernel.Helpers;
using Kernel.Messages;

namespace ReportEditor.Objects
{
    /// <summary>
    /// The contract name and namespace, together with each DataMember name below, form the
    /// serialized shape, so renaming any of them stops previously saved data from mapping back onto
    /// these fields.
    /// </summary>
    [DataContract(Name = "RTable", Namespace = "ReportEditor")]
    public class RTable : AbstractPropertyContainer
    {
        [DataMember(Name = "TableAlignment")]
        private PropCombo tableAlignment;

        [DataMember(Name = "GridLines")]
        private PropBool gridLines;

        [DataMember(Name = "NumberOfColumns")]
        private PropValidated numberOfColumns;

        [DataMember(Name = "ColumnName")]
        private PropCombo columnNames;

        [DataMember(Name = "ColumnWidth")]
        private ValidatedPropEditDouble columnWidth;

        [DataMember(Name = "NumberOfRows")]
        private PropValidated numberOfRows;

        /// <summary>
        /// Holds the cell texts read from the table; it is not serialized, and it is assigned as
        /// columnNames.Options, so both refer to the same list.
        /// </summary>
        private List<string> _columnNames;

        /// <summary>
        /// Every property value is read from this table, and Name reads it directly, so it must not
        /// be used after Dispose has set it to null.
        /// </summary>
        public Table _table;
        public Figure _figure;

        #region ctor
        /// <summary>
        /// All property objects are created before UpdateTableProperties runs, because that method
        /// writes into them and would otherwise hit null fields.
        /// </summary>
        public RTable(Table table)
        {
            tableAlignment = new PropCombo();
            gridLines = new PropBool();
            numberOfColumns = new PropValidated();
            columnNames = new PropCombo();
            columnWidth = new ValidatedPropEditDouble();
            numberOfRows = new PropValidated();
            _columnNames = new List<string>();

            _table = table;

            UpdateTableProperties();
        }

        private void UpdateTableProperties()
        {
            // If any step fails, for example a table without a row group, a row, a cell or a
            // column, the remaining steps are skipped and those properties keep their freshly
            // constructed defaults.
            try
            {
                // Grid lines count as shown when the top border of the first cell in the first row
                // is thicker than zero: a thickness of 1 gives true, 0 gives false.
                gridLines.Value = _table.RowGroups[0].Rows[0].Cells[0].BorderThickness.Top > 0d;
                numberOfColumns.Value = _table.Columns.Count;
                // The alignment choices are the names of the TextAlignment enum (Left, Right,
                // Center, Justify); only the option list is filled here, not a selected value.
                string[] test = Enum.GetNames(typeof(System.Windows.TextAlignment));
                var options = new List<string>();

                for (int i=0; i<test.Length; i++)
                {
                    options.Add(test[i]);
                }
           
                tableAlignment.Options = options;

                // Column names come from the second row of the first row group and only when it
                // has at least two rows. A first row "Title" and a second row "Name | Age" give
                // the options Name and Age; a single-row table leaves the list empty.
                if (_table.RowGroups[0].Rows.Count > 1)
                {
                    foreach (var tc in _table.RowGroups[0].Rows[1].Cells)
                    {
                        // The range spans the whole cell content, so text from every block inside
                        // the cell is included.
                        var cellRange = new TextRange(tc.ContentStart, tc.ContentEnd);
                        _columnNames.Add(cellRange.Text);
                    }
                }
                columnNames.Options = _columnNames;

                // Convert.ToInt32 rounds to the nearest integer and sends halves to the even one,
                // so a width of 120.5 becomes 120 and 121.5 becomes 122.
                columnWidth.Value = Convert.ToInt32(_table.Columns[0].Width.Value);
                // Only rows of the first row group are counted, and that includes the row the
                // column names were taken from.
                numberOfRows.Value = _table.RowGroups[0].Rows.Count;
            }
            catch (Exception ex)
            {
                // The exception is logged at Error severity under the Reports source and not
                // rethrown, so construction still succeeds with partly filled properties.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Reports, ex.Message, ex);
            }
        }
        #endregion

        #region members
   
        
        /// <summary>
        /// Hidden from the property grid; the value is read live from the table on each access.
        /// </summary>
        [Browsable(false)]
        public string Name
        {
            get
            {
                return _table.Name;
            }
        }
        /// <summary>
        /// Returns the same fixed key for every instance.
        /// </summary>
        public override string getIndex()
        {
            return "report-table";
        }

        /// <summary>
        /// Category, display name, tooltip and description are resource keys; OrderAttribute places
        /// the six grid properties in positions 0 to 5.
        /// </summary>
        [AttributeCategory("Category_Configuration"), AttributeDisplayName("DisplayName_TableAlignment"), AttributeTooltip("PropertyGrid_Config_TableAlignment"), AttributeDescription("Description_TableAlignment"), OrderAttribute(0)]
        public PropCombo TableAlignment
        {
            get
            {
                return tableAlignment;
            }
            set
            {
                // A reference comparison; the object is replaced without any change notification.
                if (tableAlignment != value)
                {
                    tableAlignment = value;
                }
            }
        }

        [AttributeCategory("Category_Configuration"), AttributeDisplayName("DisplayName_ShowGridLines"), AttributeTooltip("PropertyGrid_Config_ShowGridLines"), AttributeDescription("Description_ShowGridLines"), OrderAttribute(1)]
        public PropBool GridLines
        {
            get
            {
                return gridLines;
            }
            set
            {
                // Unlike the other setters, this compares the contained Value rather than the
                // reference, and a null value throws here. SetChanging and SetChanged bracket the
                // swap so listeners are notified before and after it.
                if (gridLines.Value != value.Value)
                {
                    SetChanging(nameof(GridLines));
                    gridLines = value;
                    SetChanged(nameof(GridLines));
                }
            }
        }

        [AttributeCategory("Category_Configuration"), AttributeDisplayName("DisplayName_NumberOfColumns"), AttributeTooltip("PropertyGrid_Config_NumberOfColumns"), AttributeDescription("Description_NumberOfColumns"), OrderAttribute(2)]
        public PropValidated NumberOfColumns
        {
            get
            {
                return numberOfColumns;
            }
            set
            {
                if(numberOfColumns != value)
                    numberOfColumns = value;
            }
        }

        [AttributeCategory("Category_Configuration"), AttributeDisplayName("DisplayName_ColumnName"), AttributeTooltip("PropertyGrid_Config_ColumnName"), AttributeDescription("Description_ColumnName"), OrderAttribute(3)]
        public PropCombo ColumnName
        {
            get
            {
                return columnNames;
            }
            set
            {
                if (columnNames != value)
                    columnNames = value;
            }
        }

        [AttributeCategory("Category_Configuration"), AttributeDisplayName("DisplayName_ColumnWidth"), AttributeTooltip("PropertyGrid_Config_ColumnWidth"), AttributeDescription("Description_ColumnWidth"), OrderAttribute(4)]
        public ValidatedPropEditDouble ColumnWidth
        {
            get
            {
                return columnWidth;
            }
            set
            {
                if (columnWidth != value)
                    columnWidth = value;
            }
        }

        [AttributeCategory("Category_Configuration"), AttributeDisplayName("DisplayName_NumberOfRows"), AttributeTooltip("PropertyGrid_Config_NumberOfRows"), AttributeDescription("Description_NumberOfRows"), OrderAttribute(5)]
        public PropValidated NumberOfRows
        {
            get
            {
                return numberOfRows;
            }
            set
            {
                // Same reference check as the other setters, written as an early return.
                if (numberOfRows == value)
                    return;
                numberOfRows = value;
            }
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Makes repeated Dispose calls no-ops.
        /// </summary>
        private bool disposed = false;
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // The property objects are released only on the explicit dispose path; when disposing
            // is false, only the base runs.
            if (disposing)
            {
                if (tableAlignment != null)
                {
                    tableAlignment.Dispose();
                    tableAlignment = null;
                }
                if (gridLines != null)
                {
                    gridLines.Dispose();
                    gridLines = null;
                }
                if (numberOfColumns != null)
                {
                    numberOfColumns.Dispose();
                    numberOfColumns = null;
                }
                if (columnNames != null)
                {
                    columnNames.Dispose();
                    columnNames = null;
                }
                if (columnWidth != null)
                {
                    columnWidth.Dispose();
                    columnWidth = null;
                }
                if (numberOfRows != null)
                {
                    numberOfRows.Dispose();
                    numberOfRows = null;
                }
                _table = null;
                _figure = null;
            }

            base.Dispose(disposing);
            // The flag is set after the base call, so if the base throws, a later Dispose call
            // runs the whole sequence again.
            disposed = true;
        }
        #endregion
    }
}
