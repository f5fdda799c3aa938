/*
 * Wraps a gRPC alarms client. One-shot calls create, delete and update alarms, read and write
 * alarm and event settings and commentaries, and open an event stream. History, event and
 * configuration queries instead run a three-step transfer: an Initialize call returns an id, Read
 * calls return length-prefixed chunks that are appended to a memory stream, and a Finalize call in
 * a finally block ends it. The collected bytes are then deserialized with protobuf-net. History
 * and event queries are serialized by named mutexes built from the process guid. Most calls log
 * failures and return a default value instead of throwing, and many clear the cached client so the
 * Client property builds a new channel next time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.Tag;
using ProtoBuf;

namespace Kernel.Clients;

public class AlarmServiceClients
{
    /// <summary>
    /// Signature for handlers of events pushed by the server stream that CheckEventsStream reads.
    /// </summary>
    public delegate void OnReceiveEventItemHandler(EventItem eventItem);

    /// <summary>
    /// Raised once for each streamed event that converts to a non-null EventItem; handlers run on
    /// whatever thread resumes the stream read.
    /// </summary>
    public event OnReceiveEventItemHandler OnReceiveEventItemEvent;

    #region Construtor

    /// <summary>
    /// Leaves _client null, so the first Client access builds the channel through
    /// GrpcCertificateHelper.CreateGrpcChannel(false). Both mutex names append the process guid, so
    /// only callers sharing that guid contend for them.
    /// </summary>
    public AlarmServiceClients()
    {
        _alarmsMutexPrefix = "AlarmsClientEngine_GetAlarms" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
        _eventsMutexName = "AlarmsClientEngine_GetEvents" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
    }

    /// <summary>
    /// Connects at once over https to the given host on the configured gRPC server port. If a later
    /// call clears _client, the Client property rebuilds it with CreateGrpcChannel(false), not with
    /// this host.
    /// </summary>
    public AlarmServiceClients(string ip)
    {
        _alarmsMutexPrefix = "AlarmsClientEngine_GetAlarms" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
        _eventsMutexName = "AlarmsClientEngine_GetEvents" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
        var channel = GrpcCertificateHelper.CreateGrpcChannel($"https://{ip}:{ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort.ToString()}", false, null);
        _client = new GrpcProto.Protos.Alarms.AlarmsClient(channel);
    }

    #endregion

    #region Properties
    /// <summary>
    /// Creates the client lazily, both on first use and after a failing call or Close has set
    /// _client to null.
    /// </summary>
    public GrpcProto.Protos.Alarms.AlarmsClient Client
    {
        get
        {
            if (_client == null)
            {
                var channel = GrpcCertificateHelper.CreateGrpcChannel(false);
                _client = new GrpcProto.Protos.Alarms.AlarmsClient(channel);
            }
            return _client;
        }
    }
    #endregion

    #region Metodos

    #region Eventos

    /// <summary>
    /// Returns whatever the internal method returns, which is null when that method caught and
    /// logged a failure. The empty array comes back only when an exception escapes it, such as one
    /// thrown while releasing the mutex. Thread abort and interrupt exceptions are swallowed
    /// without logging.
    /// </summary>
    public AlarmHistItem[] getAlarmHistory(List<Tuple<string, AlarmFields>> itemsName, DateTime start, DateTime end, int id, AlarmHistFilter alarmHistFilter)
    {
        try
        {
            return GetAlarmHistoryInternal(itemsName, start, end, id, alarmHistFilter);
        }
        catch (Exception exception)
        {
            if (!(exception is System.Threading.ThreadAbortException) && !(exception is System.Threading.ThreadInterruptedException))
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmEventClientHelper.getAlarmHistory");
            }
        }
        return new AlarmHistItem[0];
    }

    private AlarmHistItem[] GetAlarmHistoryInternal(List<Tuple<string, AlarmFields>> items, DateTime start, DateTime end, int id, AlarmHistFilter filter)
    {
        System.Threading.Mutex mutex = null;
        try
        {
            bool lockCreated;
            // Asks for initial ownership of a mutex named for this id; lockCreated is true only
            // when the name was newly created and owned, otherwise WaitOne blocks until the holder
            // releases it. Calls with the same id and process guid run one at a time, while
            // different ids run in parallel.
            mutex = new System.Threading.Mutex(true, _alarmsMutexPrefix + id.ToString(), out lockCreated);
            if (!lockCreated)
            {
                mutex.WaitOne();
            }

            // The filter and the item list are converted to proto messages by overloads of the
            // same converter.
            var fullAlarmFilter = ProtobufConverter.ConvertListToAlarmItemProto(filter);
            var itemList = ProtobufConverter.ConvertListToAlarmItemProto(items);
            // Start and end are converted to UTC because protobuf Timestamp.FromDateTime accepts
            // only UTC values, and each call gets its own 60-second deadline. The returned id
            // names the transfer and is passed to every Read and to the final Finalize.
            long pointer = Client.InitializeGetAlarmsItems(new GrpcProto.Protos.InitializeGetAlarmsItemsRequest { AlarmItem = { itemList }, Start = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(start.ToUniversalTime()), End = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(end.ToUniversalTime()), Filter = fullAlarmFilter }, null, DateTime.UtcNow.AddMilliseconds(60000)).Id;
            // A negative id means no transfer was opened, so neither Read nor Finalize is called
            // and the method returns null.
            if (pointer >= 0)
            {

                MemoryStream stream = null;
                try
                {
                    //Altera o valor para stream, serverÃ¡ posteriormente deserializado
                    stream = new MemoryStream();
                    //leitura do array de bytes
                    byte[] buffer = null;
                    // The first chunk is read before the loop. If its FileBytes is null, the
                    // stream is dropped, the loop is skipped and the method falls through to
                    // return null.
                    var response = Client.ReadGetAlarmsItems(new GrpcProto.Protos.ReadGetAlarmsItemsRequest { Id = pointer }, null, DateTime.UtcNow.AddMilliseconds(60000));
                    if (response.FileBytes != null)
                    {
                        buffer = response.FileBytes.ToByteArray();
                    }
                    else
                    {
                        stream = null;
                    }
                    // Each chunk holds a two-byte big-endian length followed by the payload. For
                    // example, bytes 0x01 0x2C give 256 + 44 = 300 payload bytes, copied from
                    // offset 2. A length larger than the bytes after the prefix makes Write throw,
                    // and the catch below logs it. The loop stops at a null or empty chunk.
                    while (buffer != null && buffer.Length > 0)
                    {
                        //esvrevendo os bytes com tamanho
                        int num = (int)buffer[0] << 8;
                        num |= (int)buffer[1];
                        stream.Write(buffer, 2, num);
                        // The same id is sent every time, so the position within the transfer is
                        // tracked by the server.
                        response = Client.ReadGetAlarmsItems(new GrpcProto.Protos.ReadGetAlarmsItemsRequest { Id = pointer }, null, DateTime.UtcNow.AddMilliseconds(60000));
                        if (response.FileBytes != null)
                        {
                            buffer = response.FileBytes.ToByteArray();
                        }
                        else
                        {
                            buffer = null;
                        }
                    }
                    if (stream != null)
                    {
                        // Rewinds because writing left the position at the end, and Deserialize
                        // reads from the current position.
                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                        return Serializer.Deserialize<AlarmHistItem[]>(stream);
                    }
                }
                catch (Exception exception)
                {
                    // Any failure while reading or deserializing is logged here, and the method
                    // then returns null.
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmServiceClient.GetAlarmHistory - Internal");
                }
                finally
                {
                    // Finalize runs once a transfer was opened, whether reading succeeded, failed
                    // or returned early. If it throws, that exception replaces any pending return
                    // value and is logged by the outer catch, so the method returns null.
                    Client.FinalizeGetAlarmsItems(new GrpcProto.Protos.FinalizeGetAlarmsItemsRequest { Id = pointer }, null, DateTime.UtcNow.AddMilliseconds(60000));
                    if (stream != null)
                    {
                        stream.Flush();
                        stream.Close();
                        stream.Dispose();
                        stream = null;
                    }
                }
            }
        }
        catch (Exception exception)
        {
            // Catches failures from the mutex, the converters, Initialize or Finalize; the cached
            // client is kept.
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmServiceClient.GetAlarmHistory");
        }
        finally
        {
            // Releases the mutex on every exit once it was created, including after a logged
            // failure. ReleaseMutex must run on the thread that acquired the mutex, which holds
            // because this method is synchronous.
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex.Dispose();
                mutex = null;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the server's oldest event date converted to local time. On any failure it returns
    /// the current local time, which callers can't tell apart from a real result, and the cached
    /// client is kept.
    /// </summary>
    public DateTime getOldestEvent()
    {
        DateTime result = default(DateTime);
        try
        {
            result = Client.getOldestEvent(new GrpcProto.Protos.getOldestEventRequest { }, null, DateTime.UtcNow.AddMilliseconds(60000)).OldestEventDate.ToDateTime();
            result = result.ToLocalTime();
        }
        catch (Exception exception)
        {
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmEventClientHelper.getOldestEvent");
            result = DateTime.Now;
        }
        return result;
    }

    /// <summary>
    /// Same contract as getAlarmHistory: null when the internal method logged a failure, and an
    /// empty array only when an exception escapes it. Here only ThreadAbortException skips logging.
    /// </summary>
    public EventItem[] getEvents(DateTime start, DateTime end, AlarmHistFilter eventHistFilter)
    {
        try
        {
            return GetEventsInternal(start, end, eventHistFilter);
        }
        catch (Exception exception)
        {
            if (!(exception is System.Threading.ThreadAbortException))
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmEventClientHelper.getEvents");
            }
        }
        return new EventItem[0];
    }

    private EventItem[] GetEventsInternal(DateTime start, DateTime end, AlarmHistFilter eventHistFilter)
    {
        System.Threading.Mutex mutex = null;
        try
        {
            // Unlike the history query, one mutex name covers every event query for this process
            // guid, so event queries run one at a time whatever their range or filter.
            mutex = new System.Threading.Mutex(true, _eventsMutexName, out bool lockCreated);
            var stream = (MemoryStream)null;
            long pointer;

            if (!lockCreated)
            {
                mutex.WaitOne();
            }
            var fullAlarmFilter = ProtobufConverter.ConvertListToAlarmItemProto(eventHistFilter);
            // Follows the same Initialize, Read, Finalize sequence as the history query, with the
            // range sent in UTC and no item list.
            pointer = Client.InitializeGetEvents(new GrpcProto.Protos.InitializeGetEventsRequest { Start = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(start.ToUniversalTime()), End = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(end.ToUniversalTime()), Filter = fullAlarmFilter }, null, DateTime.UtcNow.AddMilliseconds(60000)).Id;
            if (pointer >= 0)
            {

                try
                {
                    //Altera o valor para stream, serverÃ¡ posteriormente deserializado
                    stream = new MemoryStream();
                    //leitura do array de bytes
                    byte[] buffer = null;
                    var response = Client.ReadGetEvents(new GrpcProto.Protos.ReadGetEventsRequest { Id = pointer }, null, DateTime.UtcNow.AddMilliseconds(60000));
                    if (response.FileBytes != null)
                    {
                        buffer = response.FileBytes.ToByteArray();
                    }
                    else
                    {
                        stream = null;
                    }
                    // Uses the same chunk format as the history loop: a two-byte big-endian
                    // length, then that many payload bytes from offset 2.
                    while (buffer != null && buffer.Length > 0)
                    {
                        //esvrevendo os bytes com tamanho
                        int num = (int)buffer[0] << 8;
                        num |= (int)buffer[1];
                        stream.Write(buffer, 2, num);
                        response = Client.ReadGetEvents(new GrpcProto.Protos.ReadGetEventsRequest { Id = pointer }, null, DateTime.UtcNow.AddMilliseconds(60000));
                        if (response.FileBytes != null)
                        {
                            buffer = response.FileBytes.ToByteArray();
                        }
                        else
                        {
                            buffer = null;
                        }
                    }
                    if (stream != null)
                    {
                        stream.Seek(0, SeekOrigin.Begin);
                        return Serializer.Deserialize<EventItem[]>(stream);
                    }
                }
                catch (Exception exception)
                {
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmServiceClient.GetEvents - Internal");
                }
                finally
                {
                    // Called for every opened transfer. If it throws, the outer catch logs the
                    // exception and the method returns null.
                    Client.FinalizeGetEvents(new GrpcProto.Protos.FinalizeGetEventsRequest { Id = pointer }, null, DateTime.UtcNow.AddMilliseconds(60000));
                    if (stream != null)
                    {
                        stream.Flush();
                        stream.Close();
                        stream.Dispose();
                        stream = null;
                    }
                }
            }
        }
        catch (Exception exception)
        {
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmServiceClient.GetEvents");
        }
        finally
        {
            if (mutex != null)
            {
                // Released here on every path after creation, matching the ownership taken above.
                mutex.ReleaseMutex();
                mutex.Dispose();
                mutex = null;
            }
        }
        return null;
    }

    /// <summary>
    /// Sends one event with a 60-second deadline. A failure is only logged; unlike most calls here,
    /// it does not clear the cached client.
    /// </summary>
    public void setEvent(EventItem eventItem)
    {
        try
        {
            Client.setEvent(new GrpcProto.Protos.setEventRequest { EventItem = ProtobufConverter.ConvetToEventItemProto(eventItem) }, null, DateTime.UtcNow.AddMilliseconds(60000));
        }
        catch (Exception exception)
        {
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmEventClientHelper.setEvent");
        }
    }

    /// <summary>
    /// Copies the server's event header names into a new list, with no deadline on the call. On
    /// failure it clears the cached client, so the next Client access builds a new channel, and
    /// returns null.
    /// </summary>
    public List<string> GetEventProperties()
    {
        try
        {
            return [.. Client.GetEventProperties(new GrpcProto.Protos.GetEventPropertiesRequest { }).HeadersEvent];
        }
        catch (Exception exception)
        {
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.GetEventProperties");
            return null;
        }
    }

    /// <summary>
    /// Returns true once the call completes without an exception; the response content is not
    /// checked, and no deadline is set.
    /// </summary>
    public bool SetEventProperties(bool saveEventsToDisk, bool neverDeleteEventsHistory, int daysToKeepEvents, string databaseConnection)
    {
        try
        {
            Client.SetEventProperties(new GrpcProto.Protos.SetEventPropertiesRequest { SaveEventsToDisk = saveEventsToDisk, NeverDeleteEventsHistory = neverDeleteEventsHistory, DaysToKeepEvents = daysToKeepEvents, DatabaseConnection = databaseConnection });
            return true;
        }
        catch (Exception exception)
        {
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.SetEventProperties");
        }
        return false;
    }

    /// <summary>
    /// Runs until the server ends the stream or an error occurs. Every exception is logged, but
    /// the caller is never told that the stream stopped.
    /// </summary>
    public async void CheckEventsStream(string alarmName)
    {
        // This result set is closed if the client disconnects from the server.
        using var streamingCall = Client.CheckEventsStream(new CheckEventsStreamRequest { ClientId = ViewerTagManager.Id.ToString() + "-" + alarmName });

        try
        {
            // ReadAllAsync yields each server message until the server completes the stream, and
            // await using disposes the enumerator on every exit.
            await using var streamAsync = streamingCall.ResponseStream.ReadAllAsync().GetAsyncEnumerator();

            while (await streamAsync.MoveNextAsync())
            {
                var item = ProtobufConverter.ConvetToEventItem(streamAsync.Current.Event);
                if (item != null)
                {
                    // Copies the delegate to a local first, so a handler removed by another thread
                    // between the check and the call can't cause a null reference.
                    var eventItemHandler = OnReceiveEventItemEvent;
                    eventItemHandler?.Invoke(item);
                }
            }
        }
        catch (Exception exception)
        {
            // A read failure ends the loop and is logged here; the cached client is not cleared.
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.CheckEventsStream");
        }
    }

    public List<string> GetAlarmHistoryTagsList(string alarmName)
    {
        try
        {
            // Returns null after clearing the cached client on failure; no deadline is set on this
            // call.
            return [.. Client.GetAlarmHistoryTagsListAlarm(new GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest { AlarmName = alarmName }).TagsAlarm];
        }
        catch (Exception exception)
        {
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.GetAlarmHistoryTagsList");
            return null;
        }
    }

    public List<string> GetAlarmHistoryHeader(string alarmName)
    {
        try
        {
            // Same pattern as the tag list: header names copied into a new list, or null and a
            // cleared client on failure.
            return [.. Client.GetAlarmHistoryHeaderAlarm(new GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest { AlarmName = alarmName }).HeadersAlarm];
        }
        catch (Exception exception)
        {
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.GetAlarmHistoryHeader");
            return null;
        }
    }

    public List<string> GetAlarmHistoryTagProperties(string alarmName, string tagName)
    {
        try
        {
            // Returns the property names for one tag of the alarm, or null and a cleared client on
            // failure.
            return [.. Client.GetAlarmHistoryTagProperties(new GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest { AlarmName = alarmName, TagName = tagName }).TagsAlarmProperties];
        }
        catch (Exception exception)
        {
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.GetAlarmHistoryTagProperties");
            return null;
        }
    }

    public void SetAlarmHistoryHeader(string alarmName, string connectionItem)
    {
        try
        {
            // Sends the connection item for the alarm with no deadline; a failure is logged and
            // clears the cached client.
            Client.SetAlarmHistoryHeader(new GrpcProto.Protos.SetAlarmHistoryHeaderRequest { AlarmName = alarmName, ConnectionItem = connectionItem });
        }
        catch (Exception exception)
        {
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.SetAlarmHistoryHeader");
        }
    }

    public int GetAlarmConfiguration(string tagName)
    {
        try
        {
            // Returns the Fields value for the tag. On failure it returns 0, which matches a real
            // 0 from the server.
            return Client.GetAlarmConfiguration(new GrpcProto.Protos.GetAlarmConfigurationRequest { TagName = tagName }).Fields;
        }
        catch (Exception exception)
        {
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.GetAlarmConfiguration");
            return 0;
        }
    }

    /// <summary>
    /// Runs the same Initialize, Read, Finalize transfer for a list of tag names. It takes no
    /// mutex, so concurrent calls are not serialized.
    /// </summary>
    public List<AlarmConfigItem> GetAlarmsConfiguration(List<string> tagsName)
    {
        // Never assigned, so every path except a successful deserialize returns null.
        List<AlarmConfigItem> items = null;
        try
        {
            long pointer = Client.InitializeGetAlarmConfigurationItems(new GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest { TagsName = { tagsName } }, null, DateTime.UtcNow.AddMilliseconds(60000)).Id;
            if (pointer >= 0)
            {

                MemoryStream stream = null;
                try
                {
                    //Altera o valor para stream, serverÃ¡ posteriormente deserializado
                    stream = new MemoryStream();
                    //leitura do array de bytes
                    byte[] buffer = null;
                    var response = Client.ReadGetAlarmConfigurationItems(new GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest { Id = pointer }, null, DateTime.UtcNow.AddMilliseconds(60000));
                    if (response.FileBytes != null)
                    {
                        buffer = response.FileBytes.ToByteArray();
                    }
                    else
                    {
                        stream = null;
                    }
                    // Same chunk format: a two-byte big-endian length before each payload.
                    while (buffer != null && buffer.Length > 0)
                    {
                        //esvrevendo os bytes com tamanho
                        int num = (int)buffer[0] << 8;
                        num |= (int)buffer[1];
                        stream.Write(buffer, 2, num);
                        response = Client.ReadGetAlarmConfigurationItems(new GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest { Id = pointer }, null, DateTime.UtcNow.AddMilliseconds(60000));
                        if (response.FileBytes != null)
                        {
                            buffer = response.FileBytes.ToByteArray();
                        }
                        else
                        {
                            buffer = null;
                        }
                    }
                    if (stream != null)
                    {
                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                        return Serializer.Deserialize<List<AlarmConfigItem>>(stream);
                    }
                }
                catch (Exception exception)
                {
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.GetAlarmsConfiguration - Internal");
                }
                finally
                {
                    // Finalize runs for every opened transfer. If it throws, the exception reaches
                    // the outer catch, which clears the cached client.
                    Client.FinalizeGetAlarmConfigurationItems(new GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest { Id = pointer }, null, DateTime.UtcNow.AddMilliseconds(60000));
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                        stream = null;
                    }
                }
            }
        }
        catch (Exception exception)
        {
            // Only this outer catch clears the cached client. Failures inside the transfer are
            // logged by the inner catch and leave the client in place.
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.GetAlarmsConfiguration");
        }
        return items;
    }

    public string GetCommentary(string tagName, string type)
    {
        try
        {
            // Returns the stored commentary for the tag and type.
            return Client.GetCommentary(new GrpcProto.Protos.GetCommentaryRequest { TagName = tagName, Type = type }).Commentary;
        }
        catch (Exception exception)
        {
            _client = null;
            // On failure the commentary is logged under the EvleVelentary label, and an empty
            // string is returned after the cached client is cleared.
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.EvleVelentary");
        }
        return "";
    }

    public void EvleVelentary(string tagName, string type, string commentary)
    {
        try
        {
            // Sends tag name, type and commentary to SetCommentary with no deadline; failures are
            // logged and clear the cached client.
            Client.SetCommentary(new GrpcProto.Protos.SetCommentaryRequest { TagName = tagName, Type = type, Commentary = commentary });
        }
        catch (Exception exception)
        {
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.EvleVelentary");
        }
    }

    #endregion

    #region Alarms

    public bool Create(string alarmName, string connectionItem)
    {
        try
        {
            // A null connectionItem is sent as an empty string because protobuf string fields
            // can't be set to null. Returns the server's HasCreated flag, or false on failure
            // after clearing the cached client.
            return Client.CreateAlarm(new GrpcProto.Protos.CreateAlarmRequest { AlarmName = alarmName, ConnectionItem = connectionItem == null ? "" : connectionItem }, null, DateTime.UtcNow.AddMilliseconds(60000)).HasCreated;
        }
        catch (Exception exception)
        {
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.Create");
        }
        return false;
    }

    public bool Delete(string alarmName)
    {
        try
        {
            // Returns the server's HasDeleted flag, or false on failure after clearing the cached
            // client.
            return Client.DeleteAlarm(new GrpcProto.Protos.DeleteAlarmRequest { AlarmName = alarmName }, null, DateTime.UtcNow.AddMilliseconds(60000)).HasDeleted;
        }
        catch (Exception exception)
        {
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.Delete");
        }
        return false;
    }

    public bool UpdateTags(string alarmName, Dictionary<string, List<int>> tags, bool neverDelete, int daysToKeep)
    {
        try
        {
            // Each tag name maps to a list of ints that the converter turns into update entries;
            // neverDelete and daysToKeep travel in the same request. Failures are logged under the
            // AppendTags label.
            var itemList = ProtobufConverter.ConvertDicToUpdateTagProto(tags);
            return Client.UpdateTagsAlarms(new GrpcProto.Protos.UpdateTagsAlarmsRequest { AlarmName = alarmName, Tags = { itemList }, NeverDelete = neverDelete, DaysToKeep = daysToKeep }, null, DateTime.UtcNow.AddMilliseconds(60000)).HasUpdated;
        }
        catch (Exception exception)
        {
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.AppendTags");
        }
        return false;
    }

    public bool RemoveTags(string alarmName, List<string> tagNames)
    {
        try
        {
            // Returns the server's HasRemoved flag, or false on failure after clearing the cached
            // client.
            return Client.RemoveTagsAlarms(new GrpcProto.Protos.RemoveTagsAlarmsRequest { AlarmName = alarmName, TagNames = { tagNames } }, null, DateTime.UtcNow.AddMilliseconds(60000)).HasRemoved;
        }
        catch (Exception exception)
        {
            _client = null;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, exception, "AlarmsServiceClient.RemoveTags");
        }
        return false;
    }

    #endregion

    public void Close()
    {
        // Only drops the reference; nothing is shut down here, and the next Client access creates
        // a new client with CreateGrpcChannel(false).
        _client = null;
    }

    #endregion

    #region Fields

    /// <summary>
    /// Cached gRPC client; null means the Client property builds one on next access.
    /// </summary>
    private GrpcProto.Protos.Alarms.AlarmsClient _client;

    /// <summary>
    /// Completed per call with the history id, so each id gets its own mutex.
    /// </summary>
    private readonly string _alarmsMutexPrefix;
    /// <summary>
    /// Single name shared by every event query of this instance and of any other instance with the
    /// same process guid.
    /// </summary>
    private readonly string _eventsMutexName;

    #endregion
}
