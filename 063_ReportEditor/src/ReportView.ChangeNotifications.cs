/*
 * Attaches the view's handlers to a report table or data grid so that edits to that object reach
 * the view, and detaches them again. For a table, each sub-property gets a before-change handler
 * and an after-change handler, and the row count, column count and column width also get a value
 * validator. For a data grid, one shared pair of handlers covers the grid, its Config and its
 * header and cell properties. Set and Unset form a pair on the same object, and Unset must name
 * every handler method that Set added.
 */
using Editors.PropertyObjects;
using ReportEditor.Objects;

namespace ReportEditor
{
    public partial class ReportView
    {
        #region NotificationChanges

        #region *. for Table

        /// <summary>
        /// Subscribes the view to one table. Unlike the Unset method, nothing here checks for null,
        /// so the table and every sub-property used below must already exist when this is called.
        /// </summary>
        public void SetNotificationChangesForTable(RTable table)
        {
            table.RegisterOnPropertyChanging(IgnoreChanging);    //register events
            table.RegisterOnPropertyChanged(OnTablePropertyChanged);      //register events

            // The row and column counts are subscribed on their own count properties, not on the
            // table. Each count gets its own before-change and after-change handlers.
            table.NumberOfRows.RegisterOnPropertyChanging(OnRowsChanging);
            table.NumberOfRows.RegisterOnPropertyChanged(RebuildTableRows);

            table.NumberOfColumns.RegisterOnPropertyChanging(OnColumnsChanging);
            table.NumberOfColumns.RegisterOnPropertyChanged(RebuildTableColumns);

            // Both counts share a single integer validator. Each property takes the validator
            // through its accept-value event, and the column width below uses the double-typed
            // form.
            table.NumberOfRows.RegisteAcceptValueIntEvent(new AcceptValueIntHandler(ValidateIntEdit));
            table.NumberOfColumns.RegisteAcceptValueIntEvent(new AcceptValueIntHandler(ValidateIntEdit));

            table.ColumnWidth.RegisteAcceptValueDoubleEvent(new AcceptValueDoubleHandler(ValidateDoubleEdit));
            
            table.ColumnWidth.RegisterOnPropertyChanging(OnColumnWidthChanging);
            table.ColumnWidth.RegisterOnPropertyChanged(OnColumnWidthChanged);

            // Column name, grid lines and alignment each use a different before-change handler,
            // and none of these handlers is specific to tables.
            table.ColumnName.RegisterOnPropertyChanging(OnReportChanging);
            table.ColumnName.RegisterOnPropertyChanged(OnColumnSelectionChanged);

            table.GridLines.RegisterOnPropertyChanging(OnDocumentChanging);
            table.GridLines.RegisterOnPropertyChanged(ApplyTableBorders);

            table.TableAlignment.RegisterOnPropertyChanging(OnPropertyChanging);
            table.TableAlignment.RegisterOnPropertyChanged(OnFigureAlignmentChanged);

        }

