/*
 * Exposes database administration and query calls over gRPC, mostly forwarding each request to
 * DatabaseUtil, SVDatabase or DbConnectionHelper and wrapping the returned value in the reply. Two
 * query paths are chunked. An initialize call runs the query, serializes the rows with
 * protobuf-net into a MemoryStream and returns a numeric id; read calls then return the stream
 * piece by piece behind a length prefix, and a finalize call disposes the stream and drops the id.
 * The streams sit in static dictionaries guarded by locks, so they outlive the per-call service
 * instance and are shared by all clients until finalized.
 */
using DatabaseEditor.Utils;
using GrpcProto.Protos;
using Grpc.Core;
using GrpcService.HelpersGrpc;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using ProtoBuf;
using ZentaDex.Libs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static System.Net.Mime.MediaTypeNames;

namespace GrpcService.Services
{
    public class DbConnectionService : Dbconnection.DbconnectionBase
    {
        /// <summary>
        /// Serialized select results keyed by the id handed out by InitializeDbSelect; each
        /// stream's position advances with every ReadDbSelect, so the stream itself records how far
        /// the reader has got.
        /// </summary>
        static Dictionary<long, MemoryStream> lDictDataInitSelect = new Dictionary<long, MemoryStream>();
        /// <summary>
        /// Last id issued for select results; it is incremented with Interlocked so concurrent
        /// initializations get distinct ids, the first being 1.
        /// </summary>
        static long initSelid = 0;
        static byte[] sendSelectBuffer = null;


        /// <summary>
        /// Serialized table reads keyed by the id from InitReadTable, consumed by ReadTable and
        /// removed by FinalizeReadTable.
        /// </summary>
        static Dictionary<long, MemoryStream> lDictDataInitTable = new Dictionary<long, MemoryStream>();
        /// <summary>
        /// Last id issued for table reads, advanced only through getRTIdInitTable.
        /// </summary>
        static long rtInitTableid = 0;

        public DbConnectionService()
        {

        }

        /// <summary>
        /// Passes the request fields straight to DatabaseUtil.CreateDatabase and reports its
        /// boolean as HasCreated.
        /// </summary>
        public override Task<CreateDatabaseReply> CreateDatabase(CreateDatabaseRequest request, ServerCallContext context)
        {
            var result = DatabaseUtil.CreateDatabase(request.ChannelName, request.DocName, request.ConnectionItem, request.Action, request.RetryInterval, request.Timeout);
            return Task.FromResult(new CreateDatabaseReply
            {
                HasCreated = result
            });
        }

        /// <summary>
        /// Forwards the document, query and table names plus the key, value, timestamp and quality
        /// fields to DatabaseUtil.CreateTableQuery, returning its boolean as HasCreated.
        /// </summary>
        public override Task<CreateTableQueryReply> CreateTableQuery(CreateTableQueryRequest request, ServerCallContext context)
        {
            var result = DatabaseUtil.CreateTableQuery(request.DocName, request.QueryName, request.TableName, request.Key, request.Value, request.Ts, request.Quality);
            return Task.FromResult(new CreateTableQueryReply
            {
                HasCreated = result
            });
        }

        public override Task<AppendTagsToDatabaseReply> AppendTagsToDatabase(AppendTagsToDatabaseRequest request, ServerCallContext context)
        {
            // The repeated tags field is copied to an array and turned into a dictionary by
            // ConvertProtobuf before DatabaseUtil sees it.
            var tags = ConvertProtobuf.ConvertToDictionary(request.Tags.ToArray());
            var result = DatabaseUtil.AppendTagsToDatabase(request.DocName, tags);
            return Task.FromResult(new AppendTagsToDatabaseReply
            {
                HasAppended = result
            });
        }

        public override Task<RemoveTagsFromDatabaseReply> RemoveTagsFromDatabase(RemoveTagsFromDatabaseRequest request, ServerCallContext context)
        {
            // Tags to remove are passed as a plain list, and the boolean from DatabaseUtil becomes
            // HasRemoved.
            var result = DatabaseUtil.RemoveTagsFromDatabase(request.DocName, request.Tags.ToList());
            return Task.FromResult(new RemoveTagsFromDatabaseReply
            {
                HasRemoved = result
            });
        }

