/*
 * Holds the serialized settings of a data grid: database connection, source table or free query,
 * filter, ordering, header and cell brushes, columns and other options. Most setters compare with
 * the stored value, call SetChanging only outside undo/redo, assign, then call SetChanged. Some
 * setters also announce changes to dependent properties such as Tables, or tell every column to
 * refresh "Type". A database manager is built lazily from ConnectionItem and rebuilt whenever the
 * connection changes. Tables lists database tables through that manager, but only when Type is 1
 * and IsFreeQuery is off.
 */
using ConfigSuite.ProjectSettings;
using Editors.Dialogs;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using WPFHelpers;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
    [DataContract(Name = "PropDataGridConfig", Namespace = "Editors.PropertyObjects")]
    public partial class PropDataGridConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IScreenTagProperty
    {

        private static readonly Brush defaultForegroundBrush = null;
        private static readonly Brush defaultBackgroundBrush = null;
        /// <summary>
        /// Cached manager for the current connection. It has no DataMember, so it is not
        /// serialized. GetDbManager creates it on demand, and the ConnectionItem setter closes and
        /// replaces it.
        /// </summary>
        private Kernel.DataBaseHelper.DatabaseManager dbManager = null;

        #region Properties
        [DataMember(Name = "IsAudit")]
		private bool? isAudit = null;
        /// <summary>
        /// Grid source kind. The value 1 makes Tables read table names from the database unless
        /// IsFreeQuery is set.
        /// </summary>
        [DataMember(Name = "Type")]
        private int type = 0;
        /// <summary>
        /// Returns null while ConnectionItem is null or empty. Otherwise it builds the manager once
        /// and returns the same instance on later calls, until ConnectionItem changes.
        /// </summary>
        protected Kernel.DataBaseHelper.DatabaseManager GetDbManager()
        {
            if (dbManager == null)
            {
                if (string.IsNullOrEmpty(ConnectionItem))
                    return null;
                else
                    dbManager = new Kernel.DataBaseHelper.DatabaseManager(ConnectionItem);
            }
            return dbManager;
        }
        /// <summary>
        /// Reports false when no connection is configured, instead of failing on a null manager.
        /// </summary>
        public bool IsOdbcMySql()
        {
            Kernel.DataBaseHelper.DatabaseManager dm = GetDbManager();
            if (dm == null)
                return false;
            return dm.IsOdbcMySql();
        }
        [Browsable(false)]
        public virtual string Editor { get { return "Report"; } }
        public int Type
        {
            get
            {
                return type;
            }
            set
            {
                if (type != value)
                {
                    if (InUndoRedo == false)
                        SetChanging("Type");
                    type = value;
                    SetChanged("Type");
                    // Tables only yields entries when Type is 1, so its change is announced only
                    // when switching to that value.
                    if (type == 1)
                        SetChanged("Tables");
                    // Each column is told that "Type" changed, so anything bound to it can
                    // re-evaluate against the new grid type.
                    foreach (DataGridColumn column in columns)
                        column.SetChanged("Type");
                }
            }
        }



        public string ConnectionItem
        {
            get
            {
                return connectionItem;
            }
            set
            {
                if (connectionItem != value)
                {
                    // Outside undo/redo, the connection change is wrapped between BeginCompoundDo
                    // and EndCompoundDo markers, so the dependent changes raised inside share one
                    // bracket.
                    if (InUndoRedo == false)
                    {
                        SetChanging("BeginCompoundDo");
                        SetChanging("ConnectionItem");
                    }
                    connectionItem = value;
                    // The old manager is closed before being dropped. A new one is created for a
                    // non-empty connection, otherwise the field becomes null, so GetDbManager and
                    // Tables then yield nothing.
                    if (dbManager != null)
                        dbManager.Close();
                    dbManager = string.IsNullOrEmpty(connectionItem) ? null : new Kernel.DataBaseHelper.DatabaseManager(connectionItem);
                    SetChanged("ConnectionItem");
                    // The table list depends on the connection, so its change is announced
                    // together with ConnectionItem.
                    SetChanged("Tables");
                    if (InUndoRedo == false)
                        SetChanging("EndCompoundDo");
                }
            }
        }



        /// <summary>
        /// Builds a fresh list on every read from the keys of the project's database connections,
        /// in the dictionary's enumeration order.
        /// </summary>
        public List<string> ConnectionItems
        {
            get
            {
                List<string> retVal = new List<string>();
                foreach (KeyValuePair<string, List<string>> con in ProjectSettingsHandler.DataBaseConnections)
                    retVal.Add(con.Key);
                return retVal;
            }
        }

        [DataMember(Name = "ConnectionItem")]
        private string connectionItem = null;

        public string Table
        {
            get
            {
                return tableName;
            }
            set
            {
                // SetChanging is raised only for a real change, but SetChanged on "Table" fires on
                // every assignment, even when the same name is set again.
                if (tableName != value)
                {
                    if (InUndoRedo == false)
                        SetChanging("Table");
                    tableName = value;
                }
                SetChanged("Table");
            }
        }
        /// <summary>
        /// Queries the database on every read and sorts the names with the default string comparer.
        /// Example: Type 1, no free query and a connection yielding "Orders","Alarms" returns
        /// ["Alarms","Orders"]. Any other case returns an empty list.
        /// </summary>
        public List<string> Tables
        {
            get
            {
                if (Type == 1 && !IsFreeQuery)
                {
                    var db = GetDbManager();
                    if (db != null)
                    {
                        string[] tables = db.GetTables();
                        Array.Sort(tables);
                        return tables.ToList();
                    }
                }
                return new List<string>();
            }
        }

        [DataMember(Name = "TableName")]
        private string tableName = null;

        public bool IsFreeQuery
        {
            get
            {
                return isFreeQuery;
            }
            set
            {
                if (isFreeQuery != value)
                {
                    if (InUndoRedo == false)
                        SetChanging("IsFreeQuery");
                    isFreeQuery = value;
                    SetChanged("IsFreeQuery");
                    // Tables only becomes non-empty when free query is off, so its change is
                    // raised just for that transition.
                    if (!isFreeQuery)
                        SetChanged("Tables");
                    foreach (DataGridColumn column in columns)
                        column.SetChanged("Type");
                }
            }
        }


        [DataMember(Name = "Filter")]
        private string filter = null;

        public string Query
        {
            get
            {
                return query;
            }
            set
            {
                if (query != value)
                {
                    if (InUndoRedo == false)
                        SetChanging("Query");
                    query = value;
                    SetChanged("Query");
                }
            }
        }



        [DataMember(Name = "Query")]
        private string query = null;

        /// <summary>
        /// Read-only view of initialFilter, hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public string InitialFilter { get { return initialFilter; } }

        public string Filter
        {
            get
            {
                return filter;
            }
            set
            {
                if (filter != value)
                {
                    if (InUndoRedo == false)
                        SetChanging("Filter");
                    filter = value;
                    SetChanged("Filter");
                }
            }
        }



        /// <summary>
        /// Read-only view of initialOrderBy, hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public string InitialOrderBy { get { return initialOrderBy; } }

        public string OrderBy
        {
            get
            {
                return orderBy;
            }
            set
            {
                if (orderBy != value)
                {
                    if (InUndoRedo == false)
                        SetChanging("OrderBy");
                    orderBy = value;
                    SetChanged("OrderBy");
                }
            }
        }


        [DataMember(Name = "OrderBy")]
        private string orderBy = null;

        /// <summary>
        /// These two fields lack DataMember, so they are not serialized along with Filter and
        /// OrderBy.
        /// </summary>
        private string initialFilter = null;
        private string initialOrderBy = null;

        [DataMember(Name = "IsFreeQuery")]
        private bool isFreeQuery = false;





        /// <summary>
        /// Like the other brush properties, it raises SetChanging and SetChanged only when a
        /// different value is assigned, and skips SetChanging during undo/redo.
        /// </summary>
        public PropBrush HeaderForeground
        {
            get
            {
                return headerForeground;
            }
            set
            {
                if (headerForeground != value)
                {
                    if (!InUndoRedo)
                        SetChanging("HeaderForeground");
                    headerForeground = value;
                    SetChanged("HeaderForeground");
                }
            }
        }



        public PropBrush HeaderBackground
        {
            get
            {
                return headerBackground;
            }
            set
            {
                if (headerBackground != value)
                {
                    if (!InUndoRedo)
                        SetChanging("HeaderBackground");
                    headerBackground = value;
                    SetChanged("HeaderBackground");
                }
            }
        }



        public PropBrush CellForeground
        {
            get
            {
                return cellForeground;
            }
            set
            {
                if (cellForeground != value)
                {
                    if (!InUndoRedo)
                        SetChanging("CellForeground");
                    cellForeground = value;
                    SetChanged("CellForeground");
                }
            }
        }

        [DataMember(Name = "HeaderForeground")]
        private PropBrush headerForeground = null;
        [DataMember(Name = "HeaderBackground")]
        private PropBrush headerBackground = null;
        [DataMember(Name = "CellForeground")]
        private PropBrush cellForeground = null;
        [DataMember(Name = "CellBackground")]
        private PropBrush cellBackground = null;
        [DataMember(Name = "SelectedCellForeground")]
        private PropBrush selectedCellForeground = null;
        [DataMember(Name = "SelectedCellBackground")]
        private PropBrush selectedCellBackground = null;
        [DataMember(Name = "CsvConfig")]
        private CsvPropConfig csvConfig = null;
        [DataMember(Name = "TagError")]
        private string tagError = null;
        /// <summary>
        /// Column definitions of the grid. The Type and IsFreeQuery setters iterate them to send
        /// "Type" notifications.
        /// </summary>
        [DataMember(Name = "Columns")]
        private RENRIVANObservableCollectionWpf<DataGridColumn> columns = null;
        /// <summary>
        /// Serialized date/time filter settings of the grid.
        /// </summary>
        [DataMember(Name = "FilterDates")]
        private PropEditDateTime filterDates = null;
        /// <summary>
        /// Serialized offset value kept alongside the history-related settings.
        /// </summary>
        [DataMember(Name = "HistoryOffset")]
        private int historyOffset = 0;
        /// <summary>
        /// Serialized flag for multi-row selection.
        /// </summary>
        [DataMember(Name = "MultiSelection")]
        private bool multiSelection = false;
        [DataMember(Name = "GridLinesVisibility")]
        private int gridLinesVisibility;
        #endregion
    }
}
