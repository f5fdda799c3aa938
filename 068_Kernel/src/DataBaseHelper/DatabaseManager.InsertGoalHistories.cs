using System;
using Npgsql;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using Kernel.Helpers;
using MySqlConnector;
using Oracle.ManagedDataAccess.Client;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;


namespace Kernel.DataBaseHelper;
public partial class DatabaseManager
{
    /// <summary>
    /// Inserts a new goal history entry into the specified table in the database, handling various database types including PostgreSQL, Oracle, SQLite, MySQL and MSSQL.
    /// </summary>
    /// <param name="table">The name of the table where the goal history entry will be inserted.</param>
    /// <param name="goalId">The unique identifier for the goal.</param>
    /// <param name="timestamp">The timestamp of the goal history entry.</param>
    /// <param name="ticks">The ticks of the goal history entry.</param>
    /// <param name="isSuccessful">A boolean indicating whether the goal was successful or not.</param>
    /// <returns>The inserted ID where the provider reports it, otherwise the number of rows affected, or -1 if an error occurs.</returns>
    /// <remarks>
    /// This method supports different database providers including PostgreSQL, Oracle, SQLite, MySQL and MSSQL. It constructs the appropriate SQL command based on the database provider and executes it.
    /// For SQLite, it retrieves the last inserted row ID. For MSSQL and PostgreSQL, it captures the inserted ID if available. The method locks on the connection string to ensure thread safety during the connection operations.
    /// </remarks>
    /// <example>
    /// Example usage:
    /// <code>
    /// int rowsAffected = dbManager.InsertGoalHistories("GoalHistories", "12345", "2023-07-05 10:00:00", 10, true);
    /// if (rowsAffected == -1){ Console.WriteLine("Error occurred during insertion."); } else { Console.WriteLine("Inserted " + rowsAffected + " rows."); }
    /// </code>
    /// </example>
    public int InsertGoalHistories(string table, string goalId, string timestamp, long ticks, bool isSuccessful)
    {
        // The method still returns -1 when there is no connection or an exception is logged.
        int result = -1;
        try
        {
            Connect(AnnJOU2DI1, dhwJXrf4VZ);

            // Give the connection a moment before giving up
            if (!IsConnected())
            {
                // There is only one wait of one second; if the connection is still down
                // afterwards, the method returns -1 without inserting.
                System.Threading.Thread.Sleep(1000);
            }
            if (IsConnected() && JL7J4KF9cK != null)
            {
                string lockKey = JL7J4KF9cK.ConnectionString;
                bool lockTaken = false;
                IDbCommand command = null;

                // Lock the database connection for thread safety
                try
                {
                    // The lock key is the connection string, so every insert sharing that string
                    // runs one at a time, including the follow-up row id query.
                    System.Threading.Monitor.Enter(lockKey, ref lockTaken);

                    command = JL7J4KF9cK.CreateCommand();

                    string returningClause = "RETURNING id";
                    string outputClause = "";
                    DbType dbType = DbType.Boolean;
                    // SQL Server returns the new id as a result row, which ExecuteScalar reads
                    // below, so it has no RETURNING clause.
                    if (dhwJXrf4VZ == "System.Data.SqlClient")
                    {
                        returningClause = "";
                        outputClause = "OUTPUT INSERTED.ID";
                    }
                    else if (dhwJXrf4VZ == "Oracle.ManagedDataAccess.Client")
                    {
                        dbType = DbType.Int32;
                        returningClause += " INTO :insertedId";
                    }
                    else if (dhwJXrf4VZ == "MySQL" || IsOdbcMySql() || IsOdbcSqlLite())
                    {
                        // These engines get neither clause, so for MySQL the result stays the
                        // affected row count.
                        returningClause = "";
                    }

                    // Only the four values are bound as parameters. The table name is placed into
                    // the SQL text as given. For SQL Server, the OUTPUT clause must sit between
                    // the column list and VALUES, while RETURNING goes after VALUES.
                    string sql = string.Format("INSERT INTO {0} (goalId, timestamp, ticks, isSuccessful) {1} VALUES ({2}, {3}, {4}, {5}) {6}",
                        table, outputClause, GetParamName("goalId"), GetParamName("timestamp"), GetParamName("ticks"), GetParamName("isSuccessful"), returningClause);

                    IDbDataParameter goalIdParameter = command.CreateParameter();
                    goalIdParameter.DbType = DbType.String;
                    goalIdParameter.ParameterName = $"{GetParamSymbol()}goalId";
                    goalIdParameter.Value = goalId;
                    command.Parameters.Add(goalIdParameter);

                    IDbDataParameter timestampParameter = command.CreateParameter();
                    timestampParameter.DbType = DbType.String;
                    timestampParameter.ParameterName = $"{GetParamSymbol()}timestamp";
                    timestampParameter.Value = timestamp;
                    command.Parameters.Add(timestampParameter);

                    IDbDataParameter ticksParameter = command.CreateParameter();
                    ticksParameter.DbType = DbType.Int64;
                    ticksParameter.ParameterName = $"{GetParamSymbol()}ticks";
                    ticksParameter.Value = ticks;
                    command.Parameters.Add(ticksParameter);

                    IDbDataParameter isSuccessfulParameter = command.CreateParameter();
                    isSuccessfulParameter.DbType = dbType;
                    isSuccessfulParameter.ParameterName = $"{GetParamSymbol()}isSuccessful";
                    // Oracle receives the flag as 1 or 0 because its parameter type was switched
                    // to Int32; every other engine receives the bool as it is.
                    isSuccessfulParameter.Value = dbType == DbType.Boolean ? isSuccessful : isSuccessful ? 1 : 0;
                    command.Parameters.Add(isSuccessfulParameter);

                    // This output parameter is added for every engine, even where the SQL never
                    // fills it.
                    IDbDataParameter returnValueParameter = command.CreateParameter();
                    returnValueParameter.DbType = DbType.Int32;
                    returnValueParameter.ParameterName = $"{GetParamSymbol()}id";
                    returnValueParameter.Direction = ParameterDirection.Output;
                    command.Parameters.Add(returnValueParameter);

                    command.CommandText = sql;

                    if (dhwJXrf4VZ == "System.Data.SqlClient")
                    {
                        object insertedId = command.ExecuteScalar();
                        // A null or non-integer scalar gives -1, the same value as a failure.
                        if (insertedId == null || !int.TryParse(insertedId.ToString(), out result))
                        {
                            result = -1;
                        }
                    }
                    else
                    {
                        result = command.ExecuteNonQuery();
                    }

                    // For PostgreSQL, the row count is replaced by the output parameter only when
                    // the insert did not fail. If parsing fails, result becomes 0.
                    if (dhwJXrf4VZ == "PostgresSQL" && returnValueParameter.Value != null && result >= 0)
                    {
                        int.TryParse(returnValueParameter.Value.ToString(), out result);
                    }

                    // SQLite over ODBC reports the new row id through a separate query on the same
                    // connection. This step stays inside the lock so that no other insert on this
                    // connection can change the last row id first. The row count from
                    // ExecuteNonQuery is overwritten here.
                    if (IsOdbcSqlLite())
                    {
                        command.Dispose();
                        command = JL7J4KF9cK.CreateCommand();
                        command.CommandText = "SELECT LAST_INSERT_ROWID()";
                        object lastRowId = command.ExecuteScalar();
                        if (lastRowId == null || !int.TryParse(lastRowId.ToString(), out result))
                        {
                            result = -1;
                        }
                    }

                    command.Dispose();
                }
                finally
                {
                    command?.Dispose();
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(lockKey);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Critical, RuntimeSource.Database, ex);
        }
        // Depending on the engine, this is a new id (SQL Server, PostgreSQL, SQLite over ODBC), a
        // row count (others), or -1.
        return result;
    }


}
