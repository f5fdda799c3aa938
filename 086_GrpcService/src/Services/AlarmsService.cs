/*
 * Serves the alarm and event gRPC calls by passing most of the work to delegates that the host
 * registers, to AlarmsUtil and to TagManager. Each host delegate sits in a static field and is
 * replaced atomically with a compare-and-swap loop, so registration and removal never need a lock.
 * Bulk results (alarm history, event history, alarm configuration) are sent in three calls.
 * Initialize serializes the whole result into a MemoryStream and returns an id for it. Read is
 * called repeatedly and returns 16 KB chunks, each starting with a length prefix, and Finalize
 * disposes the stream. Live events reach clients through per-client queues that setEvent fills and
 * CheckEventsStream drains.
 */
using Google.Protobuf.WellKnownTypes;
using GrpcService.HelpersGrpc;
using GrpcProto.Protos;
using AlarmsEditor.Util;
using Grpc.Core;
using Kernel.Alarm;
using Kernel.Tag;
using ProtoBuf;

namespace GrpcService.Services
{
    /// <summary>
    /// All state is held in static fields, so every instance of the service shares the same
    /// handlers, buffered streams and client queues.
    /// </summary>
    public class AlarmsService : Alarms.AlarmsBase
    {
        #region Alarms
        #region GetOldestEvent
        /// <summary>
        /// Supplies the date returned by getOldestEvent. It is null until a host calls
        /// RegisterOnGetOldestEvent.
        /// </summary>
        private static GetOldestEventHandler? _getOldestEventHandler;

        public override Task<getOldestEventReply> getOldestEvent(getOldestEventRequest request, ServerCallContext context)
        {
            // With no handler registered, the reply carries the current time.
            DateTime res = DateTime.Now;
            if (_getOldestEventHandler != null)
            {
                // If several handlers were combined into this delegate, the value returned comes
                // from the last one in the invocation list.
                res = _getOldestEventHandler();
            }

            // The local time is converted to UTC first, because Timestamp.FromDateTime accepts
            // only DateTime values whose Kind is Utc.
            return Task.FromResult(new getOldestEventReply
            {
                OldestEventDate = Timestamp.FromDateTime(res.ToUniversalTime()),
            });
        }

        /// <summary>
        /// Lock-free add: read the field, build the combined delegate, then publish it with
        /// CompareExchange only if the field still holds the value that was read. If another thread
        /// changed it in between, the loop retries with the new value.
        /// </summary>
        private static void _RegisterOnGetOldestEvent(GetOldestEventHandler? value)
        {
            GetOldestEventHandler? initialValue, computedValue;
            do
            {
                initialValue = _getOldestEventHandler;
                computedValue = (GetOldestEventHandler?)Delegate.Combine(initialValue, value);
            }
            while (initialValue != System.Threading.Interlocked.CompareExchange(ref _getOldestEventHandler, computedValue, initialValue));
        }

        /// <summary>
        /// Lock-free removal using the same compare-and-swap loop. Delegate.Remove takes off the
        /// last occurrence of the value and returns the list unchanged when the value is not in it.
        /// </summary>
        private static void _UnregisterOnGetOldestEvent(GetOldestEventHandler? value)
        {
            GetOldestEventHandler? initialValue, computedValue;
            do
            {
                initialValue = _getOldestEventHandler;
                computedValue = (GetOldestEventHandler?)Delegate.Remove(initialValue, value);
            }
            while (initialValue != System.Threading.Interlocked.CompareExchange(ref _getOldestEventHandler, computedValue, initialValue));
        }

        /// <summary>
        /// Keeps at most one entry per handler: when delegates are already registered, any matching
        /// entries are removed before the handler is added again. Registering the same method twice
        /// therefore leaves a single call.
        /// </summary>
        public static void RegisterOnGetOldestEvent(GetOldestEventHandler handler)
        {
            if (_getOldestEventHandler == null)
            {
                _RegisterOnGetOldestEvent(handler);
                return;
            }

            UnregisterOnGetOldestEvent(handler);
            _RegisterOnGetOldestEvent(handler);
        }

        /// <summary>
        /// Scans a snapshot of the invocation list and calls the removal once for each entry whose
        /// target and method match. For example, a list [A, B, A] with handler A gives two matches
        /// and two removals, leaving [B].
        /// </summary>
        public static void UnregisterOnGetOldestEvent(GetOldestEventHandler handler)
        {
            if (_getOldestEventHandler != null)
            {
                Delegate[] delegates = _getOldestEventHandler.GetInvocationList();
                int i = 0;
                while (i < delegates.Length)
                {
                    Delegate? item = delegates[i];
                    if (item.Target == handler.Target && item.Method == handler.Method)
                        _UnregisterOnGetOldestEvent(handler);
                    i++;
                }
            }
        }
        #endregion

