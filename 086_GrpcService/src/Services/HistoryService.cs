using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using HistoryEditor.Utils;
using Google.Protobuf.WellKnownTypes;
using Kernel.History;
using Microsoft.AspNetCore.Connections.Features;
using Microsoft.Extensions.Logging;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using ZentaDex.Libs;

namespace GrpcService.Services
{
    // ReSharper disable once UnusedType.Global
    public class HistoryService : History.HistoryBase
    {
        /// <summary>
        /// Only used for its injection; nothing in this class writes to it.
        /// </summary>
        private readonly ILogger<HistoryService> _logger;

        #region Events

        /// <summary>
        /// Supplies the data; while no handler is attached, the history requests yield an empty
        /// array instead of failing.
        /// </summary>
        public static event GetHistoryHandler? GetHistory;
        public static event GetTagsHistoryHandler? GetTagsHistory;
        /// <summary>
        /// While no handler is attached, GetFirstHistoricDate replies with the default DateTime
        /// converted to a Timestamp.
        /// </summary>
        public static event GetFirstHistoricDateHandler? GetFirstHistoricDateEvent;

        #endregion Events

        #region Private Fields

        /// <summary>
        /// Keys of the prepared data in the items of the caller's connection, where it survives
        /// between the Initialize, Read and Finalize calls. Each of those calls can reach a
        /// different service instance. One stream exists per request kind and connection, so
        /// callers asking at the same time each read their own data.
        /// </summary>
        private static readonly object GetTagHistoryKey = new object();
        /// <summary>
        /// Captured at construction so LoadHistoryToTag can put the same culture back on whatever
        /// thread handles it.
        /// </summary>
        private static CultureInfo _culture = null!;

        private static readonly object GetTagsHistoryKey = new object();

        #endregion Private Fields

        public HistoryService(ILogger<HistoryService> logger)
        {
            _culture = Thread.CurrentThread.CurrentCulture;
            _logger = logger;
        }

        #region Functions GrpcBase
        /// <summary>
        /// First step of the chunked transfer: serializes the whole result into memory for later
        /// ReadGetTagHistory calls. Returns false on any exception; the stream may then be left
        /// empty or partly written.
        /// </summary>
        public override Task<InitializeGetTagHistoryReply> InitializeGetTagHistory(InitializeGetTagHistoryRequest request, ServerCallContext context)
        {
            var hasInitialized = false;
            var items = context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items;

            try
            {
                // Drops data from an earlier transfer of this connection that was never finalized,
                // so each Initialize starts from fresh data.
                if (items.Remove(GetTagHistoryKey, out var previous) && previous is MemoryStream previousStream)
                {
                    previousStream.Flush();
                    previousStream.Close();
                    previousStream.Dispose();
                }

                var receivedMemoryStream = new MemoryStream();
                items[GetTagHistoryKey] = receivedMemoryStream;

                // The request timestamps are UTC and are converted to local time before they reach
                // the handler.
                var res = getTagHistory(request.TagName, request.Start.ToDateTime().ToLocalTime(), request.End.ToDateTime().ToLocalTime(), request.Interval);
                if (res is null)
                {
                    // With no handler or an empty tag name, an empty array is still serialized, so
                    // readers get valid data with no items.
                    res = Array.Empty<HistoryItem>();
                }
                else
                {
                    // Keeps only items whose TagName matches exactly, case included.
                    res = res.Where(i => i.TagName == request.TagName).ToArray();
                }
                

                Serializer.Serialize(receivedMemoryStream, res);
                // Rewinds so the first Read starts at byte 0 instead of at the end just written.
                receivedMemoryStream.Seek(0, SeekOrigin.Begin);

                hasInitialized = true;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "InitializeGetTagHistory failed for tag {TagName}", request.TagName);
            }

            return Task.FromResult(new InitializeGetTagHistoryReply
            {
                HasInitialized = hasInitialized
            });
        }

        /// <summary>
        /// An empty FileBytes marks the end of the data, a missing Initialize, or a read error.
        /// </summary>
        public override Task<ReadGetTagHistoryReply> ReadGetTagHistory(ReadGetTagHistoryRequest request, ServerCallContext context)
        {
            var readed = ReadGetTagHistory(context);
            // CopyFrom copies the bytes of the chunk.
            var result = readed is null ? new ReadGetTagHistoryReply() : new ReadGetTagHistoryReply { FileBytes = ByteString.CopyFrom(readed) };

            return Task.FromResult(result);
        }

        /// <summary>
        /// Safe to call without a prior Initialize or twice; a later Read then returns nothing.
        /// </summary>
        public override Task<FinalizeGetTagHistoryReply> FinalizeGetTagHistory(FinalizeGetTagHistoryRequest request, ServerCallContext context)
        {
            if (context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items.Remove(GetTagHistoryKey, out var received) && received is MemoryStream receivedMemoryStream)
            {
                receivedMemoryStream.Flush();
                receivedMemoryStream.Close();
                receivedMemoryStream.Dispose();
            }

            return Task.FromResult(new FinalizeGetTagHistoryReply());
        }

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

