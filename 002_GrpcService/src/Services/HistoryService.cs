/*
 * Serves history over gRPC. Tag history queries go to static event handlers, and the results are
 * serialized with protobuf-net into a MemoryStream kept in the caller's connection items. The Read
 * calls then pull that stream back in length-prefixed chunks of up to 16382 bytes until a Read
 * returns an empty reply, and Finalize disposes the stream. The history editor calls pass their
 * request fields straight to HistoryEditor.Utils.HistoryUtil and wrap its result in a reply.
 * LoadHistoryToTag first restores the culture captured by the constructor, and
 * GetFirstHistoricDate asks another event handler for a date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Google.Protobuf.WellKnownTypes;
using Kernel.History;
using Kernel.Utils;
using Microsoft.AspNetCore.Connections.Features;
using Microsoft.Extensions.Logging;
using ProtoBuf;
using ConfigSuite;
using ZentaDex.Libs;

namespace GrpcService.Services;

public class HistoryService : History.HistoryBase
{
    /// <summary>
    /// The handlers are static, so one subscriber serves every instance. With no subscriber, the
    /// queries return null and the transfer holds an empty array. With several subscribers, Invoke
    /// returns only the last handler's result.
    /// </summary>
    public static event GetHistoryHandler GetHistory;
    public static event GetTagsHistoryHandler GetTagsHistory;
    /// <summary>
    /// With no subscriber, GetFirstHistoricDate reports the default DateTime instead of calling
    /// out.
    /// </summary>
    public static event GetFirstHistoricDateHandler GetFirstHistoricDateEvent;

    private readonly ILogger<HistoryService> _logger;

    public HistoryService(ILogger<HistoryService> logger)
    {
        // Each new instance overwrites the static _cultureInfo with the culture of the thread that
        // builds it, and LoadHistoryToTag later puts that culture back on its own thread.
        _cultureInfo = Thread.CurrentThread.CurrentCulture;
        _logger = logger;
    }

    public override Task<InitializeGetTagHistoryReply> InitializeGetTagHistory(InitializeGetTagHistoryRequest request, ServerCallContext context)
    {
        bool hasInitialized = false;
        // The items dictionary belongs to the underlying connection, not to this call, so entries
        // stored here stay visible to later calls on the same connection; the ! assumes the
        // feature is present.
        var items = context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items;
        
        try
        {
            // A previous transfer of this connection that was never finalized is dropped here
            // before the new one starts.
            if (items.Remove(TagHistoryKey, out object previous) && previous is MemoryStream previousData)
            {
                previousData.Flush();
                previousData.Close();
                previousData.Dispose();
            }

            MemoryStream tagHistoryData = new MemoryStream();
            items[TagHistoryKey] = tagHistoryData;
            // Start and end arrive as Timestamps, which ToDateTime turns into UTC values, and they
            // are converted to local time before they reach the handler.
            HistoryItem[] history = getTagHistory(request.TagName, request.Start.ToDateTime().ToLocalTime(), request.End.ToDateTime().ToLocalTime(), request.Interval, request.BucketsNumber);
            if (history == null)
            {
                history = [];
            }
            else
            {
                // Only items whose TagName equals the requested name are kept, so extra tags in a
                // handler's result never enter the transfer.
                history = history.Where(i => i.TagName == request.TagName).ToArray();
            }

            // The whole array is written at once; this reply only reports success, and the data
            // itself leaves through ReadGetTagHistory.
            Serializer.Serialize(tagHistoryData, history);
            // Rewinding is needed, as the position sits at the end after serializing and the first
            // Read would otherwise return nothing.
            tagHistoryData.Seek(0, SeekOrigin.Begin);

            hasInitialized = true;
        }
        catch (Exception ex)
        {
            // hasInitialized stays false, so the reply tells the caller the transfer did not
            // start.
            _logger.LogError(ex, "InitializeGetTagHistory failed for tag {TagName}", request.TagName);
        }

        InitializeGetTagHistoryReply reply = new InitializeGetTagHistoryReply
        {
            HasInitialized = hasInitialized
        };

        return Task.FromResult(reply);
    }
    public override Task<ReadGetTagHistoryReply> ReadGetTagHistory(ReadGetTagHistoryRequest request, ServerCallContext context)
    {
        // A null result, from a missing transfer or an exhausted stream, becomes a reply with
        // FileBytes left empty, so an empty reply marks either no transfer or the end of the data.
        byte[] data = ReadGetTagHistory(context);
        ReadGetTagHistoryReply reply = data != null
            ? new ReadGetTagHistoryReply{ FileBytes = Google.Protobuf.ByteString.CopyFrom(data) }
            : new ReadGetTagHistoryReply();

        return Task.FromResult(reply);
    }
    public override Task<FinalizeGetTagHistoryReply> FinalizeGetTagHistory(FinalizeGetTagHistoryRequest request, ServerCallContext context)
    {
        // Remove returns false when nothing was stored, and the same empty reply is sent, so
        // calling Finalize without a transfer does nothing.
        if (context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items.Remove(TagHistoryKey, out object data) && data is MemoryStream tagHistoryData)
        {
            tagHistoryData.Flush();
            tagHistoryData.Close();
            tagHistoryData.Dispose();
        }

        return Task.FromResult(new FinalizeGetTagHistoryReply());
    }

    public override Task<InitializeGetTagsHistoryReply> InitializeGetTagsHistory(InitializeGetTagsHistoryRequest request, ServerCallContext context)
    {
        bool hasInitialized = false;
        var items = context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items;
        
        try
        {
            if (items.Remove(TagsHistoryKey, out object previous) && previous is MemoryStream previousData)
            {
                previousData.Flush();
                previousData.Close();
                previousData.Dispose();
            }

            MemoryStream tagsHistoryData = new MemoryStream();
            items[TagsHistoryKey] = tagsHistoryData;
            // [..request.TagsName] spreads the repeated field into a new List<string>; unlike the
            // single-tag path, the result is not filtered by tag name.
            HistoryItem[] history = getTagsHistory([..request.TagsName],request.Start.ToDateTime().ToLocalTime(), request.End.ToDateTime().ToLocalTime(), request.Interval, request.BucketsNumber);
            if (history == null)
                history = [];

            Serializer.Serialize(tagsHistoryData, history);
            tagsHistoryData.Seek(0, SeekOrigin.Begin);

            hasInitialized = true;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "InitializeGetTagsHistory failed");
            // Unlike the single-tag path, a failure also removes and disposes the stream stored
            // above, so a later Read finds nothing and returns an empty reply.
            if (items.Remove(TagsHistoryKey, out object data))
                (data as MemoryStream)?.Dispose();
        }

        InitializeGetTagsHistoryReply reply = new InitializeGetTagsHistoryReply
        {
            HasInitialized = hasInitialized
        };

        return Task.FromResult(reply);
    }
    public override Task<ReadGetTagsHistoryReply> ReadGetTagsHistory(ReadGetTagsHistoryRequest request, ServerCallContext context)
    {
        byte[] data = ReadGetTagsHistory(context);
        ReadGetTagsHistoryReply reply = data != null
            ? new ReadGetTagsHistoryReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(data) }
            : new ReadGetTagsHistoryReply();

        return Task.FromResult(reply);
    }
    public override Task<FinalizeGetTagsHistoryReply> FinalizeGetTagsHistory(FinalizeGetTagsHistoryRequest request, ServerCallContext context)
    {
        if (context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items.Remove(TagsHistoryKey, out object data) && data is MemoryStream tagsHistoryData)
        {
            tagsHistoryData.Flush();
            tagsHistoryData.Close();
            tagsHistoryData.Dispose();
        }

        return Task.FromResult(new FinalizeGetTagsHistoryReply());
    }

    public byte[] ReadGetTagsHistory(ServerCallContext context)
    {
        // Returns null when Initialize has not run on this connection or Finalize has already
        // removed the stream.
        if (!context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items.TryGetValue(TagsHistoryKey, out object data) || data is not MemoryStream tagsHistoryData)
        {
            return null;
        }

        // A buffer of its own for each read, as reads of different connections can run at the
        // same time.
        byte[] tagsHistoryBuffer = new byte[16384];

        // Reads at offset 2 into at most 16382 bytes, leaving room for the count; the stream
        // position advances, so successive calls walk through the data. A 40000-byte payload gives
        // chunks of 16382, 16382 and 7236 bytes, and then null.
        int count = tagsHistoryData.Read(tagsHistoryBuffer, 2, tagsHistoryBuffer.Length - 2);
        if (count > 0)
        {
            // Big-endian length prefix. For example, a full chunk of 16382 bytes (0x3FFE) gives
            // 0x3F, 0xFE, and a last chunk of 300 bytes gives 0x01, 0x2C. Bytes past 2 + count are
            // zero, so the reader must go by the prefix.
            tagsHistoryBuffer[0] = (byte)((count & 0xFF00) >> 8);
            tagsHistoryBuffer[1] = (byte)(count & 0xFF);
            // The whole 16384-byte array is returned whatever count is, and ByteString.CopyFrom in
            // the caller copies all of it.
            return tagsHistoryBuffer;
        }
        return null;
    }
    public override Task<LoadHistoryToTagReply> LoadHistoryToTag(LoadHistoryToTagRequest request, ServerCallContext context)
    {
        // Because _cultureInfo is static, this applies the culture of the thread that last built
        // an instance, not necessarily the culture of the thread handling this call.
        if (_cultureInfo != null)
            Thread.CurrentThread.CurrentCulture = _cultureInfo;

        // Runs synchronously inside the call, and the reply carries no result from it.
        SVHistory.LoadHistoryToTag(request.StartDate, request.DaysCount, request.SourceTagName, request.TargetTagName, request.NumberOfValues);

        LoadHistoryToTagReply reply = new LoadHistoryToTagReply();

        return Task.FromResult(reply);
    }
    public override Task<GetFirstHistoricDateReply> GetFirstHistoricDate(GetFirstHistoricDateRequest request, ServerCallContext context)
    {
        DateTime value = new DateTime();

        if (GetFirstHistoricDateEvent != null)
        {
            value = GetFirstHistoricDateEvent.Invoke(request.TagName);
        }

        GetFirstHistoricDateReply reply = new GetFirstHistoricDateReply
        {
            FirstDate = Timestamp.FromDateTime(value.ToUniversalTime())
        };

        return Task.FromResult(reply);
    }

    public byte[] ReadGetTagHistory(ServerCallContext context)
    {
        // Same lookup as ReadGetTagsHistory but under TagHistoryKey, so a single-tag and a
        // multi-tag transfer can be pending on one connection at once.
        if (!context.GetHttpContext().Features.Get<IConnectionItemsFeature>()!.Items.TryGetValue(TagHistoryKey, out object data) || data is not MemoryStream tagHistoryData)
        {
            return null;
        }

        byte[] tagHistoryBuffer = new byte[16384];

        // Same framing as ReadGetTagsHistory: a two-byte big-endian count followed by up to 16382
        // payload bytes.
        int count = tagHistoryData.Read(tagHistoryBuffer, 2, tagHistoryBuffer.Length - 2);
        if (count > 0)
        {
            tagHistoryBuffer[0] = (byte)((count & 0xFF00) >> 8);
            tagHistoryBuffer[1] = (byte)(count & 0xFF);
            return tagHistoryBuffer;
        }
        
        return null;
    }
    public HistoryItem[] getTagHistory(string tagName, DateTime start, DateTime end, long interval,double bucketsNumber)
    {
       
        // A null or empty name, or no subscriber, yields null, which InitializeGetTagHistory turns
        // into an empty array.
        if(!string.IsNullOrEmpty(tagName))
            if (GetHistory != null)
                return GetHistory.Invoke(tagName, start, end, interval, bucketsNumber);

        return null;
    }
    public HistoryItem[] getTagsHistory(List<string> tagsName, DateTime start, DateTime end, long interval, double bucketsNumber)
    {
        // Only a null list is rejected here; an empty list still reaches the handler.
        if (GetTagsHistory != null && tagsName != null)
            return GetTagsHistory.Invoke(tagsName, start, end, interval, bucketsNumber);

        return null;
    }


    // ==========================for history editor===========================
    public override Task<GetHistoryHeaderReply> GetHistoryHeader(GetHistoryHeaderRequest request, ServerCallContext context)
    {
        // The editor calls keep no state in the service: each passes its request fields to
        // HistoryUtil and returns its result unchanged.
        var str = HistoryEditor.Utils.HistoryUtil.GetHistoryHeader(request.HistoryName);

        GetHistoryHeaderReply reply = new GetHistoryHeaderReply
        {
            HeadersHistory = { str }
        };

        return Task.FromResult(reply);
    }
    public override Task<GetHistoryTagsListReply> GetHistoryTagsList(GetHistoryTagsListRequest request, ServerCallContext context)
    {
        var str = HistoryEditor.Utils.HistoryUtil.GetHistoryTagsList(request.HistoryName);

        GetHistoryTagsListReply reply = new GetHistoryTagsListReply
        {
            TagsHistory = { str }
        };

        return Task.FromResult(reply);
    }
    public override Task<CreateReply> Create(CreateRequest request, ServerCallContext context)
    {
        // Repeated proto fields are copied into lists with ToList before they are passed on.
        bool hasCreated = HistoryEditor.Utils.HistoryUtil.Create(request.HistoryName, request.ConnectionItem, request.Tags.ToList());

        CreateReply reply = new CreateReply
        {
            HasCreated = hasCreated
        };

        return Task.FromResult(reply);
    }
    public override Task<DeleteReply> Delete(DeleteRequest request, ServerCallContext context)
    {
        bool hasDeleted = HistoryEditor.Utils.HistoryUtil.Delete(request.HistoryName);

        DeleteReply reply = new DeleteReply
        {
            HasDeleted = hasDeleted
        };

        return Task.FromResult(reply);
    }
    public override Task<AppendTagsReply> AppendTags(AppendTagsRequest request, ServerCallContext context)
    {
        bool hasAppended = HistoryEditor.Utils.HistoryUtil.AppendTags(request.HistoryName, request.TagNames.ToList());

        AppendTagsReply reply = new AppendTagsReply
        {
            HasAppended = hasAppended
        };

        return Task.FromResult(reply);
    }
    public override Task<RemoveTagsReply> RemoveTags(RemoveTagsRequest request, ServerCallContext context)
    {
        bool hasRemoved = HistoryEditor.Utils.HistoryUtil.RemoveTags(request.HistoryName, request.TagNames.ToList());

        RemoveTagsReply reply = new RemoveTagsReply
        {
            HasRemoved = hasRemoved
        };

        return Task.FromResult(reply);
    }
    public override Task<UpdateTagsDeadbandReply> UpdateTagsDeadband(UpdateTagsDeadbandRequest request, ServerCallContext context)
    {
        // The repeated deadband entries are first turned into a dictionary by ConvertProtobuf, and
        // HistoryUtil receives that dictionary.
        var dic = ConvertProtobuf.ConvertTagDeadbandToDictionary(request.Tags.ToList());

        bool hasUpdated = HistoryEditor.Utils.HistoryUtil.UpdateTagsDeadband(request.HistoryName, dic);

        UpdateTagsDeadbandReply reply = new UpdateTagsDeadbandReply
        {
            HasUpdated = hasUpdated
        };

        return Task.FromResult(reply);
    }
    public override Task<ChangeTypeReply> ChangeType(ChangeTypeRequest request, ServerCallContext context)
    {
        bool hasChanged = HistoryEditor.Utils.HistoryUtil.ChangeType(request.HistoryName, request.IsProperty, request.ConnectionItem);

        ChangeTypeReply reply = new ChangeTypeReply
        {
            HasChanged = hasChanged
        };

        return Task.FromResult(reply);

    }
    public override Task<ChangeSettingsReply> ChangeSettings(ChangeSettingsRequest request, ServerCallContext context)
    {
        bool hasChanged = HistoryEditor.Utils.HistoryUtil.ChangeSettings(request.HistoryName, request.NeverDelete, request.DaysToKeep, request.IsTimestampEnabled, request.TimestampFormat);

        ChangeSettingsReply reply = new ChangeSettingsReply
        {
            HasChanged = hasChanged
        };

        return Task.FromResult(reply);
    }
    public override Task<ChangeTableTypeReply> ChangeTableType(ChangeTableTypeRequest request, ServerCallContext context)
    {
        // Unlike the other editor calls, this one names its target by DocName rather than
        // HistoryName.
        bool hasChanged = HistoryEditor.Utils.HistoryUtil.ChangeTableType(request.DocName, request.TableType, request.TableName, request.StoreQuality);

        ChangeTableTypeReply reply = new ChangeTableTypeReply
        {
            HasChanged = hasChanged
        };

        return Task.FromResult(reply);
    }
    public override Task<AddSaveModeReply> AddSaveMode(AddSaveModeRequest request, ServerCallContext context)
    {
        bool hasAdded = HistoryEditor.Utils.HistoryUtil.AddSaveMode(request.HistoryName, request.Type, request.Param);

        AddSaveModeReply reply = new AddSaveModeReply
        {
            HasAdded = hasAdded
        };

        return Task.FromResult(reply);
    }
    public override Task<RemoveSaveModeReply> RemoveSaveMode(RemoveSaveModeRequest request, ServerCallContext context)
    {
        bool hasRemoved = HistoryEditor.Utils.HistoryUtil.RemoveSaveMode(request.HistoryName, request.Type);

        RemoveSaveModeReply reply = new RemoveSaveModeReply
        {
            HasRemoved = hasRemoved
        };

        return Task.FromResult(reply);
    }

    /// <summary>
    /// A transfer is kept in the items of the caller's connection under these keys, so it outlives
    /// the service instance that handled Initialize and can be read by later Read and Finalize
    /// calls. There is one pending stream per kind and connection, and a new Initialize discards
    /// only what the same connection had not yet read.
    /// </summary>
    private static readonly object TagHistoryKey = new object();
    /// <summary>
    /// A private object instance as key cannot collide with any other entry that code sharing the
    /// connection's items may store.
    /// </summary>
    private static readonly object TagsHistoryKey = new object();
    /// <summary>
    /// Stays null until the first instance is built; while it is null, LoadHistoryToTag leaves the
    /// thread's culture unchanged.
    /// </summary>
    private static System.Globalization.CultureInfo _cultureInfo;
}
