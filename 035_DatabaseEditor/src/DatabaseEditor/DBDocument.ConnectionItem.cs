/*
 * Loads a database document's connection settings from the project connection entry named by
 * ConnectionItem. UpdateConnectionItem looks that entry up in
 * ProjectSettingsHandler.DataBaseConnections, copies the connection string, maps the stored
 * provider and source names onto DBProvider and DBSource values, and works out a database file
 * path only for Access sources. It returns false when the entry is missing, too short or names an
 * unrecognised source, and with cleanValues set and no ConnectionItem it also resets the item,
 * source and provider.
 */
using System;
using System.Data.Common;
using System.Windows;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;

namespace DatabaseEditor
{
    public partial class DBDocument : AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Update the connection values, based on the ConnectionItem value
        /// </summary>
        public bool UpdateConnectionItem(bool cleanValues = false)
        {
            //return true if all connection values were found
            var tmpLocalresult = true;
            // The entry must exist and hold at least seven strings: connection string, provider,
            // source kind, relative-path flag and project-relative database path, then others that
            // this method does not read. A shorter entry clears the values below.
            if (!string.IsNullOrEmpty(ConnectionItem)
                && ProjectSettingsHandler.DataBaseConnections.TryGetValue(ConnectionItem, out var tmpStingList)
                && tmpStingList.Count >= 7)
            {
                // Index 0 is kept verbatim; the non-relative Access branch below reads the file
                // path back out of it.
                ConnectionString = tmpStingList[0];

                // Short names and full namespace names map to the same provider. Any unrecognised
                // name falls back to OleDB and does not make the result false.
                switch (tmpStingList[1])
                {
                    case "SqlClient":
                        SelectedProvider = DBProvider.SqlClient;
                        break;
                    case "OleDb":
                        SelectedProvider = DBProvider.OleDB;
                        break;
                    case "System.Data.OleDb":
                        SelectedProvider = DBProvider.OleDB;
                        break;
                    case "Odbc":
                        SelectedProvider = DBProvider.Odbc;
                        break;
                    case "System.Data.Odbc":
                        SelectedProvider = DBProvider.Odbc;
                        break;
                    case "OracleClient":
                        SelectedProvider = DBProvider.OracleClient;
                        break;
                    case "System.Data.SqlClient":
                        SelectedProvider = DBProvider.SqlClient;
                        break;
                    case "Oracle.ManagedDataAccess.Client":
                        SelectedProvider = DBProvider.OracleClient;
                        break;
                    case "PostgresSQL":
                        SelectedProvider = DBProvider.PostgresSQL;
                        break;
                    case "MySQL":
                        SelectedProvider = DBProvider.MySQL;
                        break;
                    case "SQLite":
                    case "System.Data.SQLite":
                        SelectedProvider = DBProvider.SQLite;
                        break;
                    default:
                        SelectedProvider = DBProvider.OleDB;
                        break;
                }

                // An unrecognised source name yields Unspecified, which makes the method return
                // false further down, although the connection string and provider stay set.
                switch (tmpStingList[2])
                {
                    case "MicrosoftSqlServer":
                        SelectedSource = DBSource.SqlServer;
                        break;
                    case "MicrosoftSqlServerFile":
                        SelectedSource = DBSource.SqlServerFile;
                        break;
                    case "SqlServer":
                        SelectedSource = DBSource.SqlServer;
                        break;
                    case "SqlServerFile":
                        SelectedSource = DBSource.SqlServerFile;
                        break;
                    case "Oracle":
                        SelectedSource = DBSource.Oracle;
                        break;
                    case "MicrosoftAccess":
                        SelectedSource = DBSource.Access;
                        break;
                    case "Access":
                        SelectedSource = DBSource.Access;
                        break;
                    case "Odbc":
                        SelectedSource = DBSource.Odbc;
                        break;
                    case "OdbcDsn":
                        SelectedSource = DBSource.Odbc;
                        break;
                    case "PostgresSQL":
                        SelectedSource = DBSource.PostgresSQL;
                        break;
                    case "MySQL":
                        SelectedSource = DBSource.MySQL;
                        break;
                    case "SQLite":
                    case "SQLite Database":
                        SelectedSource = DBSource.SQLite;
                        break;
                    default:
                        SelectedSource = DBSource.Unspecified;
                        break;
                }

                // These two raw names are the only ones that map to DBSource.Access, so only
                // Access sources reach the file-path handling.
                if ("MicrosoftAccess" == tmpStingList[2] || "Access" == tmpStingList[2])
                {
                    // bool.Parse accepts "True" or "False" in any letter case. Any other text
                    // throws a FormatException, which this method does not catch.
                    var tmpIsRelative = bool.Parse(tmpStingList[3]);
                    IsRelativePath = tmpIsRelative;

                    if (tmpIsRelative)
                    {
                        var tmpProjectFileDbPath = tmpStingList[4];
                        // The stored path from index 4 is resolved together with
                        // Paths.DatabasePath instead of being read from the connection string.
                        DBFilePath = Paths.GetPathRelativeFromProjectPath(tmpProjectFileDbPath, true, Paths.DatabasePath);
                    }
                    else
                    {
                        // The path comes from the first segment starting with "Data Source=", with
                        // every quote removed. For example, Provider=X;Data Source="C:\db.mdb"
                        // gives C:\db.mdb. A segment with a leading space or different letter case
                        // does not match, and DBFilePath then keeps its previous value.
                        var tmpstringRange = ConnectionString.Split(';');

                        for (var i = 0; i < tmpstringRange.Length; i++)
                        {
                            if (tmpstringRange[i].StartsWith("Data Source="))
                            {
                                var tmpAbsoluteFile = tmpstringRange[i].Replace("Data Source=", "").Replace("\"", "");
                                DBFilePath = tmpAbsoluteFile;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Sources other than Access have no file path, so any earlier path is cleared.
                    DBFilePath = "";
                }

                if (SelectedSource == DBSource.Unspecified)
                {
                    tmpLocalresult = false;
                }
            }
            else
            {
                // A missing or short entry clears the connection string, file path and source, but
                // leaves SelectedProvider as it was.
                ConnectionString = "";
                DBFilePath = "";
                SelectedSource = DBSource.Unspecified;
                tmpLocalresult = false;

            }

            // This reset only happens when ConnectionItem is null or empty. It turns a null item
            // into an empty string and returns the provider to its OleDB default.
            if (string.IsNullOrEmpty(ConnectionItem) && cleanValues)
            {
                ConnectionItem = "";
                SelectedSource = DBSource.Unspecified;
                SelectedProvider = DBProvider.OleDB;
                tmpLocalresult = false;
            }

            return tmpLocalresult;
        }
    }
}
