/*
 * Serves the alarm and event gRPC calls by passing them either to handlers the host registers
 * through the static Register/Unregister methods, or to AlarmsEditor.Util.AlarmsUtil and
 * Kernel.Tag.TagManager. Large results follow a three-call protocol. An Initialize call runs the
 * query, serializes the result with protobuf-net into a MemoryStream, and stores it in a static
 * dictionary under a new id. Read calls then return that stream in chunks with a two-byte length
 * prefix, and Finalize disposes the stream and removes it. Events sent to setEvent go to the
 * set-event handler and are queued for every client with an open CheckEventsStream, which polls
 * its queue and writes the events out. All state is static, so every instance of the class shares
 * it, and each dictionary is locked while it is used.
 */
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.Alarm;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static GrpcProto.Protos.Alarms;

namespace GrpcService.Services
{
    public class AlarmsService : AlarmsBase
    {
        #region Private fields

        /// <summary>
        /// Holds serialized alarm history results by id, from InitializeGetAlarmsItems until
        /// FinalizeGetAlarmsItems. The dictionary also serves as its own lock object.
        /// </summary>
        private static Dictionary<long, MemoryStream> _tmpGetAlarmHistoryItems;
        /// <summary>
        /// Last id handed out for alarm history results. It starts at 0, so the first id issued is
        /// 1.
        /// </summary>
        private static long _fileIdGetAlarmHistoryItems;
        /// <summary>
        /// Serialized event results by id, kept between InitializeGetEvents and FinalizeGetEvents
        /// and locked on itself; the counter below issues their ids.
        /// </summary>
        private static Dictionary<long, MemoryStream> _tmpGetEvents;
        private static long _fileIdGetEvents;

        /// <summary>
        /// Multicast delegates that stay null until a handler is registered. The calls that use
        /// them fall back to defaults when they are null: the current time or an empty array.
        /// </summary>
        private static GetAlarmHistoryHandlerItems _getAlarmHistoryHandlerItems;
        private static GetOldestEventHandler _getOldestEventHandler;
        private static GetEventsHandler _getEventsHandler;

        private static SetEventHandler _setEventHandler;
        /// <summary>
        /// One pending-event queue per client id that has an open CheckEventsStream. setEvent
        /// appends to every queue, and the stream takes items from the front.
        /// </summary>
        private static readonly Dictionary<string, List<EventItem>> _eventsParams = new
            Dictionary<string, List<EventItem>>();

        /// <summary>
        /// Serialized alarm configuration results by id, with their own counter, following the same
        /// Initialize/Read/Finalize protocol.
        /// </summary>
        private static Dictionary<long, MemoryStream> _tmpGetAlarmConfigurationItems;
        private static long _fileIdGetAlarmConfigurationItems;

        #endregion

        #region Public

        #region GetOldestEvents

        /// <summary>
        /// Falls back to the current local time when no handler is registered. With several
        /// handlers, invoking the multicast delegate returns only the last handler's value.
        /// </summary>
        public override Task<getOldestEventReply> getOldestEvent(getOldestEventRequest request, ServerCallContext context)
        {
            DateTime date = DateTime.Now;
            if (_getOldestEventHandler != null)
            {
                date = _getOldestEventHandler();
            }

            // The conversion is needed because Timestamp.FromDateTime accepts only DateTime values
            // of UTC kind and throws otherwise.
            return Task.FromResult(new getOldestEventReply
            {
                OldestEventDate = Timestamp.FromDateTime(date.ToUniversalTime())
            });
        }

        /// <summary>
        /// Interlocked.Increment gives concurrent Initialize calls distinct ids and returns the new
        /// value, so ids start at 1 and never collide with the failure value -1.
        /// </summary>
        private long GenerateGetEventsId()
        {
            //Asegura un acceso secuencial. Esta función produce un offset de 1
            return Interlocked.Increment(ref _fileIdGetEvents);
        }

