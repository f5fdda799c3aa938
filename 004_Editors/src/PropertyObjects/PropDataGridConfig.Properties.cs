/*
 * Holds the bindable settings of a data grid configuration and rebuilds its column list to match
 * the grid's source type. Most setters do nothing when the value is unchanged, raise SetChanging
 * only outside undo/redo, and then raise SetChanged. UpdateColumns turns notifications off, picks
 * a column builder by Type, then turns them back on. Each builder empties the existing column
 * collection, or creates one when it is null, before adding columns.
 */
using Kernel;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects {
    public partial class PropDataGridConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IScreenTagProperty {
        /// <summary>
        /// Same pattern as the other guarded setters: an equal value raises nothing, SetChanging is
        /// skipped while InUndoRedo is set, and SetChanged is always raised after the field is
        /// stored.
        /// </summary>
        public PropBrush CellBackground {
            set {
                if (cellBackground != value) {
                    if (!InUndoRedo) {
                        SetChanging("CellBackground");
                    }
                    cellBackground = value;
                    SetChanged("CellBackground");
                }
            }
            get {
                return cellBackground;
            }
        }

        public PropBrush SelectedCellForeground {
            set {
                if (selectedCellForeground != value) {
                    if (!InUndoRedo) {
                        SetChanging("SelectedCellForeground");
                    }
                    selectedCellForeground = value;
                    SetChanged("SelectedCellForeground");
                }
            }
            get {
                return selectedCellForeground;
            }
        }

        public PropBrush SelectedCellBackground {
            set {
                if (selectedCellBackground != value) {
                    if (!InUndoRedo) {
                        SetChanging("SelectedCellBackground");
                    }
                    selectedCellBackground = value;
                    SetChanged("SelectedCellBackground");
                }
            }
            get {
                return selectedCellBackground;
            }
        }

        public CsvPropConfig CsvConfig {
            set {
                if (csvConfig != value) {
                    if (!InUndoRedo) {
                        SetChanging("CsvConfig");
                    }
                    csvConfig = value;
                    SetChanged("CsvConfig");
                }
            }
            get {
                return csvConfig;
            }
        }

        /// <summary>
        /// Unlike the other guarded setters, this raises SetChanging even during undo/redo, since
        /// it does not check InUndoRedo.
        /// </summary>
        public string TagError {
            set {
                if (tagError != value) {
                    SetChanging("TagError");
                    tagError = value;
                    SetChanged("TagError");
                }
            }
            get {
                return tagError;
            }
        }

        /// <summary>
        /// No equality check and no SetChanging here, so assigning the same collection instance
        /// still raises SetChanged.
        /// </summary>
        public RENRIVANObservableCollectionWpf<DataGridColumn> Columns {
            set {
                columns = value;
                SetChanged("Columns");
            }
            get {
                return columns;
            }
        }

        /// <summary>
        /// Like Columns, this only raises SetChanged, even when the same instance is assigned
        /// again.
        /// </summary>
        public PropEditDateTime FilterDates {
            set {
                filterDates = value;
                SetChanged("FilterDates");
            }
            get {
                return filterDates;
            }
        }

        public int HistoryOffset {
            set {
                if (historyOffset != value) {
                    if (!InUndoRedo) {
                        SetChanging("HistoryOffset");
                    }
                    historyOffset = value;
                    SetChanged("HistoryOffset");
                }
            }
            get {
                return historyOffset;
            }
        }

        /// <summary>
        /// With no equality check, assigning the current value still raises SetChanging (outside
        /// undo/redo) and SetChanged.
        /// </summary>
        public bool MultiSelection {
            set {
                if (!InUndoRedo) {
                    SetChanging("MultiSelection");
                }
                multiSelection = value;
                SetChanged("MultiSelection");
            }
            get {
                return multiSelection;
            }
        }

        public int GridLinesVisibility {
            set {
                if (gridLinesVisibility != value) {
                    if (!InUndoRedo) {
                        SetChanging("GridLinesVisibility");
                    }
                    gridLinesVisibility = value;
                    SetChanged("GridLinesVisibility");
                }
            }
            get {
                return gridLinesVisibility;
            }
        }

        #region " AUDIT "
        /// <summary>
        /// Clears the existing collection rather than replacing it, so code holding that instance
        /// sees the new contents. It adds five fixed columns with widths 50, 50, 120, 120 and 140.
        /// Only the timestamp column passes true for the fifth argument and the Date data type; the
        /// rest pass false and 0.
        /// </summary>
        public void CreateAuditColumns() {
            if (columns != null) {
                columns.Clear();
            } else {
                columns = new RENRIVANObservableCollectionWpf<DataGridColumn>();
            }

            columns.Add(new DataGridColumn("user_login", "User", string.Empty, 50, false, false, 0, "", 1, 0));
            columns.Add(new DataGridColumn("action", "Action", string.Empty, 50, false, false, 0, "", 1, 0));
            columns.Add(new DataGridColumn("message", "Message", string.Empty, 120, false, false, 0, "", 1, 0));
            columns.Add(new DataGridColumn("comment", "Comment", string.Empty, 120, false, false, 0, "", 1, 0));
            columns.Add(new DataGridColumn("timestamp", "Timestamp", string.Empty, 140, true, false, Kernel.DataBaseHelper.DatabaseManager.DataType.Date, "", 1, 0));
        }
        #endregion

        #region " CSV "
        /// <summary>
        /// Uses the first row returned by ReplaceCsvValue(true, "") as the header row. Each
        /// non-null cell's ToString becomes both the first and second constructor argument, at
        /// width 50. For example, a first row of ["Id", null, "Name"] yields two columns, Id and
        /// Name. An empty result leaves the collection empty.
        /// </summary>
        public void CreateCsvColumns() {
            if (columns != null) {
                columns.Clear();
            } else {
                columns = new RENRIVANObservableCollectionWpf<DataGridColumn>();
            }

            var l = ReplaceCsvValue(true, "");
            foreach (var k in l.FirstOrDefault() ?? new List<object>()) {
                if (k != null) {
                    var n = k.ToString();
                    columns.Add(new DataGridColumn(n, n, string.Empty, 50, false, false, 0, "", 1, 0));
                }
            }
        }
        #endregion

        #region " LOCAL DB "
        /// <summary>
        /// Only ensures an empty collection exists; no columns are added for this source type.
        /// </summary>
        private void CreateLocalColumns() {
            if (columns == null) {
                columns = new RENRIVANObservableCollectionWpf<DataGridColumn>();
            } else {
                columns.Clear();
            }
        }
        #endregion

        #region " COLUMNS "
        /// <summary>
        /// Column names are fetched before clearing, and each name becomes both the first and
        /// second argument at width 50.
        /// </summary>
        private void ConfigColumnsAuto() {
            if (columns == null) {
                columns = new RENRIVANObservableCollectionWpf<DataGridColumn>();
            }
            var l = GetColumnsName();
            columns.Clear();
            foreach (var k in l) {
                columns.Add(new DataGridColumn(k, k, string.Empty, 50, false, false, 0, "", 1, 0));
            }
        }
        #endregion

        /// <summary>
        /// Type 0 builds audit columns, 2 local, and 3 CSV. Type 1 and any other value, such as 5,
        /// fall to the auto builder. Only that auto branch raises SetChanged("Columns"), and it
        /// does so after notifications are turned back on.
        /// </summary>
        public void UpdateColumns() {
            bool notifyColumns = false;
            SetNotificationChanges(false);
            switch (Type) {
                case 0:
                    CreateAuditColumns();
                    break;
                case 2:
                    CreateLocalColumns();
                    break;
                case 3:
                    CreateCsvColumns();
                    break;
                case 1:
                default:
                    ConfigColumnsAuto();
                    notifyColumns = true;
                    break;
            }
            SetNotificationChanges(true);
            if (notifyColumns) {
                SetChanged("Columns");
            }
        }

        /// <summary>
        /// Returns the keys of the database manager's column map for the given table, or an empty
        /// list when GetDbManager returns null.
        /// </summary>
        public List<string> GetTabNames(string tableName) {
            var d = GetDbManager();
            return d?.GetColumnsName(tableName).Keys.ToList() ?? new List<string>();
        }

        /// <summary>
        /// For Type 0, sets Table to an audit name built from the audit database suffix. Free
        /// queries and an empty Table return an empty list. The lookup itself uses t, the value of
        /// tableName read on entry, and returns its keys, or an empty list when no database manager
        /// is available.
        /// </summary>
        public List<string> GetColumnsName() {
            var t = tableName;
            if (Type == 0) {
                Table = $"audit_{this.dbManager.GetSuffix(ProjectSettingsHandler.AuditDatabase)}";
            } else if (IsFreeQuery) {
                return new List<string>();
            } else if (string.IsNullOrEmpty(Table)) {
                return new List<string>();
            }

            var d = GetDbManager();
            return d?.GetColumnsName(t).Keys.ToList() ?? new List<string>();
        }
    }
}
