/*
 * Wraps calls to a remote database-connection service over gRPC behind static methods that report
 * failure through return values instead of exceptions. Each method builds a request, sends it
 * through the shared lazily created client with a ten-second deadline, and returns a flag, a
 * result code or rows; on an exception it clears the cached client, logs, and returns false, -1 or
 * an empty list. Select and ReadTableInternal use a three-step session: an init call returns an
 * id, repeated read calls return length-prefixed chunks gathered into a memory stream, and a
 * finalize call with that id follows. The gathered bytes are a protobuf-serialized list, converted
 * afterwards into nested lists.
 */
using ConfigSuite.ProjectSettings;
using GrpcProto.Protos;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Newtonsoft.Json.Linq;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.AppClient
{
    public abstract class DbConnectionClientHelper
    {
        /// <summary>
        /// Cached client shared by every method; null means the next access of Client builds a new
        /// one on a fresh channel.
        /// </summary>
        private static Dbconnection.DbconnectionClient _client;
        /// <summary>
        /// The ??= builds the client on first use and again after any method or Close has set the
        /// field back to null.
        /// </summary>
        public static Dbconnection.DbconnectionClient Client => _client ??= new Dbconnection.DbconnectionClient(GrpcCertificateHelper.CreateGrpcChannel());

        public static bool CreateDatabase(string channelName, string docName, string connectionItem, int action, int retryInterval, int timeout)
        {
            try
            {
                var client = Client;

                var request = new CreateDatabaseRequest
                {
                    ChannelName = channelName,
                    DocName = docName,
                    ConnectionItem = connectionItem,
                    Action = action,
                    RetryInterval = retryInterval,
                    Timeout = timeout
                };

                // The deadline is 10000 ms, ten seconds from now; a call that runs past it throws
                // and lands in the catch below.
                var reply = client.CreateDatabase(request, deadline: DateTime.UtcNow.AddMilliseconds(10000d));
                // Even a successful call drops the cached client here, so the next call of any
                // method builds a new channel.
                _client = null;

                return reply.HasCreated;
            }
            catch (Exception ex)
            {
                // Clearing the client on failure makes the next call reconnect instead of reusing
                // a channel that just failed.
                _client = null;

                RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.CreateDatabase", ex);

                return false;
            }
        }

        /// <summary>
        /// Sends the table and column names for one query to the service and returns whether it
        /// reported the query as created; false on any exception.
        /// </summary>
        public static bool CreateTableQuery(string docName, string queryName, string tableName, string key, string value, string ts, string quality)
        {
            try
            {
                var client = Client;
                var request = new CreateTableQueryRequest
                {
                    DocName = docName,
                    QueryName = queryName,
                    TableName = tableName,
                    Key = key,
                    Value = value,
                    Ts = ts,
                    Quality = quality
                };

                var reply = client.CreateTableQuery(request, deadline: DateTime.UtcNow.AddMilliseconds(10000d));
                _client = null;

                return reply.HasCreated;
            }
            catch (Exception ex)
            {
                _client = null;

                RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.CreateTableQuery", ex);

                return false;
            }
        }

        public static bool AppendTagsToDatabase(string docName, Dictionary<string, string> tags)
        {
            try
            {
                var client = Client;
                var request = new AppendTagsToDatabaseRequest
                {
                    DocName = docName,
                };
                // The plain dictionary is turned into the protobuf map entries the request's Tags
                // field holds.
                request.Tags.Add(ProtobufConverter.ConvertToDbConnectionDictionary(tags));

                var reply = client.AppendTagsToDatabase(request, deadline: DateTime.UtcNow.AddMilliseconds(10000d));
                _client = null;

                return reply.HasAppended;
            }
            catch (Exception ex)
            {
                _client = null;

                RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.AppendTagsToDatabase", ex);

                return false;
            }
        }

        public static bool RemoveTagsFromDatabase(string docName, List<string> tags)
        {
            try
            {
                var client = Client;
                var request = new RemoveTagsFromDatabaseRequest
                {
                    DocName = docName,
                };
                // Only tag names are sent for removal; the reply's HasRemoved flag is the result.
                request.Tags.Add(tags);

                var reply = client.RemoveTagsFromDatabase(request, deadline: DateTime.UtcNow.AddMilliseconds(10000d));
                _client = null;

                return reply.HasRemoved;
            }
            catch (Exception ex)
            {
                _client = null;

                RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.RemoveTagsFromDatabase", ex);

                return false;
            }
        }

        /// <summary>
        /// HasProviderParameter false tells the service that no provider was sent and only the
        /// connection parameter applies.
        /// </summary>
        public static List<List<string>> Select(string connParameter, string selString)
        {
            return Select(new InitializeDbSelectRequest
            {
                ConnString = connParameter,
                SelString = selString,
                HasProviderParameter = false
            });
        }

        /// <summary>
        /// Same select as above, but with an explicit provider and connection string, flagged by
        /// HasProviderParameter true.
        /// </summary>
        public static List<List<string>> Select(string provider, string connString, string selString)
        {
            return Select(new InitializeDbSelectRequest
            {
                Provider = provider,
                ConnString = connString,
                SelString = selString,
                HasProviderParameter = true
            });
        }

        /// <summary>
        /// Runs the init/read/finalize session and returns rows as lists of strings; on any failure
        /// it logs and returns an empty list.
        /// </summary>
        public static List<List<string>> Select(InitializeDbSelectRequest request)
        {
            List<DbItem> items = null;

            try
            {
                var client = Client;
                var reply = client.InitializeDbSelect(request, deadline: DateTime.UtcNow.AddMilliseconds(10000d));

                var id = reply.Id;
                // A negative id means no session was opened: nothing is read or finalized, and
                // items stays null when it reaches ConvertDatabaseValues.
                if (id >= 0)
                {
                    MemoryStream ms = null;
                    try
                    {
                        ms = new MemoryStream();

                        byte[] result = null;
                        var readreply = client.ReadDbSelect(new ReadDbSelectRequest { Id = id }, deadline: DateTime.UtcNow.AddMilliseconds(10000d));
                        // An empty or missing first chunk sets ms to null, so the loop is skipped
                        // and nothing is deserialized.
                        if (readreply.FileBytes != null && readreply.FileBytes.Length > 0)
                        {
                            result = readreply.FileBytes.ToByteArray();
                        }
                        else
                        {
                            ms = null;
                        }

                        // Read next parts until write is completed
                        while (result != null && result.Length != 0)
                        {
                            // Write length and data into the stream
                            int length = (result[0] << 8);
                            // The first two bytes are a big-endian length; bytes 0x01 and 0x2C
                            // give 256 + 44 = 300, so bytes 2 to 301 are written.
                            length |= result[1];
                            ms.Write(result, 2, length);

                            // Each read returns the next chunk for the same id; a null or empty
                            // chunk ends the loop.
                            readreply = client.ReadDbSelect(new ReadDbSelectRequest { Id = id }, deadline: DateTime.UtcNow.AddMilliseconds(10000d));

                            if (readreply.FileBytes != null)
                            {
                                result = readreply.FileBytes.ToByteArray();
                            }
                            else
                            {
                                result = null;
                            }
                        }
                        if (ms != null)
                        {
                            ms.Seek(0, SeekOrigin.Begin);
                            // The concatenated payload is one protobuf-encoded list, so it can
                            // only be decoded after every chunk has been appended and the stream
                            // rewound.
                            items = Serializer.Deserialize<List<DbItem>>(ms);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Returning here still runs the finally block, so the session is finalized
                        // before the empty list goes back.
                        _client = null;

                        RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.Select - Internal", ex);

                        return new List<List<string>>();
                    }
                    finally
                    {
                        // This call goes through the Client property, so after the inner catch has
                        // cleared the field it is sent on a freshly built client; if it throws,
                        // the outer catch logs and returns an empty list.
                        Client.FinalizeDbSelect(new FinalizeDbSelectRequest { Id = id }, deadline: DateTime.UtcNow.AddMilliseconds(10000d));

                        if (ms != null)
                        {
                            ms.Close();
                            ms.Dispose();
                            ms = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _client = null;

                RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.Select", ex);

                return new List<List<string>>();
            }

            // Reached on success or when no session was opened; the converter turns the DbItem
            // list into rows of strings.
            return ProtobufConverter.ConvertDatabaseValues(items);
        }

        public static int Insert(string connParameter, string query)
        {
            try
            {
                var client = Client;
                var request = new DbInsertRequest
                {
                    ConnParameter = connParameter,
                    InsString = query
                };

                var reply = client.DbInsert(request, deadline: DateTime.UtcNow.AddMilliseconds(10000d));
                // The service's code is passed back unchanged; -1 is also the value this method
                // returns when the call throws.
                return reply.Code;
            }
            catch (System.Exception ex)
            {
                // Unlike the create, append and remove methods, Insert, Delete and Update keep the
                // cached client after a successful call and clear it only here.
                _client = null;

                RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.Insert", ex);

                return -1;
            }
        }

        public static int Insert(string provider, string connString, string query)
        {
            try
            {
                var client = Client;
                // The provider-and-connection-string overload uses the separate DbInsert1 call and
                // request type.
                var request = new DbInsert1Request
                {
                    Provider = provider,
                    ConnString = connString,
                    InsString = query
                };

                var reply = client.DbInsert1(request, deadline: DateTime.UtcNow.AddMilliseconds(10000d));
                return reply.Code;
            }
            catch (System.Exception ex)
            {
                _client = null;

                RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.Insert", ex);

                return -1;
            }
        }

        public static int Delete(string connParameter, string query)
        {
            try
            {
                var client = Client;
                // Delete mirrors Insert: connection parameter plus statement, result code from the
                // reply.
                var request = new DbDeleteRequest
                {
                    ConnParameter = connParameter,
                    DelString = query
                };

                var reply = client.DbDelete(request, deadline: DateTime.UtcNow.AddMilliseconds(10000d));
                return reply.Code;
            }
            catch (System.Exception ex)
            {
                _client = null;

                RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.Delete", ex);

                return -1;
            }
        }

        public static int Delete(string provider, string connString, string query)
        {
            try
            {
                var client = Client;
                // Provider-based delete, sent through DbDelete1.
                var request = new DbDelete1Request
                {
                    Provider = provider,
                    ConnString = connString,
                    DelString = query
                };

                var reply = client.DbDelete1(request, deadline: DateTime.UtcNow.AddMilliseconds(10000d));
                return reply.Code;
            }
            catch (System.Exception ex)
            {
                _client = null;

                RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.Delete", ex);

                return -1;
            }
        }

        public static int Update(string connParameter, string query)
        {
            try
            {
                var client = Client;
                // Update follows the same pattern, with the statement sent as UpdString.
                var request = new DbUpdateRequest
                {
                    ConnParameter = connParameter,
                    UpdString = query
                };

                var reply = client.DbUpdate(request, deadline: DateTime.UtcNow.AddMilliseconds(10000d));
                return reply.Code;
            }
            catch (System.Exception ex)
            {
                _client = null;

                RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.Update", ex);

                return -1;
            }
        }

        public static int Update(string provider, string connString, string query)
        {
            try
            {
                var client = Client;
                // Provider-based update, sent through DbUpdate1.
                var request = new DbUpdate1Request
                {
                    Provider = provider,
                    ConnString = connString,
                    UpdString = query
                };

                var reply = client.DbUpdate1(request, deadline: DateTime.UtcNow.AddMilliseconds(10000d));
                return reply.Code;
            }
            catch (System.Exception ex)
            {
                _client = null;

                RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.Update", ex);

                return -1;
            }
        }

        /// <summary>
        /// Reads by table, column list, filter and optional ordering; the query argument is passed
        /// empty so the service builds the read from these parts.
        /// </summary>
        public static List<List<object>> ReadTable(string connectionItem, string tableName, string columns,
            string filter, int maxColumns, string orderBy = "")
        {
            return ReadTableInternal(connectionItem, "", tableName, columns, filter, maxColumns, orderBy);
        }

        /// <summary>
        /// Reads with a ready query; table, column and filter arguments are passed empty, and
        /// ordering uses its default.
        /// </summary>
        public static List<List<object>> ReadTable(string connectionItem, string query, int maxColumns)
        {
            return ReadTableInternal(connectionItem, query, "", "", "", maxColumns);
        }

        /// <summary>
        /// Both public overloads leave formatDateTime false and dateTimeFields empty, so those
        /// options are only sent with their defaults from here.
        /// </summary>
        private static List<List<object>> ReadTableInternal(string connectionItem, string query = "",
            string tableName = "", string columns = "", string filter = "", int maxColumns = 0, string orderBy = "",
            bool formatDateTime = false, string dateTimeFields = "")
        {
            try
            {
                // The connection item is replaced by the one the store-and-forward coordinator
                // says to read from before anything is sent.
                connectionItem = DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(connectionItem);
                var values = new List<List<object>>();

                var client = Client;
                var request = new InitReadTableRequest
                {
                    ConnectionItem = connectionItem,
                    Query = query,
                    TableName = tableName,
                    Columns = columns,
                    Filter = filter,
                    MaxColumns = maxColumns,
                    OrderBy = orderBy,
                    FormatDateTime = formatDateTime,
                    DateTimeFields = dateTimeFields
                };

                var reply = client.InitReadTable(request, deadline: DateTime.UtcNow.AddMilliseconds(10000d));

                var id = reply.Id;
                // With a negative id no session exists, so the empty values list created above is
                // returned.
                if (id >= 0)
                {
                    MemoryStream ms = null;
                    try
                    {
                        ms = new MemoryStream();

                        byte[] result = null;
                        var readreply = client.ReadTable(new ReadTableRequest { Id = id }, deadline: DateTime.UtcNow.AddMilliseconds(10000d));
                        // The table read uses the Bytes field; an empty first chunk sets ms to
                        // null and yields no rows.
                        if (readreply.Bytes != null && readreply.Bytes.Length > 0)
                        {
                            result = readreply.Bytes.ToByteArray();
                        }
                        else
                        {
                            ms = null;
                        }

                        // Read next parts until write is completed
                        while (result != null && result.Length != 0)
                        {
                            // Write length and data into the stream
                            int length = result[0] << 24;
                            length |= result[1] << 16;
                            length |= result[2] << 8;
                            // Here the prefix is four bytes, big-endian; 0x00 0x00 0x01 0x00 gives
                            // 256, so bytes 4 to 259 are written.
                            length |= result[3];
                            ms.Write(result, 4, length);
                            // Result is cleared before the next read, so a reply without bytes
                            // leaves it null and ends the loop.
                            result = null;

                            readreply = client.ReadTable(new ReadTableRequest { Id = id }, deadline: DateTime.UtcNow.AddMilliseconds(10000d));

                            if (readreply.Bytes != null)
                            {
                                result = readreply.Bytes.ToByteArray();
                            }
                            else
                            {
                                result = null;
                            }
                        }
                        if (ms != null)
                        {
                            ms.Seek(0, SeekOrigin.Begin);
                            var items = Serializer.Deserialize<List<CsvItem>>(ms);
                            // The decoded CsvItem list is turned into rows of objects by the file
                            // helper, with empty and null options.
                            values = FileHelper.ConvertToListOfList(items, "", null, null);
                        }
                    }
                    finally
                    {
                        // Unlike Select, finalize goes through the local client captured at the
                        // start; there is no inner catch, so read errors reach the outer catch
                        // after this runs.
                        client.FinalizeReadTable(new FinalizeReadTableRequest { Id = id }, deadline: DateTime.UtcNow.AddMilliseconds(10000d));

                        if (ms != null)
                        {
                            ms.Close();
                            ms.Dispose();
                            ms = null;
                        }
                    }
                }

                return values;
            }
            catch (System.Exception ex)
            {
                _client = null;

                // ObjectDisposedException is not logged, but the client is still cleared and an
                // empty list returned.
                if (!(ex is ObjectDisposedException))
                    RuntimeLogger.Log(MessageSeverity.Error, Messages.RuntimeSource.Database, "DbConnectionClientHelper.ReadTable", ex);
                
                return new List<List<object>>();
            }
        }

        /// <summary>
        /// Drops the cached client so the next call builds a new one; no call is made to the
        /// service.
        /// </summary>
        public static void Close()
        {
            _client = null;
        }
    }
}