        public override Task<InitializeGetEventsReply> InitializeGetEvents(InitializeGetEventsRequest request, ServerCallContext context)
        {
            // The id is drawn before the work starts, so a failed call still uses up a counter
            // value.
            long id = GenerateGetEventsId();
            try
            {
                MemoryStream tempStream = new MemoryStream();

                AlarmHistFilter alarmHistFilter = ConvertProtobuf.ConvetToAlarmHistFilter(request.Filter);


                // Timestamp.ToDateTime yields UTC; the times are converted to local before the
                // handler receives them.
                EventItem[] eventsRes = getEvents(request.Start.ToDateTime().ToLocalTime(), request.End.ToDateTime().ToLocalTime(), alarmHistFilter);
                EventItem[] eventsTime = new EventItem[eventsRes.Length];

                // Copies only EventTime, MessageString, PriorityInt and GroupString into new
                // items, so no other field of the handler's items is serialized.
                for (int i = 0; i < eventsRes.Length; i++)
                {
                    EventItem eventItemTime = new EventItem()
                    {
                        EventTime = eventsRes[i].EventTime,
                        MessageString = eventsRes[i].MessageString,
                        PriorityInt = eventsRes[i].PriorityInt,
                        GroupString = eventsRes[i].GroupString
                    };
                    eventsTime[i] = eventItemTime;
                }
                // protobuf-net writes the whole array into the stream; the client rebuilds it from
                // the chunks returned by ReadGetEvents.
                ProtoBuf.Serializer.Serialize(tempStream, eventsTime);

                // Rewinds the stream so the first Read starts at byte 0 rather than at the end,
                // where writing left the position.
                tempStream.Seek(0, SeekOrigin.Begin);

                // The entry is stored only after serialization succeeds; an exception anywhere
                // above leaves no entry and returns -1.
                lock (_tmpGetEvents)
                {
                    _tmpGetEvents.Add(id, tempStream);
                }
            }
            catch (Exception)
            {
                // -1 tells the client the query failed, and no Read or Finalize call is needed for
                // it.
                id = -1;
            }

            return Task.FromResult(new InitializeGetEventsReply { Id = id });
        }

        public override Task<ReadGetEventsReply> ReadGetEvents(ReadGetEventsRequest request, ServerCallContext context)
        {
            // A null buffer (unknown id, finalized id, or an exhausted stream) produces a reply
            // with empty FileBytes, which is how the client sees the end of the data.
            byte[] buffer = ReadGetEvents(request.Id);
            ReadGetEventsReply result = buffer == null ?
                new ReadGetEventsReply() :
            new ReadGetEventsReply
            {
                FileBytes = Google.Protobuf.ByteString.CopyFrom(buffer)
            };

            return Task.FromResult(result);
        }

        public override Task<FinalizeGetEventsReply> FinalizeGetEvents(FinalizeGetEventsRequest request, ServerCallContext context)
        {
            // Unknown or already finalized ids are ignored, so repeating the call is harmless.
            // Nothing else removes entries, so each successful Initialize needs a matching
            // Finalize to release its stream.
            lock (_tmpGetEvents)
            {
                if (_tmpGetEvents.ContainsKey(request.Id))
                {
                    var stream = _tmpGetEvents[request.Id];
                    stream.Flush();
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    _tmpGetEvents.Remove(request.Id);
                }
            }

            return Task.FromResult(new FinalizeGetEventsReply());
        }

        #endregion GetOldestEvents

        #region setEvent

        public override Task<setEventReply> setEvent(setEventRequest request, ServerCallContext context)
        {
            // When the conversion yields null, the event is neither passed to the handler nor
            // queued.
            EventItem eventItem = ConvertProtobuf.ConvetToEventItem(request.EventItem);
            if (eventItem != null)
            {
                // The handler runs before the queues are filled and outside the lock.
                _setEventHandler?.Invoke(eventItem);

                // The same instance is added to every client's queue. A client whose stream has
                // not yet run its first loop has no queue and does not receive this event.
                lock (_eventsParams)
                {
                    foreach (var item in _eventsParams)
                    {
                        item.Value.Add(eventItem);
                    }
                }
            }

            return Task.FromResult(new setEventReply());
        }

