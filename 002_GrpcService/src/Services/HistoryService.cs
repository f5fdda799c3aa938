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
using Microsoft.Extensions.Logging;
using ProtoBuf;
using ConfigSuite;
using ZentaDex.Libs;

namespace GrpcService.Services;

public class HistoryService : History.HistoryBase
{
    public static event GetHistoryHandler GetHistory;
    public static event GetTagsHistoryHandler GetTagsHistory;
    public static event GetFirstHistoricDateHandler GetFirstHistoricDateEvent;

    private readonly ILogger<HistoryService> _logger;

    public HistoryService(ILogger<HistoryService> logger)
    {
        _cultureInfo = Thread.CurrentThread.CurrentCulture;
        _logger = logger;
    }

    /// <summary>
    /// Serializes the whole result into memory up front. ReadGetTagHistory then hands it out in
    /// chunks, and FinalizeGetTagHistory releases it.
    /// </summary>
    public override Task<InitializeGetTagHistoryReply> InitializeGetTagHistory(InitializeGetTagHistoryRequest request, ServerCallContext context)
    {
        bool hasInitialized = false;
        
        try
        {
            // A previous transfer that was never finalized is dropped here before the new one
            // starts.
            if (_tagHistoryData != null)
            {
                _tagHistoryData.Flush();
                _tagHistoryData.Close();
                _tagHistoryData.Dispose();
                _tagHistoryData = null;
                _tagHistoryBuffer = null;
            }

            _tagHistoryData = new MemoryStream();
            // Protobuf timestamps arrive in UTC, and the handlers receive local time.
            HistoryItem[] history = getTagHistory(request.TagName, request.Start.ToDateTime().ToLocalTime(), request.End.ToDateTime().ToLocalTime(), request.Interval, request.BucketsNumber);
            if (history == null)
            {
                history = [];
            }
            else
            {
                // The handler may return items for other tags, and only the requested tag is kept.
                history = history.Where(i => i.TagName == request.TagName).ToArray();
            }

            Serializer.Serialize(_tagHistoryData, history);
            _tagHistoryData.Seek(0, SeekOrigin.Begin);

            hasInitialized = true;
        }
        catch (Exception ex)
        {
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
        byte[] data = ReadGetTagHistory();
        ReadGetTagHistoryReply reply = data != null
            ? new ReadGetTagHistoryReply{ FileBytes = Google.Protobuf.ByteString.CopyFrom(data) }
            : new ReadGetTagHistoryReply();

        return Task.FromResult(reply);
    }
    public override Task<FinalizeGetTagHistoryReply> FinalizeGetTagHistory(FinalizeGetTagHistoryRequest request, ServerCallContext context)
    {
        // Calling this again, or before Initialize, does nothing.
        if (_tagHistoryData != null)
        {
            _tagHistoryData.Flush();
            _tagHistoryData.Close();
            _tagHistoryData.Dispose();
            _tagHistoryData = null;
            _tagHistoryBuffer = null;
        }

        return Task.FromResult(new FinalizeGetTagHistoryReply());
    }

    public override Task<InitializeGetTagsHistoryReply> InitializeGetTagsHistory(InitializeGetTagsHistoryRequest request, ServerCallContext context)
    {
        bool hasInitialized = false;
        
        try
        {
            if (_tagsHistoryData != null)
            {
                _tagsHistoryData.Flush();
                _tagsHistoryData.Close();
                _tagsHistoryData.Dispose();
                _tagsHistoryData = null;
                _tagsHistoryBuffer = null;
            }

            _tagsHistoryData = new MemoryStream();
            // The repeated field is copied into a List<string> for the handler. Unlike the
            // single-tag path, items are not filtered by tag name.
            HistoryItem[] history = getTagsHistory([..request.TagsName],request.Start.ToDateTime().ToLocalTime(), request.End.ToDateTime().ToLocalTime(), request.Interval, request.BucketsNumber);
            if (history == null)
                history = [];

            Serializer.Serialize(_tagsHistoryData, history);
            _tagsHistoryData.Seek(0, SeekOrigin.Begin);

            hasInitialized = true;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "InitializeGetTagsHistory failed");
            _tagsHistoryData?.Dispose();
            _tagsHistoryData = null;
            _tagsHistoryBuffer = null;
        }

        InitializeGetTagsHistoryReply reply = new InitializeGetTagsHistoryReply
        {
            HasInitialized = hasInitialized
        };

        return Task.FromResult(reply);
    }
    public override Task<ReadGetTagsHistoryReply> ReadGetTagsHistory(ReadGetTagsHistoryRequest request, ServerCallContext context)
    {
        byte[] data = ReadGetTagsHistory();
        ReadGetTagsHistoryReply reply = data != null
            ? new ReadGetTagsHistoryReply { FileBytes = Google.Protobuf.ByteString.CopyFrom(data) }
            : new ReadGetTagsHistoryReply();

        return Task.FromResult(reply);
    }
    public override Task<FinalizeGetTagsHistoryReply> FinalizeGetTagsHistory(FinalizeGetTagsHistoryRequest request, ServerCallContext context)
    {
        if (_tagsHistoryData != null)
        {
            _tagsHistoryData.Flush();
            _tagsHistoryData.Close();
            _tagsHistoryData.Dispose();
            _tagsHistoryData = null;
            _tagsHistoryBuffer = null;
        }

        return Task.FromResult(new FinalizeGetTagsHistoryReply());
    }

