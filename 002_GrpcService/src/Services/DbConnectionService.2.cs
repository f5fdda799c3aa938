/*
 * Serves database work over gRPC: creating databases and table queries, adding and removing tags,
 * running insert, update and delete statements, and two paged reads. Each paged read takes three
 * calls. An init call runs the query, serializes every row into a MemoryStream and stores it under
 * a new id. Repeated read calls return the next length-prefixed chunk, and a finalize call
 * disposes the stream and drops the id. The select flow uses drivers and selId with 16 KB chunks;
 * the table flow uses tablesQuerry and fsTablesQuerry with chunks of up to 1,500,000 bytes, and
 * each dictionary is touched only under a lock on itself.
 */
using Grpc.Core;
using Kernel.Helpers;
using System;
using System.Linq;
using System.Threading.Tasks;
using Kernel.DataBaseHelper;
using System.IO;
using GrpcProto.Protos;
using Kernel.Helpers;
using ProtoBuf;
using System.Data;
using DatabaseEditor.Utils;
using System.Threading;
using ZentaDex.Libs;
using System.Collections.Generic;
using static DatabaseEditor.Utils.DatabaseUtil;
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace GrpcService.Services
{
    public class DbConnectionService : Dbconnection.DbconnectionBase
    {
        /// <summary>
        /// Open select streams keyed by the id from InitializeDbSelect; static, so every instance
        /// of the service sees the same entries until FinalizeDbSelect removes them.
        /// </summary>
        static Dictionary<long, MemoryStream> drivers = new Dictionary<long, MemoryStream>();
        const int bufSize = 0x4000; // read in chunks of 16KB
        /// <summary>
        /// Upper bound for one ReadTable reply, including its 4 header bytes, so at most 1,499,996
        /// data bytes go out per call.
        /// </summary>
        const long K_BUF_SIZE = 1500000;
        static byte[] buffer = null;
        /// <summary>
        /// Counter for select ids; its first id is 1, and it runs apart from fsTablesQuerry, so the
        /// same number can name different streams in drivers and tablesQuerry.
        /// </summary>
        static long selId = 0;

        /// <summary>
        /// Open table streams keyed by the id from InitReadTable, released only by
        /// FinalizeReadTable.
        /// </summary>
        static Dictionary<long, MemoryStream> tablesQuerry = new Dictionary<long, MemoryStream>();
        static long fsTablesQuerry = 0;

        public DbConnectionService()
        {
        }


        public override Task<CreateDatabaseReply> CreateDatabase(CreateDatabaseRequest request, ServerCallContext context)
        {
            // Cria o banco de dados
            var created = DatabaseUtil.CreateDatabase(request.DocName, request.ConnectionItem, request.Action, request.RetryInterval, request.Timeout);
            // Envia o retorno do método
            return Task.FromResult(new CreateDatabaseReply { HasCreated = created}); ;
        }

        public override Task<CreateTableQueryReply> CreateTableQuery(CreateTableQueryRequest request, ServerCallContext context)
        {
            // Cria a consulta da tabela
            var created = DatabaseUtil.CreateTableQuery(request.DocName, request.QueryName, request.TableName, request.Key, request.Value, request.Ts, request.Quality);
            // Envia o retorno do método
            return Task.FromResult(new CreateTableQueryReply { HasCreated = created}); ;
        }

        public override Task<AppendTagsToDatabaseReply> AppendTagsToDatabase(AppendTagsToDatabaseRequest request, ServerCallContext context)
        {
            // Converte os itens do protobuf para o formato dicionario
            var items = HelpersGrpc.ConvertProtobuf.ConvertToDictionary(request.Tags.ToArray());
            // Importa as tags infomadas
            DatabaseUtil.AppendTagsToDatabase(request.DocName, items);
            // Envia o retorno do método
            return Task.FromResult(new AppendTagsToDatabaseReply { });
        }

        public override Task<RemoveTagsFromDatabaseReply> RemoveTagsFromDatabase(RemoveTagsFromDatabaseRequest request, ServerCallContext context)
        {
            // Remove as tags informadas
            DatabaseUtil.RemoveTagsFromDatabase(request.DocName, request.Tags.ToList());
            // Envia o retorno do método
            return Task.FromResult(new RemoveTagsFromDatabaseReply { });
        }


        /// <summary>
        /// Returns -1 when the query, conversion or serialization throws; the counter has then
        /// already moved, so that id number is skipped.
        /// </summary>
        public override Task<InitializeDbSelectReply> InitializeDbSelect(InitializeDbSelectRequest request, ServerCallContext context)
        {
            long id;

            try
            {
                // Novo Id de pull de leitura
                id = Interlocked.Increment(ref selId);

                var horizontal = SelectInternal(request);

                var stream = new MemoryStream();
                // Rewinds after serializing so the first ReadDbSelect starts at byte 0 and not at
                // the end of the written data.
                Serializer.Serialize(stream, horizontal);
                stream.Seek(0, SeekOrigin.Begin);
                // Added under the lock because other calls may read or remove entries at the same
                // time.
                lock (drivers) drivers.Add(id, stream);
            }
            catch
            {
                id = -1;
            }

            // Envia o retorno do método
            return Task.FromResult(new InitializeDbSelectReply { Id = id }); ;
        }

        /// <summary>
        /// An empty reply with no FileBytes means the id is unknown or the stream is used up; the
        /// client keeps reading until it gets one.
        /// </summary>
        public override Task<ReadDbSelectReply> ReadDbSelect(ReadDbSelectRequest request, ServerCallContext context)
        {
            var data = GetBufferInternal(request.Id);

            ReadDbSelectReply reply;

            if (data == null)
            {
                reply = new ReadDbSelectReply()
                {
                };
            }
            else
            {
                reply = new ReadDbSelectReply()
                {
                    FileBytes = ByteString.CopyFrom(data)
                };
            }


            return Task.FromResult(reply);
        }

        /// <summary>
        /// Unknown ids are ignored, so finalizing twice still returns an empty reply.
        /// </summary>
        public override Task<FinalizeDbSelectReply> FinalizeDbSelect(FinalizeDbSelectRequest request, ServerCallContext context)
        {
            lock (drivers)
            if (drivers.ContainsKey(request.Id))
            {
                var item = drivers[request.Id];

                if (item != null)
                {
                    item.Flush();
                    item.Close();
                    item.Dispose();
                    buffer = null;

                    drivers.Remove(request.Id);
                }
            }

            return Task.FromResult(new FinalizeDbSelectReply { });
        }

        /// <summary>
        /// A request that carries a provider uses the three-argument Select; otherwise only the
        /// connection and select strings are passed.
        /// </summary>
        private List<DbItem> SelectInternal(InitializeDbSelectRequest f)
        {
            List<List<string>> table;

            // Obtém uma tabela horizontal com as informações para a leitura
            if (f.HasProviderParameter)
            {
                table = SVDatabase.Select(f.Provider, f.ConnString, f.SelString);
            }
            else
            {
                table = SVDatabase.Select(f.ConnString, f.SelString);
            }

            var horizontal = HelpersGrpc.ConvertProtobuf.ConvertDbItem(table);

            // Retorna a tabela de leitura
            return horizontal;
        }

        /// <summary>
        /// Reading happens inside the lock, so calls for different ids also wait on each other
        /// while a chunk is read.
        /// </summary>
        private byte[] GetBufferInternal(long id)
        {
            lock (drivers)
            {
                MemoryStream stream;
                if (!drivers.ContainsKey(id))
                    return null;

                stream = drivers[id];

                if (stream == null)
                    return null;


                // The whole 16384-byte array is always sent, even when fewer bytes were read; the
                // header tells how many are real.
                byte[] buffer = new byte[bufSize];


                // Data starts at offset 2 and at most 16382 bytes are read, so the count always
                // fits the 2-byte header.
                int count = stream.Read(buffer, 2, buffer.Length - 2);
                if (count > 0)
                {
                    // Stores the count big-endian: for 1000 bytes (0x03E8), byte 0 is 0x03 and
                    // byte 1 is 0xE8.
                    buffer[0] = (byte)((count & 0xFF00) >> 8);
                    buffer[1] = (byte)(count & 0x00FF);
                }
                else
                {
                    // Zero bytes read means the stream is at its end, which the caller turns into
                    // an empty reply.
                    return null;
                }
                return buffer;
            }
        }

        #region NonQuery

        /// <summary>
        /// Code carries the affected row count from SVDatabase; the numbered variants take provider
        /// and connection string in place of a single connection parameter.
        /// </summary>
        public override Task<DbInsertReply> DbInsert(DbInsertRequest request, ServerCallContext context)
        {
            // Executa a consulta
            var affectedRowsCounter = SVDatabase.Insert(request.ConnParameter, request.InsString);

            // Envia o retorno do método
            return Task.FromResult(new DbInsertReply { Code = affectedRowsCounter }); ;
        }

        public override Task<DbInsertReply> DbInsert1(DbInsert1Request request, ServerCallContext context)
        {
            // Executa a consulta
            var affectedRowsCounter = SVDatabase.Insert(request.Provider, request.ConnString, request.InsString);

            // Envia o retorno do método
            return Task.FromResult(new DbInsertReply { Code = affectedRowsCounter }); ;
        }

        public override Task<DbDeleteReply> DbDelete(DbDeleteRequest request, ServerCallContext context)
        {
            
            // Executa a consulta
            var affectedRowsCounter = SVDatabase.Delete(request.ConnParameter, request.DelString);

            // Envia o retorno do método
            return Task.FromResult(new DbDeleteReply { Code = affectedRowsCounter }); ;
        }

        public override Task<DbDeleteReply> DbDelete1(DbDelete1Request request, ServerCallContext context)
        {
            // Executa a consulta
            var affectedRowsCounter = SVDatabase.Delete(request.Provider, request.ConnString, request.DelString);

            // Envia o retorno do método
            return Task.FromResult(new DbDeleteReply { Code = affectedRowsCounter }); ;
        }

        public override Task<DbUpdateReply> DbUpdate(DbUpdateRequest request, ServerCallContext context)
        {

            // Executa a consulta
            var affectedRowsCounter = SVDatabase.Update(request.ConnParameter, request.UpdString);

            // Envia o retorno do método
            return Task.FromResult(new DbUpdateReply { Code = affectedRowsCounter }); ;
        }

        public override Task<DbUpdateReply> DbUpdate1(DbUpdate1Request request, ServerCallContext context)
        {

            // Executa a consulta
            var affectedRowsCounter = SVDatabase.Update(request.Provider, request.ConnString, request.UpdString);

            // Envia o retorno do método
            return Task.FromResult(new DbUpdateReply { Code = affectedRowsCounter }); ;
        }


        #endregion

        #region Leitura paginada de uma Query/Tag

        /// <summary>
        /// Interlocked keeps ids unique when several InitReadTable calls run at once.
        /// </summary>
        private long GetNextSelectId()
        {
            // Recupera un Id de pull de leitura
            return Interlocked.Increment(ref fsTablesQuerry);
        }

        /// <summary>
        /// The whole table is read and serialized here, before any ReadTable call, so memory use
        /// grows with the size of the result.
        /// </summary>
        public override Task<InitReadTableReply> InitReadTable(InitReadTableRequest request, ServerCallContext context)
        {
            // Lê a tabela do banco de dados
            var dt = GrpcService.HelpersGrpc.DbConnectionHelper.ReadTable(request.ConnectionItem, request.Query, request.TableName, request.Columns, request.Filter,
                request.MaxColumns, request.OrderBy, request.FormatDateTime, request.DateTimeFields);

            // Rows are turned into CSV items before serialization; ReadTable clients get this
            // serialized list in chunks.
            var csvItems = FileHelper.ConvertToCsvItem(dt);


            // Novo Id de pull de leitura
            var Id = GetNextSelectId();

            // Retira dos cache
            lock (tablesQuerry)
            if (tablesQuerry.ContainsKey(Id))
                tablesQuerry.Remove(Id);

            var csvStream = new MemoryStream();

            // Serializa as linhas da tabela
            Serializer.Serialize(csvStream, csvItems);
            csvStream.Seek(0, SeekOrigin.Begin);


            // Any entry under the same id was removed just before, so Add does not throw on a
            // duplicate key.
            lock (tablesQuerry) tablesQuerry.Add(Id, csvStream);
            // Envia o retorno do método
            return Task.FromResult(new InitReadTableReply { Id = Id});
        }

        /// <summary>
        /// Each call moves the stream position forward, so repeated calls with the same id walk
        /// through the table in order.
        /// </summary>
        public override Task<ReadTableReply> ReadTable(ReadTableRequest request, ServerCallContext context)
        {
            byte[] respBuffer = null;

            // Verifica se existe stream para o Id informado
            lock (tablesQuerry)
            if (tablesQuerry.ContainsKey(request.Id))
            {
                // Recupera o stream
                var tableStream = tablesQuerry[request.Id];

                // Buffer size comes from the full stream length, not from what is left. Example: a
                // 10,000-byte stream gives 10,004 bytes; the first call reads all 10,000 and the
                // next reads 0.
                var tambuf = Math.Min(K_BUF_SIZE, tableStream.Length + 4);

                // Init empty buffer
                var respBuf = new byte[tambuf];


                // The first 4 bytes are kept for the chunk length, and data follows from offset 4.
                var range = tableStream.Read(respBuf, 4, respBuf.Length - 4);  // 4 bytes for metadata
                                                                               // Fill empty buffer

                if (range > 0)
                {
                    // Set metadata for response
                    respBuf[0] = (byte)((range & 0xFF000000) >> 32);
                    // Bytes 1 to 3 hold the low 24 bits of the count, most significant first; the
                    // largest count, 1,499,996, fits in them. For 10,000 (0x2710) they are 0x00,
                    // 0x27, 0x10.
                    respBuf[1] = (byte)((range & 0x00FF0000) >> 16);
                    respBuf[2] = (byte)((range & 0x0000FF00) >> 8);
                    respBuf[3] = (byte)((range & 0x000000FF));

                    respBuffer = respBuf;

                }
                else
                {
                    // Nothing left to read, so the reply goes out without Bytes to mark the end.
                    respBuffer = null;
                }
            }

            ReadTableReply reply;

            // Verifica se conseguiu recuperar o buffer
            if (respBuffer == null)
            {
                // An empty reply covers both an unknown id and a stream that has been fully read.
                reply = new ReadTableReply();
            }
            else
            {
                reply = new ReadTableReply()
                {
                    Bytes = ByteString.CopyFrom(respBuffer)
                };
            }
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Must be called once reading is done; otherwise the stream stays in the static dictionary
        /// for the life of the process.
        /// </summary>
        public override Task<FinalizeReadTableReply> FinalizeReadTable(FinalizeReadTableRequest request, ServerCallContext context)
        {
            // Verifica se existe stream para o Id informado
            lock (tablesQuerry)
            if (tablesQuerry.ContainsKey(request.Id))
            {
                // Recupera o stream
                var tableStream = tablesQuerry[request.Id];

                // Desaloca
                tableStream.Flush();
                tableStream.Close();
                tableStream.Dispose();

                tableStream = null;

                // Removing the key makes later ReadTable calls with this id return empty replies.
                tablesQuerry.Remove(request.Id);
            }
            return Task.FromResult(new FinalizeReadTableReply { });
        }

        #endregion

    }
}
