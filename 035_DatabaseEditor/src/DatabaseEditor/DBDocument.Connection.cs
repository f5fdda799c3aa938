/*
 * Manages two parts of the database document: its enable condition and its database connection.
 * Enable text of "true" or "false" in any letter case is cached as a constant, while any other
 * text goes to a logical expression that is subscribed to the engine and read back when the
 * condition is evaluated. OpenConnection builds a provider-specific connection from the connection
 * string, reports progress through a status tag and limits retries with a timeout counter. Tables
 * opens that connection and lists table names from a schema query filtered per provider.
 */
using System;
using System.Data;
using System.Data.Common;
using Editors;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Engine;
using Kernel.Exceptions;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;
using RuntimeConfiguration = ConfigSuite.RuntimeConfiguration;

namespace DatabaseEditor
{
    public partial class DBDocument : AbstractDocument, IReferencedObject
    {
        #region Variables
        public string StatusWrite
        {
            // A null backing field is returned as an empty string, so readers never get null.
            get { return (statusWrite != null) ? statusWrite : ""; }
            set
            {
                // Assigning the current value returns before SetChanging and SetChanged, so no
                // change notifications are raised.
                if (statusWrite == value)
                    return;
                SetChanging("StatusWrite");
                statusWrite = value;
                SetChanged("StatusWrite");
            }
        }
        #endregion

        #region LogicEnable
        private void UpdateEnableExpression()
        {
            if (disposed)
                return;

            // The expression is created once, named after the compiled group name plus "_Enable";
            // later calls only replace its source code.
            if (logicalExpression == null)
                logicalExpression = logicalFactory.CreateExpr(Paths.ReturnCompiledGroupName(FullName, Editor.DocDirectory) + "_Enable", false);
            bool result;
            // Boolean text such as "True" is lowercased to "true" before it becomes the source;
            // any other text is used unchanged.
            if (bool.TryParse(Enable, out result))
                logicalExpression.SourceCode = Enable.ToLower();
            else
                logicalExpression.SourceCode = Enable;
        }

        public ILogicalExpr EnableLogic { get { return logicalExpression; } }

        public void LoadSaveExpression(IEngine eng, bool activate)
        {
            // Uppercasing makes the check case-insensitive, so "true" and "True" both become a
            // cached constant and the expression is dropped.
            string UpperEnable = enableText.ToUpper();
            if (UpperEnable == "TRUE")
            {
                cachedEnableResult = true;
                logicalExpression = null;
                return;
            }
            else if (UpperEnable == "FALSE")
            {
                cachedEnableResult = false;
                logicalExpression = null;
                return;
            }
            // Clearing the cache makes EvaluateEnable read the expression instead of a stale
            // constant.
            cachedEnableResult = null;

            BuildDll(true);

            // The expression is subscribed only when one exists after the build.
            if (logicalExpression != null)
                logicalExpression.Subscribe(eng, this, 0, activate);
        }

        public bool EvaluateEnable()
        {
            bool result = false;

            try
            {
                // The cached constant wins, a missing expression yields false, and otherwise the
                // expression's last result is used.
                if (cachedEnableResult.HasValue)
                    result = cachedEnableResult.Value;
                else if (logicalExpression == null)
                    result = false;
                else
                    result = logicalExpression.LastResultBool;
            }
            catch (ExprNotExecutedExpection)
            {
                // An expression that has not run yet is executed once here so its result can be
                // read; if that fails, the error is logged and the result stays false.
                try
                {
                    logicalExpression.Execute((object[])null);
                    result = logicalExpression.LastResultBool;
                }
                catch (Exception exception)
                {
                    result = false;
                    Logger.Log(MessageSeverity.Error, new MessageData(StringTable.History_EnableExpr_Error, FullNameDocument, exception, GetEditorReference()));
                }
            }

            return result;
        }