    public byte[] ReadGetTagsHistory()
    {
        if (_tagsHistoryData == null)
        {
            return null;
        }

        if (_tagsHistoryBuffer == null)
        {
            _tagsHistoryBuffer = new byte[16384];
        }

        // Payload starts at offset 2, so a chunk carries at most 16382 bytes and the count always
        // fits the two-byte prefix.
        int count = _tagsHistoryData.Read(_tagsHistoryBuffer, 2, _tagsHistoryBuffer.Length - 2);
        if (count > 0)
        {
            // Big-endian length prefix. For example, a full chunk of 16382 bytes (0x3FFE) gives
            // 0x3F, 0xFE, and a last chunk of 300 bytes gives 0x01, 0x2C. Bytes past 2 + count are
            // left over from the previous chunk, so the reader must go by the prefix.
            _tagsHistoryBuffer[0] = (byte)((count & 0xFF00) >> 8);
            _tagsHistoryBuffer[1] = (byte)(count & 0xFF);
            // The same array is returned on every call, so the caller must copy it before reading
            // again. ByteString.CopyFrom does that.
            return _tagsHistoryBuffer;
        }
        // Null means no stream or no bytes left, and the gRPC reply then carries empty FileBytes.
        return null;
    }
    public override Task<LoadHistoryToTagReply> LoadHistoryToTag(LoadHistoryToTagRequest request, ServerCallContext context)
    {
        // Puts the culture recorded by the latest constructor on this thread before SVHistory
        // runs.
        if (_cultureInfo != null)
            Thread.CurrentThread.CurrentCulture = _cultureInfo;

        SVHistory.LoadHistoryToTag(request.StartDate, request.DaysCount, request.SourceTagName, request.TargetTagName, request.NumberOfValues);

        LoadHistoryToTagReply reply = new LoadHistoryToTagReply();

        return Task.FromResult(reply);
    }
    public override Task<GetFirstHistoricDateReply> GetFirstHistoricDate(GetFirstHistoricDateRequest request, ServerCallContext context)
    {
        // With no handler attached, the default DateTime is reported.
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

    public byte[] ReadGetTagHistory()
    {
        if (_tagHistoryData == null)
        {
            return null;
        }

        if (_tagHistoryBuffer == null)
        {
            _tagHistoryBuffer = new byte[16384];
        }

        // Same framing as ReadGetTagsHistory: a two-byte big-endian count followed by up to 16382
        // payload bytes from the reused buffer.
        int count = _tagHistoryData.Read(_tagHistoryBuffer, 2, _tagHistoryBuffer.Length - 2);
        if (count > 0)
        {
            _tagHistoryBuffer[0] = (byte)((count & 0xFF00) >> 8);
            _tagHistoryBuffer[1] = (byte)(count & 0xFF);
            return _tagHistoryBuffer;
        }
        
        return null;
    }
    public HistoryItem[] getTagHistory(string tagName, DateTime start, DateTime end, long interval,double bucketsNumber)
    {
       
        // An empty or null tag name, or no subscriber, yields null. The caller turns that into an
        // empty array.
        if(!string.IsNullOrEmpty(tagName))
            if (GetHistory != null)
                return GetHistory.Invoke(tagName, start, end, interval, bucketsNumber);

        return null;
    }
    public HistoryItem[] getTagsHistory(List<string> tagsName, DateTime start, DateTime end, long interval, double bucketsNumber)
    {
        // A null list or no subscriber yields null instead of invoking the handler.
        if (GetTagsHistory != null && tagsName != null)
            return GetTagsHistory.Invoke(tagsName, start, end, interval, bucketsNumber);

        return null;
    }


    // ==========================for history editor===========================
    public override Task<GetHistoryHeaderReply> GetHistoryHeader(GetHistoryHeaderRequest request, ServerCallContext context)
    {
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
        // Deadbands are converted from the protobuf list into a dictionary before being passed to
        // the editor utility.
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
    /// These fields are static so a transfer outlives the service instance that handled Initialize
    /// and can be read by later Read and Finalize calls. There is one pending stream per kind,
    /// shared by all callers, and a new Initialize discards whatever another caller had not yet
    /// read.
    /// </summary>
    private static byte[] _tagHistoryBuffer;
    private static MemoryStream _tagHistoryData;
    private static byte[] _tagsHistoryBuffer;
    private static MemoryStream _tagsHistoryData;
    /// <summary>
    /// Static, so every constructed instance overwrites it with the culture of the thread that
    /// built it.
    /// </summary>
    private static System.Globalization.CultureInfo _cultureInfo;
}