        #endregion
        #region GetAlarmHistoryItems

        private long GenerateGetAlarmHistoryItemsId()
        {
            //Asegura un acceso secuencial. Esta función produce un offset de 1
            return Interlocked.Increment(ref _fileIdGetAlarmHistoryItems); ;
        }

        /// <summary>
        /// Same three-call protocol as InitializeGetEvents, but for the requested tag fields' alarm
        /// history.
        /// </summary>
        public override Task<InitializeGetAlarmsItemsReply> InitializeGetAlarmsItems(InitializeGetAlarmsItemsRequest request, ServerCallContext context)
        {
            long id = GenerateGetAlarmHistoryItemsId();
            try
            {
                MemoryStream tempStream = new MemoryStream();

                List<Tuple<string, AlarmFields>> itemName = new List<Tuple<string, AlarmFields>>();
                foreach (var alarmItemProto in request.AlarmItem)
                {
                    // Maps the proto enum to Kernel's AlarmFields by name. A name missing from
                    // AlarmFields makes Enum.Parse throw, which the catch below turns into id -1.
                    itemName.Add(new Tuple<string, AlarmFields>(alarmItemProto.TagName, Enum.Parse<AlarmFields>(alarmItemProto.Field.ToString())));
                }

                AlarmHistFilter alarmHistFilter = ConvertProtobuf.ConvetToAlarmHistFilter(request.Filter);

                // With an empty AlarmItem list, getAlarmHistoryItems skips the handler and an
                // empty array is serialized, so the id is still valid.
                AlarmHistItem[] res = getAlarmHistoryItems(itemName, request.Start.ToDateTime().ToLocalTime(), request.End.ToDateTime().ToLocalTime(), alarmHistFilter);
                ProtoBuf.Serializer.Serialize(tempStream, res);

                tempStream.Seek(0, SeekOrigin.Begin);

                lock (_tmpGetAlarmHistoryItems)
                {
                    _tmpGetAlarmHistoryItems.Add(id, tempStream);
                }
            }
            catch
            {
                id = -1;
            }
            // A valid id still requires Read calls until an empty reply, then Finalize.
            return Task.FromResult(new InitializeGetAlarmsItemsReply { Id = id });
        }

        public override Task<ReadGetAlarmsItemsReply> ReadGetAlarmsItems(ReadGetAlarmsItemsRequest request, ServerCallContext context)
        {
            byte[] buffer = ReadGetAlarmsItems(request.Id);
            ReadGetAlarmsItemsReply result = buffer == null ?
                new ReadGetAlarmsItemsReply() :
                new ReadGetAlarmsItemsReply
                {
                    FileBytes = Google.Protobuf.ByteString.CopyFrom(buffer)
                };

            return Task.FromResult(result);
        }

        public override Task<FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItems(FinalizeGetAlarmsItemsRequest request, ServerCallContext context)
        {
            lock (_tmpGetAlarmHistoryItems)
            {
                if (_tmpGetAlarmHistoryItems.ContainsKey(request.Id))
                {
                    var stream = _tmpGetAlarmHistoryItems[request.Id];
                    stream.Flush();
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    _tmpGetAlarmHistoryItems.Remove(request.Id);
                }
            }

            return Task.FromResult(new FinalizeGetAlarmsItemsReply());
        }

