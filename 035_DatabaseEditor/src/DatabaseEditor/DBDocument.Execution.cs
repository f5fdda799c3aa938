using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
#if !LINUX
using System.Windows.Threading;
#endif
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace DatabaseEditor
{
    public partial class DBDocument : AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Gets the command.
        /// </summary>
        /// <returns>IDbCommand.</returns>
        public IDbCommand GetCommand()
        {
            IDbCommand lCommand = null;
            {
                if (!OpenConnection())
                    return null;
            }

            try
            {
                lCommand = connection.CreateCommand();
            }
            catch (Exception e)
            {
                // A failed command creation closes the connection and returns null.
                CloseConnection();

                lCommand = null;

                Logger.Log(MessageSeverity.Error, new Kernel.Messages.MessageData(e, Name));
            }
            return lCommand;
        }

        #region Catalog
        public string Catalog
        {
            get
            {
                return catalogName;
            }
            set
            {
                catalogName = value;
            }
        }
        #endregion

        #region Erro
        public string Erro
        {
            get
            {
                return documentName;
            }
            set
            {
                if (documentName == value)
                    return;
                documentName = value;
            }
        }
        #endregion

        /// <summary>
        /// Executes the specified string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns>IDataReader.</returns>
        public IDataReader Execute(string str, string cat = null)
        {
            if (str == null)
                return null;

            IDbCommand lCommand = null;
            IDataReader reader = null;
            try
            {
                lCommand = GetCommand();
                if (lCommand != null)
                {
                    lCommand.CommandText = str;
                    reader = lCommand.ExecuteReader();
                }
            }
            catch (Exception e)
            {
                // The error is logged only when the catalog or message differs from the last
                // recorded one, so the same failure repeating every cycle is logged once.
                if (cat != Catalog || documentName != e.Message)
                    Logger.Log(MessageSeverity.Error, new Kernel.Messages.MessageData(e, Name));

                Catalog = cat;
                Erro = e.Message;
                reader = null;

                // Error 42P01 is PostgreSQL's undefined_table state; that error leaves the
                // connection open, and any other failure closes it.
                if (!(e is PostgresException te) || te.SqlState != "42P01")
                    CloseConnection();
            }
            // The command is disposed and the reader goes back to the caller, who must close it.
            // Null is returned when no command could be created or execution failed.
            if (lCommand != null)
            {
                lCommand.Dispose();
            }

            return reader;
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void CloseConnection(bool disposeTimer = false)
        {
            try
            {
                UpdateStatusTag(2, 0);

                if (disposeTimer)
                    timeoutCounter = null;

                if (connection != null)
                {
                    connection.Close();
                }
                connection = null;
                UpdateStatusTag(-1, 0);
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.Error, new Kernel.Messages.MessageData(e, Name));
            }
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Process()
        {
            if (!OpenConnection())
            {
                // Without a connection, every item's tag gets quality 8 and no query runs.
                foreach (DBQuery query in Queries.Values)
                {
                    foreach (DBItem i in query.Items)
                    {
                        i.Tag.Quality.Value = (int)EnumQuality.NotConnected;
                    }
                }
                UpdateStatusTag(1, 1);
                return;
            }

            // connectionOpened is cleared at the end, so items are forced to changed only on the
            // first pass after a new connection.
            if (connectionOpened && (Action == Actions.Write || Action == Actions.WriteRead))
            {
                foreach (DBQuery query in Queries.Values)
                {
                    foreach (DBItem i in query.Items)
                    {
                        i.HasChanged = true;
                    }
                }
            }

            foreach (DBQuery item in queries.Values)
            {
                // If another thread holds the lock, this query is skipped for the cycle instead of
                // waiting, and its FirstUpdate flag stays set.
                if (!Monitor.TryEnter(this))
                    continue;

                try
                {
                    // Only expression queries are read, and never for WRITE. FirstUpdate is
                    // cleared either way.
                    if (item.ExpressionQuery)
                    {
                        switch (Action)
                        {
                            case Actions.Read:
                            case Actions.ReadWrite:
                            case Actions.WriteRead:
                                {
                                    item.Read();
                                    break;
                                }
                        }
                    }
                    item.FirstUpdate = false;
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }

            connectionOpened = false;
        }

        public override List<Kernel.Messages.MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive,
       bool isMatchWholeWord, bool replace, string newName)
        {
            List<Kernel.Messages.MessageData> references = new();
            bool modified = false;
            int count = 0;

            //Enable
            if (Enable.Contains('@'))
            {
                // Only references added after this count show that Enable matched.
                count = references.Count;

                SearchTags(searchEntry, Enable, references, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);

                if (replace && references.Count > count)
                {
                    modified = true;
                    // Only the last match is replaced. Column 0 and Length 4 remove 3 characters
                    // from index 1, keeping the character at Column.
                    Kernel.Messages.DataBaseEditorReference r = (Kernel.Messages.DataBaseEditorReference)references.Last().m_Reference;
                    Enable = Enable.Remove(r.Column + 1, r.Length - 1);
                    Enable = Enable.Insert(r.Column + 1, newName);
                }
            }

#if !LINUX
            SearchGridTags(references, searchEntry, isCaseSensitive, isMatchWholeWord, -1);
#endif

            if (modified)
#if LINUX
                SaveDocument();
#else
                Dispatcher.CurrentDispatcher.Invoke(() => { SaveDocument(); });
#endif

            return references;

        }
    }
}