        #region GetAlarmHistoryItems

        #region UniqueID
        /// <summary>
        /// Ids start at 1 and rise by one per call. Interlocked.Increment gives concurrent callers
        /// distinct ids, so -1 can never collide with a real id.
        /// </summary>
        private long GetUniqueIDGetAlarmsItems()
        {
            return Interlocked.Increment(ref _numUniqueGetAlarmsItems);
        }
        #endregion

        /// <summary>
        /// Maps each Initialize id to its serialized result. A stream stays here until
        /// FinalizeGetAlarmsItems removes it, and every access locks on the dictionary itself.
        /// </summary>
        static Dictionary<long, MemoryStream> _memoryStreamGetAlarmsItems = new Dictionary<long, MemoryStream>();
        static long _numUniqueGetAlarmsItems = 0;
        private static GetAlarmHistoryHandlerItems? _getAlarmHistoryHandlerItems;

        /// <summary>
        /// First step of the chunked transfer. The returned id is then passed to ReadGetAlarmsItems
        /// until it yields empty bytes, and finally to FinalizeGetAlarmsItems.
        /// </summary>
        public override Task<InitializeGetAlarmsItemsReply> InitializeGetAlarmsItems(InitializeGetAlarmsItemsRequest request, ServerCallContext context)
        {

            // The id is taken before the try block, so any failure below replaces it with -1.
            long id = GetUniqueIDGetAlarmsItems();

            try
            {
                MemoryStream ms = new MemoryStream();
                List<Tuple<string, AlarmFields>> tagField = new List<Tuple<string, AlarmFields>>();
                foreach (AlarmItemProto alarm in request.AlarmItem)
                {
                    // The proto enum is mapped to AlarmFields by its name. A name that AlarmFields
                    // lacks makes Enum.Parse throw, and the catch block turns that into id -1.
                    tagField.Add(new Tuple<string, AlarmFields>(alarm.TagName, System.Enum.Parse<AlarmFields>(alarm.Field.ToString())));
                }

                AlarmHistFilter alarmHistFilter = ConvertProtobuf.ConvetToAlarmHistFilter(request.Filter);
                // Timestamps arrive in UTC and are converted to local time before they reach the
                // registered history handler.
                AlarmHistItem[] alarmHistItems = getAlarmHistoryItems(tagField, request.Start.ToDateTime().ToLocalTime(), request.End.ToDateTime().ToLocalTime(), alarmHistFilter);


                lock (_memoryStreamGetAlarmsItems)
                {
                    // Serialization with protobuf-net and the rewind both happen inside the lock.
                    // The rewind makes the first Read start at byte 0.
                    Serializer.Serialize<AlarmHistItem[]>(ms, alarmHistItems);
                    ms.Seek(0, SeekOrigin.Begin);
                    _memoryStreamGetAlarmsItems.Add(id, ms);
                }
            }
            catch
            {
                // On any exception the stream is not stored, so no Finalize is needed for this
                // request.
                id = -1;
            }

            return Task.FromResult(new InitializeGetAlarmsItemsReply
            {
                Id = id,
            });
        }

        /// <summary>
        /// A null buffer, which means the stream is used up or the id is unknown, becomes a reply
        /// with empty FileBytes. Clients can use that as the end signal.
        /// </summary>
        public override Task<ReadGetAlarmsItemsReply> ReadGetAlarmsItems(ReadGetAlarmsItemsRequest request, ServerCallContext context)
        {
            byte[]? buffer = ReadGetAlarmsItems(request.Id);
            ReadGetAlarmsItemsReply result;
            if (buffer == null)
            {
                result = new ReadGetAlarmsItemsReply();
            }
            else
            {
                result = new ReadGetAlarmsItemsReply() { FileBytes = Google.Protobuf.ByteString.CopyFrom(buffer) };
            }
            return Task.FromResult(result);
        }

        /// <summary>
        /// Disposes the stream for the id and removes it from the map. An unknown or already
        /// finalized id is ignored, so repeated calls are harmless.
        /// </summary>
        public override Task<FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItems(FinalizeGetAlarmsItemsRequest request, ServerCallContext context)
        {
            lock (_memoryStreamGetAlarmsItems)
            {
                if (_memoryStreamGetAlarmsItems.ContainsKey(request.Id))
                {
                    MemoryStream ms = _memoryStreamGetAlarmsItems[request.Id];
                    ms.Flush();
                    ms.Close();
                    ms.Dispose();
                    ms = null;
                    _memoryStreamGetAlarmsItems.Remove(request.Id);
                }
            }
            return Task.FromResult(new FinalizeGetAlarmsItemsReply { });
        }

