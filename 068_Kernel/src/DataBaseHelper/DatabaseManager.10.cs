namespace Kernel.DataBaseHelper {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Odbc;
    using System.Text.RegularExpressions;
    using System.Threading;
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using Kernel.Helpers;
    using Kernel.History;
    using Kernel.Messages;

    /// <summary>Represents a DatabaseManager object</summary>
    public partial class DatabaseManager {
        /// <summary>
        /// Accepted form of a table name: plain or quoted identifiers separated by dots.
        /// </summary>
        private static readonly Regex SafeTableNamePattern = new Regex("^(?:[\\w$#@]+|\\[[^\\]]+\\]|\"[^\"]+\"|`[^`]+`)(?:\\.(?:[\\w$#@]+|\\[[^\\]]+\\]|\"[^\"]+\"|`[^`]+`))*$");

        /// <summary>
        /// Checks that a table name can be placed in a query without altering it.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>True when the name is empty or a valid identifier.</returns>
        private static bool IsSafeTableName(string tableName) {
            // Null or empty counts as accepted; only non-empty names go through the pattern. Each
            // dot-separated part is either word characters with $, # or @, or text in [], "" or ``
            // without its own closing mark. So "dbo.[Hist Table]" passes and "t;x" does not.
            return string.IsNullOrEmpty(tableName) || SafeTableNamePattern.IsMatch(tableName);
        }

        /// <summary>
        /// Gets the maximum id of the given table. Return -1 if no connection or connection error.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>A long which contain the maximum ID</returns>
        public long GetMaxId(string tableName) {
            // -1 is also returned when uElSOl65OZ or LffS7Kjein is empty or the table name is
            // rejected.
            long ret = -1;
            if (string.IsNullOrEmpty(uElSOl65OZ) || string.IsNullOrEmpty(LffS7Kjein)) {
                return ret;
            }
            if (!IsSafeTableName(tableName)) {
                return ret;
            }
            string connectionString = uElSOl65OZ;
            lock (connectionString) {
                while (true) {
                    // Makes a single attempt with at most one one-second wait. Without a connection
                    // the method returns -1.
                    this.CreateConnection(uElSOl65OZ, LffS7Kjein);
                    if (!this.IsConnected())
                        Thread.Sleep(1000);
                    if (this.IsConnected()) {
                        IDbCommand dbCmd = null;
                        IDataReader dataReader = null;
                        try {
                            dbCmd = jYqSqtw2XU.CreateCommand();
                            dbCmd.CommandText = string.Format("SELECT max(id) FROM {0}", tableName);
                            dataReader = dbCmd.ExecuteReader();
                            if (dataReader.Read()) {
                                object obj = dataReader.GetValue(0);
                                if (!(obj is DBNull)) {
                                    // Only a non-null maximum replaces the -1, so an empty table,
                                    // whose max(id) is DBNull, also returns -1.
                                    long.TryParse(obj.ToString(), out ret);
                                }
                            }
                            dataReader.Close();
                            dataReader.Dispose();
                            dataReader = null;
                            dbCmd.Dispose();
                            dbCmd = null;
                        } catch (Exception ex) {
                            this.LogException(ex, null, null);
                        } finally {
                            if (dataReader != null) {
                                dataReader.Close();
                                dataReader.Dispose();
                                dataReader = null;
                            }
                            if (dbCmd != null) {
                                dbCmd.Dispose();
                                dbCmd = null;
                            }
                        }
                        // One query attempt per call: a failed query is only logged, and the loop
                        // still ends.
                        break;
                    }
                    break;
                }
            }
            return ret;
        }


        /// <summary>
        /// Get direct access to the historic table and return its values as a list
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="start">Range start.</param>
        /// <param name="end">Range end.</param>
        /// <param name="closeConnection">Indicates wether to clos the connection after the reading of the historical data. It should be false when you want to continue to use the connection. It's true by default.</param>
        /// <param name="setToLocalTime">Indicates wether to set to local the timing when income as UTC</param>
        /// <returns>A list of HistoryEngItem readed from the history table.</returns>
        public List<HistoryEngItem> GetHistoryEngItem(string tableName, DateTime start, DateTime end, bool closeConnection, bool setToLocalTime) {
            var ret = new List<HistoryEngItem>();
            lock (T44SXOD7N6) {
                this.CreateConnection(uElSOl65OZ, LffS7Kjein);
                // Unlike GetHistItems, this waits a second after any failed connect before
                // checking again.
                if (!this.IsConnected())
                    Thread.Sleep(1000);
                if (this.IsConnected()) {
                    try {
                        // tsAsDate is false, so item[3] is boxed long ticks and item[2] a boxed
                        // int, and the casts below depend on that. The multi-table branch of
                        // ReadHistory never adds a row without a timestamp, so item[3] is not
                        // null.
                        foreach (var item in this.ReadHistory(tableName, start, end, false, false)) {
                            var historyItem = new HistoryEngItem {
                                Value = item[1].ToString(),
                                Quality = (int)item[2],
                            };
                            DateTime dttemp = new DateTime((long)item[3], DateTimeKind.Local);
                            if (setToLocalTime) {
                                dttemp = dttemp.ToLocalTime();
                            }
                            historyItem.Timestamp = dttemp.Ticks;
                            ret.Add(historyItem);
                        }
                    } finally {
                        // With closeConnection false the connection stays open for the caller to
                        // reuse, and releasing it becomes the caller's job.
                        if (closeConnection) {
                            this.ReleaseConnection();
                        }
                    }
                }
            }
            return ret;
        }

    }
}
