/*
 * Builds SQL and runs it through the shared connection object JL7J4KF9cK to create tables and to
 * insert or update rows of id/name pairs. Table creation comes in two forms. One puts an id
 * INTEGER PRIMARY KEY ahead of ready-made column definitions. The other adapts the primary key and
 * the column types to the SQL dialect it picks by comparing dhwJXrf4VZ with provider names. Every
 * method locks on JL7J4KF9cK.ConnectionString before it creates commands, so the methods run one
 * at a time on that object. Exceptions are caught and passed to HandleDatabaseException or
 * RuntimeLogger instead of reaching the caller.
 */
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Creates tableName with a leading id INTEGER PRIMARY KEY column, followed by one
        /// definition per item: name, type, an optional IDENTITY(1,1) and an optional NOT NULL.
        /// Returns true once the statement runs, and false when not connected or when anything
        /// throws. For example, one item name/VARCHAR(50)/not-null gives CREATE TABLE t (id INTEGER
        /// PRIMARY KEY, name VARCHAR(50)  NOT NULL), with two spaces where the empty identity
        /// clause sits.
        /// </summary>
        public bool CreateTable(string tableName, List<DataBaseItems> item)
        {
            if (!IsConnected())
                return false;

            try
            {
                lock (JL7J4KF9cK.ConnectionString)
                {
                    IDbCommand cmd_drop = JL7J4KF9cK.CreateCommand();
                    // An empty list leaves columns empty, and the next step then creates a table
                    // with only the id column. A null list makes Select throw inside the try, so
                    // the method returns false.
                    string columns = string.Join(", ", item.Select(i => $"{i.ColumnName} {i.ColumnType} {(i.IsIdentity ? "IDENTITY(1,1)" : "")} {(i.IsNotNull ? "NOT NULL" : "")}"));
                    string createTableQuery  = string.IsNullOrEmpty(columns)?"CREATE TABLE " + tableName + " (id INTEGER PRIMARY KEY)":$"CREATE TABLE {tableName} (id INTEGER PRIMARY KEY, {columns})";
                    cmd_drop.CommandText = createTableQuery;
                    cmd_drop.ExecuteNonQuery();
                    cmd_drop.Dispose();
                    return true;
                }
            }
            catch (Exception ex)
            {
                HandleDatabaseException(ex);
            }

            return false;
        }
        /// <summary>
        /// Creates a table whose key, column types and identity handling suit the provider named by
        /// dhwJXrf4VZ, and logs errors instead of throwing them. Returns the ExecuteNonQuery result
        /// of the last statement run, or -1 if JL7J4KF9cK is null or the first statement fails. fk
        /// is appended unchanged just before the closing parenthesis, so it must be empty or begin
        /// with its own separator, such as a comma.
        /// </summary>
        public int CreateTable(string tableName, DataBaseItems pk, string fk, List<DataBaseItems> items)
        {
            int rta = -1;
            try
            {
                
                if (JL7J4KF9cK!= null)
                {
                    lock (JL7J4KF9cK.ConnectionString)
                    {
                        IDbCommand comand = null;
                        string pkIdentitiy = "";
                        string trigger = "";



                        var pkType = pk.ColumnType;


                        // Identity keys keep pk.ColumnType exactly as given. The VARCHAR
                        // lengthening in the else branch applies only to keys that are not
                        // identities.
                        if (pk.IsIdentity)
                        {
                            if (this.dhwJXrf4VZ == "PostgresSQL")
                            {
                                pkIdentitiy = "GENERATED ALWAYS AS IDENTITY";
                            }
                            else if (this.dhwJXrf4VZ == "Oracle.ManagedDataAccess.Client")
                            {
                                pkIdentitiy = "";
                                // The sequence is created before the table. If the table
                                // creation then fails, the sequence is dropped again below, so a
                                // retry with the same table name can create it anew.
                                string sequenceQuery = string.Format($@"CREATE SEQUENCE {tableName}_seq START WITH 1 INCREMENT BY 1 NOCACHE");
                                comand = this.JL7J4KF9cK.CreateCommand();
                                comand.CommandText = sequenceQuery;
                                rta = comand.ExecuteNonQuery();
                                comand.Dispose();

                                // The trigger fills id from the sequence only when an insert
                                // leaves it null, so explicit ids are kept. Here it is only stored
                                // as text and runs after the table exists, because Oracle needs
                                // the table before a trigger can be defined on it.
                                trigger = string.Format($@"CREATE OR REPLACE TRIGGER {tableName}_trigger
                                        BEFORE INSERT ON {tableName}
                                        FOR EACH ROW
                                    BEGIN
                                        IF :NEW.id IS NULL THEN
                                            SELECT {tableName}_seq.NEXTVAL
                                            INTO :NEW.id
                                            FROM dual;
                                        END IF;
                                    END;");
                            }
                            else if (this.dhwJXrf4VZ == "MySQL" || this.IsOdbcMySql() )
                            {
                                // This branch is tested before the plain System.Data.Odbc one. A
                                // connection for which IsOdbcMySql() returns true therefore gets
                                // AUTO_INCREMENT, not AUTOINCREMENT.
                                pkIdentitiy = "AUTO_INCREMENT";
                            }
                            else if (this.dhwJXrf4VZ == "System.Data.Odbc" )
                            {
                                pkIdentitiy = "AUTOINCREMENT";
                            }
                            else
                            {
                                // Any other provider, System.Data.SqlClient included, gets
                                // IDENTITY(1,1).
                                pkIdentitiy = "IDENTITY(1,1)";
                            }

                        }
                        else
                        {
                            // A bare VARCHAR key gets a length: VARCHAR(255) for these three
                            // providers, VARCHAR2(255) on Oracle. Any other type, or any provider
                            // not listed, keeps the type as given.
                            if(this.dhwJXrf4VZ == "System.Data.SqlClient" || this.dhwJXrf4VZ == "System.Data.Odbc" || this.dhwJXrf4VZ == "MySQL")
                            {
                                if(pkType == "VARCHAR")
                                {
                                    pkType = "VARCHAR(255)";
                                }
                            }
                            else if(this.dhwJXrf4VZ == "Oracle.ManagedDataAccess.Client")
                            {
                                if (pkType == "VARCHAR")
                                {
                                    pkType = "VARCHAR2(255)";
                                }
                            }
                        }
                        comand = this.JL7J4KF9cK.CreateCommand();
                        
                        // Example: pk Id/VARCHAR (not identity) on System.Data.SqlClient, one item
                        // Name/VARCHAR/not-null and an empty fk. This builds CREATE TABLE T (Id
                        // VARCHAR(255) PRIMARY KEY , Name VARCHAR(255) NOT NULL).
                        string createTableQuery = string.Format($@"CREATE TABLE {tableName} ({pk.ColumnName} {pkType} PRIMARY KEY {pkIdentitiy}");
                        
                        foreach (var item in items)
                        {
                            var cName = item.ColumnName;
                            // A ts value that parses as a whole number is stored back as a long on
                            // the caller's item object, for example "1700" becomes 1700L. The item
                            // is changed in place.
                            if (cName == "ts" && long.TryParse(item.ColumnValue.ToString(), out long longVal))
                            {
                                item.ColumnValue = (object)longVal;
                            }
                            if (this.dataSource == "MicrosoftAccess")
                            {
                                // Square brackets are the Access way to quote a name, so reserved
                                // words or names with spaces still work as columns.
                                cName = "[" + cName + "]";
                            }
                            var cType = item.ColumnType;

                            // DECIMAL becomes DECIMAL(20,0) only for System.Data.Odbc and MySQL.
                            // VARCHAR becomes 255 long for SqlClient and MySQL, 1000 for other
                            // ODBC, and VARCHAR2(1000) on Oracle. Boolean becomes BIT or
                            // NUMBER(1). Any other combination keeps the type text unchanged.
                            if (item.ColumnType == "DECIMAL" )
                            {
                                
                                if (this.dhwJXrf4VZ == "System.Data.Odbc" || this.dhwJXrf4VZ == "MySQL")
                                {
                                    cType = "DECIMAL(20,0)";
                                }
                            }
                            else if (item.ColumnType == "VARCHAR")
                            {

                                if (this.dhwJXrf4VZ == "System.Data.SqlClient" || this.dhwJXrf4VZ == "MySQL" || this.IsOdbcMySql())
                                {
                                    cType = "VARCHAR(255)";
                                }
                                else if (this.dhwJXrf4VZ == "System.Data.Odbc")
                                {
                                    cType = "VARCHAR(1000)";
                                }
                                else if(this.dhwJXrf4VZ == "Oracle.ManagedDataAccess.Client")
                                {
                                    cType = "VARCHAR2(1000)";
                                }

                            }
                            else if(item.ColumnType == "Boolean")
                            {
                                if (this.dhwJXrf4VZ == "System.Data.SqlClient")
                                {
                                    cType = "BIT";
                                } else if (this.dhwJXrf4VZ == "Oracle.ManagedDataAccess.Client")
                                {
                                    cType = "NUMBER(1)";
                                }
                            }
                                // Each column brings its own leading comma, so the list simply
                                // continues after the key definition and has no trailing separator
                                // to trim.
                                createTableQuery += ", " + cName + " " + cType + (item.IsNotNull ? " NOT NULL" : "");
                        }
                        createTableQuery += fk +")";

                        comand.CommandText = createTableQuery;
                        try
                        {
                            rta = comand.ExecuteNonQuery();
                        }
                        catch
                        {
                            // The sequence was made for this table, so it is dropped again when
                            // the table cannot be created.
                            if (!string.IsNullOrEmpty(trigger))
                            {
                                try
                                {
                                    IDbCommand dropSequence = this.JL7J4KF9cK.CreateCommand();
                                    dropSequence.CommandText = $"DROP SEQUENCE {tableName}_seq";
                                    dropSequence.ExecuteNonQuery();
                                    dropSequence.Dispose();
                                }
                                catch (Exception dropEx)
                                {
                                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, dropEx);
                                }
                            }
                            // Rethrowing sends the original table error to the outer catch for
                            // logging once the sequence cleanup has been tried.
                            throw;
                        }
                        comand.Dispose();
                        // A non-empty trigger marks the Oracle identity path, so only there is the
                        // trigger created, after the table. Its result becomes the return value.
                        if(!string.IsNullOrEmpty(trigger))
                        {
                            comand = this.JL7J4KF9cK.CreateCommand();
                            comand.CommandText = trigger;
                            rta = comand.ExecuteNonQuery();
                            comand.Dispose();
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, ex);
            }

            return rta;
        }
        /// <summary>
        /// Sets Name to name on the row of tableGoals whose Id equals id. Returns the affected row
        /// count, or -1 when no connection is available or an exception is logged.
        /// </summary>
        public int UpdateGoals(string tableGoals, string id, string name)
        {
            int rta = -1;

            try
                {
                // SetupConnection runs on every call with the stored AnnJOU2DI1 and dhwJXrf4VZ
                // values. If IsConnected is still false, the thread sleeps one second and checks
                // once more. If it is still unconnected, nothing runs and -1 is returned.
                SetupConnection(AnnJOU2DI1, dhwJXrf4VZ);
                    var connectionString = "";
                if (!IsConnected())
                {
                    Thread.Sleep(1000);
                }

                if (IsConnected() && JL7J4KF9cK != null)
                {
                    // The connection string is read into a local so that Monitor.Exit releases the
                    // same object that Monitor.Enter locked.
                    connectionString = JL7J4KF9cK.ConnectionString;

                    bool lockTaken = false;
                    try
                    {
                        // The ref lockTaken form lets the finally block release the lock only if
                        // it was actually taken.
                        Monitor.Enter(connectionString, ref lockTaken);

                        IDbCommand cmd_drop = JL7J4KF9cK.CreateCommand();
                        // Each placeholder comes from ParameterSetName and each parameter name
                        // from DbPreParameter() plus the same key, so the two helpers must agree
                        // for the value to bind. Parameters are added in the order their
                        // placeholders appear, name then id, which matters for providers such as
                        // ODBC that bind by position.
                        string updateCommand = string.Format($@"UPDATE {tableGoals} SET Name = {ParameterSetName("name")} WHERE Id = {ParameterSetName("id")}");
                        var p = cmd_drop.CreateParameter();
                        // Both values are bound as DbType.String, so id is sent as text whatever
                        // the type of the Id column.
                        p.DbType = DbType.String;
                        p.ParameterName =DbPreParameter() + "name";
                        p.Value = name;
                        cmd_drop.Parameters.Add(p);
                        p = cmd_drop.CreateParameter();
                        p.DbType = DbType.String;
                        p.ParameterName = DbPreParameter() + "id";
                        p.Value = id;
                        cmd_drop.Parameters.Add(p);
                        cmd_drop.CommandText = updateCommand;

                        
                        // A count of 0 means no row had that Id. The call still counts as a
                        // success and is not logged.
                        rta = cmd_drop.ExecuteNonQuery();
                        
                        cmd_drop.Dispose();

                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            // Ensure that the lock is released.
                            Monitor.Exit(connectionString);
                        }
                    }
                }
               
                
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, ex);
            }

            return rta;
        }
        /// <summary>
        /// Inserts one (id, name) row into table and returns the provider's row count, or -1 when
        /// JL7J4KF9cK is null or an exception is logged. Unlike UpdateGoals, it neither calls
        /// SetupConnection nor checks IsConnected, so the connection must already be usable.
        /// </summary>
        public int InsertGoals(string table, string id, string name)
        {
            int rta = -1;
            try
            {
                if (JL7J4KF9cK != null)
                {
                    var connectionString = JL7J4KF9cK.ConnectionString;
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(connectionString, ref lockTaken);

                        IDbCommand cmd_drop = JL7J4KF9cK.CreateCommand();
                        // Placeholders and parameters follow the same order, id then name, as the
                        // column list, keeping positional binding lined up.
                        string insertCommand = string.Format($@"INSERT INTO {table} (id, name) VALUES ({ParameterSetName("id")}, {ParameterSetName("name")})");
                        var p = cmd_drop.CreateParameter();
                        p.DbType = DbType.String;
                        p.ParameterName = DbPreParameter() +"id";
                        
                        p.Value = id;
                        cmd_drop.Parameters.Add(p);
                       
                        p = cmd_drop.CreateParameter();
                        p.DbType = DbType.String;
                        p.ParameterName = DbPreParameter() + "name";

                        p.Value = name;
                        cmd_drop.Parameters.Add(p);

                        cmd_drop.CommandText = insertCommand;

                        // A failure here, such as a key violation, throws and goes to the outer
                        // catch, so rta stays -1.
                        rta = cmd_drop.ExecuteNonQuery();
                        cmd_drop.Dispose();
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            // Ensure that the lock is released.
                            Monitor.Exit(connectionString);
                        }
                    }

                    
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, ex);
            }
            return rta;
        }
    }
}