        /// <summary>
        /// Returns the next chunk of the stream: a 16384-byte array whose first two bytes give the
        /// payload length in big-endian order and whose payload starts at index 2. In the last
        /// chunk, any bytes after the payload stay zero. The array is always full size, so readers
        /// must use the prefix, not the array length.
        /// </summary>
        public byte[]? ReadGetAlarmsItems(long id)
        {
            byte[]? buffer;
            MemoryStream? ms;
            int numItems;

            // The map is initialized when it is declared, so this check only applies if the field
            // is set to null elsewhere.
            if (_memoryStreamGetAlarmsItems == null)
                return null;

            buffer = null;
            lock (_memoryStreamGetAlarmsItems)
            {
                if (_memoryStreamGetAlarmsItems.TryGetValue(id, out ms))
                {
                    buffer = new byte[1024 * 16];
                    numItems = ms.Read(buffer, 2, buffer.Length - 2);
                    // Zero bytes read means the stream is used up. Returning from inside the lock
                    // still releases it.
                    if (numItems <= 0) return null;

                    // The read is capped at 16382 bytes, so the count always fits in two bytes.
                    // For example, 300 (0x012C) is stored as 0x01 then 0x2C, and 16382 (0x3FFE) as
                    // 0x3F then 0xFE.
                    buffer[0] = (byte)((numItems & 0xff00) >> 8);
                    buffer[1] = (byte)(numItems & 0xff);
                }
            }

            return buffer;
        }

        #region GetAlarmHistoryItems (Register/Unregister)
        /// <summary>
        /// Same compare-and-swap add as for the oldest-event handler, applied to the alarm history
        /// delegate.
        /// </summary>
        private static void _RegisterOnGetAlarmHistoryItems(GetAlarmHistoryHandlerItems? value)
        {
            GetAlarmHistoryHandlerItems? initialValue, computedValue;
            do
            {
                initialValue = _getAlarmHistoryHandlerItems;
                computedValue = (GetAlarmHistoryHandlerItems?)Delegate.Combine(initialValue, value);
            }
            while (initialValue != System.Threading.Interlocked.CompareExchange(ref _getAlarmHistoryHandlerItems, computedValue, initialValue));
        }

        /// <summary>
        /// Compare-and-swap removal of the alarm history delegate.
        /// </summary>
        private static void _UnregisterOnGetAlarmHistoryItems(GetAlarmHistoryHandlerItems? value)
        {
            GetAlarmHistoryHandlerItems? initialValue, computedValue;
            do
            {
                initialValue = _getAlarmHistoryHandlerItems;
                computedValue = (GetAlarmHistoryHandlerItems?)Delegate.Remove(initialValue, value);
            }
            while (initialValue != System.Threading.Interlocked.CompareExchange(ref _getAlarmHistoryHandlerItems, computedValue, initialValue));
        }

        /// <summary>
        /// Removes any matching entries before adding, so the handler appears at most once.
        /// </summary>
        public static void RegisterOnGetAlarmHistoryItems(GetAlarmHistoryHandlerItems handler)
        {
            if (_getAlarmHistoryHandlerItems == null)
            {
                _RegisterOnGetAlarmHistoryItems(handler);
                return;
            }

            UnregisterOnGetAlarmHistoryItems(handler);
            _RegisterOnGetAlarmHistoryItems(handler);
        }

