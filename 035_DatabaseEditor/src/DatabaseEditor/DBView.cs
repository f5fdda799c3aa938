/*
 * Records undo snapshots for edits to one DBQuery row, exposes the loaded DBDocument to bindings,
 * and manages the selected query. Each Push method pairs the query's position in gridItems with
 * the value or values it holds at call time and passes that memento to RecordMemento. The
 * SelectedQuery setter moves the PropertyChanged subscription from the old query to the new one.
 * It also adds the new query to gridItems, ties it to the document and this view, and shows it
 * alone in lstQueries. Any property change on the subscribed query marks the document dirty.
 */
using ConfigColumn1Mementos;
using ConfigColumn2Mementos;
using ConfigColumn3Mementos;
using ConfigColumn4Mementos;
using DatabaseTableMementos;
using Kernel.Helpers;
using Microsoft.Win32;
using Npgsql;
using PoolingRateMementos;
using QueryEnabledMementos;
using SimultaneousUpdatesMementos;
using SQLQueryMementos;
using SQLUpdateMementos;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DatabaseEditor
{
    public partial class DBView : ScrollViewer, Editors.ICommunicationView, INotifyPropertyChanged
    {
        public void PushEnableQueryMemento(DBQuery oDBQuery)
        {
            // The memento stores the row index from gridItems rather than the query object, so the
            // query must already be in gridItems when this is called.
            QueryEnabledMemento oEnableQueryMemento = new QueryEnabledMemento(gridItems.IndexOf(oDBQuery), oDBQuery.EnableQuery);
            RecordMemento(oEnableQueryMemento);
        }

        public void PushDatabaseTableMemento(DBQuery oDBQuery)
        {
            // A table snapshot also captures all four config columns, so one memento covers the
            // table and its columns together.
            DatabaseTableMemento oDatabaseTableMemento = new DatabaseTableMemento(gridItems.IndexOf(oDBQuery), oDBQuery.Table,
                oDBQuery.ConfigColumn1, oDBQuery.ConfigColumn2, oDBQuery.ConfigColumn3, oDBQuery.ConfigColumn4);
            RecordMemento(oDatabaseTableMemento);
        }

        public void PushConfigColumn1Memento(DBQuery oDBQuery)
        {
            ConfigColumn1Memento oConfigColumn1Memento = new ConfigColumn1Memento(gridItems.IndexOf(oDBQuery), oDBQuery.ConfigColumn1);
            RecordMemento(oConfigColumn1Memento);
        }

        public void PushConfigColumn2Memento(DBQuery oDBQuery)
        {
            ConfigColumn2Memento oConfigColumn2Memento = new ConfigColumn2Memento(gridItems.IndexOf(oDBQuery), oDBQuery.ConfigColumn2);
            RecordMemento(oConfigColumn2Memento);
        }

        public void PushConfigColumn3Memento(DBQuery oDBQuery)
        {
            ConfigColumn3Memento oConfigColumn3Memento = new ConfigColumn3Memento(gridItems.IndexOf(oDBQuery), oDBQuery.ConfigColumn3);
            RecordMemento(oConfigColumn3Memento);
        }


        public void PushConfigColumn4Memento(DBQuery oDBQuery)
        {
            ConfigColumn4Memento oConfigColumn4Memento = new ConfigColumn4Memento(gridItems.IndexOf(oDBQuery), oDBQuery.ConfigColumn4);
            RecordMemento(oConfigColumn4Memento);
        }

        public void PushSQLQueryMemento(DBQuery oDBQuery)
        {
            SQLQueryMemento oSQLQuery = new SQLQueryMemento(gridItems.IndexOf(oDBQuery), oDBQuery.SQLQuery);
            RecordMemento(oSQLQuery);
        }

        public void PushSQLUpdateMemento(DBQuery oDBQuery)
        {
            SQLUpdateMemento oSQLUpdate = new SQLUpdateMemento(gridItems.IndexOf(oDBQuery), oDBQuery.SQLUpdate);
            RecordMemento(oSQLUpdate);
        }
        public void PushSimultaneousUpdatesMemento(DBQuery oDBQuery)
        {
            SimultaneousUpdatesFolderMemento oSimultaneousUpdates = new SimultaneousUpdatesFolderMemento(gridItems.IndexOf(oDBQuery), oDBQuery.SimultaneousUpdates);
            RecordMemento(oSimultaneousUpdates);
        }
        public void PushPoolingRateMemento(DBQuery oDBQuery)
        {
            PoolingRateMemento oPoolingRate = new PoolingRateMemento(gridItems.IndexOf(oDBQuery), oDBQuery.PoolingRate);
            RecordMemento(oPoolingRate);
        }


        /// <summary>
        /// Builds the name of the enable control from the compiled group name.
        /// </summary>
        public string EnableControlName
        {
            get
            {
                // The compiled group name comes from the document's full path and the editor's
                // document directory.
                string strFile = Paths.ReturnCompiledGroupName(document.FullName, document.Editor.DocDirectory);
                if (!string.IsNullOrEmpty(strFile))
                {
                    // A leading digit gets an underscore prefix, so "3Pumps" becomes
                    // "_3Pumps_Enable". A null or empty group name skips this check and yields
                    // "_Enable".
                    if (Char.IsDigit(strFile[0]))
                    {
                        strFile = "_" + strFile;
                    }
                }
                return strFile + "_Enable";
            }
        }

        /// <summary>
        /// Settings and SettingsForCombo return the same document instance under two binding names.
        /// </summary>
        public DBDocument Settings
        {
            get
            {
                return document;
            }
        }

        public DBDocument SettingsForCombo
        {
            get
            {
                return document;
            }
        }

        public string Enable
        {
            get
            {
                return document.Enable;
            }
            set
            {
                // Assigning the value already held does nothing. Otherwise OnBoolChanging runs
                // before the assignment, while document.Enable still holds the old value.
                if (document.Enable != value)
                {
                    OnBoolChanging();
                    document.Enable = value;
                }
            }
        }

        #region Public Interface
        public System.Windows.FrameworkElement Container
        {
            get
            {
                return this;
            }
        }

        public Editors.IDocument Document
        {
            get
            {
                return document;
            }
            set
            {
                // The as cast means any document that is not a DBDocument leaves this view with a
                // null document.
                document = value as DBDocument;
            }
        }

        public void UpdateData()
        {
            // Only moves keyboard focus to the view and does not read or write document data.
            Keyboard.Focus(this);
        }

        /// <summary>
        /// Explicit accessors route subscriptions to the propertyChangedHandler field, which
        /// RaisePropertyChanged invokes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                propertyChangedHandler += value;
            }
            remove
            {
                propertyChangedHandler -= value;
            }
        }

        private void RaisePropertyChanged(String propertyName)
        {
            // With no subscribers the handler is null and nothing is raised.
            if (propertyChangedHandler != null)
                propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Forms

        public DBQuery SelectedQuery
        {
            get
            {
                return currentQuery;
            }
            set
            {
                // Unsubscribes from the outgoing query first, so later edits to it no longer mark
                // this document dirty.
                if (currentQuery != null)
                    currentQuery.PropertyChanged -= OnQueryPropertyChanged;
                currentQuery = value;

                if (currentQuery != null)
                {
                    // Each non-null assignment appends the query to gridItems, which gives it the
                    // row index the Push methods use.
                    gridItems.Add(currentQuery);
                    currentQuery.SetView(document, this);
                }

                // These notifications refresh every binding that depends on the selection,
                // including the visibility properties and Tables.
                RaisePropertyChanged("SelectedQuery");
                RaisePropertyChanged("TableQueryVisibility");
                RaisePropertyChanged("FreeQueryVisibility");
                RaisePropertyChanged("QueryPropertiesVisibility");
                RaisePropertyChanged("Settings");
                RaisePropertyChanged("QueryType");
                RaisePropertyChanged("Tables");
                // The list is cleared and then given the current query. This also happens when the
                // selection is null, which leaves a single null item in the list.
                lstQueries.Items.Clear();
                lstQueries.Items.Add(currentQuery);

                // The subscription is added last, so the change notifications and list updates
                // above do not mark the document dirty.
                if (currentQuery != null)
                    currentQuery.PropertyChanged += OnQueryPropertyChanged;
            }
        }

        private void OnQueryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the selected query, whatever its name, marks the document as
            // unsaved.
            document.IsDirty = true;
        }
        #endregion

        #region Button Events

        private void OpenAdvancedQueryEditor(object sender, RoutedEventArgs e)
        {
            // The using block disposes the dialog after the modal call returns. The dialog is
            // shown through the notification helper, centred on the main window as its owner.
            using (DBQueryAdvanced oAdvancedDBQueryDlg = new DBQueryAdvanced(SelectedQuery))
            {
                oAdvancedDBQueryDlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                WPFHelpers.MockHelper.Mock.notification.genericWindow = oAdvancedDBQueryDlg;
                WPFHelpers.MockHelper.Mock.notification.genericWOwner = WPFHelpers.MockHelper.Mock.MainWindow;
                WPFHelpers.MockHelper.Mock.notification.GenericShowDialog();
            }
        }

        #endregion
    }
}