        /// <summary>
        /// Removes each subscription made by SetNotificationChangesForTable, handler for handler.
        /// Every sub-property is null-checked, so a table with missing sub-properties can still be
        /// passed, but the table itself must not be null.
        /// </summary>
        public void UnsetNotificationChangesForTable(RTable _selectedTable)
        {
            _selectedTable.UnregisterOnPropertyChanging(IgnoreChanging);    //unregister property chaning
            _selectedTable.UnregisterOnPropertyChanged(OnTablePropertyChanged);      //unregister property change

            if (_selectedTable.NumberOfRows != null)
            {
                _selectedTable.NumberOfRows.UnregisterOnPropertyChanging(OnRowsChanging);
                _selectedTable.NumberOfRows.UnregisterOnPropertyChanged(RebuildTableRows);
            }

            if (_selectedTable.NumberOfColumns != null)
            {
                _selectedTable.NumberOfColumns.UnregisterOnPropertyChanging(OnColumnsChanging);
                _selectedTable.NumberOfColumns.UnregisterOnPropertyChanged(RebuildTableColumns);
            }

            // The validators are removed through new delegate instances. C# delegates compare
            // equal when they wrap the same method on the same target, so these match the
            // delegates created at registration if the unregister call removes by equality.
            if (_selectedTable.NumberOfRows != null)
                _selectedTable.NumberOfRows.UnregisterAcceptValueIntEvent(new AcceptValueIntHandler(ValidateIntEdit));
            if (_selectedTable.NumberOfColumns != null)
                _selectedTable.NumberOfColumns.UnregisterAcceptValueIntEvent(new AcceptValueIntHandler(ValidateIntEdit));


            // ColumnWidth holds three subscriptions: the double validator and the before-change
            // and after-change handlers.
            if (_selectedTable.ColumnWidth != null)
            {
                _selectedTable.ColumnWidth.UnregisterAcceptValueDoubleEvent(new AcceptValueDoubleHandler(ValidateDoubleEdit));
            
                // Must stay OnColumnWidthChanging to match the registration; removing a different
                // handler leaves the original one subscribed.
                _selectedTable.ColumnWidth.UnregisterOnPropertyChanging(OnColumnWidthChanging);
                _selectedTable.ColumnWidth.UnregisterOnPropertyChanged(OnColumnWidthChanged);
            }


            if (_selectedTable.ColumnName != null)
            {
                _selectedTable.ColumnName.UnregisterOnPropertyChanging(OnReportChanging);
                _selectedTable.ColumnName.UnregisterOnPropertyChanged(OnColumnSelectionChanged);
            }

            if (_selectedTable.GridLines != null)
            {
                _selectedTable.GridLines.UnregisterOnPropertyChanging(OnDocumentChanging);
                _selectedTable.GridLines.UnregisterOnPropertyChanged(ApplyTableBorders);
            }

            if (_selectedTable.TableAlignment != null)
            {
                _selectedTable.TableAlignment.UnregisterOnPropertyChanging(OnPropertyChanging);
                _selectedTable.TableAlignment.UnregisterOnPropertyChanged(OnFigureAlignmentChanged);
            }
        }

        #endregion

        #region *. forDataGrid

        /// <summary>
        /// Turns on change notification for the grid and its Config. It then sends before-change
        /// and after-change events from eight sources through one handler pair: the grid, its
        /// Config and six header and cell properties. A null grid is skipped with no effect.
        /// </summary>
        public void SetNotificationChangesForDataGrid(RDataGrid _selectedDataGrid)
        {
            if (_selectedDataGrid != null)
            {
                // Only the grid and its Config are switched on here. The six header and cell
                // properties below are subscribed without this step.
                _selectedDataGrid.SetNotificationChanges(true);
                _selectedDataGrid.Config.SetNotificationChanges(true);

                // All eight sources share OnDataGridPropertyChanging and HandlePropertyChanged, so
                // the subscription alone does not tell those handlers which object raised a
                // change.
                _selectedDataGrid.RegisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.RegisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.Config.RegisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.Config.RegisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.HeaderFormat.RegisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.HeaderFormat.RegisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.HeaderHeight.RegisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.HeaderHeight.RegisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.HeaderTextAlignment.RegisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.HeaderTextAlignment.RegisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.CellFormat.RegisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.CellFormat.RegisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.CellHeight.RegisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.CellHeight.RegisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.CellTextAlignment.RegisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.CellTextAlignment.RegisterOnPropertyChanged(HandlePropertyChanged);
            }
        }

        /// <summary>
        /// Undoes SetNotificationChangesForDataGrid by switching notification off on the grid and
        /// Config and then removing the same eight handler pairs. A null grid is skipped, but
        /// unlike the table version, the sub-properties are not null-checked.
        /// </summary>
        public void UnsetNotificationChangesForDataGrid(RDataGrid _selectedDataGrid)
        {
            if (_selectedDataGrid != null)
            {
                // Notification is toggled before the handler lists are touched, which is the same
                // order the Set method uses.
                _selectedDataGrid.SetNotificationChanges(false);
                _selectedDataGrid.Config.SetNotificationChanges(false);

                _selectedDataGrid.UnregisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.UnregisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.Config.UnregisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.Config.UnregisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.HeaderFormat.UnregisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.HeaderFormat.UnregisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.HeaderHeight.UnregisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.HeaderHeight.UnregisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.HeaderTextAlignment.UnregisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.HeaderTextAlignment.UnregisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.CellFormat.UnregisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.CellFormat.UnregisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.CellHeight.UnregisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.CellHeight.UnregisterOnPropertyChanged(HandlePropertyChanged);

                _selectedDataGrid.CellTextAlignment.UnregisterOnPropertyChanging(OnDataGridPropertyChanging);
                _selectedDataGrid.CellTextAlignment.UnregisterOnPropertyChanged(HandlePropertyChanged);
            }
        }
        #endregion
        #endregion
    }
}
