/*
 * Lets the user view, add, edit, rename, remove, import and export the project's database
 * connections, working on an in-memory copy. That copy is written back to project settings only on
 * Save or when a close is confirmed. The constructor copies and normalizes each stored connection
 * into _dbcItems, converts relative paths to absolute ones, sorts the map and binds the names to
 * the list box. Each editing handler changes _dbcItems, re-sorts it, rebinds the list, sets the
 * unsaved-changes flag and redraws the property grid through Lb1_SelectionChanged. Renames are
 * recorded in toRename and followed through to secondary-connection references, while removals
 * clear those references. Import and export use a separator-delimited CSV file with a version
 * line, a header line and a hex code that lets the separator be restored.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Kernel.Clients;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.Data.ConnectionUI;
using WPFHelpers;
using WPFHelpers.Dialogs;
using WPFHelpers.MockHelper;
using Version = ConfigSuite.Configuration.Version;
using DataProvider = Microsoft.Data.ConnectionUI.DataProvider;

namespace Suite.Dialogs;

/// <summary>
///     Interação lógica para DatabaseConnectionsDlg.xam
/// </summary>
public partial class DataBaseConnectionsDlg : Window, IDisposable
{
    /// <summary>
    /// Set by successful changes to the connection list and cleared only by Save; while it is true,
    /// closing the window asks whether to save.
    /// </summary>
    private bool _saveChangesWarning;
    /// <summary>
    /// Names shown in the list box. The collection is rebuilt from the _dbcItems keys after each
    /// change rather than edited in place, so it follows the sorted order.
    /// </summary>
    private ObservableCollection<string> _connectionNames;
    /// <summary>
    /// Working copy of the connections, mapping each name to a settings list. As built by Insert,
    /// the indexes are: 0 connection string, 1 data source name, 2 provider name, 3 "true"/"false"
    /// relative-path flag, 4 table suffix, 5 "true"/"false" default-suffix flag, 6 relative path
    /// and 7 secondary connection name.
    /// </summary>
    private Dictionary<string, List<string>> _dbcItems = new();
    /// <summary>
    /// Maps the name a connection had when the dialog opened to its current name. A chain of
    /// renames updates that one entry, so A renamed to B and then to C is stored as A → C.
    /// </summary>
    public Dictionary<string, string> toRename = new();
    /// <summary>
    /// Names as they were when the dialog opened, filled by the caller. BtnRemove_Click looks up a
    /// connection's original name here to choose the stronger removal warning.
    /// </summary>
    public List<string> itemsInUse = new();

    public DataBaseConnectionsDlg(string project = "Suite")
    {
        InitializeComponent();
        ConfigurationHelper.SetWindowImage(this, project);
        Closing += Window_Closing;
        // Later handlers index these lists up to position 6 after Normalize, so each copied entry
        // is normalized here too; keys that cannot be read are skipped.
        foreach (var key in ProjectSettingsHandler.DataBaseConnections.Keys)
        {
            if (!ProjectSettingsHandler.DataBaseConnections.TryGetValue(key, out var connString)) continue;
            _dbcItems.Add(key, DbConnectionSettingsHelper.Normalize(connString));
        }
        // Runs before sorting and binding so the grid shows absolute data source paths for
        // relative-path connections.
        CheckRelativePath();
        _dbcItems = Sort();
        _connectionNames = new ObservableCollection<string>(_dbcItems.Keys);
        lbItens.ItemsSource = _connectionNames;
        Loaded += OnFormLoad;
    }

    private void OnFormLoad(object? sender, RoutedEventArgs routedEventArgs)
    {
        // Handles only the first load: it brings the dialog to the front and then unsubscribes.
        Activate();
        Loaded -= OnFormLoad;
    }

    /// <summary>
    /// DatabaseConnectionsDlg_SelectionChanged.
    /// </summary>
    /// <param name="sender">
    /// DatabaseConnectionsDlg.
    /// </param>
    /// <param name="e">
    /// SelectionChangedEventArgs.
    /// </param>
    private void Lb1_SelectionChanged(object? sender, SelectionChangedEventArgs? e)
    {
        // Rebuilds the property grid for the selected connection from scratch. Every editing
        // handler also calls it with a null event to refresh the view. The grid is left empty when
        // nothing is selected or the settings list has an unknown shape.
        gPropGrid.Children.Clear();
        gPropGrid.RowDefinitions.Clear();

        if (lbItens.SelectedItem == null) return;
        _dbcItems.TryGetValue(lbItens.SelectedItem.ToString(), out List<string> dbcCfg);

        if (!DbConnectionSettingsHelper.HasKnownShape(dbcCfg)) return;
        dbcCfg = DbConnectionSettingsHelper.Normalize(dbcCfg);
        var labels = new List<string>();
        // The first row shows the data source name. After it comes one row per ';'-separated part
        // of the connection string, so a trailing ';' adds an empty row.
        labels.Add(StringTable.DataBaseConnDlg_Type + dbcCfg[1]);
        var array = dbcCfg[0].Split(';');
        foreach (var connArray in array)
        {
            labels.Add(connArray);
        }

        // Relative-path rows appear only for data sources that support them, and the value at
        // index 6 is shown only when index 3 is "true".
        if (DbConnectionPathHelper.SupportsRelativePath(dbcCfg[1]))
        {
            labels.Add(dbcCfg[3] == "true" ? "RelativePath=True" : "RelativePath=False");
            if (dbcCfg[3] == "true")
                labels.Add("RelativePathValue=" + dbcCfg[6]);
        }

        labels.Add("TableSuffix=" + dbcCfg[4]);
        labels.Add(dbcCfg[5] == "true" ? "DefaultSuffix=True" : "DefaultSuffix=False");
        if (!string.IsNullOrWhiteSpace(DbConnectionSettingsHelper.GetSecondaryConnection(dbcCfg)))
            labels.Add("SecondaryConnection=" + DbConnectionSettingsHelper.GetSecondaryConnection(dbcCfg));

        // For relative-path connections, the Data Source row shows the stored relative path
        // instead of the absolute one held in the connection string; only the first matching row
        // is replaced.
        if (dbcCfg[3] == "true")
        {
            for (var j = 0; j < labels.Count; j++)
            {
                if (labels[j].TrimStart().StartsWith("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    labels[j] = "Data Source=" + dbcCfg[6];
                    break;
                }
            }
        }

        #region Construção grid

        // Each label becomes one grid row, with the text before the first '=' in column 1 and the
        // text after it in column 3. For example, "Initial Catalog=Sales" gives "Initial Catalog:
        // " and "Sales". A label without '=' fills column 1 only.
        for (var i = 0; i < labels.Count; i++)
        {
            string? c;
            if (labels[i].Contains("="))
            {
                c = labels[i].Remove(labels[i].IndexOf("="));
            }
            else
            {
                c = labels[i];
            }

            var index = labels[i].IndexOf("=") + 1;
            string? s;
            if (labels[i].Contains("="))
            {
                s = labels[i].Remove(0, index);
            }
            else
            {
                s = "";
            }

            var tBlock1 = new TextBlock();
            tBlock1.Text = CamelCaseToNormaltext(c) + (s == "" ? "" : ": ");
            tBlock1.HorizontalAlignment = HorizontalAlignment.Left;
            Grid.SetRow(tBlock1, i);
            Grid.SetColumn(tBlock1, 1);
            if (i == 0)
                Grid.SetColumnSpan(tBlock1, 1);

            var tBlock2 = new TextBlock();
            var key = c.Trim().ToUpper();
            // Password keys are matched case-insensitively after trimming and are always shown
            // masked, so the value never reaches the grid text or a tooltip.
            if (key == "PASSWORD" || key == "PWD" || key == "JET OLEDB:DATABASE PASSWORD")
            {
                tBlock2.Text = "*****";
            }
            else if (!string.IsNullOrWhiteSpace(s))
            {
                tBlock2.Text = s.Trim();
                tBlock2.ToolTip = tBlock2.Text;
            }

            tBlock2.HorizontalAlignment = HorizontalAlignment.Left;
            Grid.SetRow(tBlock2, i);
            Grid.SetColumn(tBlock2, 3);

            // A row definition is added for each label, in step with the row index passed to
            // Grid.SetRow, and each row gets MinHeight 20.
            gPropGrid.RowDefinitions.Add(new RowDefinition {MinHeight = 20});
            gPropGrid.Children.Add(tBlock1);
            gPropGrid.Children.Add(tBlock2);
        }

        gPropGrid.UpdateLayout();

        #endregion
    }

    /// <summary>
    /// Método CamelCaseToNormaltext.
    /// </summary>
    /// <param name="text">.</param>
    /// <returns>string.</returns>
    private string CamelCaseToNormaltext(string text)
    {
        // Splits on underscores and spaces, drops empty parts, upper-cases the first letter of
        // each word and joins the words with single spaces. For example, "initial_catalog" becomes
        // "Initial Catalog", while an unbroken name such as "RelativePathValue" is left as it is.
        var words = text.Trim().Split(new[] {"_", " "}, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < words.Length; i++)
        {
            if (string.IsNullOrEmpty(words[i])) continue;
            words[i] = words[i][0].ToString().ToUpper() + words[i].Substring(1);
        }
        return string.Join(' ',words);
    }

    /// <summary>
    /// DatabaseConnectionsDlg_btnPlus_Click
    /// </summary>
    /// <param name="sender">
    /// Button.
    /// </param>
    /// <param name="e">
    /// RoutedEventArgs.
    /// </param>
    private void BtnAdd_Click(object? sender, RoutedEventArgs? e)
    {
        // Insert adds directly to _dbcItems; only on success is the map re-sorted, the list
        // rebound and the change flag set.
        if (Insert(this, _dbcItems))
        {
            _dbcItems = Sort();
            _connectionNames = new ObservableCollection<string>(_dbcItems.Keys);
            lbItens.ItemsSource = _connectionNames;
            lbItens.Items.Refresh();
            _saveChangesWarning = true;
        }

        // Runs even when Insert returns false, so the grid always matches the current selection.
        Lb1_SelectionChanged(sender, null);
    }

    /// <summary>
    /// Shows the connection dialog and, if it is confirmed, adds one entry to dbcItems under a
    /// generated or user-chosen name. Returns false only when the connection dialog is cancelled.
    /// Being static and taking the owner and map as arguments, it can fill a map other than this
    /// dialog's.
    /// </summary>
    public static bool Insert(Window owner, Dictionary<string, List<string>> dbcItems)
    {
        var objDcdSp = new DataConnectionDialog();
        new DataConnectionConfiguration(null).LoadConfiguration(objDcdSp);
        if (Mock.notification.DataConnectionDialogShow(objDcdSp) != System.Windows.Forms.DialogResult.OK)
            return false;
        
        // The default name is a prefix chosen from the selected data source plus a three-digit
        // counter; sources not listed get the generic prefix.
        var i = 1;
        var dbName = "";
        switch (Mock.notification.dcdSelectedDataSource.Name)
        {
            case "MicrosoftSqlServer": dbName = "SQLServer";
                break;
            case "MicrosoftSqlServerFile": dbName = "SQLServerFile";
                break;
            case "Oracle": dbName = "OracleDB";
                break;
            case "MicrosoftAccess": dbName = "AccessFile";
                break;
            case "OdbcDsn": dbName = "ODBC";
                break;
            case "PostgresSQL": dbName = "PostgresSQL";
                break;
            case "MySQL": dbName = "MySQL";
                break;
            case "SQLite":
            case "SQLite Database": dbName = "SQLiteDB";
                break;
            default: dbName = "DataBaseConnection";
                break;

        }
        var dbcList = new List<string>();
        dbcList.Add(objDcdSp.ConnectionString);
        dbcList.Add(Mock.notification.dcdSelectedDataSource.Name);
        dbcList.Add(Mock.notification.dcdSelectedDataProvider.Name);
        var isRelativePath = "false";
        var defaultSuffix = "true";
        var relativePathSupported = DbConnectionPathHelper.SupportsRelativePath(dbcList[1]);
        var relativePath = relativePathSupported
            ? DbConnectionPathHelper.GetRelativeDataSourcePath(objDcdSp.ConnectionString, true, Paths.ProjectPath)
            : "";
        // Counts up from 1 until the name is free. With SQLServer001 and SQLServer002 taken, i
        // ends at 3 and the name becomes SQLServer003.
        while (dbcItems.Keys.Contains(dbName + i.ToString().PadLeft(3, '0')))
        {
            i++;
        }

        dbName += (i.ToString().PadLeft(3, '0'));
        // The project file name is the default table suffix.
        var suffix = Paths.ProjectFile;
        // The rename dialog lets the user change the name, relative path, suffix and secondary
        // connection. If it is cancelled the entry is still added, with the generated name,
        // relative path off and the default suffix.
        var frmDbcR = new DBConnRenameDlg(dbName, relativePathSupported, false, false, dbcItems.Keys.ToList(), true, suffix, relativePath, "", "", dbcItems.Keys.ToList());
        frmDbcR.Owner = owner;
        frmDbcR.Topmost = true;
        frmDbcR.ShowDialog();
        if (frmDbcR.DialogResult.GetValueOrDefault())
        {
            dbName = frmDbcR.connName;
            isRelativePath = frmDbcR.isRelativePath.ToString().ToLower();
            defaultSuffix = frmDbcR.isDefaultSuffix.ToString().ToLower();
            relativePath = frmDbcR.relativePath;
            if (!frmDbcR.isDefaultSuffix)
                suffix = frmDbcR.suffix;
        }

        // The order here fixes list indexes 3 to 7, which the other methods read; the relative
        // path is kept only when the flag is "true".
        dbcList.Add(isRelativePath); //IsRelativePath
        dbcList.Add(suffix); //TableSuffix
        dbcList.Add(defaultSuffix); //IsDefaultSuffix
        dbcList.Add(isRelativePath == "true" ? relativePath : "");
        // secondaryConnection is read even if the rename dialog was cancelled; null becomes an
        // empty string.
        dbcList.Add(frmDbcR.secondaryConnection ?? "");
        dbcItems.Add(dbName, DbConnectionSettingsHelper.Normalize(dbcList));
        return true;
    }

    /// <summary>
    /// DatabaseConnectionsDlg_btnMinus_Click.
    /// </summary>
    /// <param name="sender">
    /// Button.
    /// </param>
    /// <param name="e">
    /// RoutedEventArgs.
    /// </param>
    private void BtnRemove_Click(object? sender, RoutedEventArgs? e)
    {
        string dbcName;
        if (lbItens.SelectedItem == null)
        {
            Lb1_SelectionChanged(sender, null);
            return;
        }
        // itemsInUse holds names from before any rename, so the selected name is first mapped back
        // to its original name through toRename.
        dbcName = lbItens.SelectedItem.ToString();
        var originalName = "";
        var renamedFrom = toRename.Keys.ToList();
        var renamedTo = toRename.Values.ToList();
        for (var i = 0; i < renamedTo.Count; i++)
        {
            if (renamedTo[i] == dbcName)
                originalName = renamedFrom[i];
        }

        var connectionName = string.IsNullOrEmpty(originalName) ? dbcName : originalName;
        var labelText = "";
        labelText = itemsInUse.Contains(connectionName)
            ? StringTable.DataBaseConnDlg_InUsedRemoveConfirmMsg
            : StringTable.DataBaseConnDlg_RemoveConfirmMsg;
        // Only a Yes answer removes the entry; either way the grid is refreshed.
        var selec = Mock.notification.Show(this, labelText, StringTable.RemoveTag_Confirm_Caption,
            MessageBoxButton.YesNo, MessageBoxImage.Question);
        if (selec == MessageBoxResult.Yes)
        {
            _dbcItems.Remove(dbcName);
            // Other connections that used the removed one as their secondary connection have that
            // reference cleared, so no entry keeps pointing at the removed name.
            ClearDbcSecondaryConnection(dbcName);
            _connectionNames = new ObservableCollection<string>(_dbcItems.Keys);
            lbItens.ItemsSource = _connectionNames;
            lbItens.Items.Refresh();
            _saveChangesWarning = true;
        }

        Lb1_SelectionChanged(sender, null);
    }

    /// <summary>
    /// Métedo lb1KeyDown.
    /// </summary>
    /// <param name="sender">
    /// object.
    /// </param>
    /// <param name="e">
    /// KeyEventArgs.
    /// </param>
    private void Lb1KeyDown(object? sender, KeyEventArgs? e)
    {
        // F2 renames and Delete removes the selected connection; other keys and a null event are
        // ignored.
        if(e != null)
        if (e.Key == Key.F2)
        {
            BtnRename_Click(sender, new RoutedEventArgs());
        }
        else
        {
            if (e.Key == Key.Delete)
            {
                BtnRemove_Click(sender, new RoutedEventArgs());
            }
        }
    }

    /// <summary>
    /// Métedo lb1MouseDoubleClick.
    /// </summary>
    /// <param name="sender">
    /// object.
    /// </param>
    /// <param name="e">
    /// MouseButtonEventArgs.
    /// </param>
    private void Lb1MouseDoubleClick(object? sender, MouseButtonEventArgs? e)
    {
        // Double-click opens the edit flow for the selected connection.
        BtnModify_Click(sender, new RoutedEventArgs());
    }

    /// <summary>
    /// DatabaseConnectionsDlg_btnUpdate_Click
    /// </summary>
    /// <param name="sender">
    /// Button.
    /// </param>
    /// <param name="e">
    /// RoutedEventArgs.
    /// </param>
    private void BtnModify_Click(object? sender, RoutedEventArgs? e)
    {
        // Editing keeps the name, relative-path flag, table suffix, default-suffix flag and
        // secondary connection. Only the connection string, data source and provider are replaced
        // with what the connection dialog returns.
        if (lbItens.SelectedItem == null) return;
        var connName = lbItens.SelectedItem.ToString();
        var labelText = connName;
        _dbcItems.TryGetValue(connName, out List<string> objListaOld);
        if (!DbConnectionSettingsHelper.HasKnownShape(objListaOld)) return;
        objListaOld = DbConnectionSettingsHelper.Normalize(objListaOld);
        var isRelativePath = objListaOld[3];
        var tableSuffix = objListaOld[4];
        var isDefaultSuffix = objListaOld[5];
        var secondary = DbConnectionSettingsHelper.GetSecondaryConnection(objListaOld);
        var connString = objListaOld[0];
        var dataSourcePath = DbConnectionPathHelper.GetDataSourcePath(connString);
        var objDcdSp = new DataConnectionDialog();
        // The configuration starts from the project path without its last character. If building
        // one from the connection's data source path throws, this fallback is kept.
        var configuration = new DataConnectionConfiguration(Paths.ProjectPath.Remove(Paths.ProjectPath.Length - 1));
        try
        {
            configuration = new DataConnectionConfiguration(dataSourcePath);
        }
        catch
        {
        }

        configuration.LoadConfiguration(objDcdSp);

        // Preloads the dialog with the stored source, provider and connection string, matching
        // both short and full names. For some source/provider pairs the provider is left
        // untouched.
        if (!string.IsNullOrEmpty(connString))
        {
            try
            {
                switch (objListaOld[1])
                {
                    case "SqlServer":
                    case "MicrosoftSqlServer":
                        objDcdSp.SelectedDataSource = DataSource.SqlDataSource;
                        break;
                    case "SqlServerFile":
                    case "MicrosoftSqlServerFile":
                        objDcdSp.SelectedDataSource = DataSource.SqlFileDataSource;
                        break;
                    case "Oracle":
                        objDcdSp.SelectedDataSource = DataSource.OracleDataSource;
                        break;
                    case "Access":
                    case "MicrosoftAccess":
                        objDcdSp.SelectedDataSource = DataSource.AccessDataSource;
                        break;
                    case "Odbc":
                    case "OdbcDsn":
                        objDcdSp.SelectedDataSource = DataSource.OdbcDataSource;
                        break;
                    case "PostgresSQL":
                        objDcdSp.SelectedDataSource = DataSource.PostgresDataSourceSQL;
                        break;
                    case "MySQL":
                        objDcdSp.SelectedDataSource = DataSource.MySQLDataSource;
                        break;
                    case "SQLite":
                    case "SQLite Database":
                        objDcdSp.SelectedDataSource = DataSource.SQLiteDataSource;
                        break;
                    default:
                        objDcdSp.SelectedDataSource = DataSource.CreateUnspecified();
                        break;
                }

                switch (objListaOld[2])
                {
                    case "SqlClient":
                    case "System.Data.SqlClient":
                        if (objListaOld[1] != "MicrosoftSqlServerFile")
                            objDcdSp.SelectedDataProvider = DataProvider.SqlDataProvider;
                        break;
                    case "OleDB":
                    case "System.Data.OleDb":
                        if (objListaOld[1] != "MicrosoftAccess")
                            objDcdSp.SelectedDataProvider = DataProvider.OleDBDataProvider;
                        break;
                    case "Odbc":
                    case "System.Data.Odbc":
                        if (objListaOld[1] != "OdbcDsn")
                            objDcdSp.SelectedDataProvider = DataProvider.OdbcDataProvider;
                        break;
                    case "OracleClient":
                    case "Oracle.ManagedDataAccess.Client":
                        objDcdSp.SelectedDataProvider = DataProvider.OracleDataProvider;
                        break;
                    case "PostgresSQL":
                        if (objListaOld[1] != "PostgresSQL")
                            objDcdSp.SelectedDataProvider = DataProvider.PostgresSQLDataProvider;
                        break;
                    case "MySQL":
                        if (objListaOld[1] != "MySQL")
                            objDcdSp.SelectedDataProvider = DataProvider.MySQLDataProvider;
                        break;
                    case "SQLite":
                    case "System.Data.SQLite":
                        if (objListaOld[1] != "SQLite")
                            objDcdSp.SelectedDataProvider = DataProvider.SQLiteDataProvider;
                        break;
                }

                objDcdSp.ConnectionString = connString;
            }
            catch (Exception)
            {
                // If preloading throws, the user starts from a fresh, empty dialog built with the
                // same configuration.
                objDcdSp = new DataConnectionDialog();
                configuration.LoadConfiguration(objDcdSp);
            }
        }

        // Cancelling leaves the entry unchanged.
        if (Mock.notification.DataConnectionDialogShow(objDcdSp) != System.Windows.Forms.DialogResult.OK)
        {
            Lb1_SelectionChanged(sender, null);
            return;
        }

        var objNewArray = new List<string> { objDcdSp.ConnectionString, Mock.notification.dcdSelectedDataSource.Name, Mock.notification.dcdSelectedDataProvider.Name, isRelativePath, tableSuffix, isDefaultSuffix };
        var relativePath = "";
        // The relative path is recomputed from the new connection string only when the entry was
        // marked relative.
        if (isRelativePath == "true")
            relativePath = DbConnectionPathHelper.GetRelativeDataSourcePath(objDcdSp.ConnectionString, true, Paths.ProjectPath);
        objNewArray.Add(relativePath);
        objNewArray.Add(secondary);
        // Removes the entry and adds it back under the same name, then re-sorts, so its place in
        // the list is still set by its name.
        _dbcItems.Remove(connName);
        _dbcItems.Add(labelText, DbConnectionSettingsHelper.Normalize(objNewArray));
        _dbcItems = Sort();
        _connectionNames = new ObservableCollection<string>(_dbcItems.Keys);
        lbItens.ItemsSource = _connectionNames;
        lbItens.Items.Refresh();
        _saveChangesWarning = true;
        Lb1_SelectionChanged(sender, null);
    }

    /// <summary>
    /// DatabaseConnectionsDlg_btnRename_Click.
    /// </summary>
    /// <param name="sender">
    /// Button.
    /// </param>
    /// <param name="e">
    /// RoutedEventArgs.
    /// </param>
    private void BtnRename_Click(object? sender, RoutedEventArgs? e)
    {
        // Renaming can also change the relative path, table suffix and secondary connection; the
        // connection string, source and provider are copied unchanged.
        if (lbItens.SelectedItem == null) return;
        var connName = lbItens.SelectedItem.ToString();
        _dbcItems.TryGetValue(connName, out List<string> objListaOld);
        if (!DbConnectionSettingsHelper.HasKnownShape(objListaOld)) return;
        objListaOld = DbConnectionSettingsHelper.Normalize(objListaOld);
        var isRelativePath = objListaOld[3];
        var defaultSuffix = objListaOld[5];
        var suffix = objListaOld[4].ToString();
        var secondary = DbConnectionSettingsHelper.GetSecondaryConnection(objListaOld);
        var relativePathSupported = DbConnectionPathHelper.SupportsRelativePath(objListaOld[1]);
        // When no relative path is stored yet, one is computed from the connection string and the
        // project path to prefill the dialog.
        var relativePath = string.IsNullOrWhiteSpace(objListaOld[6])
            ? DbConnectionPathHelper.GetRelativeDataSourcePath(objListaOld[0], true, Paths.ProjectPath)
            : objListaOld[6];

        // Boolean.Parse throws on anything other than "true" or "false", in any letter case, so
        // indexes 3 and 5 must hold those words.
        var frmDbcR = new DBConnRenameDlg(connName, relativePathSupported, Boolean.Parse(isRelativePath), true, _dbcItems.Keys.ToList(), Boolean.Parse(defaultSuffix), suffix, relativePath, connName, secondary, _dbcItems.Keys.ToList());
        frmDbcR.Owner = this;
        frmDbcR.ShowDialog();
        if (!frmDbcR.DialogResult.GetValueOrDefault()) return;

        var newName = frmDbcR.connName;
        isRelativePath = frmDbcR.isRelativePath.ToString().ToLower();
        defaultSuffix = frmDbcR.isDefaultSuffix.ToString().ToLower();
        relativePath = frmDbcR.relativePath;
        secondary = frmDbcR.secondaryConnection ?? "";
        // The suffix resets to the project file name unless the user turned off the default
        // suffix.
        suffix = Paths.ProjectFile;
        if (defaultSuffix == "false")
            suffix = frmDbcR.suffix;

        // Records the rename. If connName is already the target of an earlier rename, that entry
        // is repointed so its key stays the original name; otherwise an original → new pair is
        // added. For example, A→B then B→C leaves A→C.
        if (newName != connName)
        {
            if (!toRename.Values.Contains(connName))
            {
                toRename.Add(connName, newName);
            }
            else
            {
                var renamedFrom = toRename.Keys.ToList();
                var renamedTo = toRename.Values.ToList();
                for (var i = 0; i < renamedTo.Count; i++)
                {
                    if (renamedTo[i] == connName)
                        toRename[renamedFrom[i]] = newName;
                }
            }
        }

        // Rebuilds the list in layout order and stores it under the new name; when the name is
        // unchanged, this just updates the settings.
        if (_dbcItems.TryGetValue(connName, out var current))
        {
            var objNewArray = new List<string>();
            objNewArray.Add(current[0]);
            objNewArray.Add(current[1]);
            objNewArray.Add(current[2]);
            objNewArray.Add(isRelativePath); //IsRelativePath
            objNewArray.Add(suffix); //TableSuffix
            objNewArray.Add(defaultSuffix); //IsDefaultSuffix
            objNewArray.Add(isRelativePath == "true" ? relativePath : "");
            objNewArray.Add(secondary);
            _dbcItems.Remove(connName);
            _dbcItems.Add(newName, DbConnectionSettingsHelper.Normalize(objNewArray));
            // Every entry that named the old connection as its secondary connection now names the
            // new one.
            RefreshDbcSecondaryConnection(connName, newName);
            _dbcItems = Sort();
            _connectionNames = new ObservableCollection<string>(_dbcItems.Keys);
            lbItens.ItemsSource = _connectionNames;
            lbItens.Items.Refresh();
            _saveChangesWarning = true;
        }

        Lb1_SelectionChanged(sender, null);
    }

    /// <summary>
    /// DatabaseConnectionsDlg_btnExport_Click.
    /// </summary>
    /// <param name="sender">
    /// Button.
    /// </param>
    /// <param name="e">
    /// RoutedEventArgs.
    /// </param>
    private void BtnExport_Click(object? sender, RoutedEventArgs? e)
    {
        try
        {
            // A separator of "@" uses "#" as its replacement, and any other separator uses "@".
            // Occurrences of the separator inside values are replaced so that each row splits
            // cleanly.
            var separator = ProjectSettingsHandler.ExportSeparator;
            var replacement = separator == "@" ? "#" : "@";
            var ctype = "";

            // ctype is the hex form of the separator's ASCII bytes, written as the last column so
            // import can rebuild the separator. For example, ";" is byte 0x3B, giving "3B".
            var bytes = Encoding.ASCII.GetBytes(separator);

            for (var j = 0; j < bytes.Length; j++) ctype = ctype + bytes[j].ToString("X");

            var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = string.Format(StringTable.ImportExport_BrowseFilter + "|*.csv");
            saveFileDialog.InitialDirectory = Paths.ProjectPath;
            Mock.notification.fileDlgWF = saveFileDialog;

            if (Mock.notification.FileWFShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                StreamWriter style = new StreamWriter(new FileStream(Mock.notification.fileDlgWFFileName,
                    System.IO.FileMode.Create,
                    System.IO.FileAccess.Write));
                // The first line holds the version that import checks, and the second is a column
                // header; import skips both.
                style.WriteLine("Quamelin Smartview version" + separator + Version.PhiSuiteVersion);
                style.WriteLine("Name" + separator + "ConnectionString" + separator + "DataSource" + separator +
                                "DataProvider" + separator + "IsRelativePath" + separator + "TableSuffix" + separator +
                                "IsDefaultSuffix" + separator + "RelativePath" + separator + "SecondaryConnection" + separator + "SeparatorASCII");
                foreach (var text in _dbcItems.Keys)
                {
                    _dbcItems.TryGetValue(text, out var objDbc);
                    // For relative-path entries, the data source in the exported connection string
                    // is replaced by the relative path, either stored or computed, so the file
                    // carries it relative to the project.
                    if (objDbc != null && (objDbc.Count == 4 || DbConnectionSettingsHelper.HasKnownShape(objDbc)) &&
                        objDbc[3].ToLower().Equals("true"))
                    {
                        objDbc = DbConnectionSettingsHelper.Normalize(objDbc);
                        var relativePath = string.IsNullOrWhiteSpace(objDbc[6])
                            ? DbConnectionPathHelper.GetRelativeDataSourcePath(objDbc[0], true, Paths.ProjectPath)
                            : objDbc[6];
                        if (!string.IsNullOrEmpty(relativePath))
                            objDbc[0] = DbConnectionPathHelper.SetDataSourcePath(objDbc[0], relativePath);
                    }

                    if (objDbc == null) continue;
                    // Four-element lists are written as nine columns, with the project file name
                    // as suffix, "TRUE" as default suffix and an empty relative path. Known shapes
                    // are written as ten columns, including the secondary connection.
                    if (objDbc.Count == 4)
                    {
                        style.WriteLine(text + separator + objDbc[0].Replace(separator, replacement) + separator +
                                        objDbc[1].Replace(separator, replacement) + separator +
                                        objDbc[2].Replace(separator, replacement) + separator + objDbc[3] + separator +
                                        Paths.ProjectFile + separator + "TRUE" + separator + separator + ctype);
                    }
                    else if (DbConnectionSettingsHelper.HasKnownShape(objDbc))
                    {
                        objDbc = DbConnectionSettingsHelper.Normalize(objDbc);
                        style.WriteLine(text + separator + objDbc[0].Replace(separator, replacement) + separator +
                                        objDbc[1].Replace(separator, replacement) + separator +
                                        objDbc[2].Replace(separator, replacement) + separator + objDbc[3] + separator +
                                        objDbc[4] + separator + objDbc[5] + separator + objDbc[6] + separator +
                                        objDbc[7] + separator + ctype);
                    }
                }
                style.Close();
            }
        }
        catch (Exception exc)
        {
            // Any failure, whether in the save dialog or while writing, is logged rather than
            // allowed to escape the handler.
            Logger.Log(LogLevel.MessageSeverity.Error,
                new MessageData(string.Format(StringTable.Export_Message, exc.Message),
                    StringTable.Main_ManageDBConnCommand_Label, exc));
        }
    }

    /// <summary>
    /// DatabaseConnectionsDlg_btnImport_Click.
    /// </summary>
    /// <param name="sender">
    /// Button.
    /// </param>
    /// <param name="e">
    /// RoutedEventArgs.
    /// </param>
    private void BtnImport_Click(object? sender, RoutedEventArgs? e)
    {
        try
        {
            System.IO.StreamReader style;

            var separator = ProjectSettingsHandler.ExportSeparator;
            var nLine = "";
            string line;
            int numLines;

            var ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Filter = string.Format(StringTable.ImportExport_BrowseFilter + "|*.csv");
            ofd.InitialDirectory = Paths.ProjectPath;
            Mock.notification.fileDlgWF = ofd;
            if (Mock.notification.FileWFShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                style = new System.IO.StreamReader(new System.IO.FileStream(Mock.notification.fileDlgWFFileName,
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read));

                line = style.ReadLine();
                numLines = 0;
            }
            else
            {
                return;
            }

            while (line != null)
            {
                if (numLines == 0)
                {
                    // The version is the second field of the first line. If it cannot be imported,
                    // the failure is logged and no data lines are read.
                    var versionLine = new StringLine(line, separator[0]);
                    if (!new Version().CanImportFile(versionLine.GetElement(1)))
                    {
                        nLine = ". " + StringTable.ImportFailed_Version;
                        MessageData data = new MessageData(
                            string.Format(
                                StringTable.DatabaseConnection_ImportFail,
                                ofd.FileName.Split('\\').Last()) + nLine, "", null, "");
                        Logger.Log(LogLevel.MessageSeverity.Error, data);
                        break;
                    }

                    line = style.ReadLine();
                    numLines++;
                    continue;
                }

                if (numLines == 1)
                {
                    line = style.ReadLine();
                    numLines++;
                    continue;
                }

                if (string.IsNullOrEmpty(line)) break;

                var objLine = new StringLine(line, separator[0]);
                // Six-column lines are widened to ten. The separator code in column 5 is moved to
                // the end, after the project file as suffix, "TRUE" as default suffix and an empty
                // relative path and secondary connection. Lines with a count other than 9 or 10
                // are skipped.
                if (objLine.Count == 6)
                {
                    var separatorAscii = objLine.GetElement(5);
                    objLine.Remove(5);
                    objLine.Add(Paths.ProjectFile);
                    objLine.Add("TRUE");
                    objLine.Add("");
                    objLine.Add("");
                    objLine.Add(separatorAscii);
                }

                if (objLine.Count == 9 || objLine.Count == 10)
                {
                    try
                    {
                        // The last column is decoded from hex back to the separator. Every '@' and
                        // '#' in the connection string, source and provider is then turned into
                        // that separator, reversing export's substitution.
                        var value = Encoding.ASCII.GetString(FromHex(objLine.GetElement(objLine.Count - 1)));
                        var sep = separator[0].ToString();
                        var name = objLine.GetElement(0).Replace(sep, "");
                        var s = objLine.GetElement(1).Replace(sep, "").Replace("@", value).Replace("#", value);
                        var objOra = objLine.GetElement(2).Replace(sep, "").Replace("@", value).Replace("#", value);
                        var obj = objLine.GetElement(3).Replace(sep, "").Replace("@", value).Replace("#", value);
                        var isRelavPath = objLine.GetElement(4).Replace(sep, "");
                        var relativePath = objLine.GetElement(7).Replace(sep, "");
                        // Only ten-column lines carry a secondary connection in column 8; with
                        // nine columns, column 8 is the separator code.
                        var secondaryConnString = objLine.Count > 9 ? objLine.GetElement(8).Replace(sep, "") : "";
                        // For relative entries, the stored relative path is made absolute against
                        // the project path and written back into the connection string, as
                        // CheckRelativePath does at load. When no relative path is stored, the
                        // connection string's data source path is used instead.
                        if (isRelavPath.ToLower().Equals("true", StringComparison.Ordinal))
                        {
                            var path = string.IsNullOrWhiteSpace(relativePath)
                                ? DbConnectionPathHelper.GetDataSourcePath(s)
                                : relativePath;
                            path = Paths.GetPathAbsolutFromProjectPath(path, "");
                            if (!string.IsNullOrEmpty(path))
                                s = DbConnectionPathHelper.SetDataSourcePath(s, path);
                        }

                        var objSufString = objLine.GetElement(5).Replace(sep, "");
                        var isDefaultSupString = objLine.GetElement(6).Replace(sep, "");
                        var values = new List<string>
                        {
                            s, objOra, obj, isRelavPath, objSufString, isDefaultSupString, relativePath, secondaryConnString
                        };
                        if (!_dbcItems.ContainsKey(name))
                        // if there is no corresponding connection a new connection is created
                        {
                            _dbcItems.Add(name, values);
                        }
                        else
                        {
                            // Existing names are never overwritten: the user is warned and the
                            // warning is logged. The change flag is still set afterwards.
                            nLine = string.Format(
                                StringTable.DatabaseConnection_Import_ConnectionAlreadyExists, name);
                            CustomMessageBox.Show(Window.GetWindow(this), nLine, StringTable.Warning,
                                MessageBoxButton.OK, MessageBoxImage.Warning);
                            Logger.Log(LogLevel.MessageSeverity.Warning, nLine);
                        }

                        _saveChangesWarning = true;
                    }
                    catch (Exception exc)
                    {
                        // An error in one line is logged with its line number, and the loop
                        // continues with the next line.
                        Logger.Log(LogLevel.MessageSeverity.Error,
                            new MessageData(
                                string.Format(StringTable.Import_LineErrorMessage, numLines, exc.Message),
                                StringTable.Main_ManageDBConnCommand_Label, exc));
                    }
                }

                line = style.ReadLine();
                numLines++;
            }
        }
        catch (Exception exc)
        {
            // Errors outside a single line, such as when opening the file, end the import and are
            // logged.
            var msg = string.Format(StringTable.Import_ErrorMessage, exc.Message);
            var msgData = new MessageData(msg, StringTable.Main_ManageDBConnCommand_Label, exc);
            Logger.Log(LogLevel.MessageSeverity.Error, msgData);
        }

        // Runs after both success and failure, so lines added before an error are kept and shown.
        _dbcItems = Sort();
        _connectionNames = new ObservableCollection<string>(_dbcItems.Keys);
        lbItens.ItemsSource = _connectionNames;
        lbItens.Items.Refresh();
        Lb1_SelectionChanged(sender, null);
    }

    public static byte[] FromHex(string hex)
    {
        // Removes dashes and spaces, then turns each pair of hex digits into one byte, so "3B"
        // gives {0x3B}. An odd trailing digit is dropped because the length is halved with integer
        // division; an invalid digit throws.
        hex = hex.Replace("-", "").Replace(" ", "");
        byte[] raw = new byte[hex.Length / 2];
        for (int i = 0; i < raw.Length; i++)
        {
            raw[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
        }

        return raw;
    }

    /// <summary>
    /// Método sort.
    /// </summary>
    /// <returns>
    /// Dictionary<string,List<string>> sortedDic.
    /// </returns>
    public Dictionary<string, List<string>> Sort()
    {
        // Builds a new dictionary by adding the keys in sorted order with the default string
        // comparer; callers assign the result back to _dbcItems. If a key cannot be found or
        // anything throws, the current map is returned unchanged.
        try
        {
            var objKeys = new List<string>();
            foreach (var s in _dbcItems.Keys)
            {
                objKeys.Add(s);
            }

            objKeys.Sort();
            var sortedDic = new Dictionary<string, List<string>>();
            for (var i = 0; i < objKeys.Count; i++)
            {
                var list = new List<string>();
                if (_dbcItems.TryGetValue(objKeys[i], out list))
                {
                    sortedDic.Add(objKeys[i], list);
                }
                else
                {
                    return _dbcItems;
                }
            }

            return sortedDic;
        }
        catch (Exception)
        {
            return _dbcItems;
        }
    }

    /// <summary>
    /// Métedo checkRelativePath.
    /// </summary>
    public void CheckRelativePath()
    {
        // Converts stored relative paths into absolute paths inside each connection string. The
        // converted map replaces _dbcItems only if every entry was relative and had a known or
        // four-element shape; if any entry is skipped, all entries stay as they were.
        var keepCurrentItems = false;
        var listDicionary = new Dictionary<string, List<string>>();
        string newPath;
        foreach (var key in _dbcItems.Keys)
        {
            var list = new List<string>();
            _dbcItems.TryGetValue(key, out list);
            // By operator precedence, an entry is skipped when its shape is neither four elements
            // nor known, or when index 3 is not "true".
            if (list.Count != 4 && !DbConnectionSettingsHelper.HasKnownShape(list) ||
                !list[3].ToLower().Equals("true"))
            {
                keepCurrentItems = true;
                continue;
            }

            list = DbConnectionSettingsHelper.Normalize(list);
            // Uses the stored relative path at index 6, or the connection string's data source
            // when none is stored.
            newPath = string.IsNullOrWhiteSpace(list[6])
                ? DbConnectionPathHelper.GetDataSourcePath(list[0])
                : list[6];
            newPath = Paths.GetPathAbsolutFromProjectPath(newPath, "");
            if (!string.IsNullOrEmpty(newPath))
            {
                list[0] = DbConnectionPathHelper.SetDataSourcePath(list[0], newPath);
            }
            listDicionary.Add(key, list);
        }

        if (!keepCurrentItems)
        {
            _dbcItems = listDicionary;
        }
    }

    private static string GetDataSourcePath(string connectionString)
    {
        return DbConnectionPathHelper.GetDataSourcePath(connectionString);
    }

    /// <summary>
    /// Métedo RefreshDbcSecondaryConnection.
    /// </summary>
    /// <param name="dbcKey">
    /// string dbcKey.
    /// </param>
    /// <param name="secondConn">
    /// string secondConn.
    /// </param>
    private void RefreshDbcSecondaryConnection(string dbcKey, string secondConn)
    {
        // Does nothing unless both names are non-blank; matching on the secondary connection
        // ignores case.
        if (string.IsNullOrWhiteSpace(dbcKey)) return;
        if (string.IsNullOrWhiteSpace(secondConn)) return;

        // Keys are copied first because entries are reassigned while iterating.
        var listKeys = _dbcItems.Keys.ToList();
        foreach (var key in listKeys)
        {
            if (!_dbcItems.TryGetValue(key, out var list)) continue;
            if (!DbConnectionSettingsHelper.HasKnownShape(list)) continue;
            list = DbConnectionSettingsHelper.Normalize(list);
            if (DbConnectionSettingsHelper.GetSecondaryConnection(list).Equals(dbcKey, StringComparison.OrdinalIgnoreCase))
            {
                DbConnectionSettingsHelper.SetSecondaryConnection(list, secondConn);
                _dbcItems[key] = list;
            }
        }
    }

    /// <summary>
    /// Métedo ClearDbcSecondaryConnection.
    /// </summary>
    /// <param name="dbcKey">
    /// string dbcKey.
    /// </param>
    private void ClearDbcSecondaryConnection(string dbcKey)
    {
        // Clears, case-insensitively, every secondary-connection reference to dbcKey; entries of
        // unknown shape are left alone.
        if (string.IsNullOrWhiteSpace(dbcKey)) return;

        foreach (var key in _dbcItems.Keys.ToList())
        {
            if (!_dbcItems.TryGetValue(key, out var list)) continue;
            if (DbConnectionSettingsHelper.HasKnownShape(list))
            {
                list = DbConnectionSettingsHelper.Normalize(list);
                if (DbConnectionSettingsHelper.GetSecondaryConnection(list).Equals(dbcKey,
                StringComparison.OrdinalIgnoreCase))
                {
                    DbConnectionSettingsHelper.SetSecondaryConnection(list, string.Empty);
                    _dbcItems[key] = list;
                }
            }
        }
    }

    /// <summary>
    /// DatabaseConnectionsDlg_Btn_Save_Click.
    /// </summary>
    /// <param name="sender">
    /// Button.
    /// </param>
    /// <param name="e">
    /// RoutedEventArgs.
    /// </param>
    private void BtnSave_Click(object? sender, RoutedEventArgs? e)
    {
        // Writes the normalized working copy to project settings, and in remote mode asks the
        // service to reload them. Clearing the flag before setting DialogResult keeps
        // Window_Closing from asking again.
        ProjectSettingsHandler.DataBaseConnections = DbConnectionSettingsHelper.NormalizeAll(_dbcItems);
        if (Program.IsRemote)
            HelpersServiceClients.ReloadProjectSettings();
        _saveChangesWarning = false;
        DialogResult = true;
    }

    /// <summary>
    /// DatabaseConnectionsDlg_btnCancel_Click.
    /// </summary>
    /// <param name="sender">
    /// Button.
    /// </param>
    /// <param name="e">
    /// RoutedEventArgs.
    /// </param>
    private void BtnCancel_Click(object? sender, RoutedEventArgs? e)
    {
        // Setting DialogResult closes the window through Window_Closing, which asks to save if
        // there are unsaved changes.
        DialogResult = false;
    }

    /// <summary>
    /// Método frmDbcForm_FormClosing.
    /// </summary>
    /// <param name="sender">
    /// object.
    /// </param>
    /// <param name="e">
    /// FormCloseEventArgs.
    /// </param>
    /// 
    /// Verificar a necessidade de se guardar as alterações
    private void Window_Closing(object? sender, CancelEventArgs e)
    {
        // Runs on every close, including Save and Cancel; with no unsaved changes the window
        // simply closes.
        if (!_saveChangesWarning)
        {
            return;
        }
        // A Yes answer stores the normalized working copy. The close is never cancelled, whatever
        // the answer.
        var result = Mock.notification.Show(this, StringTable.SaveChanges_Dlg, StringTable.Notification,
            MessageBoxButton.YesNo, MessageBoxImage.Question);
        if (result == MessageBoxResult.Yes)
        {
            ProjectSettingsHandler.DataBaseConnections = DbConnectionSettingsHelper.NormalizeAll(_dbcItems);
            DialogResult = true;
        }

        DialogResult = false;
    }

    /// <summary>
    /// No resources are released here; disposing only marks the instance as disposed.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Repeated calls return at once.
        if (_isDisposed) return;
        _isDisposed = true;
    }

    private bool _isDisposed;
}
