/*
 * Builds and runs the DDL and row statements that create tables and write goal and history rows,
 * adapting SQL text to the connected backend. Backends are told apart by the _dbProvider string,
 * the dataSource string and the IsOracle, IsSqlLite, IsOdbcMySql and IsMicrosoftAccess checks,
 * which pick column types, identity syntax and bracket quoting. Each method takes a lock on
 * dbConnection.ConnectionString before creating commands, so callers sharing that string instance
 * are serialized. The Oracle identity path spans three statements: a sequence is created before
 * the table, a trigger after it, and the sequence is dropped again if the table fails. UpdateGoals
 * opens the database itself, while InsertGoals and the richer CreateTable only require that
 * dbConnection is not null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using MySqlConnector;
using Npgsql;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Rewrites a foreign key clause for Microsoft Access by bracketing the goalId and
        /// historyId columns, passing the referenced table name through EncodeTableName, and
        /// bracketing (id). For example, ", FOREIGN KEY (goalId) REFERENCES goals (id)" becomes ",
        /// FOREIGN KEY ([goalId]) REFERENCES " + EncodeTableName("goals") + "([id])". The final
        /// "(id)" replacement applies to every occurrence in the string, not only to the one after
        /// REFERENCES.
        /// </summary>
        private static string FixMicrosoftAccessForeignKeyBrackets(string fk)
        {
            // Null or empty input is returned unchanged, so callers may pass no clause at all.
            if (string.IsNullOrEmpty(fk))
                return fk;
            // Column references in FOREIGN KEY must be enclosed in the same [brackets] as the column definition.
            string result = fk
                .Replace("FOREIGN KEY (goalId)", "FOREIGN KEY ([goalId])", StringComparison.OrdinalIgnoreCase)
                .Replace("FOREIGN KEY (historyId)", "FOREIGN KEY ([historyId])", StringComparison.OrdinalIgnoreCase);
            // Without a REFERENCES keyword only the two column renames are applied, and (id) stays
            // unbracketed.
            int refPos = result.IndexOf("REFERENCES ", StringComparison.OrdinalIgnoreCase);
            if (refPos < 0)
                return result;
            int tableStart = refPos + "REFERENCES ".Length;
            // The search starts after the keyword, and IndexOf returns -1 when no parenthesis
            // follows, which is below tableStart and returns the partly fixed text.
            int parenPos = result.IndexOf('(', tableStart);
            if (parenPos < tableStart)
                return result;
            // The name is the trimmed text between "REFERENCES " and the first '(' after it, so
            // "REFERENCES goals (id)" yields "goals".
            string tableName = result.Substring(tableStart, parenPos - tableStart).Trim();
            // An empty name or one already starting with '[' is left as is, which avoids encoding
            // it a second time; only the id reference is bracketed.
            if (tableName.Length == 0 || tableName[0] == '[')
                return result.Replace("(id)", "([id])", StringComparison.OrdinalIgnoreCase);
            // The prefix keeps everything through "REFERENCES ", and the suffix starts at the '('
            // itself. Any spaces between the name and the parenthesis are therefore dropped when
            // the pieces are joined.
            string prefix = result.Substring(0, tableStart);
            string suffix = result.Substring(parenPos);
            result = prefix + EncodeTableName(tableName) + suffix;
            return result.Replace("(id)", "([id])", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Null yields an empty string. For Access the name is wrapped in brackets without doubling
        /// any ']' inside it. For Oracle a name equal to COMMENT in any letter case is replaced by
        /// "commentary"; all other names pass through unchanged.
        /// </summary>
        private string EncodeColumnName(string columnName)
        {
            if (columnName == null)
                return "";
            if (dataSource == "MicrosoftAccess")
            {
                return "[" + columnName + "]";
            }
            if (IsOracle)
            {
                if (columnName.ToUpper() == "COMMENT")
                    return "commentary";
            }
            return columnName;
        }
        /// <summary>
        /// Maps a generic type name to a backend type for the simple CreateTable overload. Matching
        /// is exact and case-sensitive. Any type or backend without a listed rule falls through to
        /// the final return, so the input is used verbatim; for example, "VARCHAR" on a PostgreSQL
        /// provider stays "VARCHAR".
        /// </summary>
        private string MapColumnType(string type)
        {
            if (type == "VARCHAR")
            {
                // IsOracle is tested before any provider name, so a connection for which it is
                // true gets VARCHAR2(1000) whatever its _dbProvider string is.
                if (IsOracle)
                    return "VARCHAR2(1000)";
                else if (_dbProvider == "System.Data.SqlClient")
                    return "VARCHAR(MAX)";
                else if (_dbProvider == "Oracle.ManagedDataAccess.Client")
                    return "VARCHAR(1000)";
                else if (_dbProvider == "System.Data.Odbc")
                    return "TEXT";
                else if (_dbProvider == "MySQL")
                    return "TEXT";
                else if (IsSqlLite())
                    return "TEXT";
            }
            else if (type == "DECIMAL")
            {
                if (_dbProvider == "System.Data.Odbc")
                    return "DECIMAL(20,0)";
                else if (_dbProvider == "MySQL")
                    return "DECIMAL(20,0)";
            }
            else if (type == "INTEGER")
            {
                if (IsSqlLite())
                    return "INTEGER";
            }
            else if (type == "Boolean")
            {
                if (IsSqlLite())
                    return "INTEGER";
            }
            return type;
        }
        /// <summary>
        /// Creates a table whose first column is always id INTEGER PRIMARY KEY, followed by the
        /// given columns in list order, with names inserted unquoted. It returns true on success
        /// and false when the database is not open or any step throws.
        /// </summary>
        public bool CreateTable(string tableName, List<DataBaseItems> item)
        {
            if (false == DBIsOpen())
                return false;
            try
            {
                // Locking the connection string keeps other threads that lock the same instance
                // from issuing commands on this connection at the same time.
                lock (dbConnection.ConnectionString)
                {
                    IDbCommand cmd = dbConnection.CreateCommand();
                    // Each field becomes "name type", so on SQLite a field title/VARCHAR gives
                    // "title TEXT", and fields are joined with ", ".
                    string options = String.Join(", ", item.Select(field => $"{field.ColumnName} {MapColumnType(field.ColumnType)}"));
                    // An empty item list produces a table with only the id column; a null list
                    // throws inside the try and yields false.
                    string commandText = string.IsNullOrEmpty(options)
                    ? "CREATE TABLE " + tableName + " (id INTEGER PRIMARY KEY)"
                    : $"CREATE TABLE {tableName} (id INTEGER PRIMARY KEY, {options})";
                    cmd.CommandText = commandText;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    // The database is closed after a successful create, so the caller must reopen
                    // it before issuing further commands.
                    CloseDatabase();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to both logging helpers before falling through to return
                // false.
                LogSourceException(ex);
                LogException(ex);
            }
            return false;
        }

        /// <summary>
        /// Creates a table with a caller-described primary key, typed columns and an optional
        /// foreign key clause, and returns the last ExecuteNonQuery result. It returns -1 when
        /// dbConnection is null or the first statement throws, since every exception is logged and
        /// swallowed.
        /// </summary>
        public int CreateTable(string tableName, DataBaseItems pk, string fk, List<DataBaseItems> items0)
        {
            int ret = -1;
            try
            {
                if (null != dbConnection)
                {
                    lock (dbConnection.ConnectionString)
                    {
                        IDbCommand dbCommand = null;
                        string identity = "";
                        string sequenceCreationSql = "";
                        // pkType starts as the declared type and may be replaced below, for
                        // example by COUNTER on Access or by a sized VARCHAR.
                        string pkType = pk.ColumnType;
                        if (pk.IsIdentity)
                        {
                            if (_dbProvider == "PostgresSQL")
                            {
                                identity = "GENERATED ALWAYS AS IDENTITY";
                            }
                            else if (_dbProvider == "Oracle.ManagedDataAccess.Client")
                            {
                                identity = "";
                                // For Oracle the sequence is created at once, while the trigger
                                // text is only prepared here, because the trigger refers to the
                                // table and can be created only after the table exists.
                                string sequenceSql = string.Format("CREATE SEQUENCE {0}_seq START WITH 1 INCREMENT BY 1 NOCACHE", tableName);
                                dbCommand = dbConnection.CreateCommand();
                                dbCommand.CommandText = sequenceSql;
                                ret = dbCommand.ExecuteNonQuery();
                                dbCommand.Dispose();
                                sequenceCreationSql = string.Format(@"CREATE OR REPLACE TRIGGER {0}_trigger
                                BEFORE INSERT ON {0}
                                FOR EACH ROW
                            BEGIN
                                IF :NEW.id IS NULL THEN
                                    SELECT {0}_seq.NEXTVAL
                                    INTO :NEW.id
                                    FROM dual;
                                END IF;
                            END;", tableName);
                            }
                            else if (_dbProvider == "MySQL" || IsOdbcMySql())
                            {
                                // The MySQL check comes before the generic ODBC branch, so an ODBC
                                // connection to MySQL gets AUTO_INCREMENT rather than
                                // AUTOINCREMENT.
                                identity = "AUTO_INCREMENT";
                            }
                            else if (_dbProvider == "System.Data.Odbc")
                            {
                                identity = "AUTOINCREMENT";
                            }
                            else if (IsSqlLite())
                            {
                                identity = "AUTOINCREMENT";
                            }
                            else if (IsMicrosoftAccess) {
                                identity = "";
                                // Access expresses an auto-numbered key through the COUNTER type
                                // itself, so no identity suffix is added.
                                pkType = "COUNTER";
                            }
                            else
                            {
                                // Any backend not matched above gets the IDENTITY(1,1) clause,
                                // which starts at 1 and steps by 1.
                                identity = "IDENTITY(1,1)";
                            }
                        }
                        else
                        {
                            // Without identity, a VARCHAR key gets a bounded length, because
                            // unsized text types cannot serve as keys on several backends; other
                            // key types are kept as given.
                            if (_dbProvider == "System.Data.SqlClient" ||
                                _dbProvider == "System.Data.Odbc" ||
                                _dbProvider == "MySQL")
                            {
                                if (pkType == "VARCHAR")
                                {
                                    pkType = "VARCHAR(255)";
                                }
                            }
                            else if (_dbProvider == "Oracle.ManagedDataAccess.Client")
                            {
                                if (pkType == "VARCHAR")
                                {
                                    pkType = "VARCHAR2(255)";
                                }
                            }
                            else if (IsSqlLite())
                            {
                                if (pkType == "VARCHAR")
                                {
                                    pkType = "TEXT";
                                }
                            }
                            else if (IsMicrosoftAccess && string.Equals(pkType, "VARCHAR", StringComparison.OrdinalIgnoreCase))
                            {
                                pkType = "TEXT";
                            }
                        }
                        // For Access, names are bracketed and any ']' inside is doubled, so a]b
                        // becomes [a]]b].
                        string pkColumnForSql = IsMicrosoftAccess ? "[" + pk.ColumnName.Replace("]", "]]") + "]" : pk.ColumnName;
                        string tableForSql = IsMicrosoftAccess ? "[" + tableName.Replace("]", "]]") + "]" : tableName;
                        dbCommand = dbConnection.CreateCommand();
                        // The opening parenthesis is left unclosed; columns are appended with a
                        // leading comma and the fk text is appended raw. The fk argument must
                        // therefore start with its own separator, as in ", FOREIGN KEY (...)
                        // REFERENCES ...".
                        string command_text = string.Format("CREATE TABLE {0} ({1} {2} PRIMARY KEY {3}", tableForSql, pkColumnForSql, pkType, identity);
                        foreach (DataBaseItems item in items0)
                        {
                            string columnName = item.ColumnName;
                            // A column named ts gets its ColumnValue replaced by the parsed long
                            // when the value parses. This changes the caller's item but not the
                            // generated SQL.
                            if (columnName == "ts" && long.TryParse(item.ColumnValue?.ToString(), out long ts_res))
                            {
                                item.ColumnValue = ts_res;
                            }
                            if (dataSource == "MicrosoftAccess")
                            {
                                columnName = "[" + columnName.Replace("]", "]]") + "]";
                            }
                            // Column types are mapped separately from the key type. Types with no
                            // rule for the current backend are written exactly as given.
                            string item_type = item.ColumnType;
                            if (item.ColumnType == "DECIMAL")
                            {
                                if (_dbProvider == "System.Data.Odbc" || _dbProvider == "MySQL")
                                {
                                    item_type = "DECIMAL(20,0)";
                                }
                                else if (IsMicrosoftAccess)
                                {
                                    item_type = "DECIMAL(20,0)";
                                }
                            }
                            else if (item.ColumnType == "VARCHAR")
                            {
                                // SQL Server, MySQL and ODBC-to-MySQL use VARCHAR(255), while
                                // other ODBC connections get VARCHAR(1000); the IsOdbcMySql test
                                // must stay ahead of the generic ODBC branch.
                                if (_dbProvider == "System.Data.SqlClient" || _dbProvider == "MySQL" || IsOdbcMySql())
                                {
                                    item_type = "VARCHAR(255)";
                                }
                                else if (_dbProvider == "System.Data.Odbc")
                                {
                                    item_type = "VARCHAR(1000)";
                                }
                                else if (_dbProvider == "Oracle.ManagedDataAccess.Client")
                                {
                                    item_type = "VARCHAR2(1000)";
                                }
                                else if (IsSqlLite())
                                {
                                    item_type = "TEXT";
                                }
                                else if (IsMicrosoftAccess)
                                {
                                    item_type = "TEXT";
                                }
                            }
                            else if (string.Equals(item.ColumnType, "Integer", StringComparison.OrdinalIgnoreCase) && IsMicrosoftAccess)
                            {
                                item_type = "LONG";
                            }
                            else if (item.ColumnType == "Boolean")
                            {
                                if (_dbProvider == "System.Data.SqlClient")
                                {
                                    item_type = "BIT";
                                }
                                else if (_dbProvider == "Oracle.ManagedDataAccess.Client")
                                {
                                    item_type = "NUMBER(1)";
                                }
                                else if (IsSqlLite())
                                {
                                    item_type = "INTEGER";
                                }
                                else if (IsMicrosoftAccess)
                                {
                                    item_type = "YESNO";
                                }
                            }
                            command_text += ", " + columnName + " " + item_type + (item.IsNotNull ? " NOT NULL" : "");
                        }
                        string fkForSql = fk;
                        if (IsMicrosoftAccess && !string.IsNullOrEmpty(fkForSql))
                        {
                            fkForSql = FixMicrosoftAccessForeignKeyBrackets(fkForSql);
                        }
                        // The closing parenthesis is added only after the optional foreign key
                        // text, so the clause ends up inside the column list.
                        command_text += fkForSql + ")";
                        dbCommand.CommandText = command_text;
                        try
                        {
                            ret = dbCommand.ExecuteNonQuery();
                        }
                        catch
                        {
                            // The sequence was made for this table, so it is dropped again when
                            // the table cannot be created.
                            if (!string.IsNullOrEmpty(sequenceCreationSql))
                            {
                                // A failed drop is logged on its own, so the table creation error
                                // is still the one rethrown.
                                try
                                {
                                    IDbCommand dropSequence = dbConnection.CreateCommand();
                                    dropSequence.CommandText = string.Format("DROP SEQUENCE {0}_seq", tableName);
                                    dropSequence.ExecuteNonQuery();
                                    dropSequence.Dispose();
                                }
                                catch (Exception dropEx)
                                {
                                    LogException(dropEx);
                                }
                            }
                            // The rethrow keeps the original stack trace and reaches the outer
                            // catch, which logs it; ret then still holds the result of the
                            // sequence statement.
                            throw;
                        }
                        dbCommand.Dispose();
                        // The trigger runs only after the table exists and, on each insert that
                        // leaves id null, fills it from the table's sequence.
                        if (!string.IsNullOrEmpty(sequenceCreationSql))
                        {
                            dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = sequenceCreationSql;
                            ret = dbCommand.ExecuteNonQuery();
                            dbCommand.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return ret;
        }
        /// <summary>
        /// Sets name on the row whose id matches and returns the affected row count, or -1 on any
        /// failure. The database is opened again on every call from the stored resolved connection
        /// string and provider.
        /// </summary>
        public int UpdateGoals(string tableGoals, string id, string name)
        {
            int ret = -1;
            try
            {
                OpenDatabase(_connStrRelPathsResolved, _dbProvider);
                if (DBIsOpen() && null != dbConnection)
                {
                    lock (dbConnection.ConnectionString)
                    {
                        IDbCommand dbCommand = dbConnection.CreateCommand();
                        string command_text;
                        if (IsMicrosoftAccess)
                        {
                            // Access uses positional ? markers, so the parameters must be added in
                            // placeholder order: name first for SET, then id for WHERE, as the
                            // code below does.
                            command_text = string.Format("UPDATE {0} SET [name] = ? WHERE [id] = ?", EncodeTableName(tableGoals));
                        }
                        else
                        {
                            // Other backends use named placeholders from ParameterStr, and the
                            // table name is inserted without quoting.
                            command_text = string.Format("UPDATE {0} SET Name = {1} WHERE Id = {2}", tableGoals, ParameterStr("name"), ParameterStr("id"));
                        }
                        IDbDataParameter parameterName = dbCommand.CreateParameter();
                        parameterName.DbType = DbType.String;
                        // Each parameter name is DataParameterWord() followed by the same word
                        // passed to ParameterStr above.
                        parameterName.ParameterName = DataParameterWord() + "name";
                        parameterName.Value = name;
                        dbCommand.Parameters.Add(parameterName);
                        IDbDataParameter parameterId = dbCommand.CreateParameter();
                        // The id is bound as a string even though it is compared against the key
                        // column.
                        parameterId.DbType = DbType.String;
                        parameterId.ParameterName = DataParameterWord() + "id";
                        parameterId.Value = id;
                        dbCommand.Parameters.Add(parameterId);
                        dbCommand.CommandText = command_text;
                        ret = dbCommand.ExecuteNonQuery();
                        dbCommand.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return ret;
        }
        /// <summary>
        /// Used for insertion Goals, History records to db.
        /// </summary>
        public int InsertGoals(string table, string id, string name)
        {
            // Unlike UpdateGoals, this method does not open the database, so a connection must
            // already be open; it returns the affected row count, or -1 when dbConnection is null
            // or the insert throws.
            int ret = -1;
            try
            {
                if (null != dbConnection)
                {
                    lock (dbConnection.ConnectionString)
                    {
                        IDbCommand dbCommand = dbConnection.CreateCommand();
                        string command_text;
                        if (IsMicrosoftAccess)
                        {
                            // The Access column order, id then name, matches the order in which
                            // the parameters are added below, as positional ? markers require.
                            command_text = string.Format("INSERT INTO {0} ([id], [name]) VALUES (?, ?)", EncodeTableName(table));
                        }
                        else
                        {
                            command_text = string.Format("INSERT INTO {0} (id, name) VALUES ({1}, {2})", table, ParameterStr("id"), ParameterStr("name"));
                        }
                        IDbDataParameter parameterId = dbCommand.CreateParameter();
                        parameterId.DbType = DbType.String;
                        parameterId.ParameterName = DataParameterWord() + "id";
                        parameterId.Value = id;
                        dbCommand.Parameters.Add(parameterId);
                        IDbDataParameter parameterName = dbCommand.CreateParameter();
                        parameterName.DbType = DbType.String;
                        parameterName.ParameterName = DataParameterWord() + "name";
                        parameterName.Value = name;
                        dbCommand.Parameters.Add(parameterName);
                        dbCommand.CommandText = command_text;
                        ret = dbCommand.ExecuteNonQuery();
                        dbCommand.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return ret;
        }
    }
}
