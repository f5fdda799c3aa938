/*
 * Wraps the tag server's gRPC calls for boolean alarm enabling, alarm queries and acknowledgement,
 * tag filtering, simulation control, removing tag communication, data-watcher loading and
 * tag-document creation, all through the shared tagsServer client. Apart from Filter, each method
 * first checks IsTagsServerNull and then sends one request, mostly with a 60-second deadline. A
 * missing server or a caught exception becomes a neutral result: false, 0, an empty string, an
 * empty list or null. Filter is the one multi-step exchange. Under a named mutex it initializes a
 * filter on the server, pulls length-prefixed chunks until an empty one arrives, always finalizes,
 * and deserializes the joined bytes into tag names.
 */
using ConfigSuite.Internationalization;
using Grpc.Core;
using GrpcProto.Protos;
using Google.Protobuf.WellKnownTypes;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using ProtoBuf;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Tags = GrpcProto.Protos.Tags;
using ConfigSuite.ProjectSettings;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        #region EnableBoolean

        /// <summary>
        /// Sends the Ex request, which carries a message and priority along with the tag; the
        /// single-argument overload further down sends only the tag. Returns the server's Success
        /// flag, and false both when no server is connected and when the call throws, so a false
        /// result does not say which happened.
        /// </summary>
        public bool EnableBooleanFalse(string tag, string message, int priority)
        {
            try
            {
                if (IsTagsServerNull == true)
                {
                    return false;
                }

                // The deadline is an absolute UTC time 60000 ms (60 seconds) after the request is
                // built; every call here that sets a deadline uses this same value.
                return tagsServer.EnableBooleanFalseEx(new EnableBooleanFalseExRequest() { Tag = tag, Message = message, Priority = priority}, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Success;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.EnableBooleanFalse");

                return false;
            }
        }

        /// <summary>
        /// Same pattern as the false variant: Success from the reply, or false on no server or on a
        /// logged exception.
        /// </summary>
        public bool EnableBooleanTrue(string tag)
        {
            try
            {
                if (IsTagsServerNull == true)
                {
                    return false;
                }

                return tagsServer.EnableBooleanTrue(new EnableBooleanTrueRequest() { Tag = tag }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Success;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.EnableBooleanTrue");

                return false;
            }
        }

        /// <summary>
        /// Overload without message or priority; it calls EnableBooleanFalse rather than
        /// EnableBooleanFalseEx on the server, and logs under the same label as the Ex overload, so
        /// that label does not separate the two in logs.
        /// </summary>
        public bool EnableBooleanFalse(string tag)
        {
            try
            {
                if (IsTagsServerNull == true)
                {
                    return false;
                }

                return tagsServer.EnableBooleanFalse(new EnableBooleanFalseRequest() { Tag = tag }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Success;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.EnableBooleanFalse");

                return false;
            }
        }

        /// <summary>
        /// The reply is discarded, nothing is sent when no server is connected, and exceptions are
        /// only logged, so the caller gets no sign of success.
        /// </summary>
        public void DisableBooleanTrue(string tag)
        {
            try
            {
                if (IsTagsServerNull == false)
                {
                    tagsServer.DisableBooleanTrue(new DisableBooleanTrueRequest() { Tag = tag }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.DisableBooleanTrue");
            }
        }

        /// <summary>
        /// Same handling as DisableBooleanTrue for the false state: no server and failures both end
        /// silently for the caller.
        /// </summary>
        public void DisableBooleanFalse(string tag)
        {
            try
            {
                if (IsTagsServerNull == false)
                {
                    tagsServer.DisableBooleanFalse(new DisableBooleanFalseRequest() { Tag = tag }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.DisableBooleanFalse");
            }
        }
        #endregion

        #region Alarm Tags Utilites

        /// <summary>
        /// Returns list of all alarmed tags from tags list in data component with user selected filters(time and type)
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="alarmTypes"></param>
        /// <param name="state">0 - all, 1 - active alarms, 2 - acknowledged alarms</param>
        /// <returns></returns>
        public List<string> GetAllAlarmedTags(DateTime? startDate, List<string> alarmTypes, int state)
        {
            // Created before the try so the method returns an empty list, not null, when no server
            // is connected or the call throws; the variable is only replaced once a reply has
            // arrived.
            List<string> alarmedTags = new List<string>();

            try
            {
                if (IsTagsServerNull == true)
                {
                    return alarmedTags;
                }

                // StartDate is converted to UTC before Timestamp.FromDateTime, which takes UTC
                // values; a null date leaves the field unset. For example, 10:00 local time at
                // UTC+2 is sent as 08:00Z. A null alarmTypes is replaced by an empty list before
                // it is added to the repeated field.
                alarmedTags = tagsServer.GetAllAlarmedTags(
                    new GetAllAlarmedTagsRequest()
                    {
                        StartDate = startDate.HasValue ? Timestamp.FromDateTime(startDate.Value.ToUniversalTime()) : null,
                        AlarmTypes = { alarmTypes == null ? new List<string>() : alarmTypes},
                        State = state
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).TagNames.ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetAllAlarmedTags");
            }

            return alarmedTags;
        }

        /// <summary>
        /// Returns list of all acknowledged tags from tags list in data component with user selected filters(time and type)
        /// </summary>
        /// <returns></returns>

        public List<string> GetAllAcknowledgedTags(DateTime? startDate, List<string> alarmTypes, int state)
        {
            // Same request shape and fallbacks as GetAllAlarmedTags; only the RPC differs, asking
            // for acknowledged tags.
            List<string> acknowledgedTags = new List<string>();

            try
            {
                if (IsTagsServerNull == true)
                {
                    return acknowledgedTags;
                }

                acknowledgedTags = tagsServer.GetAllAcknowledgedTags(
                    new GetAllAcknowledgedTagsRequest()
                    {
                        StartDate = startDate.HasValue ? Timestamp.FromDateTime(startDate.Value.ToUniversalTime()) : null,
                        AlarmTypes = { alarmTypes == null ? new List<string>() : alarmTypes },
                        State = state
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).TagNames.ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetAllAcknoledgedTags");
            }

            return acknowledgedTags;
        }

        /// <summary>
        /// Returns all tags wich don't have alarms as alarmed or acknowledged ( returns tags wich have alarms in normalized state)
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllNormalizedTags(DateTime? startDate, List<string> alarmTypes, int state)
        {
            // Third member of the list family; again only the RPC differs, and an empty list
            // stands for both no server and failure.
            List<string> normalizedTags = new List<string>();

            try
            {
                if (IsTagsServerNull == true)
                {
                    return normalizedTags;
                }

                normalizedTags = tagsServer.GetAllNormalizedTags(
                    new GetAllNormalizedTagsRequest()
                    {
                        StartDate = startDate.HasValue ? Timestamp.FromDateTime(startDate.Value.ToUniversalTime()) : null,
                        AlarmTypes = { alarmTypes == null ? new List<string>() : alarmTypes },
                        State = state
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).TagNames.ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetAllNormalizedTags");
            }

            return normalizedTags;
        }


        /// <summary>
        /// Returns the number of alarmed tags from tags list in data component with user selected filters(time and type)
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="alarmTypes"></param>
        /// <param name="state">0 - all, 1 - active alarms, 2 - acknowledged alarms</param>
        /// <returns></returns>
        public int GetAlarmedTagsNumber(DateTime? startDate, List<string> alarmTypes, int state)
        {
            // Count variant that returns the reply's Number. Zero comes back for no server, for
            // failures and for a real count of zero, so callers cannot separate these cases.
            try
            {
                if (IsTagsServerNull == true)
                {
                    return 0;
                }

                return tagsServer.GetAlarmedTagsNumber(
                    new GetAlarmedTagsNumberRequest()
                    {
                        StartDate = startDate.HasValue ? Timestamp.FromDateTime(startDate.Value.ToUniversalTime()) : null,
                        AlarmTypes = { alarmTypes == null ? new List<string>() : alarmTypes },
                        State = state
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Number;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetAlarmedTagsNumber");
            }

            // Reached only after a caught exception, since both other paths return inside the try.
            return 0;
        }


        /// <summary>
        /// Returns the number of acknowledged tags from tags list in data component with user selected filters(time and type)
        /// </summary>
        /// <returns></returns>
        public int GetAcknowledgedTagsNumber(DateTime? startDate, List<string> alarmTypes, int state)
        {
            try
            {
                if (IsTagsServerNull == true)
                {
                    return 0;
                }

                // Same filters as the acknowledged-tags list query, returning only the count.
                return tagsServer.GetAcknowledgedTagsNumber(
                    new GetAcknowledgedTagsNumberRequest()
                    {
                        StartDate = startDate.HasValue ? Timestamp.FromDateTime(startDate.Value.ToUniversalTime()) : null,
                        AlarmTypes = { alarmTypes == null ? new List<string>() : alarmTypes },
                        State = state
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Number;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetAcknowlegedTagsNumber");
            }

            return 0;
        }

        /// <summary>
        /// Returns the number of tags which don't have alarms as alarmed or acknowledged ( tags wich have alarms in normalized state)
        /// </summary>
        /// <returns></returns>
        public int GetNormalizedTagsNumber(DateTime? startDate, List<string> alarmTypes, int state)
        {
            try
            {
                if (IsTagsServerNull == true)
                {
                    return 0;
                }

                // Built exactly like the other two count requests, with the same zero fallback.
                return tagsServer.GetNormalizedTagsNumber(
                    new GetNormalizedTagsNumberRequest()
                    {
                        StartDate = startDate.HasValue ? Timestamp.FromDateTime(startDate.Value.ToUniversalTime()) : null,
                        AlarmTypes = { alarmTypes == null ? new List<string>() : alarmTypes },
                        State = state
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Number;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetNormalizedTagsNumber");
            }

            return 0;
        }

        /// <summary>
        /// Determines if tag has a status for a specific type of alarm
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="type"></param>
        /// <returns>[empty],[Active],[Acknowledged]</returns>
        public string GetTagAlarmStatus(string tagName, string type)
        {
            try
            {
                if (IsTagsServerNull == true)
                {
                    return "";
                }

                // Returns the server's Status text for one alarm type of one tag. The empty string
                // used for no server and for failures equals the empty status the summary lists,
                // so an error reads as no status.
                return tagsServer.GetTagAlarmStatus(
                    new GetTagAlarmStatusRequest()
                    {
                        TagName = tagName,
                        AlarmType = type
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Status;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetTagAlarmStatus");
            }

            return "";
        }

        /// <summary>
        /// Returns the alarm types the server reports for one tag in the given state. Unlike the
        /// filtered queries it takes no start date or type filter, and a fresh empty list is
        /// returned on no server or failure.
        /// </summary>
        public List<string> GetTagAlarmsByState(string tagName, int state)
        {
            try
            {
                if (IsTagsServerNull == true)
                {
                    return new List<string>();
                }

                return tagsServer.GetTagAlarmsByState(
                    new GetTagAlarmsByStateRequest()
                    {
                        TagName = tagName,
                        State = state
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).AlarmTypes.ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetTagAlarmsByState");
            }

            return new List<string>();
        }

        public void Ack(string tagName, List<string> types)
        {
            if (IsTagsServerNull == true)
            {
                return;
            }

            try
            {
                // types is added as given, without the null-to-empty substitution the filtered
                // queries use; anything thrown while building or sending the request is logged and
                // swallowed, and the reply is ignored.
                tagsServer.Ack(
                    new AckRequest() { TagName = tagName, AlarmTypes = { types} }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.Ack");
            }
        }

        #endregion


        #region Filter


        /// <summary>
        /// Asks the server to filter the tags of docName and returns the matching names. It does
        /// not check IsTagsServerNull, sets no deadline and has no catch, so exceptions reach the
        /// caller after the finally blocks run. An empty list is returned when the server does not
        /// report the filter as initialized, or when no stream was kept.
        /// </summary>
        public List<string> Filter(string docName, Dictionary<string, List<string>> filters, bool satisfies, bool excludeMembers)
        {
            // Wraps the dictionary so ProtobufConverter can turn it into the proto filter message.
            TagsFilter tagsFilter = new TagsFilter();
            tagsFilter.Filters = filters;

            Mutex instanceMutex = null;

            try
            {
                bool mutexCreated;
                // The named mutex serializes Filter calls among all holders of this name, because
                // InitializeFilter, ReadFilter and FinalizeFilter form one server-side sequence.
                // Passing true asks for initial ownership, which is granted only when this call
                // creates the mutex.
                instanceMutex = new Mutex(true, "TagsClientEngine_FilterMutex", out mutexCreated);

                // If the mutex already existed, ownership was not granted, so the thread blocks
                // here until the current holder releases it.
                if (!mutexCreated)
                {
                    instanceMutex.WaitOne();
                }

                // A null docName is sent as an empty string. The read loop runs only when
                // HasInitialized is true; otherwise control goes to the mutex release and the
                // method returns an empty list.
                if (tagsServer.InitializeFilter(
                new InitializeFilterRequest
                {
                    DocName = docName ?? string.Empty,
                    Filters = ProtobufConverter.ConvertToTagFilterProto(tagsFilter),
                    Satisfies = satisfies,
                    ExcludeMembers = excludeMembers
                }).HasInitialized)
                {
                    MemoryStream tagFilerStream = null;

                    try
                    {

                        tagFilerStream = new MemoryStream();
                        byte[] readBuffer = null;
                        // The first chunk is fetched before the loop; a null payload here drops
                        // the stream, so the method ends with an empty list.
                        ReadFilterReply fileContent = tagsServer.ReadFilter(new ReadFilterRequest { });

                        if (fileContent.FileBytes != null)
                        {
                            readBuffer = fileContent.FileBytes.ToByteArray();
                        }
                        else
                        {
                            tagFilerStream = null;
                        }

                        // Each chunk is framed as a two-byte big-endian length followed by that
                        // many payload bytes. Reading stops at the first reply whose bytes are
                        // empty or null.
                        while (readBuffer != null && readBuffer.Length > 0)
                        {
                            // High byte first: for a chunk starting 0x01 0x2C the length is (1 <<
                            // 8) | 44 = 300, and bytes 2 through 301 are appended.
                            int length = readBuffer[0] << 8;
                            length |= readBuffer[1];

                            tagFilerStream.Write(readBuffer, 2, length);
                            // The next chunk is requested only after the current one is written,
                            // so chunks are joined in the order the server returns them.
                            fileContent = tagsServer.ReadFilter(new ReadFilterRequest { });


                            if (fileContent.FileBytes != null)
                            {
                                readBuffer = fileContent.FileBytes.ToByteArray();
                            }
                            else
                            {
                                readBuffer = null;
                            }
                        }

                        if (tagFilerStream != null)
                        {
                            // Rewinds because writing left the position at the end, and
                            // deserializing from there would read nothing.
                            tagFilerStream.Seek(0, SeekOrigin.Begin);
                            // The joined bytes are read as a protobuf-net serialized List<string>;
                            // the finally below still runs before the value is returned.
                            return Serializer.Deserialize<List<string>>(tagFilerStream);
                        }

                    }
                    finally
                    {
                        // Sent after every initialized filter, whether reading returned, ran out
                        // or threw, so the server-side sequence is closed before the mutex is
                        // released.
                        tagsServer.FinalizeFilter(new FinalizeFilterRequest { });

                        if (tagFilerStream != null)
                        {
                            tagFilerStream.Close();
                            tagFilerStream.Dispose();
                            tagFilerStream = null;
                        }
                    }
                }
            }
            finally
            {
                if (instanceMutex != null)
                {
                    // Released in the outer finally so the next Filter caller is unblocked even
                    // when a call above throws.
                    instanceMutex.ReleaseMutex();
                    instanceMutex.Dispose();
                    instanceMutex = null;
                }
            }

            return new List<string>();
        }



        #endregion

        #region Start/Stop Simulation Tag

        /// <summary>
        /// Starts or stops a simulation tag
        /// </summary>
        /// <param name="tagName"></param>
        public void StartStopTagSimulation(string tagName, bool startSimulation)
        {
            try
            {
                if (IsTagsServerNull == true)
                {
                    return;
                }

                // The reply is discarded, so the caller cannot tell whether the simulation state
                // changed; failures are only logged.
                tagsServer.StartStopTagSimulation(new StartStopTagSimulationRequest()
                {
                    TagName = tagName,
                    StartSimulation = startSimulation
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.StartStopTagSimulation");
            }
        }

        #endregion Start Simulation Tag

        #region Remove tag communication
        /// <summary>
        /// Remove the communication between the given tag and the variable it is connected to
        /// </summary>
        /// <param name="tagName"></param>
        public void RemoveTagCommunication(string tagName)
        {
            string message;
            try
            {
                // an empty tag name is reported and not sent
                if (tagName.Equals(""))
                {
                    // This check comes before the local-instance check, so an empty name is logged
                    // even on a local instance. A null name throws at the Equals call and is
                    // logged by the catch.
                    message = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "tag name", "SVTags.RemoveTagCommunication");
                    // This path writes through RuntimeLogger under the FunctionLibrary source,
                    // while exceptions in the catch go through Logger, so the two outcomes are
                    // reported by different loggers.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, message);
                    return;
                }
                else
                {
                    // Only the exact empty string is rejected above; a name of spaces passes on to
                    // the server. The request below carries no deadline, unlike most calls in this
                    // class.
                    if (IsTagsServerNull == true)
                    {
                        return;
                    }
                }
                
                // Any RPC failure is logged and not rethrown.
                tagsServer.RemoveTagCommunication(new RemoveTagCommunicationRequest()
                {
                    TagName = tagName
                });
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.RemoveTagCommunication");
            }
        }
        #endregion

        #region DataWatcher
        /// <summary>
        /// Returns null rather than an empty list when no server is connected or when anything
        /// throws. Exceptions here are swallowed without logging, so callers must test for null.
        /// </summary>
        public List<DataWatcherItem> LoadAllTagsDataWatcher(bool loadSystemTags, bool loadlAll = true, List<string> tagsToImport = null)
        {
            List<DataWatcherItem> items = null;
            try
            {
                if (IsTagsServerNull == false)
                {
                    // list is null
                    if(tagsToImport == null)
                    {
                        // Replaced so the list can be added to the request's repeated field;
                        // loadlAll defaults to true when not given.
                        tagsToImport = new List<string>();
                    }

                    // create request
                    LoadAllTagsDataWatcherRequest request = new LoadAllTagsDataWatcherRequest()
                    {
                        LoadSystemTags = loadSystemTags,
                        LoadAll = loadlAll,
                        TagsToImport = { tagsToImport }
                    };

                    // read answer & convert the list
                    items = ProtobufConverter.ConvertToListDataWatcherItem(tagsServer.LoadAllTagsDataWatcher(request).Items.ToList());
                }
            }
            catch (Exception)
            {

            }
            // Still null unless both the server call and the conversion completed.
            return items;
        }
        #endregion
        
        #region FromTagsClient

        /// <summary>
        /// Create an empty tag document
        /// </summary>
        /// <param name="docName">Complet path to file on SERVER! Eg D:\\Users\\username\\Deskptop\\docName.xml</param>
        /// <returns>True if succeded otherwise false</returns>
        public bool Create(string docName)
        {
            try
            {
                if (IsTagsServerNull == true)
                {
                    return false;
                }

                // Returns the reply's HasCreated flag, with docName sent unchanged; false comes
                // back for no server and for a logged exception alike.
                return tagsServer.CreateTagDocument(
                    new CreateTagDocumentRequest()
                    {
                        DocName = docName,
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasCreated;
                
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.Create");

                return false;
            }
        }
        #endregion

    }
}