        /// <summary>
        /// If a handler is already set, any entry with the same target and method is removed first.
        /// Registering the same handler twice therefore leaves one copy, while different handlers
        /// accumulate.
        /// </summary>
        public static void RegisterOnGetAlarmHistoryItems(GetAlarmHistoryHandlerItems handler)
        {
            if (_getAlarmHistoryHandlerItems != null)
            {
                UnregisterOnGetAlarmHistoryItems(handler);
            }
            _getAlarmHistoryHandlerItems += handler;
        }
        public static void UnregisterOnGetAlarmHistoryItems(GetAlarmHistoryHandlerItems handler)
        {
            if (_getAlarmHistoryHandlerItems == null)
            {
                return;
            }

            // Compares Target and Method of each entry in the invocation list. Each match runs -=,
            // which removes the last matching occurrence from the delegate.
            Delegate[] clientList = _getAlarmHistoryHandlerItems.GetInvocationList();
            foreach (Delegate d in clientList)
            {
                if (d.Target == handler.Target && d.Method == handler.Method)
                {
                    _getAlarmHistoryHandlerItems -= handler;
                }
            }
        }
        /// <summary>
        /// Returns an empty array when no handler is registered or no items were requested;
        /// otherwise it returns the result of the last registered handler.
        /// </summary>
        public AlarmHistItem[] getAlarmHistoryItems(List<Tuple<string, AlarmFields>> itemsName, DateTime start, DateTime end, AlarmHistFilter alarmHistFilter)
        {
            return _getAlarmHistoryHandlerItems != null && itemsName.Count > 0 ?
                _getAlarmHistoryHandlerItems(itemsName, start, end, alarmHistFilter) : new AlarmHistItem[0];

        }

        /// <summary>
        /// Each call uses up the next block of at most 16382 bytes. Bytes 0 and 1 hold the count in
        /// big-endian order. For example, 300 bytes read gives 0x01 and 0x2C, and bytes after
        /// position 302 stay zero, so the client must rely on the prefix.
        /// </summary>
        public byte[] ReadGetAlarmsItems(long id)
        {
            if (_tmpGetAlarmHistoryItems == null)
            {
                return null;
            }

            byte[] byteArray;
            int count;

            lock (_tmpGetAlarmHistoryItems)
            {
                if (!_tmpGetAlarmHistoryItems.TryGetValue(id, out MemoryStream stream))
                {
                    return null;
                }
                byteArray = new byte[16384];

                // The maximum count, 16382, fits in 16 bits, so two prefix bytes are enough.
                count = stream.Read(byteArray, 2, byteArray.Length - 2);
                // MemoryStream.Read returns 0 at the end of the stream. Returning null then
                // signals that no data is left.
                if (count <= 0)
                {
                    return null;
                }
                byteArray[0] = (byte)((count & 0xFF00) >> 8);
                byteArray[1] = (byte)(count & 0x00FF);
            }
            return byteArray;
        }

        #endregion GetAlarmHistoryItems

        #region GetOldestEvents

        /// <summary>
        /// Same dedup rule as RegisterOnGetAlarmHistoryItems: a repeated handler is removed before
        /// it is added again.
        /// </summary>
        public static void RegisterOnGetOldestEvent(GetOldestEventHandler handler)
        {
            if (_getOldestEventHandler != null)
            {
                UnregisterOnGetOldestEvent(handler);
            }
            _getOldestEventHandler += handler;
        }

        /// <summary>
        /// Removes every entry with the same target and method; does nothing if no handler is set.
        /// </summary>
        public static void UnregisterOnGetOldestEvent(GetOldestEventHandler handler)
        {
            if (_getOldestEventHandler == null)
            {
                return;
            }

            Delegate[] clientList = _getOldestEventHandler.GetInvocationList();
            foreach (Delegate d in clientList)
            {
                if (d.Target == handler.Target && d.Method == handler.Method)
                {
                    _getOldestEventHandler -= handler;
                }
            }
        }
        #endregion GetOldestEvents

        #region GetEvents
        /// <summary>
        /// Same dedup-then-add rule as the other Register methods; getEvents calls this handler.
        /// </summary>
        public static void RegisterOnGetEvents(GetEventsHandler handler)
        {
            if (_getEventsHandler != null)
            {
                UnregisterOnGetEvents(handler);
            }
            _getEventsHandler += handler;
        }
        /// <summary>
        /// Matches entries by target and method, as in UnregisterOnGetAlarmHistoryItems.
        /// </summary>
        public static void UnregisterOnGetEvents(GetEventsHandler handler)
        {
            if (_getEventsHandler == null)
            {
                return;
            }

            Delegate[] clientList = _getEventsHandler.GetInvocationList();
            foreach (Delegate d in clientList)
            {
                if (d.Target == handler.Target && d.Method == handler.Method)
                {
                    _getEventsHandler -= handler;
                }
            }
        }
        /// <summary>
        /// Unlike getAlarmHistoryItems, there is no item-count check; the only fallback is an empty
        /// array when no handler is registered.
        /// </summary>
        public EventItem[] getEvents(DateTime start, DateTime end, AlarmHistFilter eventHistFilter)
        {

            return _getEventsHandler != null ?
                _getEventsHandler(start, end, eventHistFilter) : new EventItem[0];
        }

