// Stand-in for Microsoft.Data.ConnectionUI: the data connection dialog (a data source, a provider and the connection
// string; their names are those the project files store). The dialog here is a plain form where the connection
// string is typed; the data source and provider are the ones the caller selected before showing it.
using System.Collections.Generic;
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
        public static readonly DataProvider OracleDataProvider = new DataProvider("Oracle.ManagedDataAccess.Client");
        public static readonly DataProvider PostgresSQLDataProvider = new DataProvider("PostgresSQL");
        public static readonly DataProvider MySQLDataProvider = new DataProvider("MySQL");
        public static readonly DataProvider SQLiteDataProvider = new DataProvider("System.Data.SQLite");
    }

    /// <summary>A kind of database, known by name.</summary>
    public class DataSource
    {
        private DataSource(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public static readonly DataSource SqlDataSource = new DataSource("MicrosoftSqlServer");
        public static readonly DataSource SqlFileDataSource = new DataSource("MicrosoftSqlServerFile");
        public static readonly DataSource OracleDataSource = new DataSource("Oracle");
        public static readonly DataSource AccessDataSource = new DataSource("MicrosoftAccess");
        public static readonly DataSource OdbcDataSource = new DataSource("OdbcDsn");
        public static readonly DataSource PostgresDataSourceSQL = new DataSource("PostgresSQL");
        public static readonly DataSource MySQLDataSource = new DataSource("MySQL");
        public static readonly DataSource SQLiteDataSource = new DataSource("SQLite");

        public static DataSource CreateUnspecified()
        {
            return new DataSource("");
        }
    }

    public class DataConnectionDialog : Form
    {
        private readonly TextBox text = new TextBox { Dock = DockStyle.Top, Width = 400 };

        public DataConnectionDialog()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { text, ok, cancel });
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
            return dialog.ShowDialog();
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
