/*
 * Wraps a remote database-connection gRPC service behind static calls that return plain values:
 * creating databases and table queries, adding or removing tags, running selects, inserts, deletes
 * and updates, and reading tables. All calls share one lazily built client held in a static field.
 * Every failure path clears that field, so the next access builds a new channel. Exceptions are
 * logged through RuntimeLogger and turned into false, -1 or an empty list instead of being
 * rethrown. Select and ReadTable use a three-step session: an init call returns an id, repeated
 * read calls return length-prefixed chunks that are collected in a MemoryStream, and a finalize
 * call releases the id before the protobuf payload is deserialized into rows.
 */
using GrpcProto.Protos;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.AppClient
{
    /// <summary>
    /// Has no instance members; every operation is static and goes through the shared Client
    /// property.
    /// </summary>
    public abstract class DbConnectionClientHelper
    {
        #region Private Variables

        /// <summary>
        /// Cached gRPC client shared by all methods; null means the next access to Client will
        /// create a new one, so setting it to null is how each method discards the connection.
        /// </summary>
        private static Dbconnection.DbconnectionClient _dbconnectionClient;

        #endregion

        #region Private Instancing

        /// <summary>
        /// Builds the client on first access, or after the field was cleared, using a channel from
        /// GrpcCertificateHelper.CreateGrpcChannel(false), and stores it for later calls.
        /// </summary>
        public static Dbconnection.DbconnectionClient Client => _dbconnectionClient ?? (_dbconnectionClient = new Dbconnection.DbconnectionClient(GrpcCertificateHelper.CreateGrpcChannel(false)));

        #endregion

        #region Create Database

        /// <summary>
        /// Passes its arguments unchanged into a CreateDatabaseRequest and returns the reply's
        /// HasCreated flag, or false when the call throws.
        /// </summary>
        public static bool CreateDatabase(string channelName, string docName, string connectionItem, int action, int retryInterval, int timeout)
        {
            bool hasCreated;
            try
            {
                // Headers are null and the deadline is 10 seconds after the current UTC time; a
                // call still running at that point fails and lands in the catch block.
                CreateDatabaseReply reply = Client.CreateDatabase(new CreateDatabaseRequest
                {
                    ChannelName = channelName,
                    DocName = docName,
                    ConnectionItem = connectionItem,
                    Action = action,
                    RetryInterval = retryInterval,
                    Timeout = timeout
                }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken());
                // The cached client is dropped even after a successful reply, so each
                // CreateDatabase call is served by its own channel.
                _dbconnectionClient = null;
                hasCreated = reply.HasCreated;
            }
            catch (Exception e)
            {
                // Clearing the client on failure makes the next caller start from a fresh channel
                // rather than reuse one that just failed.
                _dbconnectionClient = null;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{nameof(DbConnectionClientHelper)}.CreateDatabase", e);
                hasCreated = false;
            }
            return hasCreated;
        }

        #endregion

        #region Create Table Query

        /// <summary>
        /// Same request, deadline and reset pattern as CreateDatabase; the initial false is
        /// overwritten on both the success and the failure path.
        /// </summary>
        public static bool CreateTableQuery(string docName, string queryName, string tableName, string key, string value, string ts, string quality)
        {
            bool hasCreated = false;
            try
            {
                CreateTableQueryReply reply = Client.CreateTableQuery(new CreateTableQueryRequest
                {
                    DocName = docName,
                    QueryName = queryName,
                    TableName = tableName,
                    Key = key,
                    Value = value,
                    Ts = ts,
                    Quality = quality
                }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken());
                _dbconnectionClient = null;
                hasCreated = reply.HasCreated;
            }
            catch (Exception e)
            {
                _dbconnectionClient = null;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{ nameof(DbConnectionClientHelper)}.CreateTableQuery", e);
                hasCreated = false;
            }
            return hasCreated;
        }

        #endregion

        #region Append Tags

        /// <summary>
        /// Returns the reply's HasAppended flag, or false after logging any exception; the client
        /// is cleared on both paths.
        /// </summary>
        public static bool AppendTagsToDatabase(string docName, Dictionary<string, string> tags)
        {
            try
            {
                // The dictionary is converted by ProtobufConverter into the service's own entry
                // form and then added to the request's Tags collection through the collection
                // initializer.
                AppendTagsToDatabaseReply reply = Client.AppendTagsToDatabase(new AppendTagsToDatabaseRequest()
                {
                    DocName = docName,
                    Tags = { ProtobufConverter.ConvertToDbConnectionDictionary(tags) }
                }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken());
                _dbconnectionClient = null;

                return reply.HasAppended;
            }
            catch (Exception e)
            {
                _dbconnectionClient = null;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{nameof(DbConnectionClientHelper)}.AppendTagsToDatabase", e);
                return false;
            }
        }

        #endregion

        #region Remove Tags

        /// <summary>
        /// Sends the tag names in the request's Tags collection and returns HasRemoved, or false on
        /// any exception.
        /// </summary>
        public static bool RemoveTagsFromDatabase(string docName, List<string> tags)
        {
            try
            {
                RemoveTagsFromDatabaseReply reply = Client.RemoveTagsFromDatabase(new RemoveTagsFromDatabaseRequest()
                {
                    DocName = docName,
                    Tags = { tags }
                }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken());
                _dbconnectionClient = null;

                return reply.HasRemoved;
            }
            catch (Exception e)
            {
                _dbconnectionClient = null;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{nameof(DbConnectionClientHelper)}.RemoveTagsFromDatabase", e);
                return false;
            }
        }

        #endregion

        #region Select

        /// <summary>
        /// Overload with no provider: HasProviderParameter is false and Provider is left unset, so
        /// only the connection string and select text are sent.
        /// </summary>
        public static List<List<string>> Select(string connParameter, string selString)
        {
            return Select(new InitializeDbSelectRequest() { ConnString = connParameter, SelString = selString, HasProviderParameter = false });
        }

        /// <summary>
        /// Overload that sends an explicit provider, with HasProviderParameter set to true.
        /// </summary>
        public static List<List<string>> Select(string provider, string connString, string selString)
        {
            return Select(new InitializeDbSelectRequest() { Provider = provider, ConnString = connString, SelString = selString, HasProviderParameter = true });
        }

        /// <summary>
        /// Opens a select session, pulls every chunk into one stream, finalizes the session,
        /// deserializes the stream into DbItem objects and converts them to rows of strings;
        /// failures inside or outside the session return an empty list.
        /// </summary>
        public static List<List<string>> Select(InitializeDbSelectRequest request)
        {
            List<DbItem> list = null;
            try
            {
                long selectId = Client.InitializeDbSelect(request, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken()).Id;
                // A negative id skips the read loop entirely, so list stays null and null is what
                // reaches ConvertDatabaseValues.
                if (selectId >= 0)
                {
                    MemoryStream stream = null;
                    try
                    {
                        stream = new MemoryStream();

                        byte[] bytes = null;
                        ReadDbSelectReply bytesReply = Client.ReadDbSelect(new ReadDbSelectRequest { Id = selectId }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken());
                        // If the first reply has no bytes the stream is set to null, the loop does
                        // not run and nothing is deserialized.
                        if (bytesReply.FileBytes != null && bytesReply.FileBytes.Length > 0)
                        {
                            bytes = bytesReply.FileBytes.ToByteArray();
                        }
                        else
                        {
                            stream = null;
                        }

                        // Each chunk starts with a two-byte big-endian length, followed by that
                        // many payload bytes. For example, bytes 0x01 and 0x2C give 256 | 44 =
                        // 300, so bytes 2 to 301 are appended to the stream.
                        while (bytes != null && bytes.Length > 0)
                        {
                            int length = bytes[0] << 8;
                            length |= bytes[1];
                            stream.Write(bytes, 2, length);
                            bytesReply = Client.ReadDbSelect(new ReadDbSelectRequest { Id = selectId }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken());

                            // A reply with an empty FileBytes gives a zero-length array, which
                            // ends the loop through the Length > 0 check just like a null value
                            // does.
                            if (bytesReply.FileBytes != null)
                            {
                                bytes = bytesReply.FileBytes.ToByteArray();
                            }
                            else
                            {
                                bytes = null;
                            }
                        }
                        if (stream != null)
                        {
                            // The stream must be rewound after writing; otherwise the deserializer
                            // would start reading at the end of the data.
                            _ = stream.Seek(0, SeekOrigin.Begin);
                            list = Serializer.Deserialize<List<DbItem>>(stream);
                        }
                    }
                    catch (Exception e)
                    {
                        // Returns an empty list; the finally block still runs before the return,
                        // and because the field was just cleared, its Client access builds a new
                        // client for the finalize call.
                        _dbconnectionClient = null;
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{nameof(DbConnectionClientHelper)}.Select - Internal", e);
                        return new List<List<string>>();
                    }
                    finally
                    {
                        // Finalize runs whenever a non-negative id was obtained, on success or
                        // failure; if it throws, the outer catch logs the error and returns an
                        // empty list.
                        _ = Client.FinalizeDbSelect(new FinalizeDbSelectRequest() { Id = selectId }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken());
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose();
                            stream = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _dbconnectionClient = null;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{nameof(DbConnectionClientHelper)}.Select", e);
                return new List<List<string>>();
            }

            // Turns the deserialized DbItem list into the list-of-string-lists returned to
            // callers.
            return Helpers.ProtobufConverter.ConvertDatabaseValues(list);
        }

        #endregion

        #region Insert

        /// <summary>
        /// Returns the service's Code for the insert, or -1 after logging an exception; unlike the
        /// create and tag methods, a successful call keeps the cached client.
        /// </summary>
        public static int Insert(string connParameter, string query)
        {
            int? hasUpdated;
            try
            {
                hasUpdated = Client.DbInsert(new DbInsertRequest
                {
                    ConnParameter = connParameter,
                    InsString = query
                }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken()).Code;
            }
            catch (Exception e)
            {
                _dbconnectionClient = null;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{nameof(DbConnectionClientHelper)}.Insert", e);
                hasUpdated = -1;
            }
            return hasUpdated ?? 0;
        }

        /// <summary>
        /// Provider-based variant that calls DbInsert1 with provider, connection string and insert
        /// text; its return values follow the same rule.
        /// </summary>
        public static int Insert(string provider, string connString, string query)
        {
            int? hasUpdated;
            try
            {
                hasUpdated = Client.DbInsert1(new DbInsert1Request
                {
                    Provider = provider,
                    ConnString = connString,
                    InsString = query
                }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken()).Code;
            }
            catch (Exception e)
            {
                _dbconnectionClient = null;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{nameof(DbConnectionClientHelper)}.Insert", e);
                hasUpdated = -1;
            }
            return hasUpdated ?? 0;
        }

        #endregion

        #region Delete

        /// <summary>
        /// Sends the delete text through DbDelete and returns its Code, or -1 when the call throws.
        /// </summary>
        public static int Delete(string connParameter, string query)
        {
            int? hasUpdated;
            try
            {
                hasUpdated = Client.DbDelete(new DbDeleteRequest
                {
                    ConnParameter = connParameter,
                    DelString = query
                }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken()).Code;
            }
            catch (Exception e)
            {
                _dbconnectionClient = null;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{nameof(DbConnectionClientHelper)}.Delete", e);
                hasUpdated = -1;
            }
            return hasUpdated ?? 0;
        }

        /// <summary>
        /// Provider-based delete through DbDelete1, using the same Code and -1 convention.
        /// </summary>
        public static int Delete(string provider, string connString, string query)
        {
            int? hasUpdated;
            try
            {
#pragma warning disable CS0618
                hasUpdated = Client.DbDelete1(new DbDelete1Request
                {
                    Provider = provider,
                    ConnString = connString,
                    DelString = query
                }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken()).Code;
#pragma warning restore CS0618
            }
            catch (Exception e)
            {
                _dbconnectionClient = null;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{nameof(DbConnectionClientHelper)}.Delete", e);
                hasUpdated = -1;
            }
            return hasUpdated ?? 0;
        }

        #endregion

        #region Update

        /// <summary>
        /// Sends the update text through DbUpdate and returns its Code, or -1 when the call throws.
        /// </summary>
        public static int Update(string connParameter, string query)
        {
            int? hasUpdated;
            try
            {
                hasUpdated = Client.DbUpdate(new DbUpdateRequest
                {
                    ConnParameter = connParameter,
                    UpdString = query
                }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken()).Code;
            }
            catch (Exception e)
            {
                _dbconnectionClient = null;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{nameof(DbConnectionClientHelper)}.Update", e);
                hasUpdated = -1;
            }
            return hasUpdated ?? 0;
        }

        /// <summary>
        /// Provider-based update through DbUpdate1, using the same Code and -1 convention.
        /// </summary>
        public static int Update(string provider, string connString, string query)
        {
            int? hasUpdated;
            try
            {
                hasUpdated = Client.DbUpdate1(new DbUpdate1Request
                {
                    Provider = provider,
                    ConnString = connString,
                    UpdString = query
                }, null, DateTime.UtcNow.AddMilliseconds(10000.0d), new System.Threading.CancellationToken()).Code;
            }
            catch (Exception e)
            {
                _dbconnectionClient = null;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{nameof(DbConnectionClientHelper)}.Update", e);
                hasUpdated = -1;
            }
            return hasUpdated ?? 0;
        }

        #endregion

        #region ReadTable

        /// <summary>
        /// Table-based form: the query is empty and the table, columns, filter and order are sent
        /// instead; date formatting is always off.
        /// </summary>
        public static List<List<object>> ReadTable(string connectionItem, string tableName, string columns, string filter, int maxColumns, string orderBy = "")
        {
            return ReadTable(connectionItem, "", tableName, columns, filter, maxColumns, orderBy, false, "");
        }

        /// <summary>
        /// Raw-query form: only the query and column limit are sent, and the table, column, filter
        /// and order fields are left empty.
        /// </summary>
        public static List<List<object>> ReadTable(string connectionItem, string query, int maxColumns)
        {
            return ReadTable(connectionItem, query, "", "", "", maxColumns, "", false, "");
        }

        /// <summary>
        /// Runs the init, read and finalize session for table reads and returns rows of objects;
        /// any exception ends in an empty list.
        /// </summary>
        private static List<List<object>> ReadTable(object connectionItem, string query = "", string tableName = "", string columns = "", string filter = "", int maxColumns = 0, string orderBy = "", bool formatDateTime = false, string dateTimeFields = "")
        {
            try
            {
                List<List<object>> columnValueItems = new List<List<object>>();

                // Unlike the other calls, these table-read requests pass no deadline or
                // cancellation token. A connectionItem that is not a string makes the cast throw,
                // and the outer catch handles that exception.
                long readTableId = Client.InitReadTable(new InitReadTableRequest
                {
                    ConnectionItem = (string)connectionItem,
                    Query = query,
                    TableName = tableName,
                    Columns = columns,
                    Filter = filter,
                    MaxColumns = maxColumns,
                    OrderBy = orderBy,
                    FormatDateTime = formatDateTime,
                    DateTimeFields = dateTimeFields
                }).Id;

                // A negative id leaves columnValueItems empty, and that empty list is returned.
                if (readTableId >= 0)
                {
                    MemoryStream stream = null;
                    try
                    {
                        stream = new MemoryStream();

                        byte[] bytes = null;
                        ReadTableReply bytesReply = Client.ReadTable(new ReadTableRequest { Id = readTableId });
                        if (bytesReply.Bytes != null && bytesReply.Bytes.Length > 0)
                        {
                            bytes = bytesReply.Bytes.ToByteArray();
                        }
                        else
                        {
                            stream = null;
                        }

                        // Chunks here carry a four-byte big-endian length prefix. For example,
                        // bytes 00 00 01 00 give 256, so bytes 4 to 259 are written to the stream.
                        while (bytes != null && bytes.Length > 0)
                        {
                            int lenght = bytes[0] << 24;
                            lenght |= bytes[1] << 16;
                            lenght |= bytes[2] << 8;
                            lenght |= bytes[3];
                            stream.Write(bytes, 4, lenght);
                            // Clearing bytes before the next read means that, if that read throws,
                            // no stale chunk is left behind before the finally block runs.
                            bytes = null;
                            bytesReply = Client.ReadTable(new ReadTableRequest { Id = readTableId });

                            if (bytesReply.Bytes != null)
                            {
                                bytes = bytesReply.Bytes.ToByteArray();
                            }
                            else
                            {
                                bytes = null;
                            }
                        }
                        if (stream != null)
                        {
                            _ = stream.Seek(0, SeekOrigin.Begin);
                            // The buffered data is read as a list of CsvItem and reshaped by
                            // FileHelper into a list of row lists.
                            columnValueItems = FileHelper.ConvertToListOfList(Serializer.Deserialize<List<CsvItem>>(stream));
                        }
                    }
                    finally
                    {
                        // There is no inner catch here, so after finalizing and closing the
                        // stream, any exception continues to the outer handler, which returns an
                        // empty list.
                        _ = Client.FinalizeReadTable(new FinalizeReadTableRequest { Id = readTableId });
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose();
                            stream = null;
                        }
                    }
                }

                return columnValueItems;
            }
            catch (Exception e)
            {
                _dbconnectionClient = null;
                // ObjectDisposedException still clears the client and returns an empty list, but
                // it is not logged.
                if (!(e is ObjectDisposedException))
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, $"{nameof(DbConnectionClientHelper)}.ReadTable", e);
                }
                return new List<List<object>>();
            }
        }

        #endregion

        /// <summary>
        /// Discards the cached client so that the next access to Client creates a new one.
        /// </summary>
        public static void Close()
        {
            _dbconnectionClient = null;
        }

    }
}