        /// <summary>
        /// Same framing as ReadGetAlarmsItems: a two-byte big-endian count followed by up to 16382
        /// data bytes, and null at the end or for an unknown id.
        /// </summary>
        public byte[] ReadGetEvents(long id)
        {
            if (_tmpGetEvents == null)
            {
                return null;
            }

            byte[] byteArray;
            int count;

            lock (_tmpGetEvents)
            {
                if (!_tmpGetEvents.TryGetValue(id, out MemoryStream stream))
                {
                    return null;
                }
                byteArray = new byte[16384];

                count = stream.Read(byteArray, 2, byteArray.Length - 2);
                if (count <= 0)
                {
                    return null;
                }
                byteArray[0] = (byte)((count & 0xFF00) >> 8);
                byteArray[1] = (byte)(count & 0x00FF);
            }
            return byteArray;
        }
        #endregion GetEvents

        #region Register SetEvent

        /// <summary>
        /// This Register method does no duplicate check, so registering the same handler twice
        /// makes it run twice per setEvent.
        /// </summary>
        public static void RegisterOnSetEvent(SetEventHandler handler)
        {
            _setEventHandler += handler;
        }

        /// <summary>
        /// Removes entries with the same target and method, undoing each duplicate registration as
        /// well.
        /// </summary>
        public static void UnregisterOnSetEvent(SetEventHandler handler)
        {
            if (_setEventHandler == null)
            {
                return;
            }

            Delegate[] clientList = _setEventHandler.GetInvocationList();
            foreach (Delegate d in clientList)
            {
                if (d.Target == handler.Target && d.Method == handler.Method)
                {
                    _setEventHandler -= handler;
                }
            }
        }
        #endregion

        #region GetEventProperties

        /// <summary>
        /// Passes the list from AlarmsUtil unchanged into the repeated HeadersEvent field.
        /// </summary>
        public override Task<GetEventPropertiesReply> GetEventProperties(GetEventPropertiesRequest request, ServerCallContext context)
        {
            List<string> HeadersEvent = AlarmsEditor.Util.AlarmsUtil.GetEventProperties();

            return Task.FromResult(new GetEventPropertiesReply { HeadersEvent = { HeadersEvent } });
        }

        #endregion GetEventProperties


        #region SetEventProperties

        /// <summary>
        /// Forwards the four event-history settings to AlarmsUtil; the reply carries no result.
        /// </summary>
        public override Task<SetEventPropertiesReply> SetEventProperties(SetEventPropertiesRequest request, ServerCallContext context)
        {
            AlarmsEditor.Util.AlarmsUtil.SetEventProperties(request.SaveEventsToDisk, request.NeverDeleteEventsHistory,
                request.DaysToKeepEvents, request.DatabaseConnection);

            return Task.FromResult(new SetEventPropertiesReply());
        }
        #endregion SetEventProperties