                var receivedMemoryStream = new MemoryStream();
                items[GetTagsHistoryKey] = receivedMemoryStream;

                // Unlike the single-tag call, the results are not filtered by tag name.
                var res = getTagsHistory(request.TagsName.ToList(), request.Start.ToDateTime().ToLocalTime(), request.End.ToDateTime().ToLocalTime(), request.Interval);
                res ??= Array.Empty<HistoryItem>();

                Serializer.Serialize(receivedMemoryStream, res);
                receivedMemoryStream.Seek(0, SeekOrigin.Begin);

                hasInitialized = true;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "InitializeGetTagsHistory failed");
                if (items.Remove(GetTagsHistoryKey, out var received))
                    (received as MemoryStream)?.Dispose();
            }

            return Task.FromResult(new InitializeGetTagsHistoryReply
            {
                HasInitialized = hasInitialized
            });
        }

        public override Task<ReadGetTagsHistoryReply> ReadGetTagsHistory(ReadGetTagsHistoryRequest request, ServerCallContext context)
        {
            var readed = ReadGetTagsHistory(context);
            var result = readed is null ? new ReadGetTagsHistoryReply() : new ReadGetTagsHistoryReply { FileBytes = ByteString.CopyFrom(readed) };

            return Task.FromResult(result);
        }

        public override Task<FinalizeGetTagsHistoryReply> FinalizeGetTagsHistory(FinalizeGetTagsHistoryRequest request, ServerCallContext context)
        {
            if (context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items.Remove(GetTagsHistoryKey, out var received) && received is MemoryStream receivedMemoryStream)
            {
                receivedMemoryStream.Flush();
                receivedMemoryStream.Close();
                receivedMemoryStream.Dispose();
            }

            return Task.FromResult(new FinalizeGetTagsHistoryReply());
        }

        /// <summary>
        /// Returns the next chunk of the caller's connection in a 16384-byte buffer. Bytes 0–1 hold
        /// the payload length, high byte first. The payload follows from byte 2, at most 16382
        /// bytes. Example: 300 bytes read gives header 0x01 0x2C. Bytes past length+2 are zero, so
        /// receivers must trust only the header. Returns null once the stream is used up.
        /// </summary>
        public byte[]? ReadGetTagsHistory(ServerCallContext context)
        {
            int count;

            try
            {
                if (!context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items.TryGetValue(GetTagsHistoryKey, out var received) || received is not MemoryStream receivedMemoryStream)
                {
                    return null;
                }

                // A buffer of its own for each read, as reads of different connections can run at
                // the same time.
                byte[] receivedBytes = new byte[16384];

                // Starts at offset 2 so the header can be written afterwards. A count of at most
                // 16382 always fits in the two header bytes.
                count = receivedMemoryStream.Read(receivedBytes, 2, receivedBytes.Length - 2);

                if (count > 0)
                {
                    receivedBytes[0] = (byte)((count & 0xff00) >> 8);
                    receivedBytes[1] = (byte)(count & 0xff);

                    return receivedBytes;
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Runs synchronously on the request thread; exceptions from LoadHistoryToTag propagate to
        /// the caller as a failed call.
        /// </summary>
        public override Task<LoadHistoryToTagReply> LoadHistoryToTag(LoadHistoryToTagRequest request, ServerCallContext context)
        {
            if (_culture is not null)
            {
                // Sets the culture captured at construction, so anything LoadHistoryToTag parses
                // or formats by culture behaves as it did on the constructing thread.
                Thread.CurrentThread.CurrentCulture = _culture;
            }

            SVHistory.LoadHistoryToTag(request.StartDate, request.DaysCount, request.SourceTagName,
                request.TargetTagName, request.NumberOfValues);

            return Task.FromResult(new LoadHistoryToTagReply());
        }

        public override Task<GetFirstHistoricDateReply> GetFirstHistoricDate(GetFirstHistoricDateRequest request, ServerCallContext context)
        {
            var firstDate = new DateTime();

            if (GetFirstHistoricDateEvent is not null)
            {
                firstDate = GetFirstHistoricDateEvent.Invoke(request.TagName);
            }

            // Timestamp.FromDateTime accepts only UTC kinds, hence the conversion. A Local or
            // Unspecified value is treated as local time.
            return Task.FromResult(new GetFirstHistoricDateReply
            {
                FirstDate = Timestamp.FromDateTime(firstDate.ToUniversalTime())
            });
        }

        /// <summary>
        /// Same chunk format as ReadGetTagsHistory: a 2-byte big-endian length, then up to 16382
        /// payload bytes.
        /// </summary>
        public byte[]? ReadGetTagHistory(ServerCallContext context)
        {
            int count;

            try
            {
                if (!context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items.TryGetValue(GetTagHistoryKey, out var received) || received is not MemoryStream receivedMemoryStream)
                {
                    return null;
                }

                byte[] receivedBytes = new byte[16384];

                count = receivedMemoryStream.Read(receivedBytes, 2, receivedBytes.Length - 2);

                if (count > 0)
                {
                    receivedBytes[0] = (byte)((count & 0xff00) >> 8);
                    receivedBytes[1] = (byte)(count & 0xff);

                    return receivedBytes;
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        #endregion Functions GrpcBase

        /// <summary>
        /// Returns null when no handler is attached or the name is null or empty;
        /// InitializeGetTagHistory turns that into an empty array.
        /// </summary>
        public HistoryItem[] 
            getTagHistory(string tagName, DateTime start, DateTime end, long interval)
        {
            if(GetHistory is null || string.IsNullOrEmpty(tagName) )
                return null!;

            return GetHistory(tagName, start , end , interval);
        }

        /// <summary>
        /// Returns null when no handler is attached or the list is null. An empty list is still
        /// passed to the handler.
        /// </summary>
        public HistoryItem[] 
            getTagsHistory(List<string> tagsName, DateTime start, DateTime end, long interval)
        {
            if (GetTagsHistory is null || tagsName is null)
                return null!;

            return GetTagsHistory(tagsName, start, end, interval);
        }

        public override Task<GetHistoryHeaderReply> GetHistoryHeader(GetHistoryHeaderRequest request, ServerCallContext context)
        {
            var res = HistoryUtil.GetHistoryHeader(request.HistoryName);
            return Task.FromResult(new GetHistoryHeaderReply
            {
                HeadersHistory = { res }
            });
        }

        public override Task<GetHistoryTagsListReply> GetHistoryTagsList(GetHistoryTagsListRequest request, ServerCallContext context)
        {
            var res = HistoryUtil.GetHistoryTagsList(request.HistoryName);
            return Task.FromResult(new GetHistoryTagsListReply
            {
                TagsHistory = { res }
            });
        }

        public override Task<CreateReply> Create(CreateRequest request, ServerCallContext context)
        {
            var res = HistoryUtil.Create(request.HistoryName, request.ConnectionItem, request.Tags.ToList());
            return Task.FromResult(new CreateReply
            {
                HasCreated = res
            });
        }

        public override Task<DeleteReply> Delete(DeleteRequest request, ServerCallContext context)
        {
            var res = HistoryUtil.Delete(request.HistoryName);
            return Task.FromResult(new DeleteReply
            {
                HasDeleted = res
            });
        }

        public override Task<AppendTagsReply> AppendTags(AppendTagsRequest request, ServerCallContext context)
        {
            var res = HistoryUtil.AppendTags(request.HistoryName, request.TagNames.ToList());
            return Task.FromResult(new AppendTagsReply
            {
                HasAppended = res
            });
        }

        public override Task<RemoveTagsReply> RemoveTags(RemoveTagsRequest request, ServerCallContext context)
        {
            var res = HistoryUtil.RemoveTags(request.HistoryName, request.TagNames.ToList());
            return Task.FromResult(new RemoveTagsReply
            {
                HasRemoved = res
            });
        }

        public override Task<UpdateTagsDeadbandReply> UpdateTagsDeadband(UpdateTagsDeadbandRequest request, ServerCallContext context)
        {
            // The repeated tag entries are turned into a dictionary before HistoryUtil is called.
            var tagsDeadband = ConvertProtobuf.ConvertTagDeadbandToDictionary(request.Tags.ToList());
            var res = HistoryUtil.UpdateTagsDeadband(request.HistoryName, tagsDeadband);
            return Task.FromResult(new UpdateTagsDeadbandReply
            {
                HasUpdated = res
            });
        }

        public override Task<ChangeTypeReply> ChangeType(ChangeTypeRequest request, ServerCallContext context)
        {
            var res = HistoryUtil.ChangeType(request.HistoryName, request.IsProperty, request.ConnectionItem);
            return Task.FromResult(new ChangeTypeReply
            {
                HasChanged = res
            });
        }

        public override Task<ChangeSettingsReply> ChangeSettings(ChangeSettingsRequest request, ServerCallContext context)
        {
            var res = HistoryUtil.ChangeSettings(request.HistoryName, request.NeverDelete, request.DaysToKeep);
            return Task.FromResult(new ChangeSettingsReply
            {
                HasChanged = res
            });
        }

        public override Task<ChangeTableTypeReply> ChangeTableType(ChangeTableTypeRequest request,
            ServerCallContext context)
        {
            var res = HistoryUtil.ChangeTableType(request.DocName, request.TableType, request.TableName,
                request.StoreQuality);

            return Task.FromResult(new ChangeTableTypeReply
            {
                HasChanged = res
            });
        }

        public override Task<AddSaveModeReply> AddSaveMode(AddSaveModeRequest request, ServerCallContext context)
        {
            var res = HistoryUtil.AddSaveMode(request.HistoryName, request.Type, request.Param);
            return Task.FromResult(new AddSaveModeReply
            {
                HasAdded = res
            });
        }

        public override Task<RemoveSaveModeReply> RemoveSaveMode(RemoveSaveModeRequest request, ServerCallContext context)
        {
            var res = HistoryUtil.RemoveSaveMode(request.HistoryName, request.Type);
            return Task.FromResult(new RemoveSaveModeReply
            {
                HasRemoved = res
            });
        }
    }
}