        /// <summary>
        /// Removes the handler once for each matching entry in the current invocation list.
        /// </summary>
        public static void UnregisterOnGetAlarmHistoryItems(GetAlarmHistoryHandlerItems handler)
        {
            if (_getAlarmHistoryHandlerItems != null)
            {
                Delegate[] delegates = _getAlarmHistoryHandlerItems.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate toFind = delegates[i];
                    if (toFind.Target == handler.Target && toFind.Method == handler.Method)
                    {
                        _UnregisterOnGetAlarmHistoryItems(handler);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns an empty array when no handler is registered or when no tag/field pairs were
        /// requested, so an empty request never reaches the handler.
        /// </summary>
        public AlarmHistItem[] getAlarmHistoryItems(List<Tuple<string, AlarmFields>> itemsName, DateTime start, DateTime end, AlarmHistFilter alarmHistFilter)
        {
            if (_getAlarmHistoryHandlerItems != null && itemsName.Count > 0)
                return _getAlarmHistoryHandlerItems(itemsName, start, end, alarmHistFilter);

            return new AlarmHistItem[0];

        }
        #endregion

        #region SetEvent
        /// <summary>
        /// Called by setEvent for each incoming event, before the event is queued for streaming
        /// clients.
        /// </summary>
        private static SetEventHandler? _setEventHandler;

        /// <summary>
        /// Compare-and-swap add of the set-event delegate.
        /// </summary>
        private static void _RegisterOnSetEvent(SetEventHandler? value)
        {
            SetEventHandler? initialValue, computedValue;
            do
            {
                initialValue = _setEventHandler;
                computedValue = (SetEventHandler?)Delegate.Combine(initialValue, value);
            }
            while (initialValue != Interlocked.CompareExchange(ref _setEventHandler, computedValue, initialValue));
        }


        /// <summary>
        /// Compare-and-swap removal of the set-event delegate.
        /// </summary>
        private static void _UnregisterOnSetEvent(SetEventHandler? value)
        {
            SetEventHandler? initialValue, computedValue;
            do
            {
                initialValue = _setEventHandler;
                computedValue = (SetEventHandler?)Delegate.Remove(initialValue, value);
            }
            while (initialValue != Interlocked.CompareExchange(ref _setEventHandler, computedValue, initialValue));
        }

        /// <summary>
        /// Removes any matching entries before adding, so each handler is registered at most once.
        /// </summary>
        public static void RegisterOnSetEvent(SetEventHandler handler)
        {
            if (_setEventHandler == null)
            {
                _RegisterOnSetEvent(handler);
                return;
            }

            UnregisterOnSetEvent(handler);
            _RegisterOnSetEvent(handler);
        }

        /// <summary>
        /// Matches entries on method and target, and removes the handler once for each match.
        /// </summary>
        public static void UnregisterOnSetEvent(SetEventHandler handler)
        {
            if (_setEventHandler != null)
            {
                Delegate[] delegates = _setEventHandler.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate toFind = delegates[i];
                    if (toFind.Method == handler.Method && toFind.Target == handler.Target)
                    {
                        _UnregisterOnSetEvent(handler);
                    }

                }
            }
        }
        #endregion

        #region EventHistory
        #region UniqueID
        /// <summary>
        /// Id counter for event-history transfers. It is separate from the alarm-item counter, so
        /// ids from the two flows can be equal.
        /// </summary>
        static long _numUniqueGetEvents = 0;
        /// <summary>
        /// Pending events for each streaming client, keyed by client id. A queue is created by
        /// CheckEventsStream, filled by setEvent and removed when that stream ends.
        /// </summary>
        static readonly Dictionary<string, List<EventItem>> _checkEventsStreamDict = new Dictionary<string, List<EventItem>>();


        private long GetUniqueIDGetEvents()
        {
            return Interlocked.Increment(ref _numUniqueGetEvents);
        }
        #endregion

        #region Fields
        /// <summary>
        /// Maps each InitializeGetEvents id to its serialized events until FinalizeGetEvents
        /// removes it.
        /// </summary>
        static Dictionary<long, MemoryStream> _memoryStreamGetEventsItems = new Dictionary<long, MemoryStream>();

        #endregion

        /// <summary>
        /// Returns the event column headers that AlarmsUtil provides.
        /// </summary>
        public override Task<GetEventPropertiesReply> GetEventProperties(GetEventPropertiesRequest request, ServerCallContext context)
        {
            List<string> properties = AlarmsUtil.GetEventProperties();

            return Task.FromResult(new GetEventPropertiesReply
            {
                HeadersEvent = { properties },
            });
        }

        /// <summary>
        /// Passes the event storage settings straight to AlarmsUtil.
        /// </summary>
        public override Task<SetEventPropertiesReply> SetEventProperties(SetEventPropertiesRequest request, ServerCallContext context)
        {
            AlarmsUtil.SetEventProperties(request.SaveEventsToDisk, request.NeverDeleteEventsHistory, request.DaysToKeepEvents, request.DatabaseConnection);
            return Task.FromResult(new SetEventPropertiesReply { });
        }

        /// <summary>
        /// Runs until the call is cancelled or fails. Each pass takes at most one event from this
        /// client's queue, in arrival order, writes it and then sleeps 10 ms, so one client
        /// receives fewer than 100 events per second.
        /// </summary>
        public override async Task CheckEventsStream(CheckEventsStreamRequest request, IServerStreamWriter<CheckEventsStreamReply> responseStream, ServerCallContext context)
        {

            string clientId = request.ClientId;
            EventItem? item = null;
            try
            {
                while (true)
                {
                    if (context.CancellationToken.IsCancellationRequested)
                        break;

                    item = null;
                    Dictionary<string, List<EventItem>> events = _checkEventsStreamDict;
                    bool lockWasTaken = false;
                    // Monitor.Enter with the lockWasTaken flag behaves like a lock statement. The
                    // lock is released before the await below, because await is not allowed inside
                    // a lock.
                    try
                    {
                        Monitor.Enter(events, ref lockWasTaken);
                        // The queue is created on the first pass. setEvent only adds to queues
                        // that already exist, so events set before then are not delivered to this
                        // client.
                        if (!events.ContainsKey(clientId))
                        {
                            events.Add(clientId, new List<EventItem>());
                        }
                        List<EventItem> listaux = events[clientId];
                        if (listaux.Count > 0)
                        {
                            // The oldest event is taken from the front of the list.
                            item = listaux[0];
                            listaux.Remove(item);
                        }

                    }
                    finally
                    {
                        if (lockWasTaken) Monitor.Exit(events);
                    }

                    // The network write happens outside the lock, so setEvent and other streams
                    // are not held up while a write is pending.
                    if (item != null)
                    {
                        var check = new CheckEventsStreamReply
                        {
                            Event = ConvertProtobuf.ConvetToEventItemProto(item)
                        };
                        await responseStream.WriteAsync(check);
                    }

                    Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                // Rethrowing keeps the original stack trace, and the finally block still removes
                // the queue.
                throw;
            }
            finally
            {
                // Removes this client's queue on cancellation or error, and any events not yet
                // sent are dropped. If another live stream uses the same client id, it creates a
                // new queue on its next pass.
                lock (_checkEventsStreamDict)
                {
                    _checkEventsStreamDict.Remove(clientId);
                }
            }
        }

        #region GetEventsItems
        #region GetEventsItems (Private Fields)
        /// <summary>
        /// Supplies the events for InitializeGetEvents. It is null until RegisterOnGetEvents is
        /// called.
        /// </summary>
        private static GetEventsHandler? _getEventsHandler;
        #endregion

        #region GetEventsItems (Register/Unregister Events)
        /// <summary>
        /// Compare-and-swap add of the events delegate.
        /// </summary>
        private static void _RegisterOnGetEvents(GetEventsHandler? value)
        {
            GetEventsHandler? initialValue, computedValue;
            do
            {
                initialValue = _getEventsHandler;
                computedValue = (GetEventsHandler?)Delegate.Combine(initialValue, value);
            }
            while (initialValue != System.Threading.Interlocked.CompareExchange(ref _getEventsHandler, computedValue, initialValue));
        }

        /// <summary>
        /// Compare-and-swap removal of the events delegate.
        /// </summary>
        private static void _UnregisterOnGetEvents(GetEventsHandler? value)
        {
            GetEventsHandler? initialValue, computedValue;
            do
            {
                initialValue = _getEventsHandler;
                computedValue = (GetEventsHandler?)Delegate.Remove(initialValue, value);
            }
            while (initialValue != System.Threading.Interlocked.CompareExchange(ref _getEventsHandler, computedValue, initialValue));
        }

        /// <summary>
        /// Removes any matching entries before adding, so the handler appears at most once.
        /// </summary>
        public static void RegisterOnGetEvents(GetEventsHandler handler)
        {
            if (_getEventsHandler == null)
            {
                _RegisterOnGetEvents(handler);
                return;
            }

            UnregisterOnGetEvents(handler);
            _RegisterOnGetEvents(handler);
        }

        /// <summary>
        /// Removes the handler once for each matching entry in the invocation list.
        /// </summary>
        public static void UnregisterOnGetEvents(GetEventsHandler handler)
        {
            if (_getEventsHandler != null)
            {
                Delegate[] delegates = _getEventsHandler.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate toFind = delegates[i];
                    if (toFind.Target == handler.Target && toFind.Method == handler.Method)
                    {
                        _UnregisterOnGetEvents(handler);
                    }
                }
            }
        }
        #endregion

        #region GetEvents (Helpers)
        /// <summary>
        /// Returns an empty array when no handler is registered.
        /// </summary>
        public EventItem[] getEvents(DateTime start, DateTime end, AlarmHistFilter eventHistFilter)
        {

            if (_getEventsHandler != null) return _getEventsHandler(start, end, eventHistFilter);

            return new EventItem[0];
        }

        /// <summary>
        /// Produces chunks in the same format as ReadGetAlarmsItems: a two-byte big-endian length,
        /// then up to 16382 bytes, in a fixed 16384-byte array.
        /// </summary>
        public byte[]? ReadGetEvents(long id)
        {
            byte[]? buffer;
            MemoryStream? ms;
            int numItems;

            if (_memoryStreamGetEventsItems == null)
                return null;

            buffer = null;
            lock (_memoryStreamGetEventsItems)
            {
                if (_memoryStreamGetEventsItems.TryGetValue(id, out ms))
                {
                    buffer = new byte[1024 * 16];
                    numItems = ms.Read(buffer, 2, buffer.Length - 2);
                    if (numItems <= 0) return null;

                    buffer[0] = (byte)((numItems & 0xff00) >> 8);
                    buffer[1] = (byte)(numItems & 0xff);
                }
            }

            return buffer;
        }
        #endregion

        /// <summary>
        /// First step of the chunked event-history transfer: Initialize returns an id,
        /// ReadGetEvents is called until it returns empty bytes, and FinalizeGetEvents releases the
        /// stream.
        /// </summary>
        public override Task<InitializeGetEventsReply> InitializeGetEvents(InitializeGetEventsRequest request, ServerCallContext context)
        {
            long id = GetUniqueIDGetEvents();

            try
            {
                MemoryStream ms = new MemoryStream();
                AlarmHistFilter alarmHistFilter = ConvertProtobuf.ConvetToAlarmHistFilter(request.Filter);

                // Request times are converted from UTC to local time before the handler receives
                // them.
                EventItem[] eventItems = getEvents(request.Start.ToDateTime().ToLocalTime(), request.End.ToDateTime().ToLocalTime(), alarmHistFilter);

                // Builds new items that copy only EventTime, MessageString, PriorityInt and
                // GroupString, so no other field of the handler's items is serialized.
                EventItem[] eventItems2 = new EventItem[eventItems.Length];
                for (int i = 0; i < eventItems.Length; i++)
                {
                    EventItem eventItem = new EventItem() { EventTime = eventItems[i].EventTime, MessageString = eventItems[i].MessageString, PriorityInt = eventItems[i].PriorityInt, GroupString = eventItems[i].GroupString };
                    eventItems2[i] = eventItem;
                }

                // Serialization happens outside the lock. Only the insertion into the shared map
                // is locked.
                Serializer.Serialize<EventItem[]>(ms, eventItems2);
                ms.Seek(0, SeekOrigin.Begin);
                lock (_memoryStreamGetEventsItems)
                {
                    _memoryStreamGetEventsItems.Add(id, ms);
                }
            }
            catch (Exception ex)
            {
                // Any failure returns -1 and stores nothing.
                id = -1;
            }

            return Task.FromResult(new InitializeGetEventsReply
            {
                Id = id,
            });
        }

        /// <summary>
        /// An empty FileBytes reply marks the end of the data or an unknown id.
        /// </summary>
        public override Task<ReadGetEventsReply> ReadGetEvents(ReadGetEventsRequest request, ServerCallContext context)
        {
            byte[]? buffer = ReadGetEvents(request.Id);
            ReadGetEventsReply result;
            if (buffer == null)
            {
                result = new ReadGetEventsReply();
            }
            else
            {
                result = new ReadGetEventsReply() { FileBytes = Google.Protobuf.ByteString.CopyFrom(buffer) };
            }
            return Task.FromResult(result);
        }

        /// <summary>
        /// Disposes and removes the stream. Unknown ids are ignored, so calling this twice does
        /// nothing the second time.
        /// </summary>
        public override Task<FinalizeGetEventsReply> FinalizeGetEvents(FinalizeGetEventsRequest request, ServerCallContext context)
        {
            lock (_memoryStreamGetEventsItems)
            {
                if (_memoryStreamGetEventsItems.ContainsKey(request.Id))
                {
                    MemoryStream ms = _memoryStreamGetEventsItems[request.Id];
                    ms.Flush();
                    ms.Close();
                    ms.Dispose();
                    ms = null;
                    _memoryStreamGetEventsItems.Remove(request.Id);
                }
            }
            return Task.FromResult(new FinalizeGetEventsReply { });
        }
        #endregion

        #region SetEvent
        /// <summary>
        /// An event that ConvetToEventItem turns into null is dropped: the handler is not called
        /// and no client is notified. Otherwise the handler runs first, then the event is queued.
        /// </summary>
        public override Task<setEventReply> setEvent(setEventRequest request, ServerCallContext context)
        {
            EventItem? eventItem = ConvertProtobuf.ConvetToEventItem(request.EventItem);
            if (eventItem != null)
            {
                _setEventHandler?.Invoke(eventItem);

                lock (_checkEventsStreamDict)
                {
                    // distribui o evento a todos os cliente
                    foreach (var entry in _checkEventsStreamDict)
                    {
                        // The same EventItem instance is added to every queue, so all clients
                        // share one object.
                        entry.Value.Add(eventItem);
                    }
                }
            }

            return Task.FromResult(new setEventReply { });
        }

        #endregion

        /// <summary>
        /// Returns the tag list for the named alarm from AlarmsUtil.
        /// </summary>
        public override Task<GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarm(GetAlarmHistoryTagsListAlarmRequest request, ServerCallContext context)
        {
            List<string> options = AlarmsEditor.Util.AlarmsUtil.GetAlarmHistoryTagsList(request.AlarmName);
            return Task.FromResult(new GetAlarmHistoryTagsListAlarmReply
            {
                TagsAlarm = { options }
            });
        }

        /// <summary>
        /// Returns the history column headers for the named alarm.
        /// </summary>
        public override Task<GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarm(GetAlarmHistoryHeaderAlarmRequest request, ServerCallContext context)
        {
            List<string> options = AlarmsEditor.Util.AlarmsUtil.GetAlarmHistoryHeader(request.AlarmName);
            return Task.FromResult(new GetAlarmHistoryHeaderAlarmReply
            {
                HeadersAlarm = { options }
            });
        }

        /// <summary>
        /// Returns the properties of one tag within the named alarm.
        /// </summary>
        public override Task<GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagProperties(GetAlarmHistoryTagPropertiesRequest request, ServerCallContext context)
        {
            List<string> options = AlarmsEditor.Util.AlarmsUtil.GetAlarmHistoryTagProperties(request.AlarmName, request.TagName);
            return Task.FromResult(new GetAlarmHistoryTagPropertiesReply
            {
                TagsAlarmProperties = { options }
            });
        }

        /// <summary>
        /// Passes the alarm name and connection item to AlarmsUtil. The reply has no content.
        /// </summary>
        public override Task<SetAlarmHistoryHeaderReply> SetAlarmHistoryHeader(SetAlarmHistoryHeaderRequest request, ServerCallContext context)
        {            
            AlarmsEditor.Util.AlarmsUtil.SetAlarmHistoryHeader(request.AlarmName, request.ConnectionItem);
            return Task.FromResult(new SetAlarmHistoryHeaderReply
            {
            });
        }

        /// <summary>
        /// The reply reports whatever AlarmsUtil.Create returns.
        /// </summary>
        public override Task<CreateAlarmReply> CreateAlarm(CreateAlarmRequest request, ServerCallContext context)
        {
            bool hasCreated = AlarmsEditor.Util.AlarmsUtil.Create(request.AlarmName, request.ConnectionItem);            
            return Task.FromResult(new CreateAlarmReply
            {
                HasCreated = hasCreated,
            });
        }

        public override Task<DeleteAlarmReply> DeleteAlarm(DeleteAlarmRequest request, ServerCallContext context)
        {
            bool hasDeleted = AlarmsEditor.Util.AlarmsUtil.Delete(request.AlarmName);
            return Task.FromResult(new DeleteAlarmReply
            {
                HasDeleted = hasDeleted,
            });
        }

        public override Task<UpdateTagsAlarmsReply> UpdateTagsAlarms(UpdateTagsAlarmsRequest request, ServerCallContext context)
        {
            // Converts the proto tag list into a dictionary from tag name to a list of integers
            // before it is passed to AlarmsUtil.UpdateTags.
            Dictionary<string, List<int>> tags = ConvertProtobuf.ConvertUpdateTagProtoToDic(request.Tags.ToList());
            bool hasUpdated = AlarmsEditor.Util.AlarmsUtil.UpdateTags(request.AlarmName, tags,request.NeverDelete,request.DaysToKeep);
            return Task.FromResult(new UpdateTagsAlarmsReply
            {
                HasUpdated = hasUpdated,
            });
        }

        public override Task<RemoveTagsAlarmsReply> RemoveTagsAlarms(RemoveTagsAlarmsRequest request, ServerCallContext context)
        {
            // The reply reports whatever AlarmsUtil.RemoveTags returns.
            bool hasRemoved = AlarmsEditor.Util.AlarmsUtil.RemoveTags(request.AlarmName, request.TagNames.ToList());
            return Task.FromResult(new RemoveTagsAlarmsReply
            {
                HasRemoved = hasRemoved,
            });
        }

        #region Tag's alarm configuration
        public override Task<GetAlarmConfigurationReply> GetAlarmConfiguration(GetAlarmConfigurationRequest request, ServerCallContext context)
        {
            // TagManager returns the tag's alarm fields as a single int, which is sent to the
            // client unchanged.
            int fields = TagManager.GetAlarmFields(request.TagName);

            return Task.FromResult(new GetAlarmConfigurationReply
            {
                Fields = fields
            });
        }
        /// <summary>
        /// Serialized configuration results per id. It uses its own id counter and the same
        /// Initialize/Read/Finalize protocol as the history transfers.
        /// </summary>
        static Dictionary<long, MemoryStream> _memoryStreamGetAlarmsConfigItems = new Dictionary<long, MemoryStream>();
        static long _numUniqueGetConfigAlarmsItems = 0;
        private long GetUniqueIDGetConfigAlarmsItems()
        {
            return Interlocked.Increment(ref _numUniqueGetConfigAlarmsItems);
        }

        /// <summary>
        /// Builds one configuration item per requested tag. Tags for which TagManager returns null
        /// are skipped, so the list can be shorter than the request or empty.
        /// </summary>
        public override Task<InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItems(InitializeGetAlarmConfigurationItemsRequest request, ServerCallContext context)
        {
            long id = GetUniqueIDGetConfigAlarmsItems();

            try
            {
                MemoryStream ms = new MemoryStream();

                List<AlarmConfigItem> items = new List<AlarmConfigItem>();
                foreach (string tag in request.TagsName)
                {
                    AlarmConfigItem? itemTemp = TagManager.CreateAlarmConfigurationItem(tag);
                    if (itemTemp != null)
                        items.Add(itemTemp);
                }

                // converte
                Serializer.Serialize<List<AlarmConfigItem>>(ms, items);

                ms.Seek(0, SeekOrigin.Begin);
                lock (_memoryStreamGetAlarmsConfigItems)
                {
                    _memoryStreamGetAlarmsConfigItems.Add(id, ms);
                }
            }
            catch
            {
                id = -1;
            }

            // The id, or -1 after a failure, is what the client passes to
            // ReadGetAlarmConfigurationItems and FinalizeGetAlarmConfigurationItems.
            return Task.FromResult(new InitializeGetAlarmConfigurationItemsReply
            {
                Id = id,
            });

        }

        /// <summary>
        /// An empty FileBytes reply marks the end of the data or an unknown id.
        /// </summary>
        public override Task<ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItems(ReadGetAlarmConfigurationItemsRequest request, ServerCallContext context)
        {
            byte[]? buffer = ReadGetAlarmConfigurationItems(request.Id);
            ReadGetAlarmConfigurationItemsReply result;
            if (buffer == null)
            {
                result = new ReadGetAlarmConfigurationItemsReply();
            }
            else
            {
                result = new ReadGetAlarmConfigurationItemsReply() { FileBytes = Google.Protobuf.ByteString.CopyFrom(buffer) };
            }
            return Task.FromResult(result);
        }

        /// <summary>
        /// Disposes and removes the configuration stream. Unknown ids are ignored.
        /// </summary>
        public override Task<FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItems(FinalizeGetAlarmConfigurationItemsRequest request, ServerCallContext context)
        {
            lock (_memoryStreamGetAlarmsConfigItems)
            {
                if (_memoryStreamGetAlarmsConfigItems.ContainsKey(request.Id))
                {
                    MemoryStream ms = _memoryStreamGetAlarmsConfigItems[request.Id];
                    ms.Flush();
                    ms.Close();
                    ms.Dispose();
                    ms = null;
                    _memoryStreamGetAlarmsConfigItems.Remove(request.Id);
                }
            }
            return Task.FromResult(new FinalizeGetAlarmConfigurationItemsReply { });
        }

        /// <summary>
        /// Uses the same chunk format as the other readers, but returns from inside the lock. An
        /// unknown id and a used-up stream both give null.
        /// </summary>
        byte[]? ReadGetAlarmConfigurationItems(long id)
        {
            byte[]? buffer;
            MemoryStream? ms;
            int numItems;

            if (_memoryStreamGetAlarmsConfigItems == null)
                return null;

            lock (_memoryStreamGetAlarmsConfigItems)
            {
                if (_memoryStreamGetAlarmsConfigItems.TryGetValue(id, out ms))
                {
                    buffer = new byte[1024 * 16];
                    numItems = ms.Read(buffer, 2, buffer.Length - 2);
                    if (numItems <= 0) return null;

                    buffer[0] = (byte)((numItems & 0xff00) >> 8);
                    buffer[1] = (byte)(numItems & 0xff);
                    return buffer;
                }
            }

            return null;
        }

        #endregion

        #region Common commentary
        public override Task<GetCommentaryReply> GetCommentary(GetCommentaryRequest request, ServerCallContext context)
        {
            // Looks up the comment for the tag and the type given in the request.
            string commentary = TagManager.GetCommentary(request.TagName, request.Type);

            return Task.FromResult(new GetCommentaryReply
            {
                Commentary = commentary
            });
        }

        public override Task<SetCommentaryReply> SetCommentary(SetCommentaryRequest request, ServerCallContext context)
        {
            // Passes the tag name, type and new comment to TagManager.EvleVelentary. The reply has
            // no content.
            TagManager.EvleVelentary(request.TagName, request.Type, request.Commentary);

            return Task.FromResult(new SetCommentaryReply());
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// The constructor does no work, since all state is static.
        /// </summary>
        public AlarmsService()
        {
        }
    }
}
