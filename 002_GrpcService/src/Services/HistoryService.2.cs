/*
 * Serves history data and history configuration over gRPC. Single-tag and multi-tag history are
 * fetched through static events that host code subscribes to, and are sent in chunks in three
 * steps: Initialize fetches the items, serializes them with protobuf-net into a MemoryStream and
 * stores it in the caller's connection items; each Read returns the next framed chunk; Finalize
 * removes and disposes the stream. Callers must call Initialize before reading, and Read returns
 * an empty reply once the data is used up. The remaining methods pass request fields to
 * HistoryUtil or SVHistory and wrap the outcome in a reply.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Grpc.Core;
using HistoryEditor.Utils;
using Kernel.History;
using Microsoft.AspNetCore.Connections.Features;
using Microsoft.Extensions.Logging;
using ZentaDex.Libs;
using ProtoBuf;

namespace GrpcService.Services
{
    public class HistoryService : History.HistoryBase
    {
        /// <summary>
        /// Static events are shared by every service instance. With no subscriber, getTagHistory
        /// and getTagsHistory return null and the Initialize methods serialize an empty array. With
        /// several subscribers, C# returns only the last handler's result.
        /// </summary>
        public static event GetHistoryHandler? GetHistory;
        public static event GetTagsHistoryHandler? GetTagsHistory;
        /// <summary>
        /// Without a subscriber, GetFirstHistoricDate replies with the converted default DateTime.
        /// </summary>
        public static event GetFirstHistoricDateHandler? GetFirstHistoricDateEvent;

        private readonly ILogger<HistoryService> _logger;
        /// <summary>
        /// The serialized data is kept in the items of the caller's connection under this key, so
        /// it outlives the service instance that handled Initialize and can be read by later Read
        /// and Finalize calls. There is one such stream for each connection, so callers asking at
        /// the same time each read their own data.
        /// </summary>
        private static readonly object GetTagHistoryKey = new object();
        /// <summary>
        /// Static and overwritten by every constructor with the constructing thread's culture, so
        /// the most recently created instance decides the culture that LoadHistoryToTag applies.
        /// </summary>
        private static CultureInfo? _cultureInfo;

        /// <summary>
        /// A separate key from GetTagHistoryKey, so single-tag and multi-tag sequences on one
        /// connection keep their own streams.
        /// </summary>
        private static readonly object GetTagsHistoryKey = new object();

        public HistoryService(ILogger<HistoryService> logger)
        {
            _cultureInfo = Thread.CurrentThread.CurrentCulture;
            _logger = logger;
        }

        /// <summary>
        /// Handlers receive Start and End in server local time. The reply's HasInitialized is false
        /// when fetching or serialization throws, so callers should check it before reading.
        /// </summary>
        public override Task<InitializeGetTagHistoryReply> InitializeGetTagHistory(InitializeGetTagHistoryRequest request, ServerCallContext context)
        {
            var hasInitialized = false;
            // The feature is read before the try, so a missing connection items feature fails the
            // call itself instead of returning HasInitialized false.
            var items = context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items;
            try
            {
                // Starting again drops any unread data from an earlier sequence of this connection.
                if (items.Remove(GetTagHistoryKey, out var previous) && previous is MemoryStream previousStream)
                {
                    previousStream.Flush();
                    previousStream.Close();
                    previousStream.Dispose();
                }

                // The stream is stored under the key before it is filled, and later Read calls
                // find it through this key.
                var memoryStream = new MemoryStream();
                items[GetTagHistoryKey] = memoryStream;
                // Timestamp.ToDateTime yields a UTC DateTime, and ToLocalTime shifts it to the
                // server's zone before it reaches the handler.
                var hItems = getTagHistory(request.TagName, request.Start.ToDateTime().ToLocalTime(),
                    request.End.ToDateTime().ToLocalTime(), request.Interval);
                // A null result becomes an empty array, so a complete payload is always
                // serialized. Otherwise only items whose TagName exactly equals the requested name
                // (case-sensitive) are kept.
                if (hItems == null)
                    hItems = Array.Empty<HistoryItem>();
                else
                    hItems = hItems.Where(i => i.TagName == request.TagName).ToArray();
                Serializer.Serialize(memoryStream, hItems);
                // Serializing leaves the position at the end, so the stream is rewound here;
                // without this the first Read would get 0 bytes and report the end of the data.
                memoryStream.Seek(0, SeekOrigin.Begin);
                hasInitialized = true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "InitializeGetTagHistory failed for tag {TagName}", request.TagName);
            }

            return Task.FromResult(new InitializeGetTagHistoryReply
            {
                HasInitialized = hasInitialized
            });
        }
        
        public override Task<ReadGetTagHistoryReply> ReadGetTagHistory(ReadGetTagHistoryRequest request, ServerCallContext context)
        {
            // CopyFrom copies the buffer. A null buffer gives a reply with empty FileBytes, which
            // marks the end of the data.
            var buffer = ReadGetTagHistory(context);
            var reply = buffer != null
                ? new ReadGetTagHistoryReply
                {
                    FileBytes = ByteString.CopyFrom(buffer)
                }
                : new ReadGetTagHistoryReply();
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Removes and disposes this connection's single-tag stream. Without an earlier Initialize
        /// nothing is found and an empty reply is still returned.
        /// </summary>
        public override Task<FinalizeGetTagHistoryReply> FinalizeGetTagHistory(FinalizeGetTagHistoryRequest request, ServerCallContext context)
        {
            if (context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items.Remove(GetTagHistoryKey, out var data) && data is MemoryStream memoryStream)
            {
                memoryStream.Flush();
                memoryStream.Close();
                memoryStream.Dispose();
            }
            return Task.FromResult(new FinalizeGetTagHistoryReply());
        }

        /// <summary>
        /// Works like InitializeGetTagHistory but under GetTagsHistoryKey, and the items are not
        /// filtered by tag name, so everything the handler returns is sent.
        /// </summary>
        public override Task<InitializeGetTagsHistoryReply> InitializeGetTagsHistory(InitializeGetTagsHistoryRequest request, ServerCallContext context)
        {
            var hasInitialized = false;
            var items = context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items;
            try
            {
                if (items.Remove(GetTagsHistoryKey, out var previous) && previous is MemoryStream previousStream)
                {
                    previousStream.Flush();
                    previousStream.Close();
                    previousStream.Dispose();
                }

                var memoryStream = new MemoryStream();
                items[GetTagsHistoryKey] = memoryStream;
                // TagsName is copied into a List<string> because the handler takes a list; an
                // empty list is still passed on to the handler.
                var hItems = getTagsHistory(request.TagsName.ToList(), request.Start.ToDateTime().ToLocalTime(),
                    request.End.ToDateTime().ToLocalTime(), request.Interval);
                if (hItems == null)
                    hItems = Array.Empty<HistoryItem>();
                Serializer.Serialize(memoryStream, hItems);
                memoryStream.Seek(0, SeekOrigin.Begin);
                hasInitialized = true;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "InitializeGetTagsHistory failed");
            }

            return Task.FromResult(new InitializeGetTagsHistoryReply
            {
                HasInitialized = hasInitialized
            });
        }
        
        /// <summary>
        /// Same reply building as ReadGetTagHistory: a null chunk gives empty FileBytes to mark the
        /// end.
        /// </summary>
        public override Task<ReadGetTagsHistoryReply> ReadGetTagsHistory(ReadGetTagsHistoryRequest request, ServerCallContext context)
        {
            var buffer = ReadGetTagsHistory(context);
            var reply = buffer != null
                ? new ReadGetTagsHistoryReply
                {
                    FileBytes = ByteString.CopyFrom(buffer)
                }
                : new ReadGetTagsHistoryReply();
            return Task.FromResult(reply);
        }

        public override Task<FinalizeGetTagsHistoryReply> FinalizeGetTagsHistory(FinalizeGetTagsHistoryRequest request, ServerCallContext context)
        {
            if (context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items.Remove(GetTagsHistoryKey, out var data) && data is MemoryStream memoryStream)
            {
                memoryStream.Flush();
                memoryStream.Close();
                memoryStream.Dispose();
            }
            return Task.FromResult(new FinalizeGetTagsHistoryReply());
        }

        /// <summary>
        /// Returns the next framed chunk of the multi-tag stream, or null when none is stored or it
        /// is drained. The framing matches ReadGetTagHistory.
        /// </summary>
        public byte[]? ReadGetTagsHistory(ServerCallContext context)
        {
            if (!context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items.TryGetValue(GetTagsHistoryKey, out var data) || data is not MemoryStream memoryStream)
                return null;
            var readBuffer = new byte[16384];
            // Offset 2 keeps the first two bytes free for the header, so at most 16382 payload
            // bytes are read per call.
            int readBytesCount = memoryStream.Read(readBuffer, 2, readBuffer.Length - 2);
            // A drained stream yields 0 bytes, and null is returned so the RPC sends an empty
            // reply as the end marker.
            if (readBytesCount <= 0)
                return null;
            // Big-endian length header. For example, a full read of 16382 bytes (0x3FFE) gives
            // bytes 0x3F, 0xFE, and a last read of 1000 bytes (0x03E8) gives 0x03, 0xE8. The
            // largest payload fits in two bytes.
            readBuffer[0] = (byte) ((readBytesCount & 0xFF00) >> 8);
            readBuffer[1] = (byte) (readBytesCount & 0xFF);
            return readBuffer;
        }
        /// <summary>
        /// Sets the current thread's culture to the one captured at construction before calling
        /// SVHistory, so the load runs under that culture and not the request thread's default.
        /// </summary>
        public override Task<LoadHistoryToTagReply> LoadHistoryToTag(LoadHistoryToTagRequest request, ServerCallContext context)
        {
            if (_cultureInfo != null)
                Thread.CurrentThread.CurrentCulture = _cultureInfo;
            SVHistory.LoadHistoryToTag(request.StartDate, request.DaysCount, request.SourceTagName,
                request.TargetTagName, request.NumberOfValues);
            return Task.FromResult(new LoadHistoryToTagReply());
        }

        public override Task<GetFirstHistoricDateReply> GetFirstHistoricDate(GetFirstHistoricDateRequest request, ServerCallContext context)
        {
            // Stays default when there is no handler. ToUniversalTime gives a DateTime with Kind
            // Utc, which Timestamp.FromDateTime requires.
            DateTime startHistoryDate = default;
            if (GetFirstHistoricDateEvent != null)
                startHistoryDate = GetFirstHistoricDateEvent(request.TagName);
            return Task.FromResult(new GetFirstHistoricDateReply()
            {
                FirstDate = Timestamp.FromDateTime(startHistoryDate.ToUniversalTime())
            });
        }

        /// <summary>
        /// Returns the next framed chunk of the serialized single-tag history of the caller's
        /// connection. Returns null before Initialize, after Finalize, or once the stream is
        /// drained. Each call returns a new array, as reads of different connections can run at
        /// the same time.
        /// </summary>
        public byte[]? ReadGetTagHistory(ServerCallContext context)
        {
            if (!context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items.TryGetValue(GetTagHistoryKey, out var data) || data is not MemoryStream memoryStream)
                return null;
            var readBuffer = new byte[16384];
            int readBytesCount = memoryStream.Read(readBuffer, 2, readBuffer.Length - 2);
            if (readBytesCount <= 0)
                return null;
            // The header holds the payload length, high byte first. The whole 16384-byte buffer is
            // sent, so bytes after the payload are zero. Readers must use only as many bytes as
            // the header gives.
            readBuffer[0] = (byte) ((readBytesCount & 0xFF00) >> 8);
            readBuffer[1] = (byte) (readBytesCount & 0xFF);
            return readBuffer;
        }
        
        /// <summary>
        /// Returns null when tagName is null or empty or when no handler is subscribed. The caller
        /// turns null into an empty array.
        /// </summary>
        public HistoryItem[]? getTagHistory(string tagName, DateTime start, DateTime end, long interval)
        {
            if (!string.IsNullOrEmpty(tagName) && GetHistory != null)
                return GetHistory(tagName, start, end, interval);
            return null;
        }

        /// <summary>
        /// Returns null when no handler is subscribed or the list is null. Unlike getTagHistory, an
        /// empty list is passed to the handler.
        /// </summary>
        public HistoryItem[]? getTagsHistory(List<string> tagsName, DateTime start, DateTime end, long interval)
        {
            if (GetTagsHistory != null && tagsName != null)
                return GetTagsHistory(tagsName, start, end, interval);
            return null;
        }

        public override Task<GetHistoryHeaderReply> GetHistoryHeader(GetHistoryHeaderRequest request, ServerCallContext context)
        {
            // The collection initializer adds every element of the returned sequence to the
            // repeated reply field.
            var streamList = HistoryUtil.GetHistoryHeader(request.HistoryName);
            return Task.FromResult(new GetHistoryHeaderReply
            {
                HeadersHistory = { streamList }
            });
        }
        
        public override Task<GetHistoryTagsListReply> GetHistoryTagsList(GetHistoryTagsListRequest request, ServerCallContext context)
        {
            var list = HistoryUtil.GetHistoryTagsList(request.HistoryName);
            return Task.FromResult(new GetHistoryTagsListReply
            {
                TagsHistory = { list }
            });
        }

        /// <summary>
        /// Creates a history from its name, connection item and tag list, and returns HistoryUtil's
        /// result as HasCreated.
        /// </summary>
        public override Task<CreateReply> Create(CreateRequest request, ServerCallContext context)
        {
            var hasCreated = HistoryUtil.Create(request.HistoryName, request.ConnectionItem, request.Tags.ToList());
            return Task.FromResult(new CreateReply
            {
                HasCreated = hasCreated
            });
        }
        
        public override Task<DeleteReply> Delete(DeleteRequest request, ServerCallContext context)
        {
            var hasDeleted = HistoryUtil.Delete(request.HistoryName);
            return Task.FromResult(new DeleteReply
            {
                HasDeleted = hasDeleted
            });
        }

        public override Task<AppendTagsReply> AppendTags(AppendTagsRequest request, ServerCallContext context)
        {
            var hasAppended = HistoryUtil.AppendTags(request.HistoryName, request.TagNames.ToList());
            return Task.FromResult(new AppendTagsReply
            {
                HasAppended = hasAppended
            });
        }
        
        public override Task<RemoveTagsReply> RemoveTags(RemoveTagsRequest request, ServerCallContext context)
        {
            var hasRemoved = HistoryUtil.RemoveTags(request.HistoryName, request.TagNames.ToList());
            return Task.FromResult(new RemoveTagsReply
            {
                HasRemoved = hasRemoved
            });
        }

        public override Task<UpdateTagsDeadbandReply> UpdateTagsDeadband(UpdateTagsDeadbandRequest request, ServerCallContext context)
        {
            // The repeated tag-deadband messages are converted into a dictionary before
            // HistoryUtil applies them to the named history.
            var tags = ConvertProtobuf.ConvertTagDeadbandToDictionary(request.Tags.ToList());
            var hasUpdated = HistoryUtil.UpdateTagsDeadband(request.HistoryName, tags);
            return Task.FromResult(new UpdateTagsDeadbandReply
            {
                HasUpdated = hasUpdated
            });
        }
        
        public override Task<ChangeTypeReply> ChangeType(ChangeTypeRequest request, ServerCallContext context)
        {
            var hasChanged = HistoryUtil.ChangeType(request.HistoryName, request.IsProperty, request.ConnectionItem);
            return Task.FromResult(new ChangeTypeReply
            {
                HasChanged = hasChanged
            });
        }

        public override Task<ChangeSettingsReply> ChangeSettings(ChangeSettingsRequest request, ServerCallContext context)
        {
            var hasChanged = HistoryUtil.ChangeSettings(request.HistoryName, request.NeverDelete, request.DaysToKeep);
            return Task.FromResult(new ChangeSettingsReply
            {
                HasChanged = hasChanged
            });
        }

        /// <summary>
        /// Unlike the other methods, it identifies the target by DocName and also passes the table
        /// type, table name and quality-storage flag.
        /// </summary>
        public override Task<ChangeTableTypeReply> ChangeTableType(ChangeTableTypeRequest request, ServerCallContext context)
        {
            var hasChanged = HistoryUtil.ChangeTableType(request.DocName, request.TableType, request.TableName, request.StoreQuality);
            return Task.FromResult(new ChangeTableTypeReply
            {
                HasChanged = hasChanged
            });
        }
        
        /// <summary>
        /// The save mode type and its parameter are passed to HistoryUtil unchanged. RemoveSaveMode
        /// below identifies the mode by type alone.
        /// </summary>
        public override Task<AddSaveModeReply> AddSaveMode(AddSaveModeRequest request, ServerCallContext context)
        {
            var hasAdded = HistoryUtil.AddSaveMode(request.HistoryName, request.Type, request.Param);
            return Task.FromResult(new AddSaveModeReply
            {
                HasAdded = hasAdded
            });
        }
        
        public override Task<RemoveSaveModeReply> RemoveSaveMode(RemoveSaveModeRequest request, ServerCallContext context)
        {
            var hasRemoved = HistoryUtil.RemoveSaveMode(request.HistoryName, request.Type);
            return Task.FromResult(new RemoveSaveModeReply
            {
                HasRemoved = hasRemoved
            });
        }
    }
}
