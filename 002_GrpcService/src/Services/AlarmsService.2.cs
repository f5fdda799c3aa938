/*
 * Serves a gRPC alarms API whose data comes from static handler delegates that host code installs
 * through the Register and Unregister methods; when no handler is installed, calls fall back to
 * the current time or empty arrays. Bulk results (events, alarm history items and alarm
 * configuration items) follow a three-call protocol. Initialize builds the whole result,
 * serializes it with protobuf-net into a MemoryStream and keeps it in a static dictionary under a
 * fresh id. Each Read returns the next chunk of that stream with a two-byte length prefix, and
 * Finalize disposes the stream and drops it. Live events posted through setEvent are copied into
 * per-client queues, and CheckEventsStream drains each queue one item at a time. All this state is
 * static, so every service instance shares it, and each dictionary is locked around access.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GrpcProto.Protos;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using ProtoBuf;
using System.Collections.Generic;
using Google.Protobuf;
using GrpcService.HelpersGrpc;

namespace GrpcService.Services
{  
    /// <summary>
    /// Each gRPC call may run on its own thread while the static dictionaries and handler delegates
    /// below are shared across calls, which is why access to them goes through locks or
    /// Interlocked.
    /// </summary>
    public class AlarmsService : Alarms.AlarmsBase
    {
        /// <summary>
        /// Holds the serialized configuration items of each pending transfer, keyed by the id
        /// returned from InitializeGetAlarmConfigurationItems, until
        /// FinalizeGetAlarmConfigurationItems removes the entry.
        /// </summary>
        private static Dictionary<long, MemoryStream> MemoryGetAlarmConfigurationItemsProto = new Dictionary<long, MemoryStream>();
        /// <summary>
        /// Last id handed out for configuration transfers; it is only advanced with
        /// Interlocked.Increment, so the first id is 1 and -1 can never collide with a real id.
        /// </summary>
        private static long IdInitializeGetAlarmConfigurationItems = 0;
        /// <summary>
        /// Serialized event arrays keyed by transfer id; each stream's position records how far the
        /// client has read.
        /// </summary>
        private static Dictionary<long, MemoryStream> MemoryGetEvents = new Dictionary<long, MemoryStream>();
        private static long IdInitializeGetEvents = 0;
        /// <summary>
        /// Host-supplied data sources; each is a multicast delegate, so a handler that returns a
        /// value yields the result of the last handler in its invocation list.
        /// </summary>
        private static GetAlarmHistoryHandlerItems OnGetAlarmHistoryHandlerItems;
        private static GetOldestEventHandler OnGetOldestEvent;
        private static GetEventsHandler OnGetEvents;
        private static SetEventHandler OnSetEvent;
        /// <summary>
        /// Maps a client id to the events queued for that client; setEvent adds to every queue, and
        /// CheckEventsStream creates, drains and removes its own entry.
        /// </summary>
        private static readonly Dictionary<string, List<Kernel.Alarm.EventItem>> EventsClients = new Dictionary<string, List<Kernel.Alarm.EventItem>>();
        /// <summary>
        /// Serialized alarm history arrays keyed by the id from InitializeGetAlarmsItems.
        /// </summary>
        private static Dictionary<long, MemoryStream> MemoryGetAlarmHistoryItemsProto = new Dictionary<long, MemoryStream>();
        private static long IdInitializeGetAlarmHistoryItems = 0;
        internal static AlarmsService Instance;

        #region GetOldEvent
        /// <summary>
        /// Returns the handler's date, or the current local time when no handler is installed; the
        /// value is converted to UTC because Timestamp.FromDateTime only accepts DateTimeKind.Utc.
        /// </summary>
        public override Task<getOldestEventReply> getOldestEvent(getOldestEventRequest request, ServerCallContext context)
        {
            DateTime date = DateTime.Now;
            if (OnGetOldestEvent != null)
                date = OnGetOldestEvent();

            return Task.FromResult(new getOldestEventReply
            {
                OldestEventDate = Timestamp.FromDateTime(date.ToUniversalTime()),
            });
        }
        #endregion GetOldEvent
        #region Event
        /// <summary>
        /// Interlocked.Increment makes each id unique even when several Initialize calls run at
        /// once.
        /// </summary>
        private long GetNextIdInitializeGetEvents()
        {
            return System.Threading.Interlocked.Increment(ref IdInitializeGetEvents);
        }
        /// <summary>
        /// Starts an event transfer and returns its id, or -1 if fetching or serializing fails; a
        /// failed call still consumes an id. The client then calls ReadGetEvents with that id until
        /// the length prefix reads zero, and finally FinalizeGetEvents.
        /// </summary>
        public override Task<InitializeGetEventsReply> InitializeGetEvents(InitializeGetEventsRequest request, ServerCallContext context)
        {
            long id = GetNextIdInitializeGetEvents();
            try
            {
                MemoryStream memoryStream = new MemoryStream();                
                // The request carries UTC timestamps; the handler receives them as local times.
                Kernel.Alarm.EventItem[] events = getEvents(request.Start.ToDateTime().ToLocalTime(), request.End.ToDateTime().ToLocalTime());
                // Fresh EventItem instances are built so that only EventTime, MessageString,
                // PriorityInt and GroupString are carried into the serialized data.
                Kernel.Alarm.EventItem[] eventsProto = new Kernel.Alarm.EventItem[events.Length];
                for (int i = 0; i < events.Length; ++i)
                {
                    Kernel.Alarm.EventItem eventProto = new Kernel.Alarm.EventItem
                    {
                        EventTime = events[i].EventTime,
                        MessageString = events[i].MessageString,
                        PriorityInt = events[i].PriorityInt,
                        GroupString = events[i].GroupString,                        
                    };
                    eventsProto[i] = eventProto;
                }
                // The whole array is serialized at once, so the entire result sits in memory until
                // Finalize releases it.
                Serializer.Serialize(memoryStream, eventsProto);
                // Rewinding is needed so that the first Read starts at the beginning of the
                // serialized data and not at its end.
                memoryStream.Seek(0, SeekOrigin.Begin);
                // The stream is only published after it is complete, so a Read on this id never
                // sees a half-written stream.
                lock (MemoryGetEvents)
                {
                    MemoryGetEvents.Add(id, memoryStream);
                }
            }
            catch (Exception)
            {
                // The id is replaced by -1 so that the client cannot read an id that was never
                // stored.
                id = -1;
            }
            return Task.FromResult(new InitializeGetEventsReply
            {
                Id = id
            });
        }
        /// <summary>
        /// Depuis la version 3.23, elle est lue en plusieurs fois, donc regroupée par tranche
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<ReadGetEventsReply> ReadGetEvents(ReadGetEventsRequest request, ServerCallContext context)
        {
            // A null result means the id is unknown or already finalized; in that case the reply
            // goes out with empty FileBytes.
            byte[] readFile = ReadGetEvents(request.Id);
            ReadGetEventsReply readFileReply = readFile != null ? new ReadGetEventsReply { FileBytes = ByteString.CopyFrom(readFile) } : new ReadGetEventsReply();
            return Task.FromResult(readFileReply);
        }

        /// <summary>
        /// Disposes and removes the stream for the id; an unknown or repeated id is silently
        /// ignored, and later reads of it return empty replies.
        /// </summary>
        public override Task<FinalizeGetEventsReply> FinalizeGetEvents(FinalizeGetEventsRequest request, ServerCallContext context)
        {            
            lock (MemoryGetEvents)
            {
                if (MemoryGetEvents.ContainsKey(request.Id))
                {
                    MemoryStream memoryStream = MemoryGetEvents[request.Id];
                    memoryStream.Flush();
                    memoryStream.Close();
                    memoryStream.Dispose();
                    memoryStream = null;
                    MemoryGetEvents.Remove(request.Id);
                }
            }        
            return Task.FromResult(new FinalizeGetEventsReply());
        }     
        
        /// <summary>
        /// Forwards a posted event to the OnSetEvent handlers and queues it for every client whose
        /// CheckEventsStream is currently registered; clients that connect later do not receive it.
        /// </summary>
        public override Task<setEventReply> setEvent(setEventRequest request, ServerCallContext context)
        {
            Kernel.Alarm.EventItem ei = ConvertProtobuf.ConvetToEventItem(request.EventItem);
            if(ei!=null)
            { 
                // The handler runs before the event is queued, outside the EventsClients lock.
                OnSetEvent?.Invoke(ei);
                // The same EventItem instance is added to each client's list rather than a copy.
                lock (EventsClients)
                {
                    foreach(var client in EventsClients)
                        client.Value.Add(ei);
                }
            }
 
            return Task.FromResult(new setEventReply());         
        }

        /// <summary>
        /// Returns the handler's events for the range, or an empty array so that callers never
        /// receive null when no handler is installed.
        /// </summary>
        public Kernel.Alarm.EventItem[] getEvents(DateTime start,DateTime end)
        {
            Kernel.Alarm.EventItem[] events;
            if (OnGetEvents !=null)
            { 
                events = OnGetEvents(start, end);               
            }
            else
            {
                events = new Kernel.Alarm.EventItem[0];
            }
            return events;         
        }
        /// <summary>
        /// Returns the next chunk of the stream for the id as a 16384-byte buffer: bytes 0 and 1
        /// hold the payload length in big-endian order and the payload follows from byte 2. It
        /// returns null for an unknown id. Once the stream is exhausted, Read yields 0, so a buffer
        /// with a zero prefix is returned, which marks the end.
        /// </summary>
        public byte[] ReadGetEvents(long id)
        {
            // A new buffer is allocated on every call, so the bytes after the payload are always
            // zero; the whole 16384 bytes are sent regardless of the length.
            byte[] buffer = new byte[16384];
           
            try
            {                
                if (MemoryGetEvents != null)
                {
                    Monitor.Enter(MemoryGetEvents);
                    if (MemoryGetEvents.TryGetValue(id, out MemoryStream memoryStream))
                    {                        
                        // At most 16382 bytes are read (0x3FFE), so the length always fits in the
                        // two-byte prefix.
                        int length = memoryStream.Read(buffer, 2, buffer.Length - 2);
                        // Example: with 300 bytes read (0x012C), buffer[0] becomes 0x01 and
                        // buffer[1] becomes 0x2C.
                        buffer[1] = (byte)(length & 0xff);
                        buffer[0] = (byte)((length & 0xff00) >> 8);
                        return buffer;
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            finally
            {
                Monitor.Exit(MemoryGetEvents);
            }
        }
        /// <summary>
        /// Registering a handler that is already present first removes the earlier entries for it,
        /// so that the same handler is not invoked twice.
        /// </summary>
        public static void RegisterOnGetOldestEvent(GetOldestEventHandler handler)
        {
            if (OnGetOldestEvent != null)
            {
                UnregisterOnGetOldestEvent(handler);
                OnGetOldestEvent += handler;
            }
            else
            {
                OnGetOldestEvent += handler;
            }
        }

        /// <summary>
        /// Walks the invocation list and removes each entry whose method matches, stopping at the
        /// first one whose target also matches; entries with the same method and a different target
        /// that come before it are removed as well.
        /// </summary>
        public static void UnregisterOnGetOldestEvent(GetOldestEventHandler handler)
        {
            if (OnGetOldestEvent == null)
                return;

            // GetInvocationList returns a snapshot, so removing entries from the delegate while
            // looping does not disturb the loop.
            Delegate[] delegates = OnGetOldestEvent.GetInvocationList();
            for (int i = 0; i < (delegates.Length); ++i)
            {
                Delegate target = delegates[i];
                GetOldestEventHandler targetHandler = (GetOldestEventHandler)target;
                if ((targetHandler.Method == handler.Method))
                {
                    OnGetOldestEvent -= targetHandler;
                    if ((targetHandler.Target == handler.Target))
                    {
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Works the same way as RegisterOnGetOldestEvent, so only one copy of the handler stays
        /// installed.
        /// </summary>
        public static void RegisterOnGetEvents(GetEventsHandler handler)
        {
            if (OnGetEvents != null)
            {
                UnregisterOnGetEvents(handler);
                OnGetEvents += handler;
            }
            else
            {
                OnGetEvents += handler;
            }
        }

        /// <summary>
        /// Uses the same removal rule as UnregisterOnGetOldestEvent: a matching method is enough
        /// for removal, and a matching target stops the loop.
        /// </summary>
        public static void UnregisterOnGetEvents(GetEventsHandler handler)
        {
            if (OnGetEvents == null)
                return;

            Delegate[] delegates = OnGetEvents.GetInvocationList();
            for (int i = 0; (i < delegates.Length); i++)
            {
                Delegate target = delegates[i];
                GetEventsHandler targetHandler = (GetEventsHandler)target;
                if ((targetHandler.Method == handler.Method))
                {
                    OnGetEvents -= targetHandler;
                    if ((targetHandler.Target == handler.Target))
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Replaces any earlier registration of the same handler before adding it.
        /// </summary>
        public static void RegisterOnSetEvent(SetEventHandler handler)
        {
            if (OnSetEvent != null)
            {
                UnregisterOnSetEvent(handler);
                OnSetEvent += handler;
            }
            else
            {
                OnSetEvent += handler;
            }
        }
        /// <summary>
        /// Unlike the other Unregister methods, this one removes an entry only when both method and
        /// target match, and it removes at most one entry.
        /// </summary>
        public static void UnregisterOnSetEvent(SetEventHandler handler)
        {
            if ((OnSetEvent == null))
                return;

            Delegate[] delegates = OnSetEvent.GetInvocationList();
            for (int i = 0; (i < delegates.Length); i++)
            {
                Delegate target = delegates[i];
                SetEventHandler targetHandler = ((SetEventHandler)(target));
                if ((targetHandler.Method == handler.Method) && (targetHandler.Target == handler.Target))
                {
                    OnSetEvent -= targetHandler;
                    if ((targetHandler.Target == handler.Target))
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the header list given by AlarmsUtil.GetEventProperties as the repeated
        /// HeadersEvent field.
        /// </summary>
        public override Task<GetEventPropertiesReply> GetEventProperties(GetEventPropertiesRequest request, ServerCallContext context) 
        {
            List<string> options = AlarmsEditor.Util.AlarmsUtil.GetEventProperties();
            return Task.FromResult(new GetEventPropertiesReply
            {
                HeadersEvent = { options }
            });
        }
        /// <summary>
        /// Passes the four event-storage settings straight to AlarmsUtil and returns an empty
        /// reply.
        /// </summary>
        public override Task<SetEventPropertiesReply> SetEventProperties(SetEventPropertiesRequest request, ServerCallContext context)
        {
            AlarmsEditor.Util.AlarmsUtil.SetEventProperties(request.SaveEventsToDisk, request.NeverDeleteEventsHistory, request.DaysToKeepEvents, request.DatabaseConnection);
            return Task.FromResult(new SetEventPropertiesReply
            {
            });
        }
        /// <summary>
        /// Server stream that sends queued events to one client until the call is cancelled. Each
        /// pass takes at most one event, so a backlog of n events takes at least n passes of 10 ms
        /// each. Two streams that use the same ClientId share a single queue, and whichever stream
        /// ends first removes it.
        /// </summary>
        public override async Task CheckEventsStream(CheckEventsStreamRequest request, IServerStreamWriter<CheckEventsStreamReply> responseStream, ServerCallContext context)
        {          
            var clientGuid = request.ClientId;
            try
            {
                // Any exception, including a failed write after the client disconnects, ends the
                // loop through the empty catch, and the finally block then removes the queue.
                while (!context.CancellationToken.IsCancellationRequested)
                {
                    Kernel.Alarm.EventItem eventItem = null;
                    lock (EventsClients)
                    {
                        // The queue is created on the first pass, so events posted before the
                        // stream opens are not delivered.
                        if (EventsClients.ContainsKey(clientGuid))
                        {
                            var listEventsClient = EventsClients[clientGuid];
                            if (listEventsClient.Count > 0)
                            {
                                //take value
                                eventItem = listEventsClient[0];
                                // free EventsClients
                                listEventsClient.Remove(eventItem);
                            }
                        }
                        else
                        {
                            // Creating the queue under the same lock that setEvent uses ensures
                            // that an event is either queued for this client or posted before the
                            // queue existed.
                            EventsClients.Add(clientGuid, new List<Kernel.Alarm.EventItem>());
                        }
                    }
                    // The event is converted and written outside the lock, so a slow network write
                    // does not block setEvent.
                    if (eventItem != null)
                    {
                        // send
                        var checkEventReply = new CheckEventsStreamReply
                        {
                            Event = ConvertProtobuf.ConvetToEventItemProto(eventItem)
                        };
                        await responseStream.WriteAsync(checkEventReply);
                    }
                    // Pauses 10 ms between polls so the loop does not spin while the queue is
                    // empty.
                    Thread.Sleep(10);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Removing the queue stops setEvent from filling a list that no stream will read.
                lock (EventsClients)
                {
                    if (EventsClients.ContainsKey(clientGuid))
                    {
                        EventsClients.Remove(clientGuid);
                    }
                }
            }
        }
        #endregion Event
        #region AlarmHistory
        #region AlarmHistoryConfig

        #endregion AlarmHistoryConfig
        #region AlarmHistoryGetItems
        /// <summary>
        /// Returns, as Fields, the integer that TagManager reports for the requested tag name.
        /// </summary>
        public override Task<GetAlarmConfigurationReply> GetAlarmConfiguration(GetAlarmConfigurationRequest request, ServerCallContext context)
        {
            int msg = Kernel.Tag.TagManager.GetAlarmFields(request.TagName);            
            return Task.FromResult(new GetAlarmConfigurationReply
            {                
                Fields = msg
            });
        }
        /// <summary>
        /// Supplies ids for alarm history transfers; this counter is separate from the other two,
        /// so ids from different transfer kinds can be equal.
        /// </summary>
        private long GetNextIdInitializeGetAlarmsItems()
        {
            return System.Threading.Interlocked.Increment(ref IdInitializeGetAlarmHistoryItems);
        }
        /// <summary>
        /// Starts an alarm history transfer for the requested tag and field pairs and returns its
        /// id, or -1 on failure; it is then read with ReadGetAlarmsItems and released with
        /// FinalizeGetAlarmsItems.
        /// </summary>
        public override Task<InitializeGetAlarmsItemsReply> InitializeGetAlarmsItems(InitializeGetAlarmsItemsRequest request, ServerCallContext context)
        {
            long id = GetNextIdInitializeGetAlarmsItems();
            try
            {
                MemoryStream memoryStream = new MemoryStream();                
                List<Tuple<string,Kernel.Alarm.AlarmFields>> itemsName = new List<Tuple<string, Kernel.Alarm.AlarmFields>>();
                foreach (AlarmItemProto itemNameField in request.AlarmItem)
                {
                    // The proto field enum is mapped to Kernel.Alarm.AlarmFields by name; a name
                    // that has no match there throws, and the catch then turns the id into -1.
                    itemsName.Add(new Tuple<string, Kernel.Alarm.AlarmFields>(itemNameField.TagName, System.Enum.Parse<Kernel.Alarm.AlarmFields>(itemNameField.Field.ToString())));
                }
                // Request times are converted from UTC to local time before they reach the history
                // handler.
                Kernel.Alarm.AlarmHistItem[] itemHistories = getAlarmHistoryItems(itemsName, request.Start.ToDateTime().ToLocalTime(), request.End.ToDateTime().ToLocalTime());            
                Serializer.Serialize(memoryStream, itemHistories);
                memoryStream.Seek(0, SeekOrigin.Begin);
                lock (MemoryGetAlarmHistoryItemsProto)
                {
                    MemoryGetAlarmHistoryItemsProto.Add(id, memoryStream);
                }
            }
            catch
            {
                // -1 tells the client that no stream was stored, so it should not issue Read or
                // Finalize calls for this id.
                id = -1;
            }           
            return Task.FromResult(new InitializeGetAlarmsItemsReply
            {
                Id = id
            });
        }
        /// <summary>
        /// Depuis la version 3.23, elle est lue en plusieurs fois, donc regroupée par tranche
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Task<ReadGetAlarmsItemsReply> ReadGetAlarmsItems(ReadGetAlarmsItemsRequest request, ServerCallContext context)
        {
            byte[] readFile = ReadGetAlarmsItems(request.Id);
            // An unknown id produces a reply with empty FileBytes, while an exhausted stream
            // produces a buffer whose prefix is zero.
            ReadGetAlarmsItemsReply readFileReply = readFile!=null? new ReadGetAlarmsItemsReply { FileBytes = ByteString.CopyFrom(readFile) } : new ReadGetAlarmsItemsReply();
            return Task.FromResult(readFileReply);
        }
        /// <summary>
        /// Disposes the history stream for the id and forgets it; unknown ids are ignored.
        /// </summary>
        public override Task<FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItems(FinalizeGetAlarmsItemsRequest request, ServerCallContext context)
        {
            lock (MemoryGetAlarmHistoryItemsProto)
            {
                if (MemoryGetAlarmHistoryItemsProto.ContainsKey(request.Id))
                {
                    MemoryStream memoryStream = MemoryGetAlarmHistoryItemsProto[request.Id];
                    memoryStream.Flush();
                    memoryStream.Close();
                    memoryStream.Dispose();
                    memoryStream = null;
                    MemoryGetAlarmHistoryItemsProto.Remove(request.Id);
                }
            }
            return Task.FromResult(new FinalizeGetAlarmsItemsReply());
        }
        #region FunctionsGetItems
        /// <summary>
        /// Returns an empty array when no handler is installed or no items are requested, so the
        /// handler is never called with an empty list.
        /// </summary>
        public Kernel.Alarm.AlarmHistItem[] getAlarmHistoryItems(List<Tuple<string,Kernel.Alarm.AlarmFields>> itemsName, DateTime start, DateTime end)
        {
            Kernel.Alarm.AlarmHistItem[] itemsHistoryProtos = new Kernel.Alarm.AlarmHistItem[0];            
            if (OnGetAlarmHistoryHandlerItems != null && itemsName.Count>0)
            {
                itemsHistoryProtos = OnGetAlarmHistoryHandlerItems( itemsName, start, end);                
            }
            return itemsHistoryProtos;
        }
        /// <summary>
        /// Depuis la version 3.23, on lit par tranche
        /// </summary>
        /// <param name="id">Id de la demande, il y a une id par client</param>
        /// <returns></returns>
        public byte[] ReadGetAlarmsItems(long id)
        {            
            // Same framing as ReadGetEvents: 16384 bytes with a two-byte big-endian length of at
            // most 16382, followed by the payload.
            byte[] buffer = new byte[16384];
            try
            {                
                if (MemoryGetAlarmHistoryItemsProto != null)
                {
                    Monitor.Enter(MemoryGetAlarmHistoryItemsProto);
                    if (MemoryGetAlarmHistoryItemsProto.TryGetValue(id, out MemoryStream memoryStream))
                    {                        
                        // Successive calls continue from where the previous read stopped, because
                        // the stream position is kept between calls.
                        int length = memoryStream.Read(buffer, 2, buffer.Length-2);                        
                        buffer[1] = (byte)(length & 0xff);
                        buffer[0] = (byte)((length & 0xff00) >> 8);                                               
                        return buffer;
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            finally
            {
                Monitor.Exit(MemoryGetAlarmHistoryItemsProto);
            }
        }
        /// <summary>
        /// Keeps a single copy of the handler by removing any earlier registration before adding
        /// it.
        /// </summary>
        public static void RegisterOnGetAlarmHistoryItems(GetAlarmHistoryHandlerItems handler)
        {
            if (OnGetAlarmHistoryHandlerItems != null)
            {
                UnregisterOnGetAlarmHistoryItems(handler);
                OnGetAlarmHistoryHandlerItems += handler;
            }
            else
            {
                OnGetAlarmHistoryHandlerItems += handler;
            }
        }

        /// <summary>
        /// Removes every entry whose method matches the handler, stopping once an entry with the
        /// same target has been removed.
        /// </summary>
        public static void UnregisterOnGetAlarmHistoryItems(GetAlarmHistoryHandlerItems handler)
        {
            if (OnGetAlarmHistoryHandlerItems == null)
                return;

            Delegate[] delegates = OnGetAlarmHistoryHandlerItems.GetInvocationList();
            for (int i = 0; i < (delegates.Length); ++i)
            {
                Delegate target = delegates[i];
                GetAlarmHistoryHandlerItems targetHandler = (GetAlarmHistoryHandlerItems)target;
                if ((targetHandler.Method == handler.Method))
                {
                    OnGetAlarmHistoryHandlerItems -= targetHandler;
                    if ((targetHandler.Target == handler.Target))
                    {
                        break;
                    }
                }
            }

        }
        #endregion FunctionsGetItems
        #endregion GetItems

        #endregion AlarmHistory
        #region AlarmConfigurationItems
        /// <summary>
        /// Supplies ids for configuration transfers using its own counter, which starts at 1.
        /// </summary>
        private long GetNextIdInitializeGetAlarmConfigurationItems()
        {
            return System.Threading.Interlocked.Increment(ref IdInitializeGetAlarmConfigurationItems);
        }
        /// <summary>
        /// Builds the configuration items for the requested tags, stores their serialized form
        /// under a new id and returns it, or -1 if anything throws.
        /// </summary>
        public override Task<InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItems(InitializeGetAlarmConfigurationItemsRequest request, ServerCallContext context)
        {
            long id = GetNextIdInitializeGetAlarmConfigurationItems();
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                List<Kernel.Alarm.AlarmConfigItem> configItems = new List<Kernel.Alarm.AlarmConfigItem>();
                // Tags for which TagManager returns no configuration item are skipped, so the list
                // can be shorter than the request or empty.
                foreach (string tagName in request.TagsName)
                {
                    Kernel.Alarm.AlarmConfigItem configItem = Kernel.Tag.TagManager.CreateAlarmConfigurationItem(tagName);
                    if (configItem != null)
                        configItems.Add(configItem);
                }
                // An empty list still produces a stream, which may hold no bytes.
                Serializer.Serialize(memoryStream, configItems);
                memoryStream.Seek(0, SeekOrigin.Begin);
                lock (MemoryGetAlarmConfigurationItemsProto)
                {
                    MemoryGetAlarmConfigurationItemsProto.Add(id, memoryStream);
                }
            }
            catch
            {
                // A failed call still consumes an id from the counter.
                id = -1;
            }
            return Task.FromResult(new InitializeGetAlarmConfigurationItemsReply
            {
                Id = id
            });
        }
        /// <summary>
        /// When the stream is exhausted or the id is unknown, the reply has empty FileBytes, which
        /// the client can take as the end of the data.
        /// </summary>
        public override Task<ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItems(ReadGetAlarmConfigurationItemsRequest request, ServerCallContext context)
        {
            byte[] readFile = ReadGetAlarmConfigurationItems(request.Id);
            ReadGetAlarmConfigurationItemsReply readFileReply = readFile != null ? new ReadGetAlarmConfigurationItemsReply { FileBytes = ByteString.CopyFrom(readFile) } : new ReadGetAlarmConfigurationItemsReply();
            return Task.FromResult(readFileReply);
        }
        /// <summary>
        /// Disposes and removes the configuration stream for the id; an unknown id is a no-op.
        /// </summary>
        public override Task<FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItems(FinalizeGetAlarmConfigurationItemsRequest request, ServerCallContext context)
        {
            lock (MemoryGetAlarmConfigurationItemsProto)
            {
                if (MemoryGetAlarmConfigurationItemsProto.ContainsKey(request.Id))
                {
                    MemoryStream memoryStream = MemoryGetAlarmConfigurationItemsProto[request.Id];
                    memoryStream.Flush();
                    memoryStream.Close();
                    memoryStream.Dispose();
                    memoryStream = null;
                    MemoryGetAlarmConfigurationItemsProto.Remove(request.Id);
                }
            }
            return Task.FromResult(new FinalizeGetAlarmConfigurationItemsReply());
        }
        /// <summary>
        /// Uses the same two-byte big-endian framing as the other readers, but returns null instead
        /// of a zero-length buffer at the end of the stream, so the end shows up as empty
        /// FileBytes.
        /// </summary>
        private byte[] ReadGetAlarmConfigurationItems(long id)
        {
            if (MemoryGetAlarmConfigurationItemsProto == null)
                return null;
            lock (MemoryGetAlarmConfigurationItemsProto)
            {
                if (!MemoryGetAlarmConfigurationItemsProto.TryGetValue(id, out MemoryStream memoryStream))
                    return null;
                byte[] buffer = new byte[16384];
                // At most 16382 payload bytes are read per call; for example, 20000 stored bytes
                // come back as chunks of 16382 and 3618 bytes, and the next call returns null.
                int length = memoryStream.Read(buffer, 2, buffer.Length - 2);
                if (length <= 0)
                    return null;
                buffer[1] = (byte)(length & 0xff);
                buffer[0] = (byte)((length & 0xff00) >> 8);
                return buffer;
            }
        }
        #endregion AlarmConfigurationItems
        #region CommentarySVTag
        /// <summary>
        /// Returns whatever text TagManager gives for the tag name and type.
        /// </summary>
        public override Task<GetCommentaryReply> GetCommentary(GetCommentaryRequest request, ServerCallContext context)
        {
            string Commentary = Kernel.Tag.TagManager.GetCommentary(request.TagName,request.Type);            
            return Task.FromResult(new GetCommentaryReply
            {
                Commentary = Commentary
            });
        }
        /// <summary>
        /// Passes the tag name, type and commentary to TagManager.EvleVelentary and returns an
        /// empty reply.
        /// </summary>
        public override Task<EvleVelentaryReply> EvleVelentary(EvleVelentaryRequest request, ServerCallContext context)
        {
            Kernel.Tag.TagManager.EvleVelentary(request.TagName, request.Type, request.Commentary);
            return Task.FromResult(new EvleVelentaryReply
            {                
            });
        }
        #endregion CommentarySVTag
    }
}
