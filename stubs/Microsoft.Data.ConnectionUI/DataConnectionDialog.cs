// Stand-in for Microsoft.Data.ConnectionUI: the data connection dialog (a data source, a provider and the connection
// string; their names are those the project files store). The dialog here is a plain form: the user picks one of the
// data sources the caller added and one of that source's providers (the caller's selection shown first) and types
// the connection string; on OK the picked source and provider are the dialog's selection.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Data.ConnectionUI
{
    /// <summary>A .NET data provider, known by name.</summary>
    public class DataProvider
    {
        private DataProvider(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public static readonly DataProvider SqlDataProvider = new DataProvider("System.Data.SqlClient");
        public static readonly DataProvider OleDBDataProvider = new DataProvider("System.Data.OleDb");
        public static readonly DataProvider OdbcDataProvider = new DataProvider("System.Data.Odbc");
        /// <summary>
        /// The Oracle provider here is named Oracle.ManagedDataAccess.Client, while the library's
        /// OracleDataProvider is named System.Data.OracleClient.
        /// </summary>
        public static readonly DataProvider OracleDataProvider = new DataProvider("Oracle.ManagedDataAccess.Client");
        public static readonly DataProvider PostgresSQLDataProvider = new DataProvider("PostgresSQL");
        public static readonly DataProvider MySQLDataProvider = new DataProvider("MySQL");
        public static readonly DataProvider SQLiteDataProvider = new DataProvider("System.Data.SQLite");
    }

    /// <summary>A kind of database, known by name, with the providers that reach it (its own first).</summary>
    public class DataSource
    {
        private DataSource(string name, params DataProvider[] providers)
        {
            Name = name;
            Providers = providers;
        }

        public string Name { get; private set; }

        public IList<DataProvider> Providers { get; private set; }

        public static readonly DataSource SqlDataSource = new DataSource("MicrosoftSqlServer", DataProvider.SqlDataProvider, DataProvider.OleDBDataProvider, DataProvider.OdbcDataProvider);
        public static readonly DataSource SqlFileDataSource = new DataSource("MicrosoftSqlServerFile", DataProvider.SqlDataProvider);
        public static readonly DataSource OracleDataSource = new DataSource("Oracle", DataProvider.OracleDataProvider, DataProvider.OleDBDataProvider, DataProvider.OdbcDataProvider);
        public static readonly DataSource AccessDataSource = new DataSource("MicrosoftAccess", DataProvider.OleDBDataProvider, DataProvider.OdbcDataProvider);
        public static readonly DataSource OdbcDataSource = new DataSource("OdbcDsn", DataProvider.OdbcDataProvider);
        public static readonly DataSource PostgresDataSourceSQL = new DataSource("PostgresSQL", DataProvider.PostgresSQLDataProvider);
        public static readonly DataSource MySQLDataSource = new DataSource("MySQL", DataProvider.MySQLDataProvider);
        public static readonly DataSource SQLiteDataSource = new DataSource("SQLite", DataProvider.SQLiteDataProvider);

        public static DataSource CreateUnspecified()
        {
            return new DataSource("", DataProvider.SqlDataProvider, DataProvider.OleDBDataProvider, DataProvider.OdbcDataProvider,
                DataProvider.OracleDataProvider, DataProvider.PostgresSQLDataProvider, DataProvider.MySQLDataProvider, DataProvider.SQLiteDataProvider);
        }
    }

    public class DataConnectionDialog : Form
    {
        private readonly TextBox text = new TextBox { Dock = DockStyle.Top, Width = 400 };
        private readonly ComboBox sources = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly ComboBox providers = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };

        public DataConnectionDialog()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            sources.SelectedIndexChanged += (sender, e) =>
            {
                providers.Items.Clear();
                providers.Items.AddRange(((DataSource)sources.SelectedItem).Providers.ToArray<object>());
                providers.SelectedIndex = 0;
            };
            // Docked at the top in reverse order: source, provider, connection string.
            Controls.AddRange(new Control[] { text, providers, sources, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            AutoSize = true;
        }

        public List<DataSource> DataSources { get; } = new List<DataSource>();
        public DataSource SelectedDataSource { get; set; }
        public DataProvider SelectedDataProvider { get; set; }

        public string ConnectionString
        {
            get { return text.Text; }
            set { text.Text = value; }
        }

        public static DialogResult Show(DataConnectionDialog dialog)
        {
            DataProvider provider = dialog.SelectedDataProvider;
            dialog.sources.Items.AddRange(dialog.DataSources.ToArray<object>());
            if (dialog.SelectedDataSource != null && !dialog.DataSources.Contains(dialog.SelectedDataSource))
                dialog.sources.Items.Add(dialog.SelectedDataSource);
            dialog.sources.SelectedItem = dialog.SelectedDataSource ?? dialog.DataSources.FirstOrDefault();
            if (provider != null && dialog.providers.Items.Contains(provider))
                dialog.providers.SelectedItem = provider;
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                dialog.SelectedDataSource = (DataSource)dialog.sources.SelectedItem;
                dialog.SelectedDataProvider = (DataProvider)dialog.providers.SelectedItem;
            }
            return result;
        }
    }

    /// <summary>The data sources a dialog offers, kept in a folder (the project's folder for the callers).</summary>
    public class DataConnectionConfiguration
    {
        public DataConnectionConfiguration(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public void LoadConfiguration(DataConnectionDialog dialog)
        {
            dialog.DataSources.AddRange(new[] { DataSource.SqlDataSource, DataSource.SqlFileDataSource,
                DataSource.OracleDataSource, DataSource.AccessDataSource, DataSource.OdbcDataSource,
                DataSource.PostgresDataSourceSQL, DataSource.MySQLDataSource, DataSource.SQLiteDataSource });
        }
    }
}
