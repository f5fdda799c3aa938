/*
 * Wraps a gRPC History service client in static helpers that read tag history, edit history
 * documents and fetch their headers and tag lists. Every method shares one lazily built client. A
 * call that throws clears that client, so the next call builds a new channel, and the error is
 * logged instead of rethrown. A history read runs initialize, then read until empty, then
 * finalize, and joins length-prefixed chunks into one protobuf-net stream of HistoryItem values.
 * Both read methods take the same named mutex, and failures come back as null, false or a default
 * DateTime.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Text.Json;
using System.Collections.Generic;
using Google.Protobuf;
using System.Data.Common;
using Grpc.Core;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using ProtoBuf;
using GrpcProto.Protos;
using Google.Protobuf.WellKnownTypes;

namespace Kernel.AppClient
{
    /// <summary>
    /// Has only static members, so it is never instantiated; all state lives in the two static
    /// fields.
    /// </summary>
    public abstract class HistoryClientHelper
    {
        /// <summary>
        /// Cached service client shared by all methods; reset to null by every outer catch block
        /// and by Close so the next Client access builds a new one.
        /// </summary>
        private static GrpcProto.Protos.History.HistoryClient _client;
        /// <summary>
        /// Name of the mutex that getTagHistory and getTagsHistory both lock, so their server-side
        /// read sequences never overlap among callers using the same name.
        /// </summary>
        private static readonly string _appName;

        /// <summary>
        /// Lazily builds the client over a channel from GrpcCertificateHelper on first use or after
        /// a reset; later calls reuse the cached instance.
        /// </summary>
        public static GrpcProto.Protos.History.HistoryClient Client
        {
            get
            {
                if (_client == null)
                    _client = new GrpcProto.Protos.History.HistoryClient(GrpcCertificateHelper.CreateGrpcChannel(false));

                return _client;
            }
        }

        /// <summary>
        /// Runs once before first use of the class; the mutex name is fixed here, so it holds for
        /// the life of the process.
        /// </summary>
        static HistoryClientHelper()
        {
            _client = null;
            // Appends the configured ProcessGuid value, so only code that sees the same value
            // contends for this mutex.
            _appName = $"HistoryClientHelper_getTagHistory{ConfigSuite.RuntimeConfiguration.Program.ProcessGuid}";
        }

        #region Methods

        /// <summary>
        /// Reads the history of one tag between start and end and returns the deserialized items,
        /// or null if the lock, the initialize step or any read fails. The server keeps the read
        /// state between calls, so the initialize, read and finalize calls must stay in this order
        /// and under the mutex.
        /// </summary>
        public static Kernel.History.HistoryItem[] getTagHistory(string tagName, DateTime start, DateTime end, long interval, double bucketsNumber = 0)
        {
            Mutex mutex = null;
            var isMine = false;
            try
            {
                // Asking for initial ownership only grants it when the mutex is newly created;
                // createdNew is true in exactly that case, otherwise the lock must be waited for.
                mutex = new Mutex(initiallyOwned: true, _appName, out var createdNew);
                isMine = createdNew;

                if (!isMine)
                {
                    try
                    {
                        // Waits at most 15 seconds; a timeout leaves isMine false and the method
                        // returns null without touching the server.
                        isMine = mutex.WaitOne(TimeSpan.FromMilliseconds(15000));
                    }
                    catch (AbandonedMutexException)
                    {
                        // An abandoned mutex is still acquired by this thread, so it is treated as
                        // owned and must be released in the outer finally.
                        isMine = true;
                    }
                }

                if (!isMine)
                    return null;

                Kernel.History.HistoryItem[] data = null;

                var client = HistoryClientHelper.Client;

                // Timestamp.FromDateTime accepts only UTC values, so both bounds are converted
                // first; an Unspecified kind is treated as local time by ToUniversalTime.
                var q = new GrpcProto.Protos.InitializeGetTagHistoryRequest()
                {
                    TagName = tagName,
                    Start = Timestamp.FromDateTime(start.ToUniversalTime()),
                    End = Timestamp.FromDateTime(end.ToUniversalTime()),
                    Interval = interval,
                    BucketsNumber = bucketsNumber,
                };

                // Each server call gets its own 10 second deadline; if the server reports it did
                // not initialize, no read or finalize call is made.
                if (!client.InitializeGetTagHistory(q, null, DateTime.UtcNow.AddMilliseconds(10000)).HasInitialized)
                    return null;

                MemoryStream stream = null;
                try
                {
                    stream = new MemoryStream();
                    // The first chunk is read before the loop so a null payload can be told apart
                    // from an empty one.
                    var responseData = client.ReadGetTagHistory(new GrpcProto.Protos.ReadGetTagHistoryRequest(), deadline: DateTime.UtcNow.AddMilliseconds(10000));

                    byte[] array = null;
                    if (responseData.FileBytes != null)
                        array = responseData.FileBytes.ToByteArray();
                    else
                    {
                        // A null payload drops the stream, which skips the loop and the
                        // deserialization, so the method returns null after finalizing.
                        stream = null;
                    }

                    // Reads continue until the server returns an empty or null payload; an empty
                    // first payload leaves an empty stream that is still passed to the
                    // deserializer.
                    while (array != null && array.Length > 0)
                    {
                        // Each chunk starts with a two-byte big-endian length: bytes 0x01 and 0x2C
                        // give 256 | 44 = 300, so 300 bytes from offset 2 are appended, and any
                        // bytes past 2 + size are not written.
                        int size = array[0] << 8;
                        size |= array[1];
                        stream.Write(array, 2, size);

                        responseData = client.ReadGetTagHistory(new GrpcProto.Protos.ReadGetTagHistoryRequest(), deadline: DateTime.UtcNow.AddMilliseconds(10000));
                        if (responseData.FileBytes != null)
                            array = responseData.FileBytes.ToByteArray();
                        else
                            array = null;
                    }

                    if (stream != null)
                    {
                        // Rewinds to the start because the writes left the position at the end of
                        // the stream.
                        stream.Seek(0, SeekOrigin.Begin);
                        // protobuf-net reads the whole joined buffer as one HistoryItem array; a
                        // partial or corrupt buffer throws and is logged by the inner catch.
                        data = ProtoBuf.Serializer.Deserialize<Kernel.History.HistoryItem[]>(stream);

                        return data;
                    }
                }
                catch (Exception ex)
                {
                    // The inner catch logs but does not reset the client, so read and
                    // deserialization errors keep the cached channel.
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.getTagHistory Internal");
                }
                finally
                {
                    // Runs whenever initialization succeeded, including after a read error, so the
                    // server can release its read state; if this call throws, the exception
                    // reaches the outer catch, which resets the client.
                    client.FinalizeGetTagHistory(new GrpcProto.Protos.FinalizeGetTagHistoryRequest(), deadline: DateTime.UtcNow.AddMilliseconds(10000));

                    if (stream != null)
                    {
                        stream.Flush();
                        stream.Close();
                        stream.Dispose();
                        stream = null;
                    }
                }

                // Reached after an inner error or a null first payload.
                return null;
            }
            catch (Exception ex)
            {
                // Any exception from creating the client or from the initialize and finalize calls
                // drops the cached client so the next call reconnects.
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.getTagHistory");
                return null;
            }
            finally
            {
                // Releases only when owned, since ReleaseMutex on a mutex this thread does not
                // hold would throw; it is always disposed.
                if (mutex != null)
                {
                    if (isMine)
                        mutex.ReleaseMutex();
                    mutex.Dispose();
                    mutex = null;
                }
            }
        }

        /// <summary>
        /// Same sequence as getTagHistory for a list of tags, with a 25 second lock wait and 20
        /// second deadlines on each server call; it locks the same mutex, so single-tag and
        /// multi-tag reads wait for each other.
        /// </summary>
        public static Kernel.History.HistoryItem[] getTagsHistory(List<string> tagsName, DateTime start, DateTime end, long interval, double bucketsNumber = 0)
        {
            Mutex mutex = null;
            var isMine = false;
            try
            {
                mutex = new Mutex(initiallyOwned: true, _appName, out var createdNew);
                isMine = createdNew;

                if (!isMine)
                {
                    try
                    {
                        isMine = mutex.WaitOne(TimeSpan.FromMilliseconds(25000));
                    }
                    catch (AbandonedMutexException)
                    {
                        isMine = true;
                    }
                }

                if (!isMine)
                    return null;

                Kernel.History.HistoryItem[] data = null;

                var client = HistoryClientHelper.Client;

                var q = new GrpcProto.Protos.InitializeGetTagsHistoryRequest()
                {
                    TagsName = { tagsName },
                    Start = Timestamp.FromDateTime(start.ToUniversalTime()),
                    End = Timestamp.FromDateTime(end.ToUniversalTime()),
                    Interval = interval,
                    BucketsNumber = bucketsNumber,
                };

                // Unlike getTagHistory, a failed initialize skips the whole block and falls
                // through to the return null below.
                if (client.InitializeGetTagsHistory(q, null, DateTime.UtcNow.AddMilliseconds(20000)).HasInitialized)
                {
                    MemoryStream stream = null;
                    try
                    {
                        stream = new MemoryStream();
                        byte[] array = null;

                        var responseData = client.ReadGetTagsHistory(new GrpcProto.Protos.ReadGetTagsHistoryRequest(), deadline: DateTime.UtcNow.AddMilliseconds(20000));
                        if (responseData.FileBytes != null)
                            array = responseData.FileBytes.ToByteArray();
                        else
                            stream = null;

                        while (array != null && array.Length > 0)
                        {
                            // Same two-byte big-endian length prefix as in getTagHistory: the
                            // first byte is shifted left by 8 and ORed with the second.
                            int size = array[0] << 8;
                            size |= array[1];
                            stream.Write(array, 2, size);

                            responseData = client.ReadGetTagsHistory(new GrpcProto.Protos.ReadGetTagsHistoryRequest(), deadline: DateTime.UtcNow.AddMilliseconds(20000));
                            if (responseData.FileBytes != null)
                                array = responseData.FileBytes.ToByteArray();
                            else
                                array = null;
                        }

                        if (stream != null)
                        {
                            stream.Seek(0, SeekOrigin.Begin);
                            data = ProtoBuf.Serializer.Deserialize<Kernel.History.HistoryItem[]>(stream);

                            return data;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.getTagsHistory Internal");
                    }
                    finally
                    {
                        // Finalizes even after a read or deserialization error; an exception here
                        // goes to the outer catch, which clears the client.
                        client.FinalizeGetTagsHistory(new GrpcProto.Protos.FinalizeGetTagsHistoryRequest(), deadline: DateTime.UtcNow.AddMilliseconds(20000));
                        if (stream != null)
                        {
                            stream.Flush();
                            stream.Close();
                            stream.Dispose();
                            stream = null;
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.getTagsHistory");
                return null;
            }
            finally
            {
                if (mutex != null)
                {
                    if (isMine)
                        mutex.ReleaseMutex();
                    mutex.Dispose();
                    mutex = null;
                }
            }
        }

        /// <summary>
        /// Sends one request and ignores the reply; failures are only logged and the caller cannot
        /// tell whether the load happened.
        /// </summary>
        public static void LoadHistoryToTag(string startDate, int daysCount, string sourceTagName, string targetTagName, long numberOfValues)
        {
            try
            {
                Client.LoadHistoryToTag(new GrpcProto.Protos.LoadHistoryToTagRequest()
                {
                    StartDate = startDate,
                    DaysCount = daysCount,
                    SourceTagName = sourceTagName,
                    TargetTagName = targetTagName,
                    NumberOfValues = numberOfValues
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000));
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.LoadHistoryToTag");
            }
        }

        /// <summary>
        /// Returns the server's first stored date for the tag in local time, or default(DateTime)
        /// (year 1, midnight) on any failure, which callers can test for.
        /// </summary>
        public static DateTime GetFirstHistoricDate(string tagName)
        {
            DateTime dt = new DateTime();
            try
            {
                var client = HistoryClientHelper.Client;
                // Timestamp.ToDateTime yields a UTC DateTime, so the next line converts it to
                // local time.
                dt = client.GetFirstHistoricDate(new GrpcProto.Protos.GetFirstHistoricDateRequest
                {
                    TagName = tagName,
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).FirstDate.ToDateTime();

                dt = dt.ToLocalTime();
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.GetFirstHistoricDate");
                dt = new DateTime();
            }
            return dt;
        }

        #endregion

        #region Methods Document edit

        /// <summary>
        /// Creates a history document with the given connection item and tags and returns the
        /// server's HasCreated flag, or false on any exception.
        /// </summary>
        public static bool Create(string historyName, string connectionItem, List<string> tags)
        {
            try
            {
                var client = HistoryClientHelper.Client;
                return client.Create(new GrpcProto.Protos.CreateRequest
                {
                    HistoryName = historyName,
                    ConnectionItem = connectionItem,
                    Tags = { tags }
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasCreated;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.Create");
                return false;
            }
        }

        /// <summary>
        /// Returns the server's HasDeleted flag, or false if the call throws; false therefore
        /// covers both a refusal and a communication error.
        /// </summary>
        public static bool Delete(string historyName)
        {
            try
            {
                var client = HistoryClientHelper.Client;
                return client.Delete(new GrpcProto.Protos.DeleteRequest
                {
                    HistoryName = historyName
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasDeleted;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.Delete");
                return false;
            }
        }

        /// <summary>
        /// Adds tagNames to the named history; returns false on any exception, after dropping the
        /// cached client.
        /// </summary>
        public static bool AppendTags(string historyName, List<string> tagNames)
        {
            try
            {
                var client = HistoryClientHelper.Client;
                return client.AppendTags(new GrpcProto.Protos.AppendTagsRequest
                {
                    HistoryName = historyName,
                    TagNames = { tagNames }
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasAppended;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.AppendTags");
                return false;
            }
        }

        /// <summary>
        /// Removes tagNames from the named history; same false-on-failure rule as AppendTags.
        /// </summary>
        public static bool RemoveTags(string historyName, List<string> tagNames)
        {
            try
            {
                var client = HistoryClientHelper.Client;
                return client.RemoveTags(new GrpcProto.Protos.RemoveTagsRequest
                {
                    HistoryName = historyName,
                    TagNames = { tagNames }
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasRemoved;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.RemoveTags");
                return false;
            }
        }

        /// <summary>
        /// Sends a deadband value per tag; the dictionary is converted inside the try, so a
        /// conversion error is logged and returns false too.
        /// </summary>
        public static bool UpdateTagsDeadband(string historyName, Dictionary<string, double> tags)
        {
            try
            {
                List<TagDeadbandProto> convertedDictionary = ProtobufConverter.ConvertToListTagDeadbandProto(tags);
                var client = HistoryClientHelper.Client;
                return client.UpdateTagsDeadband(new GrpcProto.Protos.UpdateTagsDeadbandRequest
                {
                    HistoryName = historyName,
                    Tags = { convertedDictionary }
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasUpdated;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.UpdateTagsDeadband");
                return false;
            }
        }

        /// <summary>
        /// Rejects history names holding any character in Constants.InvalidFolderChars by logging a
        /// localized error and returning false without calling the server.
        /// </summary>
        public static bool ChangeType(string historyName, bool isProperty, string connectionItem)
        {
            var connectionExists = false;
            // A null historyName makes Any throw before the try block, so that exception reaches
            // the caller.
            if (historyName.Any(c => Constants.InvalidFolderChars.Contains(c)))
            {
                var messageData = new MessageData(
                    String.Format(ConfigSuite.Internationalization.StringTable
                        .SVHistory_ExportTagHistoric_Invalid_Fields_Error, "history name"),
                    "SVHistory.ExportTagHistoric");

                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, messageData);
            }
            else
            {
                try
                {
                    var client = HistoryClientHelper.Client;
                    connectionExists = client.ChangeType(new GrpcProto.Protos.ChangeTypeRequest
                    {
                        HistoryName = historyName,
                        IsProperty = isProperty,
                        ConnectionItem = connectionItem ?? ""
                    }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasChanged;
                }
                catch (Exception ex)
                {
                    _client = null;
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.ChangeType");
                    connectionExists = false;
                }

                // Holds the server's HasChanged flag, or false after a logged exception.
                return connectionExists;
            }

            return false;
        }
        
        /// <summary>
        /// Changes a document's table settings without name validation; a null tableName is sent as
        /// an empty string for the same protobuf reason as ChangeType.
        /// </summary>
        public static bool ChangeTableType(string docName, int tableType, string tableName, bool storeQuality)
        {
            var connectionExists = false;

            try
            {
                var client = HistoryClientHelper.Client;
                connectionExists = client.ChangeTableType(new GrpcProto.Protos.ChangeTableTypeRequest
                {
                    DocName = docName,
                    TableType = tableType,
                    TableName = tableName ?? "",
                    StoreQuality = storeQuality
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasChanged;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.ChangeType");
                connectionExists = false;
            }

            return connectionExists;
        }

        /// <summary>
        /// Validates the name like ChangeType; the timestamp fields of the request are left unset,
        /// so they go out as their protobuf defaults.
        /// </summary>
        public static bool ChangeSettings(string historyName, bool neverDelete, int daysToKeep)
        {
            if (historyName.Any(c => Constants.InvalidFolderChars.Contains(c)))
            {
                var messageData = new MessageData(
                    String.Format(ConfigSuite.Internationalization.StringTable
                        .SVHistory_ExportTagHistoric_Invalid_Fields_Error, "history name"),
                    "SVHistory.ExportTagHistoric");

                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, messageData);
            }
            else
            {
                try
                {
                    var client = HistoryClientHelper.Client;
                    return client.ChangeSettings(new GrpcProto.Protos.ChangeSettingsRequest
                    {
                        HistoryName = historyName,
                        NeverDelete = neverDelete,
                        DaysToKeep = daysToKeep
                    }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasChanged;
                }
                catch (Exception ex)
                {
                    _client = null;
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.ChangeSettings");
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Same as the other overload but also sends the timestamp options, passing both ints
        /// through as given.
        /// </summary>
        public static bool ChangeSettings(string historyName, bool neverDelete, int daysToKeep, int isTimestampEnabled, int timetimestampFormat)
        {
            if (historyName.Any(c => Constants.InvalidFolderChars.Contains(c)))
            {
                var messageData = new MessageData(
                    String.Format(ConfigSuite.Internationalization.StringTable
                        .SVHistory_ExportTagHistoric_Invalid_Fields_Error, "history name"),
                    "SVHistory.ExportTagHistoric");

                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, messageData);
            }
            else
            {
                try
                {
                    var client = HistoryClientHelper.Client;
                    return client.ChangeSettings(new GrpcProto.Protos.ChangeSettingsRequest
                    {
                        HistoryName = historyName,
                        NeverDelete = neverDelete,
                        DaysToKeep = daysToKeep,
                        IsTimestampEnabled = isTimestampEnabled,
                        TimestampFormat = timetimestampFormat
                    }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasChanged;
                }
                catch (Exception ex)
                {
                    _client = null;
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.ChangeSettings");
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds a save mode of the given type; a null param is sent as an empty string, and any
        /// exception yields false.
        /// </summary>
        public static bool AddSaveMode(string historyName, int type, string param)
        {
            try
            {
                var client = HistoryClientHelper.Client;
                return client.AddSaveMode(new GrpcProto.Protos.AddSaveModeRequest
                {
                    HistoryName = historyName,
                    Type = type,
                    Param = param ?? ""
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasAdded;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.AddSaveMode");
                return false;
            }
        }

        /// <summary>
        /// Removes the save mode of the given type; the server's HasRemoved flag is the result,
        /// false on any exception.
        /// </summary>
        public static bool RemoveSaveMode(string historyName, int type)
        {
            try
            {
                var client = HistoryClientHelper.Client;
                return client.RemoveSaveMode(new GrpcProto.Protos.RemoveSaveModeRequest
                {
                    HistoryName = historyName,
                    Type = type,
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasRemoved;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.RemoveSaveMode");
                return false;
            }
        }

        #endregion

        #region JsonWebAPI

        /// <summary>
        /// Returns the history's header names as a new list, or null on failure, so null signals an
        /// error while an empty list means no headers.
        /// </summary>
        public static List<string> GetHistoryHeader(string historyName)
        {
            try
            {
                var client = HistoryClientHelper.Client;
                // No deadline is passed here, so this call can wait without limit unless the
                // channel sets one.
                return client.GetHistoryHeader(new GrpcProto.Protos.GetHistoryHeaderRequest
                {
                    HistoryName = historyName,
                }).HeadersHistory.ToList();
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.GetHistoryHeader");
                return null;
            }
        }

        /// <summary>
        /// Returns the history's tag names as a new list, or null on failure; like GetHistoryHeader
        /// it sets no deadline.
        /// </summary>
        public static List<string> GetHistoryTagsList(string historyName)
        {
            try
            {
                var client = HistoryClientHelper.Client;
                return client.GetHistoryTagsList(new GrpcProto.Protos.GetHistoryTagsListRequest
                {
                    HistoryName = historyName,
                }).TagsHistory.ToList();
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, $"HistoryClientHelper.GetHistoryTagsList");
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Only drops the cached client reference; the next Client access builds a new channel.
        /// </summary>
        public static void Close()
        {
            if (_client != default)
                _client = default;
        }
    }
}
