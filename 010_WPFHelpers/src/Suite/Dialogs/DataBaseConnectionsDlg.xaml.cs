/*
 * Manages the project's named database connections in a dialog. The constructor copies them from
 * ProjectSettingsHandler.DataBaseConnections into a private dictionary, expands relative Data
 * Source paths to absolute ones, sorts by name and binds the names to the list box. Add, edit,
 * rename, remove and import each change that dictionary, then rebind the list and redraw the
 * property grid by calling the selection handler directly; export also rewrites relative Data
 * Source values in the entries it writes. Each entry is a seven-string list: connection string,
 * data source name, provider name, relative-path flag, table suffix, default-suffix flag and
 * stored relative path. Changes reach the settings only through Close, or on closing with unsaved
 * changes when the user answers Yes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Suite.Dialogs;
using Microsoft.Data.ConnectionUI;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using WPFHelpers.MockHelper;
using WPFHelpers;
using System.IO;
using System.Text;
using MessageBox = System.Windows.MessageBox;

namespace Suite.Dialogs
{
    /// <summary>
    /// Interaction logic for DataBaseConnectionsDlg.xaml
    /// </summary>
    public partial class DataBaseConnectionsDlg : Window, IDisposable
    {
        /// <summary>
        /// Set by every successful change and cleared by Close; the Closing handler asks to save
        /// only while it is true.
        /// </summary>
        private bool haveChange;
        /// <summary>
        /// Names bound to the list box. It is rebuilt from connections after each change rather
        /// than edited in place, so it follows the dictionary's current order.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<string> connectionNomes;
        /// <summary>
        /// Working copy keyed by connection name. Each value is expected to hold seven strings, and
        /// the handlers that read it by index return early on any other count.
        /// </summary>
        private Dictionary<string, List<string>> connections;
        /// <summary>
        /// Maps a connection's name at the start of the session to its latest name. Rename keeps
        /// one entry per original name, and remove uses it to find the original name of a renamed
        /// item.
        /// </summary>
        public Dictionary<string, string> toRename;
        /// <summary>
        /// Names checked on remove to choose the stronger confirmation text. This class only reads
        /// it, and it compares against the original name, not the renamed one.
        /// </summary>
        public List<string> itemsInUse;

        /// <summary>
        /// Set by Dispose(bool) so that repeated calls return at once.
        /// </summary>
        private bool disposed = false;

        //Construtor  usado
        public DataBaseConnectionsDlg(string project = "Suite")
        {
            // InitializeComponent has to run first because lbItens, bound below, is created by it.
            InitializeComponent();
            ConfigurationHelper.SetWindowImage(this, project);

            // The handler unsubscribes itself, so it runs only on the first Loaded event.
            Loaded += new RoutedEventHandler(DataBaseConnectionsDlg_Loaded);


            connections = new Dictionary<string, List<string>>();
            toRename = new Dictionary<string, string>();
            itemsInUse = new List<string>();


            // Key/value pairs go into a new dictionary, so adding or removing names here leaves
            // the settings dictionary unchanged until it is assigned back on save.
            foreach (string key in ProjectSettingsHandler.DataBaseConnections.Keys)
            {
                List<string> li;
                if (ProjectSettingsHandler.DataBaseConnections.TryGetValue(key, out li))
                    connections.Add(key, li);
            }

            // Runs before Sort, because CheckRelativePath may replace connections with a new
            // dictionary whose order Sort then fixes.
            CheckRelativePath();

            //Ordenar Lista
            connections = Sort();

            connectionNomes = new System.Collections.ObjectModel.ObservableCollection<string>(connections.Keys);
            // The list box shows names only; the values are looked up in connections by the
            // selected name.
            lbItens.ItemsSource = connectionNomes;

            // Closing catches every way out of the window, including the title-bar close button,
            // so unsaved changes are always offered for saving.
            Closing += new System.ComponentModel.CancelEventHandler(DataBaseConnectionsDlg_Closing);
        }

        /// <summary>
        /// Removing the handler makes the activation happen once, bringing the dialog to the front
        /// when it first appears.
        /// </summary>
        void DataBaseConnectionsDlg_Loaded(object sender, RoutedEventArgs e)
        {
            Loaded -= new RoutedEventHandler(DataBaseConnectionsDlg_Loaded);
            Activate();
        }

        /// <summary>
        /// Rebuilds the property grid for the selected connection. Each "key=value" text becomes
        /// one row, with the prettified key in column 1 and the value in column 3. Other handlers
        /// call it with null event args after a change to redraw the grid. The grid is cleared
        /// first, so it stays empty when nothing is selected or when the entry does not have seven
        /// items.
        /// </summary>
        private void lbItens_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            gPropGrid.Children.Clear();
            gPropGrid.RowDefinitions.Clear();

            if (lbItens.SelectedItem == null)
                return;

            var list = new List<string>();

            connections.TryGetValue(lbItens.SelectedItem.ToString(), out list);
            if (list == null)
                return;
            if (list.Count != 7)
                return;

            // Row 0 is the type line made from the localized label plus list[1]. Next come the
            // ';'-separated parts of the connection string, then RelativePath (file-based sources
            // only), TableSuffix and DefaultSuffix.
            var props = new List<string>();
            props.Add(StringTable.DataBaseConnDlg_Type + list[1]);

            foreach (var part in list[0].Split(';'))
                props.Add(part);

            // Only Access and SQL Server file sources show the RelativePath row, matching the
            // sources for which Insert and Rename offer the default-suffix checkbox.
            if (list[1].Equals("MicrosoftAccess") || list[1].Equals("MicrosoftSqlServerFile"))
                props.Add(list[3] == "true" ? "RelativePath=True" : "RelativePath=False");

            props.Add("TableSuffix=" + list[4]);

            props.Add(list[5] == "true" ?
            "DefaultSuffix=True" : "DefaultSuffix=False");

            // Index 2 is the second segment of the connection string, because index 0 holds the
            // type line. For relative entries it is replaced with the stored relative path from
            // list[6].
            if (list[3] == "true")
                props[2] = "Data Source=" + list[6];

            for (int i = 0; i < props.Count; i++)
            {
                // Splits on the first '=' only, so a value that contains '=' stays whole:
                // "Password=a=b" gives the key "Password" and the value "a=b". Text without '='
                // becomes the key with an empty value and is shown without a colon.
                var t = props[i].Contains("=") ? props[i].Remove(props[i].IndexOf("=")) : props[i];
                var s = props[i].Contains("=") ? props[i].Remove(0, props[i].IndexOf("=") + 1) : "";

                TextBlock txt1 = new TextBlock();
                txt1.Text = GetName(t) + (s == "" ? "" : ": ");
                txt1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                Grid.SetRow(txt1, i);
                Grid.SetColumn(txt1, 1);
                if (i == 0)
                    Grid.SetColumnSpan(txt1, 1);

                TextBlock txt2 = new TextBlock();
                // The comparison uses the trimmed, upper-cased key, so "password" and " Password"
                // are both masked.
                if (t.Trim().ToUpper().Equals("PASSWORD"))
                    txt2.Text = "*****";
                else if (!String.IsNullOrWhiteSpace(s))
                {
                    txt2.Text = s.Trim();
                    txt2.ToolTip = txt2.Text;
                }
                txt2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                Grid.SetRow(txt2, i);
                Grid.SetColumn(txt2, 3);

                // Adds one row per property with a minimum height of 20; row index i matches the
                // Grid.SetRow calls above.
                gPropGrid.RowDefinitions.Add(new RowDefinition { MinHeight = 20 });
                gPropGrid.Children.Add(txt1);
                gPropGrid.Children.Add(txt2);
            }
            gPropGrid.UpdateLayout();
        }

        /// <summary>
        /// Turns a key into a label by splitting on underscores and spaces, dropping empty parts
        /// and upper-casing the first letter of each part. For example, "user_id" becomes "User Id"
        /// and "initial catalog" becomes "Initial Catalog".
        /// </summary>
        private string GetName(string s)
        {
            var ss = s.Trim().Split(new[] { "_", " " }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < ss.Length; i++)
            {
                if (!string.IsNullOrEmpty(ss[i]))
                    ss[i] = ss[i][0].ToString().ToUpper() + ss[i].Substring(1);
            }
            return String.Join(' ', ss);
        }

        /// <summary>
        /// Passes a data connection dialog to Mock.notification.DataConnectionDialogShow. On OK it
        /// adds a new entry to dbcItems under a generated name and returns true; otherwise it
        /// returns false and leaves dbcItems unchanged. A naming dialog follows and can change the
        /// name and flags. If that dialog is cancelled, the entry is still added with the generated
        /// name, IsRelativePath "false", DefaultSuffix "true" and the project file as suffix.
        /// </summary>
        public static bool Insert(Window owner, Dictionary<string, List<string>> dbcItems)
        {
            Microsoft.Data.ConnectionUI.DataConnectionDialog dcd = new Microsoft.Data.ConnectionUI.DataConnectionDialog();
            DataConnectionConfiguration dcs = new DataConnectionConfiguration(null);
            dcs.LoadConfiguration(dcd);

            if (Mock.notification.DataConnectionDialogShow(dcd) == System.Windows.Forms.DialogResult.OK)
            {
                int flag = 1;
                string connName = ""; //from object DataConnectionDialog
                // The name prefix comes from the selected source; any source not listed falls back
                // to "DataBaseConnection".
                switch (Mock.notification.dcdSelectedDataSource.Name)
                {
                    case "MicrosoftSqlServer":
                        connName = "SQLServer";
                        break;
                    case "MicrosoftSqlServerFile":
                        connName = "SQLServerFile";
                        break;
                    case "Oracle":
                        connName = "OracleDB";
                        break;
                    case "MicrosoftAccess":
                        connName = "AccessFile";
                        break;
                    case "OdbcDsn":
                        connName = "ODBC";
                        break;
                    case "PostgresSQL":
                        connName = "PostgresSQL";
                        break;
                    default:
                        connName = "DataBaseConnection";
                        break;

                }

                //Setando itens do Dictionary
                List<string> dbcItensList = new List<string>();
                // Order matters to every reader of the list: index 0 is the connection string, 1
                // the source name and 2 the provider name. Four more values are appended below,
                // for seven in total.
                dbcItensList.Add(dcd.ConnectionString);
                dbcItensList.Add(Mock.notification.dcdSelectedDataSource.Name);
                dbcItensList.Add(Mock.notification.dcdSelectedDataProvider.Name);
                string IsRelativePath = "false";
                string DefaultSuffix = "true";
                // Only file-based sources (Access and SQL Server file) get the default-suffix
                // checkbox in the naming dialog.
                bool showDefaultSuffixCheckbox = (dbcItensList[1].Equals("MicrosoftAccess") || dbcItensList[1].Equals("MicrosoftSqlServerFile"));

                //Enum para encontrar o primeiro int disponível
                while (dbcItems.Keys.Contains(connName + flag.ToString().PadLeft(3, '0')))
                {
                    flag++;
                }
                connName = connName + flag.ToString().PadLeft(3, '0');

                // The project file is the suffix unless the naming dialog turns the default off
                // and supplies its own.
                var suffix = Paths.ProjectFile;

                // The existing names are passed to the naming dialog, which is shown modally and
                // topmost over the owner.
                DBConnRenameDlg tblNamesDlg = new DBConnRenameDlg(connName, showDefaultSuffixCheckbox, false, false, dbcItems.Keys.ToList(), true, suffix);
                tblNamesDlg.Owner = owner;
                tblNamesDlg.Topmost = true;
                tblNamesDlg.ShowDialog();

                if (tblNamesDlg.DialogResult == true)
                {
                    connName = tblNamesDlg.connName;
                    IsRelativePath = tblNamesDlg.isRelativePath.ToString().ToLower();
                    DefaultSuffix = tblNamesDlg.isDefaultSuffix.ToString().ToLower();
                    if (!tblNamesDlg.isDefaultSuffix)
                    {
                        suffix = tblNamesDlg.suffix;
                    }
                }

                dbcItensList.Add(IsRelativePath);
                dbcItensList.Add(suffix);
                dbcItensList.Add(DefaultSuffix);

                // For relative entries, index 6 stores the Data Source path relative to the
                // project path; otherwise index 6 is empty.
                if (IsRelativePath == "true")
                {
                    //verificar se caminho do banco é contido no caminho do projeto
                    var sh = DataConnectionDlgH(dcd.ConnectionString);
                    dbcItensList.Add(Paths.GetPathRelativeFromProjectPath(sh, true, Paths.ProjectPath));
                }
                else
                {
                    dbcItensList.Add("");
                }

                //Inserir no Dictionary
                dbcItems.Add(connName, dbcItensList);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inserts into the working dictionary. The list is re-sorted and rebound only on success,
        /// because a new key lands at the end of the dictionary.
        /// </summary>
        private void AddDbcButton_Click(object sender, RoutedEventArgs e)
        {
            if (DataBaseConnectionsDlg.Insert(this, connections))
            {
                connections = Sort();

                connectionNomes = new System.Collections.ObjectModel.ObservableCollection<string>(connections.Keys);
                lbItens.ItemsSource = connectionNomes;

                lbItens.Items.Refresh();

                haveChange = true;
            }

            // Runs on both outcomes so that the property grid matches the current selection.
            lbItens_SelectionChanged(sender, null); //corrige possivel bug de atualização do painel de propriedades
        }

        /// <summary>
        /// Removes the selected connection after confirmation through Mock.notification.Show. The
        /// reverse lookup in toRename finds the name the item had at the start of the session,
        /// because itemsInUse is checked against that name: with A renamed to B, selecting B checks
        /// A. Removing an entry keeps the order of the rest, so no re-sort follows, and toRename is
        /// left as it is.
        /// </summary>
        private void RemoveDbcButton_Click(object sender, RoutedEventArgs e)
        {
            if (lbItens.SelectedItem != null)
            {
                var item = lbItens.SelectedItem.ToString();
                var originalName = "";

                List<string> l1 = toRename.Keys.ToList();
                List<string> l2 = toRename.Values.ToList();

                for (int i = 0; i < l2.Count; i++)
                {
                    if (l2[i] == item)
                        originalName = l1[i];
                }

                originalName = string.IsNullOrEmpty(originalName) ? item : originalName;

                if (Mock.notification.Show(this, itemsInUse.Contains(originalName) ?
                StringTable.DataBaseConnDlg_InUsedRemoveConfirmMsg : StringTable.DataBaseConnDlg_RemoveConfirmMsg,
                StringTable.RemoveTag_Confirm_Caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    connections.Remove(item);

                    connectionNomes = new System.Collections.ObjectModel.ObservableCollection<string>(connections.Keys);
                    lbItens.ItemsSource = connectionNomes;

                    lbItens.Items.Refresh();

                    haveChange = true;
                }
            }

            lbItens_SelectionChanged(sender, null); //corrige possivel bug de atualização do painel de propriedades
        }

        /// <summary>
        /// F2 renames and Delete removes the selected connection; other keys pass through
        /// unhandled.
        /// </summary>
        private void lb_PreviewKeyDown(object sender, KeyEventArgs howEvent)
        {
            if (howEvent.Key == Key.F2) btnRenameDbcNm_Click(sender, new RoutedEventArgs());
            else if (howEvent.Key == Key.Delete) RemoveDbcButton_Click(sender, new RoutedEventArgs());
        }

        /// <summary>
        /// A double-click opens the same edit path as the Edit button.
        /// </summary>
        private void lbItens_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            btnEditDbc_Click(sender, new RoutedEventArgs());
        }

        /// <summary>
        /// Reopens the data connection dialog preloaded with the selected entry. On OK the entry is
        /// replaced under the same name. Its relative-path flag, suffix and default-suffix flag are
        /// kept, and the stored relative path is recomputed.
        /// </summary>
        private void btnEditDbc_Click(object sender, RoutedEventArgs howEvent)
        {
            if (lbItens.SelectedItem == null)
                return;

            var item = lbItens.SelectedItem.ToString();
            List<string> itemProp = new List<string>();

            connections.TryGetValue(item, out itemProp);
            if (itemProp == null)
                return;
            if (itemProp.Count != 7)
                return;

            string IsRelativePath = itemProp[3];
            string TableSuffix = itemProp[4];
            string DefaultSuffix = itemProp[5];
            string connectionString = itemProp[0];
            string dataSource = DataConnectionDlgH(connectionString);

            Microsoft.Data.ConnectionUI.DataConnectionDialog dcd = new Microsoft.Data.ConnectionUI.DataConnectionDialog();
            // The configuration is first built from the project path minus its last character. If
            // building it from the entry's Data Source throws, the empty catch keeps that first
            // configuration.
            DataConnectionConfiguration dcs = new DataConnectionConfiguration(Paths.ProjectPath.Remove(Paths.ProjectPath.Length - 1));
            try
            {
                dcs = new DataConnectionConfiguration(dataSource);
            }
            catch
            {
            }
            dcs.LoadConfiguration(dcd);

            if (!string.IsNullOrEmpty(connectionString))
            {
                try
                {
                    // Both the short and the full source names are accepted. An unknown name
                    // selects an unspecified source.
                    switch (itemProp[1])
                    {
                        case "Odbc":
                        case "OdbcDsn":
                            dcd.SelectedDataSource = Microsoft.Data.ConnectionUI.DataSource.OdbcDataSource;
                            break;
                        case "Access":
                        case "MicrosoftAccess":
                            dcd.SelectedDataSource = Microsoft.Data.ConnectionUI.DataSource.AccessDataSource;
                            break;
                        case "Oracle":
                            dcd.SelectedDataSource = Microsoft.Data.ConnectionUI.DataSource.OracleDataSource;
                            break;
                        case "SqlServer":
                        case "MicrosoftSqlServer":
                            dcd.SelectedDataSource = Microsoft.Data.ConnectionUI.DataSource.SqlDataSource;
                            break;
                        case "SqlServerFile":
                        case "MicrosoftSqlServerFile":
                            dcd.SelectedDataSource = Microsoft.Data.ConnectionUI.DataSource.SqlFileDataSource;
                            break;
                        case "PostgresSQL":
                            dcd.SelectedDataSource = Microsoft.Data.ConnectionUI.DataSource.PostgresDataSourceSQL;
                            break;
                        default:
                            dcd.SelectedDataSource = Microsoft.Data.ConnectionUI.DataSource.CreateUnspecified();
                            break;
                    }

                    // For some source/provider pairs the provider is not set here: OdbcDsn with
                    // Odbc, Access with OleDb, SQL Server file with SqlClient, and PostgresSQL
                    // with PostgresSQL. Unknown provider names also set nothing.
                    switch (itemProp[2])
                    {
                        case "Odbc":
                        case "System.Data.Odbc":
                            if (itemProp[1] != "OdbcDsn")
                                dcd.SelectedDataProvider = Microsoft.Data.ConnectionUI.DataProvider.OdbcDataProvider;
                            break;
                        case "OleDB":
                        case "System.Data.OleDb":
                            if (itemProp[1] != "MicrosoftAccess")
                                dcd.SelectedDataProvider = Microsoft.Data.ConnectionUI.DataProvider.OleDBDataProvider;
                            break;
                        case "SqlClient":
                        case "System.Data.SqlClient":
                            if (itemProp[1] != "MicrosoftSqlServerFile")
                                dcd.SelectedDataProvider = Microsoft.Data.ConnectionUI.DataProvider.SqlDataProvider;
                            break;
                        case "PostgresSQL":
                            if (itemProp[1] != "PostgresSQL")
                                dcd.SelectedDataProvider = Microsoft.Data.ConnectionUI.DataProvider.PostgresSQLDataProvider;
                            break;
                        case "OracleClient":
                        case "Oracle.ManagedDataAccess.Client":
                            dcd.SelectedDataProvider = Microsoft.Data.ConnectionUI.DataProvider.OracleDataProvider;
                            break;
                    }

                    dcd.ConnectionString = connectionString;
                }
                catch (Exception)
                {
                    // If preselecting or setting the connection string throws, the user starts
                    // from a fresh dialog with the same configuration instead of seeing an error.
                    dcd = new Microsoft.Data.ConnectionUI.DataConnectionDialog();
                    dcs.LoadConfiguration(dcd);
                }
            }

            if (Mock.notification.DataConnectionDialogShow(dcd) == System.Windows.Forms.DialogResult.OK)
            {
                // Uses the same seven-item order as Insert; the relative path is appended as index
                // 6 below.
                List<string> dbcItensList = new List<string>()
                {
                    dcd.ConnectionString,
                    Mock.notification.dcdSelectedDataSource.Name,
                    Mock.notification.dcdSelectedDataProvider.Name,
                    IsRelativePath,
                    TableSuffix,
                    DefaultSuffix
                };

                var relativePath = "";
                if (IsRelativePath == "true")
                {
                    relativePath = Paths.GetPathRelativeFromProjectPath(DataConnectionDlgH(dcd.ConnectionString), true, Paths.ProjectPath);
                }
                dbcItensList.Add(relativePath);

                // Remove followed by Add moves the entry to the end of the dictionary, so Sort is
                // needed to restore alphabetical order.
                connections.Remove(item);
                connections.Add(item, dbcItensList);
                connections = Sort();

                connectionNomes = new System.Collections.ObjectModel.ObservableCollection<string>(connections.Keys);
                lbItens.ItemsSource = connectionNomes;

                lbItens.Items.Refresh();

                haveChange = true;
            }

            lbItens_SelectionChanged(sender, null); //corrige possivel bug de atualização do painel de propriedades
        }

        /// <summary>
        /// Opens the naming dialog for the selected entry, records any name change in toRename, and
        /// stores the entry under the new name with the flags and suffix from the dialog.
        /// Cancelling the dialog leaves everything as it was.
        /// </summary>
        private void btnRenameDbcNm_Click(object sender, RoutedEventArgs howEvent)
        {
            if (lbItens.SelectedItem == null)
                return;

            var item = lbItens.SelectedItem.ToString();
            List<string> itemProp;

            connections.TryGetValue(item, out itemProp);
            if (itemProp == null)
                return;
            if (itemProp.Count != 7)
                return;

            string oldConnNames = item;
            //Aba Nomes
            bool showDefaultSuffixCheckbox = itemProp[1].Equals("MicrosoftAccess") || itemProp[1].Equals("MicrosoftSqlServerFile");

            string IsRelativePath = itemProp[3].ToString();
            string TableSuffix = itemProp[4].ToString();
            string DefaultSuffix = itemProp[5].ToString();

            // bool.Parse accepts the stored "true"/"false" flags in any casing and throws on
            // anything else.
            DBConnRenameDlg tblNamesDlg = new DBConnRenameDlg(oldConnNames, showDefaultSuffixCheckbox, bool.Parse(IsRelativePath), true, connections.Keys.ToList(), bool.Parse(DefaultSuffix), TableSuffix);

            tblNamesDlg.Owner = this;
            tblNamesDlg.ShowDialog();

            //valida o resultado do Dialog
            if (tblNamesDlg.DialogResult != true)
                return;

            string newConnNames = tblNamesDlg.connName;
            IsRelativePath = tblNamesDlg.isRelativePath.ToString().ToLower();
            DefaultSuffix = tblNamesDlg.isDefaultSuffix.ToString().ToLower();
            // With the default suffix on, the project file is stored; otherwise the custom suffix
            // from the dialog is stored.
            var suffix = Paths.ProjectFile;
            if (DefaultSuffix == "false")
            {
                suffix = tblNamesDlg.suffix;
            }


            if (newConnNames != oldConnNames)
            {
                // Chained renames collapse onto the original name. After A→B, renaming B to C
                // finds B among the values and sets toRename[A] = C instead of adding B→C.
                if (toRename.ContainsValue(oldConnNames))
                {
                    List<string> l1 = toRename.Keys.ToList();
                    List<string> l2 = toRename.Values.ToList();

                    for (int i = 0; i < l2.Count; i++)
                    {
                        if (l2[i] == oldConnNames)
                        {
                            toRename[l1[i]] = newConnNames;
                        }
                    }

                }
                else
                {
                    toRename.Add(oldConnNames, newConnNames);
                }
            }

            List<string> ItemPropForEdit;

            if (!connections.TryGetValue(oldConnNames, out ItemPropForEdit))
            {
                lbItens_SelectionChanged(sender, null);
                return;
            }

            // Keeps the connection string, source and provider, and takes the flags and suffix
            // from the dialog. Index 6 keeps the stored relative path and is not recomputed here.
            List<string> newItemProp = new List<string>();
            newItemProp.Add(ItemPropForEdit[0]);
            newItemProp.Add(ItemPropForEdit[1]);
            newItemProp.Add(ItemPropForEdit[2]);
            newItemProp.Add(IsRelativePath);
            newItemProp.Add(suffix);
            newItemProp.Add(DefaultSuffix);
            newItemProp.Add(ItemPropForEdit.Count == 7 ? ItemPropForEdit[6] : "");

            // Removing first lets an unchanged name be added back. A new name that equals another
            // existing key makes Add throw.
            connections.Remove(oldConnNames);
            connections.Add(newConnNames, newItemProp);
            connections = Sort();

            connectionNomes = new System.Collections.ObjectModel.ObservableCollection<string>(connections.Keys);
            lbItens.ItemsSource = connectionNomes;

            lbItens.Items.Refresh();

            haveChange = true;

            lbItens_SelectionChanged(sender, null); //corrige possivel bug de atualização do painel de propriedades
        }

        /// <summary>
        /// Converts hex text to bytes two digits at a time after stripping '-' and spaces: "2C-3B"
        /// gives {0x2C, 0x3B}. A trailing odd digit is ignored, because the length is halved with
        /// integer division. A non-hex digit makes Convert.ToByte throw.
        /// </summary>
        public static byte[] FromHex(string hex)
        {
            hex = hex.Replace("-", "").Replace(" ", "");
            byte[] raw = new byte[hex.Length / 2];
            for (int i = 0; i < raw.Length; i++)
            {
                raw[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return raw;
        }

        /// <summary>
        /// Exports all connections to a CSV file using the project's export separator. The file
        /// holds a version line, a header line, then one nine-field row per entry. Any separator
        /// inside the connection string, source or provider is replaced with '@', or with '#' when
        /// the separator itself is '@', so each row keeps nine fields. The last field holds the
        /// separator's ASCII codes in hex, which import uses to turn '@' and '#' back into it.
        /// Errors are logged, not shown.
        /// </summary>
        private void bntSaveExportDbc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var separator = ProjectSettingsHandler.ExportSeparator;
                var replacement = separator == "@" ? "#" : "@";

                var sepHex = "";
                foreach (var b in Encoding.ASCII.GetBytes(separator))
                {
                    // The "X" format does not pad: ';' (0x3B) gives "3B", and a multi-character
                    // separator gives the codes joined together.
                    sepHex += b.ToString("X");
                }

                System.Windows.Forms.FileDialog dlg = new System.Windows.Forms.SaveFileDialog();
                dlg.Filter = String.Format(StringTable.ImportExport_BrowseFilter + "|*.csv");
                dlg.InitialDirectory = Paths.ProjectPath;
                Mock.notification.fileDlgWF = dlg;
                // Cancelling the file dialog returns before any file is created.
                if (Mock.notification.FileWFShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                using (StreamWriter writer = new StreamWriter(new FileStream(Mock.notification.fileDlgWFFileName, FileMode.Create, FileAccess.Write)))
                {
                    writer.WriteLine("Quamelin Smartview version" + separator + ConfigSuite.Configuration.Version.PhiSuiteVersion);

                    String header = new String("Name" + separator + "ConnectionString" + separator + "DataSource" + separator + "DataProvider" + separator + "IsRelativePath" + separator + "TableSuffix" + separator + "IsDefaultSuffix" + separator + "RelativePath" + separator + "SeparatorASCII");
                    writer.WriteLine(header);

                    foreach (var dbName in connections.Keys)
                    {
                        List<string> tmp = new List<string>();
                        connections.TryGetValue(dbName, out tmp);
                        if (tmp == null)
                            continue;

                        // For entries with four or seven items flagged relative, tmp[0] gets its
                        // Data Source value rewritten relative to the project path before the row
                        // is written. An empty result leaves it unchanged.
                        if ((tmp.Count == 4 || tmp.Count == 7) && tmp[3].ToLower().Equals("true"))
                        {
                            //Converter caminho absoluto para relativo
                            var dataSource = Paths.GetPathRelativeFromProjectPath(DataConnectionDlgH(tmp[0]), true, Paths.ProjectPath);
                            if (!string.IsNullOrEmpty(dataSource))
                            {
                                tmp[0] = ReplaceDataSource(tmp[0], dataSource);
                            }
                        }

                        // Four-item entries are written with the project file as suffix, TRUE as
                        // default suffix and an empty relative path, so their rows also have nine
                        // fields.
                        if (tmp.Count == 4)
                        {
                            writer.WriteLine(String.Concat(new string[] { dbName, separator, tmp[0].Replace(separator, replacement), separator, tmp[1].Replace(separator, replacement), separator, tmp[2].Replace(separator, replacement), separator, tmp[3], separator, Paths.ProjectFile, separator, "TRUE", separator, separator, sepHex }));
                        }
                        else if (tmp.Count == 7)
                        {
                            writer.WriteLine(String.Concat(new string[] { dbName, separator, tmp[0].Replace(separator, replacement), separator, tmp[1].Replace(separator, replacement), separator, tmp[2].Replace(separator, replacement), separator, tmp[3], separator, tmp[4], separator, tmp[5], separator, tmp[6], separator, sepHex }));
                        }
                    }
                    writer.Close();
                }
            }
            catch (Exception err)
            {
                var s_tmp = new MessageData(String.Format(StringTable.Export_Message, err.Message), StringTable.Main_ManageDBConnCommand_Label, err);
                Logger.Log(LogLevel.MessageSeverity.Information, s_tmp);
                return;
            }
        }

        private void btnImportDbc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var separator = ProjectSettingsHandler.ExportSeparator;

                System.Windows.Forms.FileDialog dlg = new System.Windows.Forms.OpenFileDialog();

                dlg.Filter = String.Format(StringTable.ImportExport_BrowseFilter + "|*.csv");

                dlg.InitialDirectory = Paths.ProjectPath;
                Mock.notification.fileDlgWF = dlg;
                if (Mock.notification.FileWFShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                using (StreamReader reader = new StreamReader(new FileStream(Mock.notification.fileDlgWFFileName, FileMode.Open, FileAccess.Read)))
                {
                    var lineIndex = 0;
                    var l = reader.ReadLine();

                    while (l != null)
                    {
                        if (lineIndex == 0)
                        {
                            // The version is the second field of the first line, split on the
                            // first character of the separator.
                            var vl = new StringLine(l, separator[0]);
                            if (new ConfigSuite.Configuration.Version().CanImportFile(vl.GetElement(1)))
                            {
                                l = reader.ReadLine();
                                lineIndex++;
                            }
                            else
                            {
                                // Setting l to null ends the loop, so nothing is imported from a
                                // file whose version is refused.
                                l = null;
                                var errMsg = ". " + StringTable.ImportFailed_Version;
                                var fileName = dlg.FileName.Split('\\').Last();
                                var s_tmp1 = new MessageData(String.Concat(string.Format(StringTable.Alarm_ImportFail, fileName), errMsg), "", (string)null, "");
                                Logger.Log(LogLevel.MessageSeverity.Information, s_tmp1);
                            }
                        }
                        else if (lineIndex == 1)
                        {
                            l = reader.ReadLine();
                            lineIndex++;
                        }
                        else if (string.IsNullOrEmpty(l))
                        {
                            l = null;
                        }
                        else
                        {
                            var ln = new StringLine(l, separator[0]);
                            // Rows with six fields are reshaped into the nine-field layout: the
                            // sixth field is removed, then the project file, TRUE, an empty field
                            // and the removed value are appended. Rows with any count other than
                            // six or nine are skipped without a message.
                            if (ln.Count == 6)
                            {
                                var oldRelativePath = ln.GetElement(5);
                                ln.Remove(5);
                                ln.Add(Paths.ProjectFile);
                                ln.Add("TRUE");
                                ln.Add("");
                                ln.Add(oldRelativePath);
                            }

                            if (ln.Count == 9)
                            {
                                try
                                {
                                    // The separator is recovered from the hex field, and '@' and
                                    // '#' in the text fields are turned back into it, reversing
                                    // the export's replacement. Separator characters left in any
                                    // field are stripped.
                                    var sepStr = Encoding.ASCII.GetString(FromHex(ln.GetElement(8)));
                                    var sepChar = separator[0].ToString();

                                    var name = ln.GetElement(0).Replace(sepChar, "");
                                    var conn = ln.GetElement(1).Replace(sepChar, "").Replace("@", sepStr).Replace("#", sepStr);
                                    var dSource = ln.GetElement(2).Replace(sepChar, "").Replace("@", sepStr).Replace("#", sepStr);
                                    var dProvider = ln.GetElement(3).Replace(sepChar, "").Replace("@", sepStr).Replace("#", sepStr);
                                    var isRelativePath = ln.GetElement(4).Replace(sepChar, "");
                                    var rPath = ln.GetElement(7).Replace(sepChar, "");

                                    // Relative entries get their Data Source expanded back to an
                                    // absolute path; an empty result keeps the value from the
                                    // file.
                                    if (isRelativePath.ToLower().Equals("true"))
                                    {
                                        var absolutePath = Paths.GetPathAbsolutFromProjectPath(DataConnectionDlgH(conn), "");
                                        if (!string.IsNullOrEmpty(absolutePath))
                                        {
                                            conn = ReplaceDataSource(conn, absolutePath);
                                        }
                                    }

                                    var tSuffix = ln.GetElement(5).Replace(sepChar, "");
                                    var dfSuffix = ln.GetElement(6).Replace(sepChar, "");

                                    var dbcItens = new List<string>();
                                    dbcItens.Add(conn);
                                    dbcItens.Add(dSource);
                                    dbcItens.Add(dProvider);
                                    dbcItens.Add(isRelativePath);
                                    dbcItens.Add(tSuffix);
                                    dbcItens.Add(dfSuffix);
                                    dbcItens.Add(rPath);

                                    // A duplicate name is skipped, yet haveChange is still set.
                                    if (!connections.Keys.Contains(name))
                                        connections.Add(name, dbcItens);

                                    haveChange = true;
                                }
                                catch (Exception err)
                                {
                                    // A failing row is logged with lineIndex, counted from 0 with
                                    // the header as 1, and reading goes on with the next line.
                                    Logger.Log(LogLevel.MessageSeverity.Information, new MessageData(string.Format(StringTable.Import_LineErrorMessage, lineIndex, err.Message), StringTable.Main_ManageDBConnCommand_Label, err));
                                }
                            }

                            l = reader.ReadLine();
                            lineIndex++;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                var s_tmp2 = new MessageData(String.Format(StringTable.Import_ErrorMessage, err.Message), StringTable.Main_ManageDBConnCommand_Label, err);
                Logger.Log(LogLevel.MessageSeverity.Information, s_tmp2);
            }

            // Imported names were appended at the end of the dictionary, so sorting and rebinding
            // bring them into order.
            connections = Sort();
            connectionNomes = new System.Collections.ObjectModel.ObservableCollection<string>(connections.Keys);
            lbItens.ItemsSource = connectionNomes;

            //Recarrega Lista
            lbItens.Items.Refresh();

            lbItens_SelectionChanged(sender, null);
        }

        /// <summary>
        /// Returns a new dictionary holding the same key/list pairs, added in the order of the
        /// sorted names. List.Sort uses the default culture-aware string comparison. Callers rebind
        /// from its Keys, which a freshly filled Dictionary enumerates in insertion order in
        /// practice. On any exception, or if a key cannot be found again, the unsorted connections
        /// is returned.
        /// </summary>
        public Dictionary<string, List<string>> Sort()
        {
            try
            {
                var nomes = new List<string>();

                foreach (var key in connections.Keys)
                {
                    nomes.Add(key);
                }
                nomes.Sort();

                var schemes = new Dictionary<string, List<string>>();

                for (var i = 0; i < nomes.Count; i++)
                {
                    var li = new List<string>();
                    if (connections.TryGetValue(nomes[i], out li))
                    {
                        schemes.Add(nomes[i], li);
                    }
                    else
                    {
                        return connections;
                    }
                }
                return schemes;
            }
            catch (System.Exception)
            {
                return connections;
            }
        }

        /// <summary>
        /// For each entry with four or seven items and a "true" relative flag, expands the Data
        /// Source of its connection string to an absolute path based on the project. The new value
        /// is written into the entry's own list, so converted entries change in connections either
        /// way. newDict replaces connections only when no entry was skipped, and then it holds the
        /// same entries.
        /// </summary>
        public void CheckRelativePath()
        {
            bool skipped = false;

            var newDict = new Dictionary<string, List<string>>();

            foreach (string k in connections.Keys)
            {
                List<string> litem = new List<string>();
                if (!connections.TryGetValue(k, out litem) || (litem.Count != 4 && litem.Count != 7) || !litem[3].ToLower().Equals("true"))
                {
                    skipped = true;
                    continue;
                }

                string dataSource = Paths.GetPathAbsolutFromProjectPath(DataConnectionDlgH(litem[0]), "");
                if (!string.IsNullOrEmpty(dataSource))
                {
                    litem[0] = ReplaceDataSource(litem[0], dataSource);
                }

                newDict.Add(k, litem);
            }

            if (!skipped)
            {
                connections = newDict;
            }
        }

        /// <summary>
        /// Replaces the value of every ';'-separated segment that starts exactly with "Data
        /// Source=" (case- and space-sensitive). For example, "Provider=P;Data Source=C:\d\a.mdb"
        /// with "d\a.mdb" gives "Provider=P;Data Source=d\a.mdb". A string without such a segment
        /// comes back unchanged.
        /// </summary>
        private static string ReplaceDataSource(string connectionString, string dataSource)
        {
            String[] tt = connectionString.Split(';');
            for (int j = 0; j < tt.Length; j++)
            {
                if (tt[j].StartsWith(@"Data Source="))
                {
                    tt[j] = @"Data Source=" + dataSource;
                }
            }
            return String.Join(';', tt);
        }

        /// <summary>
        /// Returns the value of the last segment that begins with "Data Source=", with double
        /// quotes removed: "Data Source=\"C:\x.mdf\";Integrated Security=True" gives C:\x.mdf.
        /// Returns "" when no segment matches, which includes a key with a leading space or
        /// different casing.
        /// </summary>
        private static string DataConnectionDlgH(object str)
        {
            string[] tt = str.ToString().Split(';');
            string dbpath = "";

            for (int j = 0; j < tt.Length; j++)
            {
                if (tt[j].StartsWith(@"Data Source="))
                {
                    dbpath = tt[j].Replace("Data Source=", "").Replace("\"", "");
                }
            }

            return dbpath;
        }

        /// <summary>
        /// Saves the working dictionary to the settings and clears haveChange before setting
        /// DialogResult. Setting DialogResult closes the window, and with haveChange cleared the
        /// Closing handler does not ask again.
        /// </summary>
        private void bntCloseDbc_Click(object sender, RoutedEventArgs e)
        {
            ProjectSettingsHandler.DataBaseConnections = connections;
            haveChange = false;
            DialogResult = true;
        }

        /// <summary>
        /// Setting DialogResult closes the window; any pending changes are then handled by the
        /// Closing handler.
        /// </summary>
        private void bntCancelDbc_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Runs on every close path. With unsaved changes it asks whether to save: No sets the
        /// result to false and discards the changes, while Yes saves them and sets the result to
        /// true. With no changes, the window closes with whatever result was already set.
        /// </summary>
        private void DataBaseConnectionsDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!haveChange)
                return;
            if (Mock.notification.Show(this, StringTable.SaveChanges_Dlg, StringTable.Notification, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                DialogResult = false;
                return;
            }
            ProjectSettingsHandler.DataBaseConnections = connections;
            DialogResult = true;
        }

        /// <summary>
        /// Follows the usual dispose pattern. Dispose(bool) only sets the disposed flag and
        /// releases nothing.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;
        }
    }
}