        // start Initialize Select
        public override Task<InitializeDbSelectReply> InitializeDbSelect(InitializeDbSelectRequest request, ServerCallContext context)
        {
            // An id of -1 is the failure signal: it stays -1 if anything in the try throws,
            // including the query, the serialization or the dictionary add.
            long id = -1;
            try
            {
                // The id is taken before the query runs, so a failed query still consumes a number
                // and issued ids can have gaps.
                id = Interlocked.Increment(ref initSelid);
                var initReply = runInitSelect(request);
                var stream = new MemoryStream();
                Serializer.Serialize<List<DbItem>>(stream, initReply);
                // Rewinds to the start so the first ReadDbSelect reads from byte 0 rather than
                // from the end of what was just written.
                stream.Seek(0, SeekOrigin.Begin);
                lock (lDictDataInitSelect)
                    lDictDataInitSelect.Add(id, stream);
            }
            catch {
                id = -1;
            }

            return Task.FromResult(new InitializeDbSelectReply
            {
                Id = id
            });
        }
        /// <summary>
        /// Returns the next chunk for the id. An unknown, exhausted or finalized id yields a reply
        /// whose FileBytes is empty, which is how the end of the data looks to the caller.
        /// </summary>
        public override Task<ReadDbSelectReply> ReadDbSelect(ReadDbSelectRequest request, ServerCallContext context)
        {
            var sendBytes = ReadSelectDataBytes(request.Id);

            var data = sendBytes == null ? new ReadDbSelectReply() :
            new ReadDbSelectReply
            {
                FileBytes = Google.Protobuf.ByteString.CopyFrom(sendBytes),
            };
            return Task.FromResult(data);
        }

        public override Task<FinalizeDbSelectReply> FinalizeDbSelect(FinalizeDbSelectRequest request, ServerCallContext context)
        {
            // The lock covers the whole if statement, so lookup, disposal and removal cannot
            // interleave with a read on another call; an unknown id is ignored and still gets an
            // empty reply.
            lock (lDictDataInitSelect)
            if (lDictDataInitSelect.ContainsKey(request.Id))
            {
                MemoryStream stream = lDictDataInitSelect[request.Id];
                if (stream != null)
                {
                    stream.Flush();
                    stream.Close();
                    stream.Dispose();

                    sendSelectBuffer = null;
                    lDictDataInitSelect.Remove(request.Id);
                }
            }

            return Task.FromResult(new FinalizeDbSelectReply
            {
            });
        }
        /// <summary>
        /// Runs the select through SVDatabase, choosing the overload with an explicit provider only
        /// when the request carries one, then converts the rows into a DbItem list via
        /// ConvertProtobuf.
        /// </summary>
        private List<DbItem> runInitSelect(InitializeDbSelectRequest request)
        {
            List<List<string>> select;

            if (request.HasProviderParameter)
                select = SVDatabase.Select(request.Provider, request.ConnString, request.SelString);
            else
                select = SVDatabase.Select(request.ConnString, request.SelString);

            // A null result becomes an empty row list, so serialization still produces a valid,
            // empty payload instead of failing.
            if(select == null) 
                select = new List<List<string>>();

            return ConvertProtobuf.ConvertDbItem(select);
        }

        //read start
        private byte[] ReadSelectDataBytes(long id)
        {
            MemoryStream stream;

            lock (lDictDataInitSelect)
            {
            if (!lDictDataInitSelect.ContainsKey(id))
                return null;

            stream = lDictDataInitSelect[id];

            if (stream == null)
                return null;

            //  Buffer init
            byte[] sendSelectBuffer = new byte[16384];

            //  Reading
            int bytesRead = stream.Read(sendSelectBuffer, 2, sendSelectBuffer.Length - 2);
            if (bytesRead > 0)
            {
                // The count never exceeds 16382 and fits in two bytes, written high byte first;
                // for example, 16382 is 0x3FFE, giving 0x3F then 0xFE.
                sendSelectBuffer[0] = (byte)((bytesRead & 0xFF00) >> 8);
                sendSelectBuffer[1] = (byte)(bytesRead & 0x00FF);
            }
            else
                return null;

            return sendSelectBuffer;
            }
        }

        //write start
        public override Task<DbInsertReply> DbInsert(DbInsertRequest request, ServerCallContext context)
        {
            // Uses the overload taking a single connection-parameter value; the code returned by
            // SVDatabase.Insert is passed back unchanged.
            var r = SVDatabase.Insert(request.ConnParameter, request.InsString);

            return Task.FromResult(new DbInsertReply
            {
                Code = r
            });
        }
        public override Task<DbInsertReply> DbInsert1(DbInsert1Request request, ServerCallContext context)
        {
            // This variant names the provider and connection string separately and so picks the
            // three-argument Insert overload; both variants share DbInsertReply.
            var r = SVDatabase.Insert(request.Provider, request.ConnString, request.InsString);

            return Task.FromResult(new DbInsertReply
            {
                Code = r
            });
        }

        public override Task<DbDeleteReply> DbDelete(DbDeleteRequest request, ServerCallContext context)
        {
            // Delete and update follow the same pairing. The plain call takes a connection
            // parameter, the numbered one takes a provider plus a connection string, and the
            // result code goes back untouched.
            var r = SVDatabase.Delete(request.ConnParameter, request.DelString);

            return Task.FromResult(new DbDeleteReply
            {
                Code = r
            });
        }
        public override Task<DbDeleteReply> DbDelete1(DbDelete1Request request, ServerCallContext context)
        {
            var r = SVDatabase.Delete(request.Provider, request.ConnString, request.DelString);

            return Task.FromResult(new DbDeleteReply
            {
                Code = r
            });
        }

