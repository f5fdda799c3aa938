/*
 * Serves the alarm and tag half of the TagsService gRPC API, and every handler runs synchronously
 * and wraps its reply in Task.FromResult. Alarm limit requests pass straight to TagManager or
 * SVAlarms, and the plain and Ex variants differ only in the message and priority they add. The
 * query handlers turn a protobuf timestamp and repeated fields into .NET values, call TagManager
 * and rethrow any failure as an RpcException. Other handlers classify a tag name into a numeric
 * row type, build multi-tag viewer data, check managers and connection permission, and start
 * dynamic vector clearing on a background thread that shares the _isRunning and _workerThread
 * fields with the rest of the class.
 */
using System;
using System.Collections.Generic;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using ZentaDex.Libs;
using ServiceCommonTypes.Tags;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
        #region Tag methods
        /// <summary>
        /// Success is the bool returned by SVAlarms.EnableEnumeration, passed through unchanged, so
        /// false here is exactly what SVAlarms reported for this tag and enumeration pair.
        /// </summary>
        public override Task<EnableEnumerationReply> EnableEnumeration(EnableEnumerationRequest request, ServerCallContext context)
        {
            bool b = SVAlarms.EnableEnumeration(request.Tag, request.Enumeration);
            EnableEnumerationReply result = new EnableEnumerationReply
            {
                Success = b
            };

            return Task.FromResult(result);
        }

        public override Task<DisableEnumerationReply> DisableEnumeration(DisableEnumerationRequest request, ServerCallContext context)
        {
            // SVAlarms.DisableEnumeration gives back nothing, so the reply is always empty and the
            // client cannot tell whether the tag had an enumeration alarm to disable.
            SVAlarms.DisableEnumeration(request.Tag);
            DisableEnumerationReply result = new DisableEnumerationReply
            {

            };

            return Task.FromResult(result);
        }

        /// <summary>
        /// None of the alarm Enable and Disable handlers below catch exceptions. A throw from
        /// TagManager or SVAlarms fails the gRPC call instead of returning an empty reply, unlike the list and
        /// count handlers further down.
        /// </summary>
        public override Task<EnableLoLoReply> EnableLoLo(EnableLoLoRequest request, ServerCallContext context)
        {
            // The limit is forwarded exactly as received, and Success carries TagManager's own
            // result; no range or ordering check against the Lo, Hi or HiHi limits is made in this
            // handler.
            EnableLoLoReply reply = new() { Success = TagManager.EnableLoLo(request.Tag, request.Limit) };
            return Task.FromResult(reply);
        }
        /// <summary>
        /// Each Ex variant calls the same TagManager method as its plain variant, adding the
        /// request's message and priority.
        /// </summary>
        public override Task<EnableLoLoExReply> EnableLoLoEx(EnableLoLoExRequest request, ServerCallContext context)
        {
            EnableLoLoExReply reply = new() { Success = TagManager.EnableLoLo(request.Tag, request.Limit, request.Message, request.Priority) };
            return Task.FromResult(reply);
        }

        public override Task<DisableLoLoReply> DisableLoLo(DisableLoLoRequest request, ServerCallContext context)
        {
            // Disabling goes to SVAlarms, not TagManager as enabling does, and the reply has no
            // Success field, so only an exception tells the client that something went wrong.
            SVAlarms.DisableLoLo(request.Tag);
            DisableLoLoReply reply = new();
            return Task.FromResult(reply);
        }

        public override Task<EnableLoReply> EnableLo(EnableLoRequest request, ServerCallContext context)
        {
            // Same pattern as EnableLoLo: TagManager decides success and the limit value reaches
            // it untouched.
            EnableLoReply reply = new() { Success = TagManager.EnableLo(request.Tag, request.Limit) };
            return Task.FromResult(reply);
        }
        public override Task<EnableLoExReply> EnableLoEx(EnableLoExRequest request, ServerCallContext context)
        {
            EnableLoExReply reply = new() { Success = TagManager.EnableLo(request.Tag, request.Limit, request.Message, request.Priority) };
            return Task.FromResult(reply);
        }

        public override Task<DisableLoReply> DisableLo(DisableLoRequest request, ServerCallContext context)
        {
            SVAlarms.DisableLo(request.Tag);
            DisableLoReply reply = new();
            return Task.FromResult(reply);
        }
        public override Task<EnableHiHiReply> EnableHiHi(EnableHiHiRequest request, ServerCallContext context)
        {
            // Same pattern as EnableLoLo, applied to the HiHi limit.
            EnableHiHiReply reply = new() { Success = TagManager.EnableHiHi(request.Tag, request.Limit) };
            return Task.FromResult(reply);
        }

        public override Task<EnableHiHiExReply> EnableHiHiEx(EnableHiHiExRequest request, ServerCallContext context)
        {
            EnableHiHiExReply reply = new() { Success = TagManager.EnableHiHi(request.Tag, request.Limit, request.Message, request.Priority) };
            return Task.FromResult(reply);
        }

        public override Task<DisableHiHiReply> DisableHiHi(DisableHiHiRequest request, ServerCallContext context)
        {
            SVAlarms.DisableHiHi(request.Tag);
            DisableHiHiReply reply = new();
            return Task.FromResult(reply);
        }

        public override Task<EnableHiReply> EnableHi(EnableHiRequest request, ServerCallContext context)
        {
            EnableHiReply reply = new() { Success = TagManager.EnableHi(request.Tag, request.Limit) };
            return Task.FromResult(reply);
        }
        public override Task<EnableHiExReply> EnableHiEx(EnableHiExRequest request, ServerCallContext context)
        {
            EnableHiExReply reply = new() { Success = TagManager.EnableHi(request.Tag, request.Limit, request.Message, request.Priority) };
            return Task.FromResult(reply);
        }

        public override Task<DisableHiReply> DisableHi(DisableHiRequest request, ServerCallContext context)
        {
            SVAlarms.DisableHi(request.Tag);
            DisableHiReply reply = new();
            return Task.FromResult(reply);
        }

        public override Task<EnableDeviationReply> EnableDeviation(EnableDeviationRequest request, ServerCallContext context)
        {
            // Unlike the LoLo, Lo, Hi and HiHi handlers, deviation alarms are enabled directly
            // through SVAlarms and the reply carries no success flag; Variance and TimeToLevelUp
            // are passed as received, with no unit conversion here.
            SVAlarms.EnableDeviation(request.Tag, request.Variance, request.TimeToLevelUp);
            EnableDeviationReply reply = new();
            return Task.FromResult(reply);
        }
        public override Task<EnableDeviationExReply> EnableDeviationEx(EnableDeviationExRequest request, ServerCallContext context)
        {
            // Adds the message and priority to the same SVAlarms.EnableDeviation call that
            // EnableDeviation makes.
            SVAlarms.EnableDeviation(request.Tag, request.Variance, request.TimeToLevelUp, request.Message, request.Priority);
            EnableDeviationExReply reply = new();
            return Task.FromResult(reply);
        }
        public override Task<DisableDeviationReply> DisableDeviation(DisableDeviationRequest request, ServerCallContext context)
        {
            SVAlarms.DisableDeviation(request.Tag);
            DisableDeviationReply reply = new();
            return Task.FromResult(reply);
        }

        public override Task<EnableWatchDogReply> EnableWatchDog(EnableWatchDogRequest request, ServerCallContext context)
        {
            // Time is handed to SVAlarms exactly as the client sent it; the reply stays empty
            // whatever SVAlarms does with the value.
            SVAlarms.EnableWatchDog(request.Tag, request.Time);
            EnableWatchDogReply reply = new();
            return Task.FromResult(reply);
        }

        public override Task<EnableWatchDogExReply> EnableWatchDogEx(EnableWatchDogExRequest request, ServerCallContext context)
        {
            SVAlarms.EnableWatchDog(request.Tag, request.Time, request.Message, request.Priority);
            EnableWatchDogExReply reply = new();
            return Task.FromResult(reply);
        }

        public override Task<DisableWatchDogReply> DisableWatchDog(DisableWatchDogRequest request, ServerCallContext context)
        {
            SVAlarms.DisableWatchDog(request.Tag);
            DisableWatchDogReply reply = new();
            return Task.FromResult(reply);
        }

        public override Task<EnableFreezeReply> EnableFreeze(EnableFreezeRequest request, ServerCallContext context)
        {
            // Deadband and Time go unchanged to SVAlarms, and as with deviation and watchdog the
            // reply has no field that reports success.
            SVAlarms.EnableFreeze(request.Tag, request.Deadband, request.Time);
            EnableFreezeReply reply = new();
            return Task.FromResult(reply);
        }

        public override Task<EnableFreezeExReply> EnableFreezeEx(EnableFreezeExRequest request, ServerCallContext context)
        {
            SVAlarms.EnableFreeze(request.Tag, request.Deadband, request.Time, request.Message, request.Priority);
            EnableFreezeExReply reply = new();
            return Task.FromResult(reply);
        }

        public override Task<DisableFreezeReply> DisableFreeze(DisableFreezeRequest request, ServerCallContext context)
        {
            SVAlarms.DisableFreeze(request.Tag);
            DisableFreezeReply reply = new();
            return Task.FromResult(reply);
        }

        public override Task<EnableBooleanTrueReply> EnableBooleanTrue(EnableBooleanTrueRequest request, ServerCallContext context)
        {
            // Boolean alarms take no limit, only the tag; Success is TagManager's result.
            EnableBooleanTrueReply reply = new() { Success = TagManager.EnableBooleanTrue(request.Tag) };
            return Task.FromResult(reply);
        }
        public override Task<EnableBooleanTrueExReply> EnableBooleanTrueEx(EnableBooleanTrueExRequest request, ServerCallContext context)
        {
            EnableBooleanTrueExReply reply = new() { Success = TagManager.EnableBooleanTrue(request.Tag, request.Message, request.Priority) };
            return Task.FromResult(reply);
        }
        public override Task<DisableBooleanTrueReply> DisableBooleanTrue(DisableBooleanTrueRequest request, ServerCallContext context)
        {
            SVAlarms.DisableBooleanTrue(request.Tag);
            DisableBooleanTrueReply reply = new();
            return Task.FromResult(reply);
        }

        public override Task<EnableBooleanFalseReply> EnableBooleanFalse(EnableBooleanFalseRequest request, ServerCallContext context)
        {
            // Mirror of EnableBooleanTrue for the false state, again with TagManager deciding
            // Success.
            EnableBooleanFalseReply reply = new() { Success = TagManager.EnableBooleanFalse(request.Tag) };
            return Task.FromResult(reply);
        }

        public override Task<EnableBooleanFalseExReply> EnableBooleanFalseEx(EnableBooleanFalseExRequest request, ServerCallContext context)
        {
            EnableBooleanFalseExReply reply = new() { Success = TagManager.EnableBooleanFalse(request.Tag, request.Message, request.Priority) };
            return Task.FromResult(reply);
        }

        public override Task<DisableBooleanFalseReply> DisableBooleanFalse(DisableBooleanFalseRequest request, ServerCallContext context)
        {
            SVAlarms.DisableBooleanFalse(request.Tag);
            DisableBooleanFalseReply reply = new();
            return Task.FromResult(reply);
        }

        /// <summary>
        /// A failure anywhere in the query is passed on to the client as an error.
        /// </summary>
        public override Task<GetAllAlarmedTagsReply> GetAllAlarmedTags(GetAllAlarmedTagsRequest request, ServerCallContext context)
        {
            var tagNames = new List<string>();
            try
            {
                // The repeated protobuf field is copied into a List, because TagManager takes a
                // list; a null field is passed on as null rather than as an empty list.
                var alarmTypes = request.AlarmTypes is not null ? request.AlarmTypes.ToList() : null;
                // Protobuf timestamps convert to a UTC DateTime, and ToLocalTime shifts it into
                // the server's zone before filtering; a server two hours ahead of UTC turns 10:00
                // UTC into 12:00 local. Without a StartDate, null goes to TagManager.
                var startDate = request.StartDate is not null ? request.StartDate.ToDateTime().ToLocalTime() : (DateTime?)null;
                tagNames = TagManager.GetAllAlarmedTags(startDate, alarmTypes, request.State);
            }
            catch (Exception ex) { throw new RpcException(new Status(StatusCode.Internal, ex.Message)); }

            // The collection initializer adds each name to the reply's repeated field, so the
            // reply holds its own copy of the list's contents.
            GetAllAlarmedTagsReply reply = new() { TagNames = { tagNames } };
            return Task.FromResult(reply);
        }

        public override Task<GetAllAcknowledgedTagsReply> GetAllAcknowledgedTags(GetAllAcknowledgedTagsRequest request, ServerCallContext context)
        {
            var tagNames = new List<string>();
            try
            {
                var alarmTypes = request.AlarmTypes is not null ? request.AlarmTypes.ToList() : null;
                var startDate = request.StartDate is not null ? request.StartDate.ToDateTime().ToLocalTime() : (DateTime?)null;
                // Same date and alarm type conversion as GetAllAlarmedTags; only the TagManager
                // query changes.
                tagNames = TagManager.GetAllAcknowledgedTags(startDate, alarmTypes, request.State);
            }
            catch (Exception ex) { throw new RpcException(new Status(StatusCode.Internal, ex.Message)); }

            GetAllAcknowledgedTagsReply reply = new() { TagNames = { tagNames } };
            return Task.FromResult(reply);
        }

        public override Task<GetAllNormalizedTagsReply> GetAllNormalizedTags(GetAllNormalizedTagsRequest request, ServerCallContext context)
        {
            var tagNames = new List<string>();
            try
            {
                var alarmTypes = request.AlarmTypes is not null ? request.AlarmTypes.ToList() : null;
                var startDate = request.StartDate is not null ? request.StartDate.ToDateTime().ToLocalTime() : (DateTime?)null;
                // Same conversion again, this time for the normalized tag query.
                tagNames = TagManager.GetAllNormalizedTags(startDate, alarmTypes, request.State);
            }
            catch (Exception ex) { throw new RpcException(new Status(StatusCode.Internal, ex.Message)); }

            GetAllNormalizedTagsReply reply = new() { TagNames = { tagNames } };
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Counts come from the same query as the matching list handler, so list and count always
        /// agree. Any failure is passed on to the client as an error.
        /// </summary>
        public override Task<GetAlarmedTagsNumberReply> GetAlarmedTagsNumber(GetAlarmedTagsNumberRequest request, ServerCallContext context)
        {
            var number = 0;
            try
            {
                var alarmTypes = request.AlarmTypes is not null ? request.AlarmTypes.ToList() : null;
                var startDate = request.StartDate is not null ? request.StartDate.ToDateTime().ToLocalTime() : (DateTime?)null;
                // The count is the length of the full name list, so the whole list is built on
                // each count request even though only its Count is sent back.
                number = TagManager.GetAllAlarmedTags(startDate, alarmTypes, request.State).Count;
            }
            catch (Exception ex) { throw new RpcException(new Status(StatusCode.Internal, ex.Message)); }

            GetAlarmedTagsNumberReply reply = new() { Number = number };
            return Task.FromResult(reply);
        }

        public override Task<GetAcknowledgedTagsNumberReply> GetAcknowledgedTagsNumber(GetAcknowledgedTagsNumberRequest request, ServerCallContext context)
        {
            var number = 0;
            try
            {
                var alarmTypes = request.AlarmTypes is not null ? request.AlarmTypes.ToList() : null;
                var startDate = request.StartDate is not null ? request.StartDate.ToDateTime().ToLocalTime() : (DateTime?)null;
                // Count of acknowledged tags, using the same arguments GetAllAcknowledgedTags
                // would use.
                number = TagManager.GetAllAcknowledgedTags(startDate, alarmTypes, request.State).Count;
            }
            catch (Exception ex) { throw new RpcException(new Status(StatusCode.Internal, ex.Message)); }

            GetAcknowledgedTagsNumberReply reply = new() { Number = number };
            return Task.FromResult(reply);
        }
        public override Task<GetNormalizedTagsNumberReply> GetNormalizedTagsNumber(GetNormalizedTagsNumberRequest request, ServerCallContext context)
        {
            var number = 0;
            try
            {
                var alarmTypes = request.AlarmTypes is not null ? request.AlarmTypes.ToList() : null;
                var startDate = request.StartDate is not null ? request.StartDate.ToDateTime().ToLocalTime() : (DateTime?)null;
                // Count of normalized tags, built the same way as the other two counts.
                number = TagManager.GetAllNormalizedTags(startDate, alarmTypes, request.State).Count;
            }
            catch (Exception ex) { throw new RpcException(new Status(StatusCode.Internal, ex.Message)); }

            GetNormalizedTagsNumberReply reply = new() { Number = number };
            return Task.FromResult(reply);
        }
        /// <summary>
        /// A failure is passed on to the client as an error.
        /// </summary>
        public override Task<GetTagAlarmStatusReply> GetTagAlarmStatus(GetTagAlarmStatusRequest request, ServerCallContext context)
        {
            string status = "";
            try
            {
                // The status string comes straight from TagManager for this tag and alarm type; on
                // an exception the client gets an Internal error carrying only the exception
                // message.
                status = TagManager.GetTagAlarmStatus(request.TagName, request.AlarmType);
            }
            catch (Exception ex) { throw new RpcException(new Status(StatusCode.Internal, ex.Message)); }
            GetTagAlarmStatusReply reply = new() { Status = status };
            return Task.FromResult(reply);
        }

        public override Task<GetTagAlarmsByStateReply> GetTagAlarmsByState(GetTagAlarmsByStateRequest request, ServerCallContext context)
        {
            List<string> alarmTypes = new();
            try
            {
                // Returns the alarm types of one tag that are in the requested state, and the
                // reply copies them into its repeated field.
                alarmTypes = TagManager.GetTagAlarmsByState(request.TagName, request.State);
            }
            catch (Exception ex) { throw new RpcException(new Status(StatusCode.Internal, ex.Message)); }
            GetTagAlarmsByStateReply reply = new() { AlarmTypes = { alarmTypes } };
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Acknowledge errors are passed on to the client as an error.
        /// </summary>
        public override Task<AckReply> Ack(AckRequest request, ServerCallContext context)
        {
            try
            {
                // AlarmTypes is converted to a List without a null check, and the acknowledgement
                // covers every listed type for the named tag in one call.
                TagManager.Ack(request.TagName, request.AlarmTypes.ToList());
            }
            catch (Exception ex) { throw new RpcException(new Status(StatusCode.Internal, ex.Message)); }
            AckReply reply = new();
            return Task.FromResult(reply);
        }

        public override Task<GetRowStructTypeFromTagNameReply> GetRowStructTypeFromTagName(GetRowStructTypeFromTagNameRequest request, ServerCallContext context)
        {
            // Classifies a tag name into a numeric row type: -1 unknown, 0 IO tag, 1 to 3 vectors
            // by dimension, 4 dynamic vector, 5 manager, 7 property, 8 composite expression.
            var tagName = request.TagName;

            #region AFFICHAGE GOUTTE A GOUTTE
            // Names are normalised to start with a single '@', so "Motor" becomes "@Motor" and
            // "@Motor" is left as it is; every later lookup uses the prefixed form.
            if (tagName.StartsWith('@'.ToString()) == false)
                tagName = '@' + tagName;

            // Stays -1 unless one of the checks below assigns a type.
            int m_iRawType = -1;

            IList<string> OperandsToChecked = new List<string> { "+", "-", "*", "/" };
            // Any arithmetic operator in the name marks it as a composite expression, so "@A+B"
            // gets 8; a hyphen inside a plain name matches too.
            if (OperandsToChecked.Any(tagName.Contains))
                m_iRawType = 8; // Adressess computation (Composite TagName computation)

            // The runtime lookup can still overwrite the operator-based 8 when it returns a real,
            // non-dummy tag of a type matched below.
            ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagName);

            // A null or dummy tag keeps the earlier value, -1 or 8. The type tests run in order
            // and the first match wins, so a tag that is an ITag never reaches the vector or
            // manager branches.
            if (tag is not null && TagManager.IsDummyTag(tag) == false)
            {
                if (tag is ITag)
                {
                    // Property of Tag
                    if (tagName.Contains('.'))
                    {
                        // For "@Motor.Speed", a resolvable property yields 7; if the property
                        // lookup returns null, the name is still treated as a plain IO tag and
                        // gets 0.
                        if (TagManager.GetRuntimeTagPropertyFromTagName(tagName, false) is not null)
                            m_iRawType = 7; // Property (indice of Tag, indices of Vector1Dim, 2Dim, 3Dim or DynamicVector, or composite Tag + Property)
                        else
                            m_iRawType = 0; // IO type tag
                    }
                    else
                        m_iRawType = 0; // IO type tag
                }
                else if (tag is DynamicVector)
                    m_iRawType = 4;
                else if (tag is Vector1Dim)
                    m_iRawType = 1;
                else if (tag is Vector2Dim)
                    m_iRawType = 2;
                else if (tag is Vector3Dim)
                    m_iRawType = 3;
                else if (tag is TagManager)
                    m_iRawType = 5;
            }

            #endregion

            GetRowStructTypeFromTagNameReply reply = new();
            // The reply carries only the integer code; the client has to read it with the same
            // mapping of numbers used above.
            reply.RowStructType = m_iRawType;
            return Task.FromResult(reply);
        }

        public override Task<IsValidTagReply> IsValidTag(IsValidTagRequest request, ServerCallContext context)
        {
            // Every flag from the request is forwarded to TagManager.IsValidTag, and its result is
            // returned as Error without change.
            return Task.FromResult(new IsValidTagReply()
            {
                Error = TagManager.IsValidTag(request.TagName, request.Type, request.AdressesITag,
                                              request.AcceptTagIndex, request.AcceptsScreenTag, request.AcceptsDynamicVector)
            });
        }

        public override Task<GetMTVColumnsFieldsReply> GetMTVColumnsFields(GetMTVColumnsFieldsRequest request, ServerCallContext context)
        {
            // Column paths arrive as a repeated field and are copied into the array the helper
            // expects.
            var mtvColumns = MultiTagViewerHelper.GetMTVColumnsFields(request.DataSource, request.ColumnsPaths.ToArray());
            var reply = new GetMTVColumnsFieldsReply() { MtvColumns = { mtvColumns } };
            return Task.FromResult(reply);
        }

        public override Task<GetMTVRowConfigurationReply> GetMTVRowConfiguration(GetMTVRowConfigurationRequest request, ServerCallContext context)
        {
            // LastIndex is passed to the row generator along with the data source and the copied
            // column paths.
            var mtvConfig = MultiTagViewerHelper.GenerateMTVRows(request.DataSource, request.ColumnsPaths.ToArray(), request.LastIndex);
            // The generated configuration is a .NET object and has to be converted to its protobuf
            // form before it can go into the reply.
            var mtvConfigproto = ConvertProtobuf.ConvertMultiTagViewerConfigToProto(mtvConfig);
            var reply = new GetMTVRowConfigurationReply() { Config = mtvConfigproto };
            return Task.FromResult(reply);
        }

        public override Task<IsManagerValidReply> IsManagerValid(IsManagerValidRequest request, ServerCallContext context)
        {
            // Manager names are upper-cased before the lookup, so "pump" and "PUMP" give the same
            // answer, which relies on the Managers keys being stored in upper case.
            return Task.FromResult(new IsManagerValidReply() { IsValid = TagManager.Managers.ContainsKey(request.ManagerName.ToUpper()) });
        }

        public override Task<RemoveManagerReply> RemoveManager(RemoveManagerRequest request, ServerCallContext context)
        {
            // The third argument is always true for removals that come through this handler; Name
            // and Udt are passed as received.
            TagManager.RemoveManager(request.Name, request.Udt, true);
            return Task.FromResult(new RemoveManagerReply());
        }

        public override Task<CanConnectReply> CanConnect(CanConnectRequest request, ServerCallContext context)
        {
            // A redundant server does not accept connections
            bool canConnect = true;
            // Only the StandBy status refuses connections; every other server status leaves
            // canConnect true.
            if (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.StandBy)
            {
                canConnect = false;
            }
            return Task.FromResult(new CanConnectReply() { CanConnectToServer = canConnect });
        }

        public override Task<DynamicLengthReply> DynamicLength(DynamicLengthRequest request, ServerCallContext context)
        {
            // The length comes from SVTags for the given name and is returned unchanged.
            var length = SVTags.DynamicLength(request.TagName);
            return Task.FromResult(new DynamicLengthReply() { Length = length });
        }

        public override Task<ClearDynamicVectorReply> ClearDynamicVector(ClearDynamicVectorRequest request, ServerCallContext context)
        {
            // The upper-cased name is checked against the dynamic vector table, so the check is
            // case-insensitive for the caller as long as the keys are stored in upper case.
            if (TagManager.m_dDynVectors.ContainsKey(request.VectorName.ToUpper()))
            {
                // _isRunning is set before the thread starts, so code that reads the flag sees the
                // clear as in progress from the moment clients are told it has begun.
                _isRunning = true;
                // Clients are told the clearing has started before the worker runs, and they get
                // the name exactly as it was sent, not upper-cased.
                SendActionInfoToClients(new string[] { request.VectorName }, ActionType.StartClearDynamicVector);
                // The clear runs on its own thread, and the handler replies without waiting for it
                // to finish; starting a second clear replaces the reference held in _workerThread.
                _workerThread = new Thread(ClearDynamicVectorThread);

                // Thread.Start accepts one object, so the vector name, IsRemovingTun and
                // CanPauseUnpause are packed in that order into an array that
                // ClearDynamicVectorThread has to unpack in the same order.
                _workerThread.Start(new object[] { request.VectorName, request.IsRemovingTun, request.CanPauseUnpause });
            }
            else
            {
                // An unknown name is not sent back as a gRPC error. It is only logged as a
                // critical error with the localized message, with the name put into the format
                // string.
                string strErr = string.Format(StringTable.TagsService_TagIsNotDynamicVector, request.VectorName);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.CriticalError, RuntimeSource.System, strErr);
            }

            // The empty reply is the same whether the clear was started or the name was rejected,
            // so the client can only learn the outcome from the action messages or the log.
            return Task.FromResult(new ClearDynamicVectorReply());
        }

        #endregion
    }
}
