/*
 * Exposes tag, alarm and runtime-tag operations over gRPC by forwarding each request's fields to
 * SVAlarms, TagManager, SVTags, MultiTagViewerHelper and RedundancyHelper and wrapping the outcome
 * in the matching reply message. The alarm handlers are thin pass-throughs, while the tag-query
 * handlers convert the optional filters and turn any exception into an RpcException with
 * StatusCode.Internal. Dynamic vector clearing is asynchronous: ClearDynamicVector starts a worker
 * thread and returns at once, and IsClearDynamicVectorFinalized is the polling call that reports
 * when every started clear has finished. The static lock, the running count and the running flag
 * are the state those two calls share.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using GrpcService.Mappers;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using ZentaDex.Libs;
using ServiceCommonTypes.Tags;

namespace GrpcService.Services;
public partial class TagsService : Tags.TagsBase
{
    #region Alarms

    /// <summary>
    /// Enables the high-limit alarm on the tag with the given limit; the Ex variant below also
    /// passes a message and priority.
    /// </summary>
    public override Task<EnableHiReply> EnableHi(EnableHiRequest request, ServerCallContext context)
    {
        // The bool returned by SVAlarms is the only result sent back; the call adds no checks of
        // its own.
        bool b = SVAlarms.EnableHi(request.Tag, request.Limit);
        EnableHiReply result = new EnableHiReply
        {
            Success = b
        };

        return Task.FromResult(result);
    }

    public override Task<EnableHiExReply> EnableHiEx(EnableHiExRequest request, ServerCallContext context)
    {
        bool b = SVAlarms.EnableHi(request.Tag, request.Limit,request.Message,request.Priority);
        EnableHiExReply result = new EnableHiExReply
        {
            Success = b
        };

        return Task.FromResult(result);
    }

    public override Task<DisableHiReply> DisableHi(DisableHiRequest request, ServerCallContext context)
    {
        // The Disable calls in this region return an empty reply, so the client gets no indication
        // of whether anything was disabled.
        SVAlarms.DisableHi(request.Tag);
        DisableHiReply result = new DisableHiReply
        {

        };

        return Task.FromResult(result);
    }

    public override Task<EnableDeviationReply> EnableDeviation(EnableDeviationRequest request, ServerCallContext context)
    {
        // Unlike EnableHi, the deviation, watchdog and freeze enables report no success value, so
        // their replies are always empty.
        SVAlarms.EnableDeviation(request.Tag, request.Variance, request.TimeToLevelUp);
        EnableDeviationReply result = new EnableDeviationReply
        {
            
        };

        return Task.FromResult(result);
    }

    public override Task<EnableDeviationExReply> EnableDeviationEx(EnableDeviationExRequest request, ServerCallContext context)
    {
        SVAlarms.EnableDeviation(request.Tag, request.Variance, request.TimeToLevelUp, request.Message, request.Priority);
        EnableDeviationExReply result = new EnableDeviationExReply
        {

        };

        return Task.FromResult(result);
    }



    public override Task<DisableDeviationReply> DisableDeviation(DisableDeviationRequest request, ServerCallContext context)
    {
        SVAlarms.DisableDeviation(request.Tag);
        DisableDeviationReply result = new DisableDeviationReply
        {

        };

        return Task.FromResult(result);
    }

    public override Task<EnableWatchDogReply> EnableWatchDog(EnableWatchDogRequest request, ServerCallContext context)
    {
        // The request's Time is passed to SVAlarms unchanged; any unit conversion or range check
        // happens there, not here.
        SVAlarms.EnableWatchDog(request.Tag, request.Time);
        EnableWatchDogReply result = new EnableWatchDogReply
        {
            
        };

        return Task.FromResult(result);
    }

    public override Task<EnableWatchDogExReply> EnableWatchDogEx(EnableWatchDogExRequest request, ServerCallContext context)
    {
        SVAlarms.EnableWatchDog(request.Tag, request.Time,request.Message,request.Priority);
        EnableWatchDogExReply result = new EnableWatchDogExReply
        {

        };

        return Task.FromResult(result);
    }

    public override Task<DisableWatchDogReply> DisableWatchDog(DisableWatchDogRequest request, ServerCallContext context)
    {
        SVAlarms.DisableWatchDog(request.Tag);
        DisableWatchDogReply result = new DisableWatchDogReply
        {
            
        };

        return Task.FromResult(result);
    }

    public override Task<EnableFreezeReply> EnableFreeze(EnableFreezeRequest request, ServerCallContext context)
    {
        // Freeze takes both a deadband and a time, forwarded in that order to
        // SVAlarms.EnableFreeze.
        SVAlarms.EnableFreeze(request.Tag, request.Deadband, request.Time);
        EnableFreezeReply result = new EnableFreezeReply
        {

        };

        return Task.FromResult(result);
    }

    public override Task<EnableFreezeExReply> EnableFreezeEx(EnableFreezeExRequest request, ServerCallContext context)
    {
        SVAlarms.EnableFreeze(request.Tag, request.Deadband, request.Time,request.Message,request.Priority);
        EnableFreezeExReply result = new EnableFreezeExReply
        {

        };

        return Task.FromResult(result);
    }

    public override Task<DisableFreezeReply> DisableFreeze(DisableFreezeRequest request, ServerCallContext context)
    {
        SVAlarms.DisableFreeze(request.Tag);
        DisableFreezeReply result = new DisableFreezeReply
        {
            
        };

        return Task.FromResult(result);
    }

    public override Task<EnableBooleanTrueReply> EnableBooleanTrue(EnableBooleanTrueRequest request, ServerCallContext context)
    {
        // The boolean alarms, like EnableHi, return SVAlarms' result in Success.
        bool b = SVAlarms.EnableBooleanTrue(request.Tag);
        EnableBooleanTrueReply result = new EnableBooleanTrueReply
        {
            Success = b
        };

        return Task.FromResult(result);
    }

    public override Task<EnableBooleanTrueExReply> EnableBooleanTrueEx(EnableBooleanTrueExRequest request, ServerCallContext context)
    {
        bool b = SVAlarms.EnableBooleanTrue(request.Tag,request.Message,request.Priority);
        EnableBooleanTrueExReply result = new EnableBooleanTrueExReply
        {
            Success = b
        };

        return Task.FromResult(result);
    }

    public override Task<DisableBooleanTrueReply> DisableBooleanTrue(DisableBooleanTrueRequest request, ServerCallContext context)
    {
        // Disabling only needs the tag name; message and priority play no part.
        SVAlarms.DisableBooleanTrue( request.Tag);
        DisableBooleanTrueReply result = new DisableBooleanTrueReply
        {

        };

        return Task.FromResult(result);
    }

    public override Task<EnableBooleanFalseReply> EnableBooleanFalse(EnableBooleanFalseRequest request, ServerCallContext context)
    {
        bool b = SVAlarms.EnableBooleanFalse(request.Tag);
        EnableBooleanFalseReply result = new EnableBooleanFalseReply
        {
            Success = b
        };

        return Task.FromResult(result);
    }

    public override Task<EnableBooleanFalseExReply> EnableBooleanFalseEx(EnableBooleanFalseExRequest request, ServerCallContext context)
    {
        bool b = SVAlarms.EnableBooleanFalse(request.Tag,request.Message,request.Priority);
        EnableBooleanFalseExReply result = new EnableBooleanFalseExReply
        {
            Success = b
        };

        return Task.FromResult(result);
    }

    public override Task<DisableBooleanFalseReply> DisableBooleanFalse(DisableBooleanFalseRequest request, ServerCallContext context)
    {
        SVAlarms.DisableBooleanFalse(request.Tag);
        // Constructed without an initializer because the reply has no fields to set.
        DisableBooleanFalseReply result = new DisableBooleanFalseReply();

        return Task.FromResult(result);
    }
    #endregion

    #region Tags

    public override Task<GetAllAlarmedTagsReply> GetAllAlarmedTags(GetAllAlarmedTagsRequest request, ServerCallContext context)
    {
        List<string> tags = new List<string>();
        try
        {
            // Google.Protobuf repeated fields are not null, so a request with no alarm types
            // arrives here as an empty list.
            List<string> alarmTypes = (request.AlarmTypes != null) ? request.AlarmTypes.ToList() : null;
            // StartDate is an optional Timestamp message; when set, ToDateTime gives a UTC
            // DateTime, which is converted to the server's local time before filtering, and when
            // unset the filter gets null.
            DateTime? startDate = (request.StartDate != null) ? request.StartDate.ToDateTime().ToLocalTime() : null;
            tags = TagManager.GetAllAlarmedTags(startDate, alarmTypes, request.State);
        }
        catch (Exception ex)
        {
            // Any exception from the lookup reaches the client as StatusCode.Internal carrying
            // only the exception message.
            throw new RpcException(new Grpc.Core.Status(StatusCode.Internal, ex.Message));
        }

        GetAllAlarmedTagsReply result = new GetAllAlarmedTagsReply()
        {
            TagNames = { tags }
        };

        return Task.FromResult(result);
    }

    public override Task<GetAllAcknowledgedTagsReply> GetAllAcknowledgedTags(GetAllAcknowledgedTagsRequest request, ServerCallContext context)
    {
        List<string> tags = new List<string>();
        try
        {
            List<string> alarmTypes = (request.AlarmTypes != null) ? request.AlarmTypes.ToList() : null;
            DateTime? startDate = (request.StartDate != null) ? request.StartDate.ToDateTime().ToLocalTime() : null;
            // Same filter handling as GetAllAlarmedTags, but queries acknowledged tags.
            tags = TagManager.GetAllAcknowledgedTags(startDate, alarmTypes, request.State);
        }
        catch (Exception ex)
        {
            throw new RpcException(new Grpc.Core.Status(StatusCode.Internal, ex.Message));
        }

        GetAllAcknowledgedTagsReply result = new GetAllAcknowledgedTagsReply()
        {
            TagNames = { tags }
        };

        return Task.FromResult(result);
    }

    public override Task<GetAllNormalizedTagsReply> GetAllNormalizedTags(GetAllNormalizedTagsRequest request, ServerCallContext context)
    {
        List<string> tags = new List<string>();
        try
        {
            List<string> alarmTypes = (request.AlarmTypes != null) ? request.AlarmTypes.ToList() : null;
            DateTime? startDate = (request.StartDate != null)? request.StartDate.ToDateTime().ToLocalTime() : null;
            // Same filter handling again, this time for tags that have returned to normal.
            tags = TagManager.GetAllNormalizedTags(startDate, alarmTypes, request.State);
        }
        catch (Exception ex)
        {
            throw new RpcException(new Grpc.Core.Status(StatusCode.Internal, ex.Message));
        }

        GetAllNormalizedTagsReply result = new GetAllNormalizedTagsReply()
        {
            TagNames = { tags }
        };

        return Task.FromResult(result);
    }

    public override Task<GetAlarmedTagsNumberReply> GetAlarmedTagsNumber(GetAlarmedTagsNumberRequest request, ServerCallContext context)
    {
        int count = 0;
        try
        {
            List<string> alarmTypes = (request.AlarmTypes != null) ? request.AlarmTypes.ToList() : null;
            DateTime? startDate = (request.StartDate != null) ? request.StartDate.ToDateTime().ToLocalTime() : null;
            // Counts the same list GetAllAlarmedTags would return for identical filters, so the
            // two calls agree when made against the same state.
            count = TagManager.GetAllAlarmedTags(startDate, alarmTypes, request.State).Count;
        }
        catch (Exception ex)
        {
            throw new RpcException(new Grpc.Core.Status(StatusCode.Internal, ex.Message));
        }

        GetAlarmedTagsNumberReply result = new GetAlarmedTagsNumberReply()
        {
            Number= count
        };

        return Task.FromResult(result);
    }

    public override Task<GetAcknowledgedTagsNumberReply> GetAcknowledgedTagsNumber(GetAcknowledgedTagsNumberRequest request, ServerCallContext context)
    {
        int count = 0;
        try
        {
            List<string> alarmTypes = (request.AlarmTypes != null) ? request.AlarmTypes.ToList() : null;
            DateTime? startDate = (request.StartDate != null) ? request.StartDate.ToDateTime().ToLocalTime() : null;
            // Count of the acknowledged-tags list built from the same filters as
            // GetAllAcknowledgedTags.
            count = TagManager.GetAllAcknowledgedTags(startDate, alarmTypes, request.State).Count;
        }
        catch (Exception ex)
        {
            throw new RpcException(new Grpc.Core.Status(StatusCode.Internal, ex.Message));
        }

        GetAcknowledgedTagsNumberReply result = new GetAcknowledgedTagsNumberReply()
        {
            Number = count
        };

        return Task.FromResult(result);
    }

    public override Task<GetNormalizedTagsNumberReply> GetNormalizedTagsNumber(GetNormalizedTagsNumberRequest request, ServerCallContext context)
    {
        int count = 0;
        try
        {
            List<string> alarmTypes = (request.AlarmTypes != null) ? request.AlarmTypes.ToList() : null;
            DateTime? startDate = (request.StartDate != null) ? request.StartDate.ToDateTime().ToLocalTime() : null;
            // Count of the normalized-tags list built from the same filters as
            // GetAllNormalizedTags.
            count = TagManager.GetAllNormalizedTags(startDate, alarmTypes, request.State).Count;
        }
        catch (Exception ex)
        {
            throw new RpcException(new Grpc.Core.Status(StatusCode.Internal, ex.Message));
        }

        GetNormalizedTagsNumberReply result = new GetNormalizedTagsNumberReply()
        {
            Number=count
        };

        return Task.FromResult(result);
    }

    public override Task<GetTagAlarmStatusReply> GetTagAlarmStatus(GetTagAlarmStatusRequest request, ServerCallContext context)
    {
        string status = "";
        try
        {
            // The empty-string default is never sent back, because a failure here throws instead
            // of falling through.
            status = TagManager.GetTagAlarmStatus(request.TagName, request.AlarmType);
        }
        catch (Exception ex)
        {
            throw new RpcException(new Grpc.Core.Status(StatusCode.Internal, ex.Message));
        }

        GetTagAlarmStatusReply result = new GetTagAlarmStatusReply()
        {
            Status = status
        };

        return Task.FromResult(result);
    }

    public override Task<GetTagAlarmsByStateReply> GetTagAlarmsByState(GetTagAlarmsByStateRequest request, ServerCallContext context)
    {
        List<string> alarms = new List<string>();
        try
        {
            // Returns the alarm types of this tag that match the requested state.
            alarms = TagManager.GetTagAlarmsByState(request.TagName,  request.State);
        }
        catch (Exception ex)
        {
            throw new RpcException(new Grpc.Core.Status(StatusCode.Internal, ex.Message));
        }

        GetTagAlarmsByStateReply result = new  GetTagAlarmsByStateReply()
        {
            AlarmTypes  = { alarms }
        };

        return Task.FromResult(result);
    }

    public override Task<AckReply> Ack(AckRequest request, ServerCallContext context)
    {       
        try
        {
            // Acknowledges every alarm type in the request for the one tag; an empty list is
            // passed through as it stands.
            TagManager.Ack(request.TagName, request.AlarmTypes.ToList());
        }
        catch (Exception ex)
        {
            throw new RpcException(new Grpc.Core.Status(StatusCode.Internal, ex.Message));
        }

        AckReply result = new AckReply();

        return Task.FromResult(result);
    }

    /// <summary>
    /// Classifies a tag name into a numeric row structure code: -1 when nothing matches, 8 for an
    /// expression with an arithmetic operator, 7 for a tag property, 0 for a plain tag, 1 to 3 for
    /// one to three dimensional vectors, 4 for a dynamic vector and 5 for a manager.
    /// </summary>
    public override Task<GetRowStructTypeFromTagNameReply> GetRowStructTypeFromTagName(GetRowStructTypeFromTagNameRequest request, ServerCallContext context)
    {
        int rowStructType = -1; //it means that we don't have an actual type
        string tagName = request.TagName;
        // Names are normalized to start with "@", so "Tank1" and "@Tank1" are classified the same
        // way.
        if (!tagName.StartsWith("@")) tagName = "@" + tagName;
        List<string> operators = new List<string> { "+", "-", "*", "/" };

        // Any of the four operator characters counts, so a name like "@Tank1+Tank2" gets 8; a name
        // that merely contains "-" is treated the same way.
        if(operators.Any(tagName.Contains))
        {
            rowStructType = 8;
        }

        // The lookup runs even after an operator was found, so a name that resolves to a real
        // runtime tag overrides the 8.
        ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagName);

        // Missing and dummy tags leave the code as it was, either -1 or 8 from the operator check.
        if (tag != null && !TagManager.IsDummyTag(tag))
        {
            
            // The ITag test comes first, so a runtime object that is an ITag is classified here
            // even if it also matches a later type.
            if (tag is ITag)
            {
                // A dot alone is not enough: "@Tank.Value" becomes 7 only if TagManager resolves
                // it to a property, otherwise it falls back to 0.
                if (tagName.Contains('.') && TagManager.GetRuntimeTagPropertyFromTagName(tagName, false) != null) //It is property
                {
                    rowStructType = 7;
                }
                else//It is normal tag
                {
                    rowStructType = 0;
                }
            }           
            else if (tag is DynamicVector)
            {
                rowStructType = 4;
            }
            else if (tag is Vector1Dim)
            {
                rowStructType = 1;
            }
            else if (tag is Vector2Dim)
            {
                rowStructType = 2;
            }
            else if (tag is Vector3Dim)
            {
                rowStructType = 3;
            }
            else if (tag is TagManager)
            {
                // A runtime object of a type not listed in this chain keeps the earlier code.
                rowStructType = 5;
            }
        }

        GetRowStructTypeFromTagNameReply result = new GetRowStructTypeFromTagNameReply()
        {
            RowStructType = rowStructType
        };

        return Task.FromResult(result);
    }

    public override Task<IsValidTagReply> IsValidTag(IsValidTagRequest request, ServerCallContext context)
    {
        // The reply carries whatever TagManager.IsValidTag returns in Error; there is no try/catch
        // here, unlike the query methods above.
        IsValidTagReply result = new IsValidTagReply()
        {
            Error = TagManager.IsValidTag(request.TagName,request.Type,request.AdressesITag,request.AcceptTagIndex, request.AcceptsScreenTag, request.AcceptsDynamicVector)
        };

        return Task.FromResult(result);
    }

    public override Task<GetMTVColumnsFieldsReply> GetMTVColumnsFields(GetMTVColumnsFieldsRequest request, ServerCallContext context)
    {
        List<string> mtvColumns = null;
        // The column paths are copied to an array because the helper takes an array, not the
        // protobuf repeated field.
        mtvColumns = MultiTagViewerHelper.GetMTVColumnsFields(request.DataSource, request.ColumnsPaths.ToArray());

        GetMTVColumnsFieldsReply result = new GetMTVColumnsFieldsReply()
        {
            MtvColumns = { mtvColumns }
        };

        return Task.FromResult(result);
    }

    public override Task<GetMTVRowConfigurationReply> GetMTVRowConfiguration(GetMTVRowConfigurationRequest request, ServerCallContext context)
    {
        MultiTagViewerConfig mtvConfig = null;
        MultiTagViewerConfigProto mtvConfigProto = null;

        // Builds the rows in the domain model first, then converts them to the proto type, since
        // the reply can only carry the protobuf form.
        mtvConfig = MultiTagViewerHelper.GenerateMTVRows(request.DataSource, request.ColumnsPaths.ToArray(), request.LastIndex);
        mtvConfigProto = ConvertProtobuf.ConvertMultiTagViewerConfigToProto(mtvConfig);

        GetMTVRowConfigurationReply result = new GetMTVRowConfigurationReply()
        {
            Config = mtvConfigProto
        };

        return Task.FromResult(result);
    }

    public override Task<IsManagerValidReply> IsManagerValid(IsManagerValidRequest request, ServerCallContext context)
    {
        // The name is upper-cased before the lookup, so "pump" and "PUMP" check the same key.
        IsManagerValidReply result = new IsManagerValidReply()
        {
            IsValid = TagManager.Managers.ContainsKey(request.ManagerName.ToUpper())
        };

        return Task.FromResult(result);
    }

    public override Task<RemoveManagerReply> RemoveManager(RemoveManagerRequest request, ServerCallContext context)
    {
        // The name and Udt are passed through unchanged; this reply also reports nothing back.
        TagManager.RemoveManager(request.Name, request.Udt, true);

        RemoveManagerReply result = new RemoveManagerReply();

        return Task.FromResult(result);
    }

    #endregion

    #region cmw

    public override Task<CanConnectReply> CanConnect(CanConnectRequest request, ServerCallContext context)
    {
        bool yes = true;
        // Only the Backup status refuses connections; every other server status answers true.
        if (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Backup) yes = false;

        CanConnectReply result = new CanConnectReply()
        {
            CanConnectToServer = yes
        };

        return Task.FromResult(result);
    }
    #endregion

    #region svtags 
    public override Task<DynamicLengthReply> DynamicLength(DynamicLengthRequest request, ServerCallContext context)
    {
        // Returns SVTags' length for the named tag without checking that it is a dynamic vector.
        DynamicLengthReply result = new DynamicLengthReply()
        {
            Length = SVTags.DynamicLength(request.TagName)
        };

        return Task.FromResult(result);
    }

    /// <summary>
    /// Guards the running count and the running flag together so they never disagree.
    /// </summary>
    private static readonly object _clearDynamicVectorLock = new object();
    /// <summary>
    /// Number of clears started but not yet finished; the running flag is true exactly while this
    /// is above zero.
    /// </summary>
    private static int _clearDynamicVectorRunningCount;

    public override Task<ClearDynamicVectorReply> ClearDynamicVector(ClearDynamicVectorRequest request, ServerCallContext context)
    {      
        // The vector name is upper-cased for the lookup; a name not found is logged instead of
        // cleared.
        if (TagManager.m_dDynVectors.ContainsKey(request.VectorName.ToUpper()))
        {
            //Remove the current dynamic vector from the runTags view

            lock (_clearDynamicVectorLock)
            {
                // The count and flag are raised before the worker starts and before the reply
                // returns, so a client polling IsClearDynamicVectorFinalized right away cannot see
                // a finished state too early.
                _clearDynamicVectorRunningCount++;
                _clearDynamicVectorIsRunning = true;
            }
            // Clients are told to drop the vector before the clear begins.
            SendActionInfoToClients(new string[] { request.VectorName }, ActionType.RemoveTag);

            //Start the new thread
            _clearDynamicVectorThread = new Thread(WaitUntilClearDynamicVector);
            // The arguments are boxed in an object array in the order name, isRemovingTun,
            // canPauseUnpause; WaitUntilClearDynamicVector unpacks them by those positions, so the
            // two must change together.
            _clearDynamicVectorThread.Start(new object[] { request.VectorName, request.IsRemovingTun, request.CanPauseUnpause });
        }
        else
        {
            // An unknown vector produces only a log entry; the client still gets an empty reply
            // with OK status.
            string errorMsg = string.Format(StringTable.TagsService_TagIsNotDynamicVector, request.VectorName);
            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.General, errorMsg);
        }

        ClearDynamicVectorReply result = new ClearDynamicVectorReply();

        return Task.FromResult(result);
    }

    /// <summary>
    /// Runs on the worker thread started by ClearDynamicVector; it clears the vector, queues it for
    /// reload, then releases its slot in the running count.
    /// </summary>
    private void WaitUntilClearDynamicVector(object obj)
    {
        string tagName = (string)((object[])obj)[0];
        bool isRemovingTun = (bool)((object[])obj)[1];
        bool canPauseUnpause = (bool) ((object[])obj)[2];

        TagManager.ClearDynamicVector(tagName, isRemovingTun, canPauseUnpause, true);
        // Queued only after the clear has returned, so the reload sees the cleared vector.
        TagManager.AddPendingReloadChangedTags(tagName);

        //End the thread
        lock (_clearDynamicVectorLock)
        {
            // With two clears running the count goes 2, then 1 with the flag still true, then 0,
            // and only then is the flag cleared.
            if (--_clearDynamicVectorRunningCount == 0) _clearDynamicVectorIsRunning = false;
        }
    }

    public override Task<IsClearDynamicVectorFinalizedReply> IsClearDynamicVectorFinalized(IsClearDynamicVectorFinalizedRequest request, ServerCallContext context)
    {
        // Reports true when no clear is in progress, including when none was ever started.
        IsClearDynamicVectorFinalizedReply result = new IsClearDynamicVectorFinalizedReply()
        {
            IsFinalized = !_clearDynamicVectorIsRunning
        };

        return Task.FromResult(result);
    }

    public override Task<AddTagReply> AddTag(AddTagRequest request, ServerCallContext context)
    {
        // The tag is added first; the file check below only decides whether it is also queued for
        // reload.
        TagManager.AddTag(request.TagName, request.Type, request.File);

        // When the given file does not exist, the tag name is queued in the pending reload list;
        // when it does exist, nothing more is done.
        if (!File.Exists(request.File))
        {
            TagManager.AddPendingReloadChangedTags(request.TagName);
        }

        AddTagReply result = new AddTagReply();

        return Task.FromResult(result);
    }
    #endregion
}