        public override Task<DbUpdateReply> DbUpdate(DbUpdateRequest request, ServerCallContext context)
        {
            var r = SVDatabase.Update(request.ConnParameter, request.UpdString);

            return Task.FromResult(new DbUpdateReply
            {
                Code = r
            });
        }
        public override Task<DbUpdateReply> DbUpdate1(DbUpdate1Request request, ServerCallContext context)
        {
            var r = SVDatabase.Update(request.Provider, request.ConnString, request.UpdString);

            return Task.FromResult(new DbUpdateReply
            {
                Code = r
            });
        }

        /// <summary>
        /// Issues table-read ids from 1 upward; Interlocked keeps them unique across concurrent
        /// InitReadTable calls.
        /// </summary>
        private long getRTIdInitTable()
        {
            return Interlocked.Increment(ref rtInitTableid);
        }

        public override Task<InitReadTableReply> InitReadTable(InitReadTableRequest request, ServerCallContext context)
        {
            // Reads the table with all the filter, ordering and date-formatting options and
            // converts the result into CsvItem entries. Unlike InitializeDbSelect there is no
            // catch here, so a failure ends the call without issuing an id.
            var res = DbConnectionHelper.ReadTable(request.ConnectionItem, request.Query, request.TableName, request.Columns, request.Filter, request.MaxColumns, request.OrderBy, request.FormatDateTime, request.DateTimeFields);
            var csvItems = FileHelper.ConvertToCsvItem(res);
            var id = getRTIdInitTable();

            // Any entry already stored under the new id is dropped before the fresh stream is
            // added.
            lock (lDictDataInitTable)
            if (lDictDataInitTable.ContainsKey(id))
            {
                lDictDataInitTable.Remove(id);
            }

            // Serialization and rewinding happen outside the lock; only the dictionary insert is
            // locked.
            MemoryStream memoryStream = new MemoryStream();
            Serializer.Serialize<List<CsvItem>>(memoryStream, csvItems);
            memoryStream.Seek(0, SeekOrigin.Begin);
            lock (lDictDataInitTable)
                lDictDataInitTable.Add(id, memoryStream);

            return Task.FromResult(new InitReadTableReply
            {
                Id = id
            });
        }

        public override Task<ReadTableReply> ReadTable(ReadTableRequest request, ServerCallContext context)
        {
            byte[] sendbuffer = null;
            lock (lDictDataInitTable)
            if (lDictDataInitTable.ContainsKey(request.Id))
            {

                MemoryStream stream = lDictDataInitTable[request.Id];

                // The buffer holds at most 1,500,000 bytes, including the four-byte header, and is
                // sized from the stream's total length rather than from what remains. A 1,000-byte
                // stream gives a 1,004-byte buffer read in one call. A 2,000,000-byte stream gives
                // 1,500,000-byte buffers: the first carries 1,499,996 bytes and the second
                // 500,004, with the rest left zero. The whole buffer is sent each time.
                var sendBufferLenght = Math.Min(1500000, stream.Length + 4);
                byte[] sendBuffer = new byte[sendBufferLenght];

                long bytesRead = stream.Read(sendBuffer, 4, sendBuffer.Length - 4);
                if (bytesRead > 0)
                {
                    //  int to byte[4]
                    sendBuffer[0] = (byte)((bytesRead & 0xFF000000) >> 32);
                    // Counts stay below 1,500,000 and so fit in the low three bytes, written high
                    // to low; for 1,000 bytes these are 0x00, 0x03, 0xE8, and byte 0 is zero for
                    // every such size.
                    sendBuffer[1] = (byte)((bytesRead & 0x00FF0000) >> 16);
                    sendBuffer[2] = (byte)((bytesRead & 0x0000FF00) >> 8);
                    sendBuffer[3] = (byte)(bytesRead & 0x000000FF);
                    sendbuffer = sendBuffer;
                }
            }
            // An unknown id or an exhausted stream leaves sendbuffer null, which yields a reply
            // with empty Bytes.
            var d = sendbuffer == null ? new ReadTableReply() :
              new ReadTableReply
              {
                  Bytes = Google.Protobuf.ByteString.CopyFrom(sendbuffer)
              };

            return Task.FromResult(d);
        }

        /// <summary>
        /// Disposes and removes the stream for the id, and ignores unknown ids. Until this runs,
        /// the serialized table stays in memory even after ReadTable has returned all of it.
        /// </summary>
        public override Task<FinalizeReadTableReply> FinalizeReadTable(FinalizeReadTableRequest request, ServerCallContext context)
        {
            lock (lDictDataInitTable)
            if (lDictDataInitTable.ContainsKey(request.Id))
            {
                MemoryStream stream = lDictDataInitTable[request.Id];

                stream.Flush();
                stream.Close();
                stream.Dispose();

                stream = null;
                lDictDataInitTable.Remove(request.Id);
            }

            return Task.FromResult(new FinalizeReadTableReply
            {
            });
        }
    }
}
