/*
 * Keeps the tag grid in step with query names and stores the chosen database connection in
 * Settings. Tag items hold strings whose first '/'-separated element is a query name, so deleting
 * or renaming a query filters or rewrites the matching items. The connection dialog is preloaded
 * from Settings (source, provider, connection string) and shown through the notification helper.
 * The provider and source names it reports are then mapped back onto Settings before UpdateDBPath
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Editors;
using Editors.Controls;
using Kernel.Helpers;
using Memento;

using Microsoft.Data.ConnectionUI;

using Npgsql;

using WPFHelpers;

using DataProvider = Microsoft.Data.ConnectionUI.DataProvider;

namespace DatabaseEditor
{
    public partial class DBView : ScrollViewer, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Removes each tag item whose first '/'-separated element equals queryName by ordinal,
        /// case-sensitive comparison; matches are gathered first so TGrid.Items is not changed
        /// while it is being enumerated.
        /// </summary>
        public void UpdateTagsGridItems(string queryName)
        {
            var list = new List<TagsListItem>();
            foreach (TagsListItem item in TGrid.Items)
            {
                string name = StringLine.GetElement(item.Item, 0, '/');
                if (queryName.Equals(name))
                {
                    list.Add(item);
                }
            }
            TGrid.RemoveItemsList(list);
        }

        /// <summary>
        /// Rewrites matching items as newName, '/', then element 1 of the old string, so renaming
        /// Q1 to Q2 turns "Q1/Temp" into "Q2/Temp".
        /// </summary>
        void RenameTagItems(string oldName, string newName)
        {
            bool wasUpdated = false;

            foreach (TagsListItem item in TGrid.Items)
            {
                string qName = StringLine.GetElement(item.Item, 0, '/');
                if (oldName.Equals(qName))
                {
                    string tName = StringLine.GetElement(item.Item, 1, '/');
                    item.Item = newName + "/" + tName;
                    wasUpdated = true;
                }
            }

            // The grid is relaid out and refreshed only when some item changed, so its rows show
            // the rewritten strings.
            if (wasUpdated)
            {
                TGrid.UpdateLayout();
                TGrid.Items.Refresh();
            }
        }

        void ShowConnectionDialog(object sender, RoutedEventArgs e)
        {
            var dc = new DataConnectionDialog();
            // An empty DBFilePath is passed to the configuration as null.
            string path = string.IsNullOrEmpty(Settings.DBFilePath) ? null : Settings.DBFilePath;
            var cfg = new DataConnectionConfiguration(path);
            cfg.LoadConfiguration(dc);

            // Preselection happens only when a connection string is already saved; otherwise the
            // dialog opens with just the loaded configuration.
            if (Settings.ConnectionString.Length > 0)
            {
                try
                {
                    var src = Settings.SelectedSource;
                    switch (src)
                    {
                        case DBSource.SqlServer:
                            dc.SelectedDataSource = DataSource.SqlDataSource;
                            break;

                        case DBSource.SqlServerFile:
                            dc.SelectedDataSource = DataSource.SqlFileDataSource;
                            break;

                        case DBSource.Oracle:
                            dc.SelectedDataSource = DataSource.OracleDataSource;
                            break;

                        case DBSource.Access:
                            dc.SelectedDataSource = DataSource.AccessDataSource;
                            break;

                        case DBSource.Odbc:
                            dc.SelectedDataSource = DataSource.OdbcDataSource;
                            break;

                        case DBSource.Unspecified:
                            dc.SelectedDataSource = DataSource.CreateUnspecified();
                            break;
                    }

                    switch (Settings.SelectedProvider)
                    {
                        case DBProvider.SqlClient:
                            // The provider is left unset for the SqlServerFile source, Access with
                            // OleDB and Odbc with Odbc, so the dialog keeps its own provider for
                            // those sources.
                            if (Settings.SelectedSource != DBSource.SqlServerFile)
                                dc.SelectedDataProvider = DataProvider.SqlDataProvider;
                            break;

                        case DBProvider.OracleClient:
                            dc.SelectedDataProvider = DataProvider.OracleDataProvider;
                            break;

                        case DBProvider.OleDB:
                            if (Settings.SelectedSource != DBSource.Access)
                                dc.SelectedDataProvider = DataProvider.OleDBDataProvider;
                            break;

                        case DBProvider.Odbc:
                            if (Settings.SelectedSource != DBSource.Odbc)
                                dc.SelectedDataProvider = DataProvider.OdbcDataProvider;
                            break;
                    }

                    dc.ConnectionString = Settings.ConnectionString;
                }
                catch (Exception)
                {
                    // If any preselection step throws, a fresh dialog with only the loaded
                    // configuration replaces the half-filled one.
                    dc = new DataConnectionDialog();
                    cfg.LoadConfiguration(dc);
                }
            }

            // Any result other than OK returns before Settings is touched, so a cancelled dialog
            // leaves the stored connection unchanged.
            if (WPFHelpers.MockHelper.Mock.notification.DataConnectionDialogShow(dc) != System.Windows.Forms.DialogResult.OK)
                return;

            // The provider is read from the notification helper, not from dc, and any name not
            // listed below falls back to OleDB.
            var name = WPFHelpers.MockHelper.Mock.notification.dcdSelectedDataProvider.Name;
            if (name == "System.Data.Odbc")
            {
                Settings.SelectedProvider = DBProvider.Odbc;
            }
            else if (name == "System.Data.SqlClient")
            {
                Settings.SelectedProvider = DBProvider.SqlClient;
            }
            else if (name == "System.Data.OleDb")
            {
                Settings.SelectedProvider = DBProvider.OleDB;
            }
            else if (name == "Oracle.ManagedDataAccess.Client")
            {
                Settings.SelectedProvider = DBProvider.OracleClient;
            }
            else
            {
                Settings.SelectedProvider = DBProvider.OleDB;
            }

            // Data source names are mapped the same way, and any name not listed falls back to
            // Unspecified.
            name = WPFHelpers.MockHelper.Mock.notification.dcdSelectedDataSource.Name;
            if (name == "MicrosoftSqlServerFile")
            {
                Settings.SelectedSource = DBSource.SqlServerFile;
            }
            else if (name == "MicrosoftSqlServer")
            {
                Settings.SelectedSource = DBSource.SqlServer;
            }
            else if (name == "Oracle")
            {
                Settings.SelectedSource = DBSource.Oracle;
            }
            else if (name == "MicrosoftAccess")
            {
                Settings.SelectedSource = DBSource.Access;
            }
            else if (name == "OdbcDsn")
            {
                Settings.SelectedSource = DBSource.Odbc;
            }
            else
            {
                Settings.SelectedSource = DBSource.Unspecified;
            }

            // The connection string is stored only after provider and source are set, and
            // UpdateDBPath then runs with the new values.
            Settings.ConnectionString = dc.ConnectionString;
            UpdateDBPath();
        }

        public void UpdateQueriesList()
        {
            lstQueries.Items.Refresh();

            // With no selected query there is nothing to reset after the refresh.
            if (SelectedQuery is null) return;
            if (SelectedQuery.Tables.Count() > 0)
            {
                // The selected query's Table is reset to its first table; when it has no tables,
                // Table keeps its previous value.
                SelectedQuery.Table = SelectedQuery.Tables.First();
            }
        }
    }
}