        /// <summary>
        /// Event of a Enable property.
        /// </summary>
        public void EnableChanged()
        {
            // The expression is re-executed only while it is subscribed to an engine.
            if (logicalExpression != null)
            {
                if (logicalExpression.IsSubscribed)
                {
                    logicalExpression.Execute<bool>((object[])null);
                }
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Gets a value indicating whether connection is active.
        /// </summary>
        bool IsConnectionOpen()
        {
            if (connection != null)
            {
                return connection.State == System.Data.ConnectionState.Open;
            }
            return false;
        }

        /// <summary>
        /// Open connection to DB.
        /// </summary>
        /// <returns>true if the connection succeeded.</returns>
        public bool OpenConnection()
        {
            if (string.IsNullOrEmpty(connectionString))
                return false;

            // An open connection is reused unless isDirty marks it stale.
            if (IsConnectionOpen() && !isDirty)
                return true;

            // In the editor, isBusy is set after a failed open and blocks later attempts; at
            // runtime only the timeout counter limits them.
            if (!RuntimeConfiguration.Program.IsRuntime && isBusy)
                return false;

            // The counter is created on the first attempt and cleared on success; while a counter
            // exists and reports timed out, attempts return false at once.
            if (timeoutCounter == null)
                timeoutCounter = new TimeoutCounter(retryInterval, false);
            else if (timeoutCounter.IsTimedOut)
                return false;

            try
            {
                if (connection != null)
                {
                    // Any previous connection is closed before it is replaced.
                    CloseConnection(false);
                }

                // The status tag gets 1 while connecting, 0 after a successful open and -1 after a
                // failure.
                UpdateStatusTag(1, 0);
                connection = DataProvider.GetDbConnection(Provider, connectionString);

                if (connection != null)
                    connection.Open();

                connectionOpened = true;
                isDirty = false;
                UpdateStatusTag(0, 0);
                timeoutCounter = null;
                return true;
            }
            catch (Exception e)
            {
                string error;
                // The connection string is masked so that passwords are not written to the log.
                error = string.Format(StringTable.DatabaseError_Open, MaskConnectionString(connectionString), e.Message);
                if (!RuntimeConfiguration.Program.IsRuntime)
                {
                    Logger.Log(MessageSeverity.Error, error);
                    // The editor logs through Logger and marks itself busy; the runtime logs under
                    // the Database source.
                    isBusy = true;
                }
                else
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, error);

                UpdateStatusTag(-1, 0);

                return false;
            }
        }

        /// <summary>
        /// The string is parsed as key/value pairs, and any Password or Pwd entry is replaced with
        /// asterisks. A string that cannot be parsed returns empty, so none of it is logged.
        /// </summary>
        private static string MaskConnectionString(string value)
        {
            try
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = value;
                foreach (string key in new[] { "Password", "Pwd" })
                {
                    if (builder.ContainsKey(key))
                        builder[key] = "*****";
                }
                return builder.ConnectionString;
            }
            catch (ArgumentException)
            {
                return string.Empty;
            }
        }

        public string[] Tables
        {
            get
            {
                DataTable schemaTable = null;
                string[] restrictions = null;
                string[] tablesList = null;

                // An empty array is returned when the connection cannot be opened or is not a
                // DbConnection.
                if (!OpenConnection())
                    return new string[] {};

                if (!(connection is DbConnection))
                    return new string[] {};

                try
                {
                    // SqlClient and OleDB restrict the fourth entry to the base table type, and
                    // PostgresSQL restricts the second entry to "public". Oracle and Odbc pass
                    // arrays of nulls, and any other provider leaves the restrictions null.
                    switch (SelectedProvider)
                    {
                        case DBProvider.SqlClient:
                            restrictions = new string[] { null, null, null, "BASE TABLE" };
                            break;
                        case DBProvider.OracleClient:
                            restrictions = new string[2];
                            break;
                        case DBProvider.OleDB:
                            restrictions = new string[] { null, null, null, "TABLE" };
                            break;
                        case DBProvider.Odbc:
                            restrictions = new string[3];
                            break;
                        case DBProvider.PostgresSQL:
                            restrictions = new string[4] { null, "public", null, null };
                            break;
                    }

                    // OleDb connections are read through GetOleDbSchemaTable with the Tables GUID,
                    // and all others through GetSchema("Tables").
                    if (connection is System.Data.OleDb.OleDbConnection)
                    {
                        schemaTable = ((System.Data.OleDb.OleDbConnection)connection).GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, restrictions);
                    }
                    else
                    {
                        schemaTable = ((DbConnection)connection).GetSchema("Tables", restrictions);
                    }

                    tablesList = new string[schemaTable.Rows.Count];

                    for (int i = 0; i < schemaTable.Rows.Count; i++)
                    {
                        // Each schema row supplies its name from the TABLE_NAME column.
                        tablesList[i] = (string)schemaTable.Rows[i]["TABLE_NAME"];
                    }
                }
                catch (Exception exception)
                {
                    // On any failure the connection is closed, the error is logged and an empty
                    // list is returned.
                    CloseConnection(false);
                    Logger.Log(MessageSeverity.Error, new MessageData(exception, Name));
                    tablesList = new string[] { };
                }

                return tablesList;
            }
        }
        #endregion
    }
}
