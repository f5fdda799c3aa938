/*
 * Wraps a gRPC tags service client with synchronous calls that set or clear boolean tags, query
 * alarmed, acknowledged and normalized tags or their counts, read a tag's alarm status,
 * acknowledge alarms, toggle tag simulation, remove tag communication and run a tag filter. Most
 * methods first call VerifyGrpcChannelState and stop when it returns true. They then send one
 * request with a 60-second deadline and turn any exception into a log entry plus an empty, zero or
 * void result. Filter instead serializes callers on a named mutex and follows a fixed order:
 * InitializeFilter, repeated ReadFilter calls that return length-prefixed chunks, then
 * FinalizeFilter. Every call goes through the shared serviceTagsClient field.
 */
namespace Kernel.Clients
{
    using ConfigSuite.ProjectSettings;
    using ConfigSuite.Utils;
    using Kernel.Db;
    using Kernel.Engine;
    using Kernel.Helpers;
    using Kernel.Messages;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public partial class TagsClientEngine : AbstractEngine
    {
        /// <summary>
        /// Sends the tag to the service's EnableBooleanTrue call. Nothing is returned, so a skipped
        /// call, a timeout or a server error shows up only in the log.
        /// </summary>
        public void EnableBooleanTrue(string tag)
        {
            try
            {
                // When VerifyGrpcChannelState returns true, the request is never sent. The same
                // guard opens every method here except Filter.
                if (VerifyGrpcChannelState())
                {
                    return;
                }
                // The deadline is the current UTC time plus 60000 ms, i.e. 60 seconds. A call
                // still running past it fails and lands in the catch below.
                serviceTagsClient.EnableBooleanTrue(new GrpcProto.Protos.EnableBooleanTrueRequest { Tag = tag }, null, DateTime.UtcNow.AddMilliseconds(60000));
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, nameof(TagsClientEngine) + $".{nameof(EnableBooleanTrue)}");
            }
        }
        public void EnableBooleanFalse(string tag)
        {
            try
            {
                if (VerifyGrpcChannelState())
                {
                    return;
                }
                serviceTagsClient.EnableBooleanFalse(new GrpcProto.Protos.EnableBooleanFalseRequest { Tag = tag }, null, DateTime.UtcNow.AddMilliseconds(60000));
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, nameof(TagsClientEngine) + $".{nameof(EnableBooleanFalse)}");
            }
        }

        public void DisableBooleanTrue(string tag)
        {
            try
            {
                if (VerifyGrpcChannelState())
                {
                    return;
                }
                serviceTagsClient.DisableBooleanTrue(new GrpcProto.Protos.DisableBooleanTrueRequest { Tag = tag }, null, DateTime.UtcNow.AddMilliseconds(60000));
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, nameof(TagsClientEngine) + $".{nameof(DisableBooleanTrue)}");
            }
        }
        public void DisableBooleanFalse(string tag)
        {
            try
            {
                // This is the inverted form of the guard used above. The call is sent only when
                // VerifyGrpcChannelState returns false, so the behaviour matches the three methods
                // before it.
                if (!VerifyGrpcChannelState())
                {
                    serviceTagsClient.DisableBooleanFalse(new GrpcProto.Protos.DisableBooleanFalseRequest { Tag = tag }, null, DateTime.UtcNow.AddMilliseconds(60000));
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, nameof(TagsClientEngine) + $".{nameof(DisableBooleanFalse)}");
            }
        }

        /// <summary>
        /// Returns the tag names the service reports for the given start date, alarm types and
        /// state. An empty list means no match, a skipped call or a logged failure.
        /// </summary>
        public List<string> GetAllAlarmedTags(DateTime? startDate, List<string> alarmTypes, int state)
        {
            var ret = new List<string>();
            try
            {
                if (VerifyGrpcChannelState())
                {
                    return ret;
                }
                // Timestamp.FromDateTime rejects values whose Kind is not Utc, hence the
                // ToUniversalTime conversion; a Local 10:00 at UTC+2 is sent as 08:00 UTC, and a
                // null start date leaves the field unset. A null alarmTypes becomes an empty list,
                // because adding null to a protobuf repeated field throws.
                var grpcReply = serviceTagsClient.GetAllAlarmedTags(new GrpcProto.Protos.GetAllAlarmedTagsRequest
                {
                    StartDate = startDate.HasValue ? Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(startDate.Value.ToUniversalTime()) : null,
                    AlarmTypes = { alarmTypes ?? new List<string>() },
                    State = state
                },
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000));

                // ToList copies the reply's repeated field into a new List, which the caller
                // receives.
                ret = grpcReply.TagNames.ToList();
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, $"{nameof(TagsClientEngine)}.{nameof(GetAllAlarmedTags)}");
            }
            return ret;
        }
        /// <summary>
        /// Uses the same request shape, deadline and empty-list fallback as GetAllAlarmedTags, but
        /// against the acknowledged-tags call.
        /// </summary>
        public List<string> GetAllAcknowledgedTags(DateTime? startDate, List<string> alarmTypes, int state)
        {
            var ret = new List<string>();
            try
            {
                if (VerifyGrpcChannelState())
                {
                    return ret;
                }
                GrpcProto.Protos.GetAllAcknowledgedTagsReply grpcReply = serviceTagsClient.GetAllAcknowledgedTags(new GrpcProto.Protos.GetAllAcknowledgedTagsRequest
                {
                    StartDate = startDate.HasValue ? Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(startDate.Value.ToUniversalTime()) : null,
                    AlarmTypes = { alarmTypes ?? new List<string>() },
                    State = state
                },
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000));

                ret = grpcReply.TagNames.ToList();
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, $"{nameof(TagsClientEngine)}.GetAllAcknoledgedTags");
            }
            return ret;
        }


        /// <summary>
        /// Uses the same request shape and fallback as GetAllAlarmedTags, but against the
        /// normalized-tags call.
        /// </summary>
        public List<string> GetAllNormalizedTags(DateTime? startDate, List<string> alarmTypes, int state)
        {
            var ret = new List<string>();
            try
            {
                if (VerifyGrpcChannelState())
                {
                    return ret;
                }
                GrpcProto.Protos.GetAllNormalizedTagsReply grpcReply = serviceTagsClient.GetAllNormalizedTags(new GrpcProto.Protos.GetAllNormalizedTagsRequest
                {
                    StartDate = startDate.HasValue ? Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(startDate.Value.ToUniversalTime()) : null,
                    AlarmTypes = { alarmTypes ?? new List<string>() },
                    State = state
                }, 
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000));

                ret = grpcReply.TagNames.ToList();
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, $"{nameof(TagsClientEngine)}.{nameof(GetAllNormalizedTags)}");
            }
            return ret;
        }


        /// <summary>
        /// Returns the service's count for the same filter fields that GetAllAlarmedTags sends. A
        /// result of 0 is returned both for a real count of zero and when the call is skipped or
        /// fails.
        /// </summary>
        public int GetAlarmedTagsNumber(DateTime? startDate, List<string> alarmTypes, int state)
        {
            try
            {
                if (VerifyGrpcChannelState())
                {
                    return 0;
                }
                GrpcProto.Protos.GetAlarmedTagsNumberReply grpcReply = serviceTagsClient.GetAlarmedTagsNumber(new GrpcProto.Protos.GetAlarmedTagsNumberRequest
                {
                    StartDate = startDate.HasValue ? Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(startDate.Value.ToUniversalTime()) : null,
                    AlarmTypes = { alarmTypes ?? new List<string>() },
                    State = state
                },
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000));

                return grpcReply.Number;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, $"{nameof(TagsClientEngine)}.{nameof(GetAlarmedTagsNumber)}");
            }
            return 0;
        }

        /// <summary>
        /// Returns the acknowledged-tags count, with the same 0 fallback as GetAlarmedTagsNumber.
        /// </summary>
        public int GetAcknowledgedTagsNumber(DateTime? startDate, List<string> alarmTypes, int state)
        {
            try
            {
                if (VerifyGrpcChannelState())
                {
                    return 0;
                }
                GrpcProto.Protos.GetAcknowledgedTagsNumberReply grpcReply = serviceTagsClient.GetAcknowledgedTagsNumber(new GrpcProto.Protos.GetAcknowledgedTagsNumberRequest
                {
                    StartDate = startDate.HasValue ? Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(startDate.Value.ToUniversalTime()) : null,
                    AlarmTypes = { alarmTypes ?? new List<string>() },
                    State = state
                },
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000));

                return grpcReply.Number;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, $"{nameof(TagsClientEngine)}.GetAcknowlegedTagsNumber");
            }
            return 0;
        }


        /// <summary>
        /// Returns the normalized-tags count, with the same 0 fallback as GetAlarmedTagsNumber.
        /// </summary>
        public int GetNormalizedTagsNumber(DateTime? startDate, List<string> alarmTypes, int state)
        {
            try
            {
                if (VerifyGrpcChannelState())
                {
                    return 0;
                }
                GrpcProto.Protos.GetNormalizedTagsNumberReply grpcReply = serviceTagsClient.GetNormalizedTagsNumber(new GrpcProto.Protos.GetNormalizedTagsNumberRequest
                {
                    StartDate = startDate.HasValue ? Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(startDate.Value.ToUniversalTime()) : null,
                    AlarmTypes = { alarmTypes ?? new List<string>() },
                    State = state
                },
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000));

                return grpcReply.Number;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, $"{nameof(TagsClientEngine)}.{nameof(GetNormalizedTagsNumber)}");
            }
            return 0;
        }


        /// <summary>
        /// Returns the service's status string for one tag and alarm type. An empty string is also
        /// returned on a skipped or failed call, so callers cannot tell that case from an empty
        /// status.
        /// </summary>
        public string GetTagAlarmStatus(string tagName, string type)
        {
            try
            {
                if (VerifyGrpcChannelState())
                {
                    return "";
                }
                var grpcReply = serviceTagsClient.GetTagAlarmStatus(new GrpcProto.Protos.GetTagAlarmStatusRequest
                {
                    TagName = tagName,
                    AlarmType = type
                },
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000));

                return grpcReply.Status;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, $"{nameof(TagsClientEngine)}.{nameof(GetTagAlarmStatus)}");
            }
            return "";
        }


        /// <summary>
        /// Lists the alarm types the service reports for the tag in the given state. It returns a
        /// new empty list on a skipped or failed call.
        /// </summary>
        public List<string> GetTagAlarmsByState(string tagName, int state)
        {
            try
            {
                if (VerifyGrpcChannelState())
                {
                    return new List<string>();
                }
                GrpcProto.Protos.GetTagAlarmsByStateReply grpcReply = serviceTagsClient.GetTagAlarmsByState(new GrpcProto.Protos.GetTagAlarmsByStateRequest
                {
                    TagName = tagName,
                    State = state
                },
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000));

                return grpcReply.AlarmTypes.ToList();
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, $"{nameof(TagsClientEngine)}.{nameof(GetTagAlarmsByState)}");
            }
            return new List<string>();
        }

        /// <summary>
        /// Acknowledges the listed alarm types on one tag.
        /// </summary>
        public void Ack(string tagName, List<string> types)
        {
            // This guard sits outside the try, so an exception thrown by VerifyGrpcChannelState
            // itself reaches the caller instead of being logged.
            if (VerifyGrpcChannelState())
            {
                return;
            }
            try
            {
                // types is added to the repeated field without a null fallback. A null list makes
                // the add throw before any request is sent, and the catch logs it.
                serviceTagsClient.Ack(new GrpcProto.Protos.AckRequest { TagName = tagName, AlarmTypes = { types } }, 
                    null,
                    DateTime.UtcNow.AddMilliseconds(60000));
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, $"{nameof(TagsClientEngine)}.{nameof(Ack)}");
            }
        }

        /// <summary>
        /// Asks the service to build a filtered tag list for docName and reads it back in chunks.
        /// Unlike the other methods it has no channel check, no deadline and no catch, so
        /// exceptions reach the caller once the finally blocks have run.
        /// </summary>
        public List<string> Filter(string docName, Dictionary<string, List<string>> filters, bool satisfies, bool excludeMembers)
        {
            var tagsFilter = new ServiceCommonTypes.Tags.TagsFilter()
            {
                Filters = filters
            };

            System.Threading.Mutex mutex = null;
            try
            {
                // Because the mutex is named, every Mutex opened under this same name shares it,
                // not just this instance. Requesting initial ownership means the caller already
                // holds it when createdNew comes back true.
                mutex = new System.Threading.Mutex(true, "TagsClientEngine_FilterMutex", out bool createdNew);

                // When the mutex already existed, initial ownership is not granted, so the caller
                // must acquire it before using the service's filter.
                if (!createdNew)
                {
                    // if the filter is already being constructed by another thread, wait here.
                    mutex.WaitOne();
                }

                // No deadline and a default cancellation token are passed, so this call and the
                // reads below can wait indefinitely, and a null docName is sent as an empty
                // string. If HasInitialized is false, nothing is read or finalized and the method
                // falls through to the empty list at the end.
                if (this.serviceTagsClient.InitializeFilter(
                     new GrpcProto.Protos.InitializeFilterRequest
                     {
                         DocName = docName ?? string.Empty,
                         Filters = Helpers.ProtobufConverter.ConvertToTagFilterProto(tagsFilter),
                         Satisfies = satisfies,
                         ExcludeMembers = excludeMembers
                     },
                     null,
                     null,
                     new System.Threading.CancellationToken()).HasInitialized)
                {
                    MemoryStream ms = null;
                    try
                    {
                        // The stream gathers the payload bytes of all chunks so they can be
                        // deserialized in one pass.
                        ms = new MemoryStream();
                        byte[] bytes_to_read = null;

                        GrpcProto.Protos.ReadFilterReply reply = this.serviceTagsClient.ReadFilter(
                            new GrpcProto.Protos.ReadFilterRequest(),
                            null,
                            null,
                            new System.Threading.CancellationToken());

                        // A null FileBytes on the first read drops the stream reference. The loop
                        // is then skipped and the method returns an empty list.
                        if (reply.FileBytes != null)
                            bytes_to_read = reply.FileBytes.ToByteArray();
                        else
                            ms = null;

                        // Each reply holds one chunk. The loop ends when a reply has null bytes or
                        // an empty array.
                        while (bytes_to_read != null && bytes_to_read.Length > 0)
                        {
                            // The first two bytes hold the payload length, high byte first. For
                            // example, 0x01 and 0x2C give (1 << 8) | 44 = 300, so 300 bytes
                            // starting at offset 2 are copied into the stream.
                            int msg_len = ((int)bytes_to_read[0] << 8);
                            msg_len = msg_len | ((int)bytes_to_read[1]);

                            // skip first two bytes with the length
                            ms.Write(bytes_to_read, 2, msg_len);

                            // The request carries no offset, so the loop relies on each ReadFilter
                            // call returning the next chunk.
                            reply = this.serviceTagsClient.ReadFilter(
                                   new GrpcProto.Protos.ReadFilterRequest(),
                                   null,
                                   null,
                                   new System.Threading.CancellationToken());

                            if (reply.FileBytes != null)
                                bytes_to_read = reply.FileBytes.ToByteArray();
                            else
                                bytes_to_read = null;
                        }

                        // ms is null only when the first reply had null bytes.
                        if (ms != null)
                        {
                            // The writes leave the position at the end of the stream. Without this
                            // rewind the deserializer would find nothing to read.
                            ms.Seek(0, SeekOrigin.Begin);
                            // The joined chunk payloads are decoded with protobuf-net as one list
                            // of strings.
                            return ProtoBuf.Serializer.Deserialize<List<string>>(ms);
                        }
                    }
                    finally
                    {
                        // FinalizeFilter runs after every successful InitializeFilter, whether
                        // reading completed, returned early or threw.
                        this.serviceTagsClient.FinalizeFilter(
                            new GrpcProto.Protos.FinalizeFilterRequest(),
                            null,
                            null,
                            new System.Threading.CancellationToken());
                        if (ms != null)
                        {
                            ms.Close();
                            ms.Dispose();
                            ms = null;
                        }
                    }
                }
            }
            finally
            {
                // Releasing here lets a caller blocked in WaitOne proceed. It also runs when
                // initialization fails or a call throws; mutex stays null only if its constructor
                // threw.
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                    mutex.Dispose();
                    mutex = null;
                }
            }
            return new List<string>();
        }

        /// <summary>
        /// Starts or stops simulation on one tag depending on startSimulation. Failures are only
        /// logged.
        /// </summary>
        public void StartStopTagSimulation(string tagName, bool startSimulation)
        {
            try
            {
                if (VerifyGrpcChannelState())
                {
                    return;
                }
                serviceTagsClient.StartStopTagSimulation(new GrpcProto.Protos.StartStopTagSimulationRequest { TagName = tagName, StartSimulation = startSimulation }, 
                    null,
                    DateTime.UtcNow.AddMilliseconds(60000));
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, nameof(TagsClientEngine) + ".StartStopTagSimulation");
            }
        }

        public void RemoveTagCommunication(string tagName)
        {
            string message;

            try
            {
                // An empty name is reported to the runtime log and nothing is sent. Any exception
                // in this method, including one from a null name, is caught and logged.
                if (tagName.Equals(""))
                {
                    // The localized template is filled with the parameter label and the function
                    // name before it goes to the runtime log.
                    message = string.Format(
                        ConfigSuite.Internationalization.StringTable.SVTags_Exception_InvalidCharacteres,
                        "tag name",
                        "SVTags.RemoveTagCommunication");

                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, message);
                    return;
                }

                if (VerifyGrpcChannelState())
                {
                    return;
                }
                // No deadline is passed here, so the 60-second limit used by the other single
                // calls does not apply to this request.
                serviceTagsClient.RemoveTagCommunication(new GrpcProto.Protos.RemoveTagCommunicationRequest { TagName = tagName });

            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, nameof(TagsClientEngine) + $".{nameof(RemoveTagCommunication)}");
            }
        }
    }
}
