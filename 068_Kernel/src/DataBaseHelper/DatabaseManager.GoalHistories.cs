/*
 * Inserts one goal-history row (goal id, timestamp text, ticks, success flag) into a caller-named
 * table and returns the new row's id where the provider can report it, or -1 on failure. The
 * method reconnects, builds provider-specific SQL and parameters on the shared _cnn connection and
 * runs the insert. For SQLite and Access it then runs a second query on the same connection to
 * fetch the generated key. For Oracle and MySQL-style providers the value returned is what
 * ExecuteNonQuery reports, not an id.
 */
using System;
using System.Data;
using System.Threading;

#nullable disable
namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Returns -1 when no connection is available or the insert throws; exceptions are logged
        /// through WriteExceptionToFile and not rethrown, so callers must check the result.
        /// </summary>
        public int InsertGoalHistories(string table, string goalId, string timestamp, long ticks, bool isSuccessful)
        {
            int result = -1;
            IDbCommand command = null;
            try
            {
                // A single 1-second wait gives the restored connection one more chance to come up
                // before the method gives up with -1.
                RestoreConnection(_connStrRelPathsResolved, _dbProvider);
                if (!IsConnected())
                    Thread.Sleep(1000);
                if (!IsConnected() || _cnn == null)
                    return result;

                // Calls that lock on this same string object run one at a time, so an insert and
                // its follow-up identity query are not interleaved with another such call.
                lock (_cnn.ConnectionString)
                {
                    command = _cnn.CreateCommand();
                    string returningClause = "RETURNING id";
                    string outputClause = "";
                    DbType isSuccessfulType = DbType.Boolean;

                    // SQL Server returns the new id as a result row through OUTPUT INSERTED.ID,
                    // which is why it runs with ExecuteScalar below. Oracle switches the flag to
                    // an integer and appends an INTO target to RETURNING. The other listed
                    // providers drop RETURNING, so only unmatched providers keep RETURNING id.
                    if (_dbProvider == "System.Data.SqlClient")
                    {
                        returningClause = "";
                        outputClause = "OUTPUT INSERTED.ID";
                    }
                    else if (_dbProvider == "Oracle.ManagedDataAccess.Client")
                    {
                        isSuccessfulType = DbType.Int32;
                        returningClause += " INTO :insertedId";
                    }
                    else if (_dbProvider == "MySQL" || IsOdbcMySql() || IsOdbcSqlLite())
                    {
                        returningClause = "";
                    }
                    else if (IsSqlLite())
                    {
                        returningClause = "";
                    }
                    else if (IsMicrosoftAccess)
                    {
                        returningClause = "";
                        outputClause = "";
                    }

                    string insQuery;
                    // Access takes positional ? placeholders, so the parameters below must be
                    // added in column order: goalId, timestamp, ticks, isSuccessful. Its table
                    // name also goes through EncodeTableName, while other providers get it
                    // verbatim.
                    if (IsMicrosoftAccess)
                    {
                        // Для Access используем другой синтаксис параметров
                        insQuery = $"INSERT INTO {EncodeTableName(table)} ([goalId], [timestamp], [ticks], [isSuccessful]) VALUES (?, ?, ?, ?)";
                    }
                    else
                    {
                        insQuery = $"INSERT INTO {table} (goalId, timestamp, ticks, isSuccessful) {outputClause} VALUES ({CheckColumnName("goalId")}, {CheckColumnName("timestamp")}, {CheckColumnName("ticks")}, {CheckColumnName("isSuccessful")}) {returningClause}";
                    }

                    IDbDataParameter goalIdParameter = command.CreateParameter();
                    goalIdParameter.DbType = DbType.String;
                    goalIdParameter.ParameterName = GetValueSimbol() + "goalId";
                    goalIdParameter.Value = goalId;
                    command.Parameters.Add(goalIdParameter);

                    IDbDataParameter timestampParameter = command.CreateParameter();
                    timestampParameter.DbType = DbType.String;
                    timestampParameter.ParameterName = GetValueSimbol() + "timestamp";
                    timestampParameter.Value = timestamp;
                    command.Parameters.Add(timestampParameter);

                    IDbDataParameter ticksParameter = command.CreateParameter();
                    ticksParameter.DbType = DbType.Int64;
                    ticksParameter.ParameterName = GetValueSimbol() + "ticks";
                    ticksParameter.Value = ticks;
                    command.Parameters.Add(ticksParameter);

                    IDbDataParameter isSuccessfulParameter = command.CreateParameter();
                    isSuccessfulParameter.DbType = isSuccessfulType;
                    isSuccessfulParameter.ParameterName = GetValueSimbol() + "isSuccessful";
                    // Oracle gets the flag as 1 or 0 because isSuccessfulType was set to Int32
                    // above; every other provider gets the bool itself.
                    isSuccessfulParameter.Value = isSuccessfulType == DbType.Boolean ? (object)isSuccessful : (object)(isSuccessful ? 1 : 0);
                    command.Parameters.Add(isSuccessfulParameter);

                    // Access gets no output parameter, which keeps exactly four parameters for its
                    // four placeholders. Instead, ticks is sent as Decimal and the flag as -1 for
                    // true, the value Access stores for Yes in Yes/No fields.
                    IDbDataParameter insertedId = null;
                    if (!IsMicrosoftAccess)
                    {
                        insertedId = command.CreateParameter();
                        insertedId.DbType = DbType.Int32;
                        insertedId.ParameterName = GetValueSimbol() + "id";
                        insertedId.Direction = ParameterDirection.Output;
                        command.Parameters.Add(insertedId);
                    }
                    else
                    {
                        ticksParameter.DbType = DbType.Decimal;
                        ticksParameter.Value = Convert.ToDecimal(ticks);
                        isSuccessfulParameter.DbType = DbType.Int16;
                        isSuccessfulParameter.Value = (short)(isSuccessful ? -1 : 0);
                    }

                    command.CommandText = insQuery;

                    // Only SQL Server reads the id straight from the insert; for example, OUTPUT
                    // yields 42, which is parsed into result. Elsewhere result starts as the
                    // affected-row count, typically 1, and is replaced below only where the
                    // provider can report the id.
                    if (_dbProvider == "System.Data.SqlClient")
                    {
                        object id = command.ExecuteScalar();
                        if (id == null || !int.TryParse(id.ToString(), out result))
                            result = -1;
                    }
                    else
                    {
                        result = command.ExecuteNonQuery();
                    }

                    // A failed parse leaves result at 0, since TryParse zeroes its out argument;
                    // the same holds for the SQLite branch below.
                    if (_dbProvider == "PostgresSQL" && insertedId != null && insertedId.Value != null && result >= 0)
                        int.TryParse(insertedId.Value.ToString(), out result);

                    // The insert command is disposed and a fresh one is issued on the same
                    // connection, because LAST_INSERT_ROWID and @@IDENTITY report the last id
                    // generated on that connection.
                    if (IsOdbcSqlLite() || IsSqlLite())
                    {
                        command.Dispose();
                        command = _cnn.CreateCommand();
                        command.CommandText = "SELECT LAST_INSERT_ROWID()";
                        object dbret = command.ExecuteScalar();
                        if (dbret != null && dbret != DBNull.Value)
                            int.TryParse(dbret.ToString(), out result);
                    }
                    else if (IsMicrosoftAccess)
                    {
                        command.Dispose();
                        command = _cnn.CreateCommand();
                        command.CommandText = "SELECT @@IDENTITY";
                        object id = command.ExecuteScalar();
                        // A null, DBNull, non-convertible or out-of-range value all map to -1.
                        if (id == null || id == DBNull.Value || !(id is IConvertible))
                        {
                            result = -1;
                        }
                        else
                        {
                            try
                            {
                                result = Convert.ToInt32(id);
                            }
                            catch
                            {
                                result = -1;
                            }
                        }
                    }

                    command.Dispose();
                }
            }
            catch (Exception ex)
            {
                WriteExceptionToFile(ex, null, null);
                // The result is returned as it stood when the exception hit: -1 if the insert
                // itself failed, or the row count if only the follow-up id query failed.
                command?.Dispose();
            }
            return result;
        }
    }
}
