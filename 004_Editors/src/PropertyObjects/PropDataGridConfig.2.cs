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
        /// Equal values are ignored. During undo or redo only SetChanged runs, so SetChanging is
        /// skipped while a change is being replayed.
        /// </summary>
        public PropBrush CellBackground {
            set {
                if (bElgVqs694 != value) {
                    if (!InUndoRedo) {
                        SetChanging("CellBackground");
                    }
                    bElgVqs694 = value;
                    SetChanged("CellBackground");
                }
            }
            get {
                return bElgVqs694;
            }
        }

        public PropBrush SelectedCellForeground {
            set {
                if (BLgg874b9D != value) {
                    if (!InUndoRedo) {
                        SetChanging("SelectedCellForeground");
                    }
                    BLgg874b9D = value;
                    SetChanged("SelectedCellForeground");
                }
            }
            get {
                return BLgg874b9D;
            }
        }

        public PropBrush SelectedCellBackground {
            set {
                if (lr4ghwVUZj != value) {
                    if (!InUndoRedo) {
                        SetChanging("SelectedCellBackground");
                    }
                    lr4ghwVUZj = value;
                    SetChanged("SelectedCellBackground");
                }
            }
            get {
                return lr4ghwVUZj;
            }
        }

        public CsvPropConfig CsvConfig {
            set {
                if (rFyguANfRY != value) {
                    if (!InUndoRedo) {
                        SetChanging("CsvConfig");
                    }
                    rFyguANfRY = value;
                    SetChanged("CsvConfig");
                }
            }
            get {
                return rFyguANfRY;
            }
        }

        /// <summary>
        /// Unlike the other setters, this one calls SetChanging even during undo or redo.
        /// </summary>
        public string TagError {
            set {
                if (BSKgvj2ZqS != value) {
                    SetChanging("TagError");
                    BSKgvj2ZqS = value;
                    SetChanged("TagError");
                }
            }
            get {
                return BSKgvj2ZqS;
            }
        }

        /// <summary>
        /// Assigning always raises SetChanged, even for the same collection, and never calls
        /// SetChanging.
        /// </summary>
        public RENRIVANObservableCollectionWpf<DataGridColumn> Columns {
            set {
                XnjgO49d0B = value;
                SetChanged("Columns");
            }
            get {
                return XnjgO49d0B;
            }
        }

        public PropEditDateTime FilterDates {
            set {
                wADgC5MAEt = value;
                SetChanged("FilterDates");
            }
            get {
                return wADgC5MAEt;
            }
        }

        public int HistoryOffset {
            set {
                if (YA0gStDDQf != value) {
                    if (!InUndoRedo) {
                        SetChanging("HistoryOffset");
                    }
                    YA0gStDDQf = value;
                    SetChanged("HistoryOffset");
                }
            }
            get {
                return YA0gStDDQf;
            }
        }

        /// <summary>
        /// There is no equality check, so assigning the current value still raises both
        /// notifications.
        /// </summary>
        public bool MultiSelection {
            set {
                if (!InUndoRedo) {
                    SetChanging("MultiSelection");
                }
                s6DgBnTDn7 = value;
                SetChanged("MultiSelection");
            }
            get {
                return s6DgBnTDn7;
            }
        }

        public int GridLinesVisibility {
            set {
                if (dIEgWJIhOs != value) {
                    if (!InUndoRedo) {
                        SetChanging("GridLinesVisibility");
                    }
                    dIEgWJIhOs = value;
                    SetChanged("GridLinesVisibility");
                }
            }
            get {
                return dIEgWJIhOs;
            }
        }

        #region " AUDIT "
        /// <summary>
        /// The column set is fixed. Only the timestamp column passes true and the Date data type;
        /// the other four use type 0.
        /// </summary>
        public void CreateAuditColumns() {
            if (XnjgO49d0B != null) {
                XnjgO49d0B.Clear();
            } else {
                XnjgO49d0B = new RENRIVANObservableCollectionWpf<DataGridColumn>();
            }

            XnjgO49d0B.Add(new DataGridColumn("user_login", "User", string.Empty, 50, false, false, 0, "", 1, 0));
            XnjgO49d0B.Add(new DataGridColumn("action", "Action", string.Empty, 50, false, false, 0, "", 1, 0));
            XnjgO49d0B.Add(new DataGridColumn("message", "Message", string.Empty, 120, false, false, 0, "", 1, 0));
            XnjgO49d0B.Add(new DataGridColumn("comment", "Comment", string.Empty, 120, false, false, 0, "", 1, 0));
            XnjgO49d0B.Add(new DataGridColumn("timestamp", "Timestamp", string.Empty, 140, true, false, Kernel.DataBaseHelper.DatabaseManager.DataType.Date, "", 1, 0));
        }
        #endregion

        #region " CSV "
        /// <summary>
        /// Column names come from the first row of the field list. Null cells are skipped, and an
        /// empty list leaves the grid with no columns.
        /// </summary>
        public void CreateCsvColumns() {
            if (XnjgO49d0B != null) {
                XnjgO49d0B.Clear();
            } else {
                XnjgO49d0B = new RENRIVANObservableCollectionWpf<DataGridColumn>();
            }

            var l = GetFieldList(true, "");
            foreach (var k in l.FirstOrDefault() ?? new List<object>()) {
                if (k != null) {
                    var n = k.ToString();
                    XnjgO49d0B.Add(new DataGridColumn(n, n, string.Empty, 50, false, false, 0, "", 1, 0));
                }
            }
        }
        #endregion

        #region " LOCAL DB "
        /// <summary>
        /// Local tables get no predefined columns; the collection is only created or emptied.
        /// </summary>
        private void CreateLocalColumns() {
            if (XnjgO49d0B == null) {
                XnjgO49d0B = new RENRIVANObservableCollectionWpf<DataGridColumn>();
            } else {
                XnjgO49d0B.Clear();
            }
        }
        #endregion

        #region " COLUMNS "
        /// <summary>
        /// Names are fetched before the clear, so an exception from the lookup leaves the existing
        /// columns in place.
        /// </summary>
        private void ConfigColumnsAuto() {
            if (XnjgO49d0B == null) {
                XnjgO49d0B = new RENRIVANObservableCollectionWpf<DataGridColumn>();
            }
            var l = GetColumnsName();
            XnjgO49d0B.Clear();
            foreach (var k in l) {
                XnjgO49d0B.Add(new DataGridColumn(k, k, string.Empty, 50, false, false, 0, "", 1, 0));
            }
        }
        #endregion

        /// <summary>
        /// Column rebuilds run with change notifications off, so the individual clears and adds
        /// raise nothing. Type 0 is audit, 2 local, 3 CSV, and 1 or any other value uses the
        /// database table. Only that last path raises a "Columns" change once notifications are
        /// back on.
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
        /// A missing database manager gives an empty list instead of null.
        /// </summary>
        public List<string> GetTabNames(string tableName) {
            var d = GetDbManager();
            return d?.GetColumnsName(tableName).Keys.ToList() ?? new List<string>();
        }

        /// <summary>
        /// Type 0 always points Table at "audit_" plus the audit database suffix. A free query, or
        /// an empty Table in other types, gives an empty list without touching the database.
        /// </summary>
        public List<string> GetColumnsName() {
            var t = UAggRx8x7p;
            if (Type == 0) {
                Table = $"audit_{NDog0mIG6Y.GetSuffix(ProjectSettingsHandler.AuditDatabase)}";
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