        /// <summary>
        /// Loops until cancellation. Each pass takes the oldest queued event for this client under
        /// the lock, or sleeps when there is none. The client's queue is created on the first pass,
        /// so only events arriving after that are delivered.
        /// </summary>
        public override async Task CheckEventsStream(CheckEventsStreamRequest request, IServerStreamWriter<CheckEventsStreamReply> responseStream,
           ServerCallContext context)
        {
            try
            {
                EventItem eventItem;

                string uid = request.ClientId;

                while (true)
                {
                    lock (_eventsParams)
                    {
                        // An absent key means this is the stream's first pass, or another stream
                        // with the same ClientId removed the shared queue; either way a fresh
                        // empty queue is added.
                        if (_eventsParams.ContainsKey(uid))
                        {
                            if (_eventsParams[uid].Count > 0)
                            {
                                eventItem = _eventsParams[uid][0];
                                _eventsParams[uid].Remove(eventItem);
                            }
                            else
                            {
                                eventItem = null;
                            }
                        }
                        else
                        {
                            _eventsParams.Add(uid, new List<EventItem>());
                            eventItem = null;
                        }
                    }
                    if (eventItem != null)
                    {
                        CheckEventsStreamReply reply = new CheckEventsStreamReply
                        {
                            Event = ConvertProtobuf.ConvetToEventItemProto(eventItem)
                        };
                        // The write is awaited outside the lock, so a slow client does not block
                        // setEvent or other streams.
                        await responseStream.WriteAsync(reply);
                    }
                    else
                    {
                        // Sleeping 10 ms when the queue is empty keeps the poll from spinning;
                        // Thread.Sleep holds the current thread for that time.
                        Thread.Sleep(10);
                    }

                    CancellationToken ct = context.CancellationToken;
                    // Cancellation is checked once per pass, after the write or the sleep.
                    if (ct.IsCancellationRequested)
                    {
                        return;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on every exit, including write exceptions that the empty catch swallows. It
                // drops this client's queue and any events not yet delivered, and also the queue
                // of another open stream using the same ClientId.
                lock (_eventsParams)
                {
                    _eventsParams.Remove(request.ClientId);
                }
            }
        }

        #region GetAlarmHistoryTagsListAlarm

        public override Task<GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarm(GetAlarmHistoryTagsListAlarmRequest request, ServerCallContext context)
        {
            // Passes AlarmsUtil's list for the named alarm into the repeated TagsAlarm field.
            List<string> TagsAlarm = AlarmsEditor.Util.AlarmsUtil.GetAlarmHistoryTagsList(request.AlarmName);

            return Task.FromResult(new GetAlarmHistoryTagsListAlarmReply { TagsAlarm = { TagsAlarm } });
        }

        #endregion GetAlarmHistoryTagsListAlarm

        #region GetAlarmHistoryHeaderAlarm

        public override Task<GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarm(GetAlarmHistoryHeaderAlarmRequest request, ServerCallContext context)
        {
            // Passes AlarmsUtil's header list for the named alarm into HeadersAlarm.
            List<string> HeadersAlarm = AlarmsEditor.Util.AlarmsUtil.GetAlarmHistoryHeader(request.AlarmName);

            return Task.FromResult(new GetAlarmHistoryHeaderAlarmReply { HeadersAlarm = { HeadersAlarm } });
        }

        #endregion GetAlarmHistoryHeaderAlarm

        #region GetAlarmHistoryTagProperties

        public override Task<GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagProperties(GetAlarmHistoryTagPropertiesRequest request, ServerCallContext context)
        {
            // Returns AlarmsUtil's property list for the given alarm and tag.
            List<string> TagsAlarmProperties = AlarmsEditor.Util.AlarmsUtil.GetAlarmHistoryTagProperties(request.AlarmName, request.TagName);

            return Task.FromResult(new GetAlarmHistoryTagPropertiesReply { TagsAlarmProperties = { TagsAlarmProperties } });
        }

        #endregion GetAlarmHistoryTagProperties

        #region SetAlarmHistoryHeader

        public override Task<SetAlarmHistoryHeaderReply> SetAlarmHistoryHeader(SetAlarmHistoryHeaderRequest request, ServerCallContext context)
        {
            // Forwards the alarm name and connection item to AlarmsUtil; the reply is empty.
            AlarmsEditor.Util.AlarmsUtil.SetAlarmHistoryHeader(request.AlarmName, request.ConnectionItem);

            return Task.FromResult(new SetAlarmHistoryHeaderReply());
        }

        #endregion SetAlarmHistoryHeader

        #region CreateAlarm

        public override Task<CreateAlarmReply> CreateAlarm(CreateAlarmRequest request, ServerCallContext context)
        {
            // Reports AlarmsUtil.Create's boolean result as HasCreated.
            bool HasCreated = AlarmsEditor.Util.AlarmsUtil.Create(request.AlarmName, request.ConnectionItem);

            return Task.FromResult(new CreateAlarmReply { HasCreated = HasCreated });
        }

        #endregion CreateAlarm

        #region DeleteAlarm

        public override Task<DeleteAlarmReply> DeleteAlarm(DeleteAlarmRequest request, ServerCallContext context)
        {
            // Reports AlarmsUtil.Delete's boolean result as HasDeleted.
            bool HasDeleted = AlarmsEditor.Util.AlarmsUtil.Delete(request.AlarmName);

            return Task.FromResult(new DeleteAlarmReply { HasDeleted = HasDeleted });
        }

        #endregion DeleteAlarm

        #region UpdateTagsAlarms

        public override Task<UpdateTagsAlarmsReply> UpdateTagsAlarms(UpdateTagsAlarmsRequest request, ServerCallContext context)
        {
            // ConvertProtobuf turns the repeated Tags into the string-keyed dictionary of int
            // lists that UpdateTags takes.
            Dictionary<string, List<int>> dicRet = ConvertProtobuf.ConvertUpdateTagProtoToDic(request.Tags.ToList());

            bool HasUpdated = AlarmsEditor.Util.AlarmsUtil.UpdateTags(request.AlarmName, dicRet, request.NeverDelete, request.DaysToKeep);

            return Task.FromResult(new UpdateTagsAlarmsReply { HasUpdated = HasUpdated });
        }

        #endregion UpdateTagsAlarms

        #region RemoveTagsAlarms

        public override Task<RemoveTagsAlarmsReply> RemoveTagsAlarms(RemoveTagsAlarmsRequest request, ServerCallContext context)
        {
            // Copies the repeated TagNames into a List for AlarmsUtil.RemoveTags and returns its
            // result.
            bool HasRemoved = AlarmsEditor.Util.AlarmsUtil.RemoveTags(request.AlarmName, request.TagNames.ToList());

            return Task.FromResult(new RemoveTagsAlarmsReply { HasRemoved = HasRemoved });
        }

        #endregion RemoveTagsAlarms

        #region GetAlarmConfiguration

        public override Task<GetAlarmConfigurationReply> GetAlarmConfiguration(GetAlarmConfigurationRequest request, ServerCallContext context)
        {
            // The int from TagManager is returned as Fields without interpretation.
            int alarmVal = Kernel.Tag.TagManager.GetAlarmFields(request.TagName);

            return Task.FromResult(new GetAlarmConfigurationReply { Fields = alarmVal });
        }

        #endregion GetAlarmConfiguration

        #region GetAlarmConfigurationTagItems

        private long GenerateGetAlarmConfigurationItemsId()
        {
            return Interlocked.Increment(ref _fileIdGetAlarmConfigurationItems); ;
        }

        public override Task<InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItems(InitializeGetAlarmConfigurationItemsRequest request, ServerCallContext context)
        {
            // Same three-call protocol as the other Initialize calls, with its own counter and
            // dictionary.
            long id = GenerateGetAlarmConfigurationItemsId();
            try
            {
                MemoryStream tempStream = new MemoryStream();

                List<AlarmConfigItem> lst = new List<AlarmConfigItem>();
                // Tags for which CreateAlarmConfigurationItem returns null are skipped, so the
                // result may hold fewer items than were requested.
                foreach (string tagName in request.TagsName)
                {
                    AlarmConfigItem item = Kernel.Tag.TagManager.CreateAlarmConfigurationItem(tagName);
                    if (item != null)
                    {
                        lst.Add(item);
                    }
                }

                // Serializes a List rather than an array; the bytes are read back through
                // ReadGetAlarmConfigurationItems.
                ProtoBuf.Serializer.Serialize(tempStream, lst);

                tempStream.Seek(0, SeekOrigin.Begin);

                lock (_tmpGetAlarmConfigurationItems)
                {
                    _tmpGetAlarmConfigurationItems.Add(id, tempStream);
                }
            }
            catch
            {
                id = -1;
            }
            return Task.FromResult(new InitializeGetAlarmConfigurationItemsReply { Id = id });
        }

        public override Task<ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItems(ReadGetAlarmConfigurationItemsRequest request, ServerCallContext context)
        {
            byte[] buffer = ReadGetAlarmConfigurationItems(request.Id);
            ReadGetAlarmConfigurationItemsReply result = buffer == null ?
                new ReadGetAlarmConfigurationItemsReply() :
                new ReadGetAlarmConfigurationItemsReply
                {
                    FileBytes = Google.Protobuf.ByteString.CopyFrom(buffer)
                };

            return Task.FromResult(result);
        }

        /// <summary>
        /// Ignores unknown ids, like the other Finalize calls, and releases the stream of a known
        /// one.
        /// </summary>
        public override Task<FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItems(FinalizeGetAlarmConfigurationItemsRequest request, ServerCallContext context)
        {
            lock (_tmpGetAlarmConfigurationItems)
            {
                if (_tmpGetAlarmConfigurationItems.ContainsKey(request.Id))
                {
                    var stream = _tmpGetAlarmConfigurationItems[request.Id];
                    stream.Flush();
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    _tmpGetAlarmConfigurationItems.Remove(request.Id);
                }
            }

            return Task.FromResult(new FinalizeGetAlarmConfigurationItemsReply());
        }

        /// <summary>
        /// Same chunk framing as ReadGetAlarmsItems, except the count is checked and the prefix
        /// written after the lock is released, which only touches this call's local array.
        /// </summary>
        private byte[] ReadGetAlarmConfigurationItems(long id)
        {
            if (_tmpGetAlarmConfigurationItems == null)
            {
                return null;
            }

            byte[] byteArray;
            int count;

            lock (_tmpGetAlarmConfigurationItems)
            {
                if (!_tmpGetAlarmConfigurationItems.TryGetValue(id, out MemoryStream stream))
                {
                    return null;
                }

                byteArray = new byte[16384];

                count = stream.Read(byteArray, 2, byteArray.Length - 2);
            }
            if (count <= 0)
            {
                return null;
            }

            byteArray[0] = (byte)((count & 0xFF00) >> 8);
            byteArray[1] = (byte)(count & 0x00FF);

            return byteArray;
        }

        #endregion

        #region GetCommentary

        public override Task<GetCommentaryReply> GetCommentary(GetCommentaryRequest request, ServerCallContext context)
        {
            // Casts the int to SvCommentaryActionType without a range check; an enum cast keeps
            // values that have no named member.
            string commentary = Kernel.Tag.TagManager.GetCommentary(request.TagName, (SvCommentaryActionType)request.Type);

            return Task.FromResult(new GetCommentaryReply { Commentary = commentary });
        }

        #endregion GetCommentary

        #region EvleVelentary


        public override Task<EvleVelentaryReply> EvleVelentary(EvleVelentaryRequest request, ServerCallContext context)
        {
            // Uses the same cast and passes the commentary text to TagManager.EvleVelentary; the
            // reply is empty.
            Kernel.Tag.TagManager.EvleVelentary(request.TagName, (SvCommentaryActionType)request.Type, request.Commentary);

            return Task.FromResult(new EvleVelentaryReply());
        }

        #endregion EvleVelentary
        #endregion

        public AlarmsService() : base()
        {
        }

        /// <summary>
        /// Runs once before the class is first used. It sets the counters to 0 so the first id is
        /// 1, and creates the dictionaries. These fields are not reassigned anywhere else in this
        /// class, so the null checks in the Read methods do not trigger.
        /// </summary>
        static AlarmsService()
        {
            _fileIdGetAlarmHistoryItems = 0;
            _fileIdGetEvents = 0;
            _tmpGetAlarmHistoryItems = new Dictionary<long, MemoryStream>();
            _tmpGetEvents = new Dictionary<long, MemoryStream>();
            _fileIdGetAlarmConfigurationItems = 0;
            _tmpGetAlarmConfigurationItems = new Dictionary<long, MemoryStream>();
        }
    }
}
