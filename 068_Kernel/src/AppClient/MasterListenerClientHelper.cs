/*
 * Wraps a gRPC client for the redundancy master listener on a partner server, so this server can
 * coordinate master and standby roles, copy project and settings files, keep tag values in sync
 * and transfer history, alarm, event and recipe files. The gRPC client is built lazily on first
 * use of the Client property and cached. Almost every call catches its own exceptions, clears the
 * cached client so the next call opens a fresh channel, and returns a fallback value instead of
 * throwing. Streamed downloads of history, alarm and event items are passed to static events, so
 * subscribers receive items from every instance of this class.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using GrpcProto.Protos;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.History;
using Newtonsoft.Json;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Kernel.ProjectInfo;
using Grpc.Core;
using Grpc.Net.Client;

namespace Kernel.AppClient
{
    /// <summary>
    /// Each instance targets one partner host and port and owns one cached client. Methods can be
    /// called in any order, because each one creates the client on demand.
    /// </summary>
    public class MasterListenerClientHelper
    {
        #region Attributes

        /// <summary>
        /// Host or IP of the partner server, used to build the https address the first time Client
        /// is read.
        /// </summary>
        string _ipConn;
        /// <summary>
        /// Port for the gRPC channel; it is read only when the client is created, so changing it
        /// after the first call has no effect until the cached client is cleared.
        /// </summary>
        public int Port;
        /// <summary>
        /// Cached client; null means "not connected yet" or "last call failed", and the Client
        /// property then rebuilds it.
        /// </summary>
        private MasterListener.MasterListenerClient _client;

        #endregion


        #region Ctor

        /// <summary>
        /// Uses the gRPC server port from the global port configuration.
        /// </summary>
        public MasterListenerClientHelper(string IPConn)
        {
            Port = ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort;
            _ipConn = IPConn;
        }

        /// <summary>
        /// The explicit port takes precedence over the configured gRPC port.
        /// </summary>
        public MasterListenerClientHelper(string IPConn, int port)
        {
            Port = ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort;
            Port = port;
            _ipConn = IPConn;
        }

        #endregion

        #region Client

        /// <summary>
        /// Lazily creates the channel and client the first time it is read, and again after any
        /// failed call has set _client to null, so a dropped connection recovers on the next
        /// request.
        /// </summary>
        public MasterListener.MasterListenerClient Client
        {
            get
            {
                if (_client == null)
                {
                    GrpcChannel channel = GrpcCertificateHelper.CreateGrpcChannel($"https://{_ipConn}:{Port}", false);
                    _client = new MasterListener.MasterListenerClient(channel);
                }

                return _client;
            }

        }


        #endregion

        #region Redundancia Maestro

        /// <summary>
        /// Works out which of the two configured servers is the partner. If any local IP address
        /// matches Server1, this machine is Server1 and Server2 is returned; in every other case
        /// Server1 is returned. The result is an empty string when no project settings are loaded
        /// or the lookup throws.
        /// </summary>
        public static string GetOtherServerIP()
        {
            string otherServerIP;
            try
            {
                if (ProjectSettingsHandler.CurrentProjectSetting != null)
                {
                    if (NetworkHelper.GetLocalIpAddresses().Contains(ProjectSettingsHandler.CurrentProjectSetting.Server1))
                    {
                        otherServerIP = ProjectSettingsHandler.CurrentProjectSetting.Server2;
                    }
                    else
                    {
                        otherServerIP = ProjectSettingsHandler.CurrentProjectSetting.Server1;
                    }
                }
                else
                {
                    otherServerIP = "";
                }
            }
            catch (Exception)
            {
                otherServerIP = "";
            }
            return otherServerIP;
        }
        /// <summary>
        /// Copies the project's id, name and version into the proto message and tells the partner
        /// which master IP and port to follow; a failure is swallowed and only resets the client.
        /// </summary>
        public void SetMasterServer(ProjectInfo.ProjectInfo project, string masterIP, int masterPort)
        {
            try
            {
                ProjectInfoProto projectInfoProto = new ProjectInfoProto();
                projectInfoProto.ProjectId = project.ProjectID.ToString();
                projectInfoProto.ProjectName = project.ProjectName;
                projectInfoProto.ProjectVersion = project.ProjectVersion;
                Client.SetMasterServer(new SetMasterServerRequest()
                {
                    Project = projectInfoProto,
                    MasterIP = masterIP,
                    MasterPort = masterPort
                });
            }
            catch
            {
                _client = null;
            }
        }

        /// <summary>
        /// Asks the partner to stop its redundancy server and returns the stop time the partner
        /// reports, converted from UTC to local time. On failure it returns a DateTime with zero
        /// ticks, which callers can check for.
        /// </summary>
        public DateTime StopRedundancyServer(bool clearRedundancy = false)
        {
            DateTime serverStoppedTime;
            try
            {
                serverStoppedTime = Client.StopRedundancyServer(new StopRedundancyServerRequest()
                {
                    ClearRedundancy = clearRedundancy
                }).DateTimeStopped.ToDateTime();
                serverStoppedTime = serverStoppedTime.ToLocalTime();
            }
            catch (Exception)
            {
                _client = null;
                serverStoppedTime = new DateTime(0);
            }
            return serverStoppedTime;
        }

        /// <summary>
        /// Reads the partner's master configuration map. Each entry replaces the previous one, so
        /// only the last entry is returned, with its key parsed as a Guid. An empty map or a
        /// failure gives the default pair.
        /// </summary>
        public KeyValuePair<Guid, int> HasMasterConfigured()
        {
            try
            {
                KeyValuePair<Guid, int> result = new KeyValuePair<Guid, int>();
                foreach (var item in Client.HasMasterConfigured(new HasMasterConfiguredRequest()).MasterConfig)
                {
                    result = new KeyValuePair<Guid, int>(new Guid(item.Key), item.Value);
                }
                return result;
            }
            catch
            {
                _client = null;
                return new KeyValuePair<Guid, int>();
            }
        }

        /// <summary>
        /// Pushes the local project settings file as raw bytes to the partner. Nothing is sent if
        /// the file does not exist.
        /// </summary>
        public void SendProjectSettings()
        {
            try
            {
                if (File.Exists(ProjectSettingsHandler.ProjectSettingsPath))
                {
                    byte[] buffer = File.ReadAllBytes(ProjectSettingsHandler.ProjectSettingsPath);
                    _client.SendProjectSettings(new SendProjectSettingsRequest()
                    {
                        File = ByteString.CopyFrom(buffer)
                    });
                }
            }
            catch
            {
                _client = null;
            }
        }

        /// <summary>
        /// Overwrites the local project settings file with the bytes the partner returns, then
        /// reloads the settings from that file. The write has to finish before the reload so the
        /// handler reads the new content.
        /// </summary>
        public void GetProjectSettings()
        {
            try
            {
                var reply = _client.GetProjectSettings(new GetProjectSettingsRequest());

                byte[] buffer = reply.File.ToByteArray();
                using (FileStream fileStream = new FileStream(ProjectSettingsHandler.ProjectSettingsPath, FileMode.Create, FileAccess.Write))
                {
                    fileStream.Write(buffer, 0, buffer.Length);
                }
                ProjectSettingsHandler.initProjectSettings(ProjectSettingsHandler.ProjectSettingsPath);
            }
            catch
            {
                _client = null;
            }
        }

        /// <summary>
        /// Returns false both when the partner reports false and when the call fails, so callers
        /// cannot tell a non-Linux partner from an unreachable one.
        /// </summary>
        public bool IsRedundancyServerLinux()
        {
            bool isRedundancyServerLinux = false;
            try
            {
                isRedundancyServerLinux = this.Client.IsRedundancyServerLinux(new IsRedundancyServerLinuxRequest()).Ret;
            }
            catch
            {
                _client = null;
                isRedundancyServerLinux = false;
            }
            return isRedundancyServerLinux;
        }

        /// <summary>
        /// Get status from other server
        /// </summary>
        public RedundancyHelper.StatusOfServer ServerStatus(double deadline = 10000)
        {
            // The deadline is in milliseconds from now, so the default of 10000 gives the call 10
            // seconds. The reply's status is cast to StatusOfServer by numeric value, so both
            // enums must keep matching numbers. Any failure, including a timeout, gives
            // NotAvailable.
            RedundancyHelper.StatusOfServer status;
            try
            {
                var Current = Client.ServerStatus(new ServerStatusRequest(), deadline: DateTime.UtcNow.AddMilliseconds(deadline));
                status = (RedundancyHelper.StatusOfServer)Current.ServerStatus;
            }
            catch
            {
                status = RedundancyHelper.StatusOfServer.NotAvailable;
                _client = null;
            }
            return status;
        }

        /// <summary>
        /// Returns an empty string when the partner cannot be reached.
        /// </summary>
        public string GetServerVersion()
        {
            string result;
            try
            {
                result = this.Client.GetServerVersion(new GetServerVersionRequest()).Version;
            }
            catch
            {
                _client = null;
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Synchronize
        /// </summary>
        public void SynchronizeTagValue(string tagName, int propIndex, string newValue, DateTime timestamp)
        {
            // Skips the call when the partner is already known to be NotAvailable, so tag writes
            // do not wait on a dead connection.
            try
            {
                if (RedundancyHelper.OtherServerStatus != RedundancyHelper.StatusOfServer.NotAvailable)
                {
                    // The timestamp is converted to UTC because protobuf Timestamp.FromDateTime
                    // rejects DateTime values whose Kind is not Utc.
                    this.Client.SynchronizeTagValue(new SynchronizeTagValueRequest()
                    {
                        TagName = tagName,
                        PropIndex = propIndex,
                        NewValue = newValue,
                        Timestamp = Timestamp.FromDateTime(timestamp.ToUniversalTime()),
                    });
                }


            }
            catch
            {
                _client = null;
            }
        }

        /// <summary>
        /// Fetches all tag values from the partner as a map from tag name to a list of key/value
        /// pairs and rebuilds that as nested dictionaries. If the call fails, or an inner list
        /// repeats a key and Add throws, it returns whatever was built up to that point.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> SendTagValues()
        {
            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
            try
            {
                foreach (var i in Client.SendTagValues(new SendTagValuesRequest()).TagValues)
                {
                    Dictionary<string, string> itemDictionary = new Dictionary<string, string>();
                    foreach (var item in i.Value.List)
                    {
                        itemDictionary.Add(item.Key, item.Value);
                    }
                    result.Add(i.Key, itemDictionary);
                }
                return result;
            }
            catch
            {
                _client = null;
                return result;
            }
        }

        /// <summary>
        /// Sends tag values to the partner in batches of up to 100 tags per request, so a large set
        /// does not go as one huge message.
        /// </summary>
        public void ProcessTagValues(Dictionary<string, Dictionary<string, string>> tagValues)
        {
            try
            {
                int count = 100;

                Dictionary<string, Dictionary<string, string>> aux = new Dictionary<string, Dictionary<string, string>>();

                foreach (var item in tagValues)
                {

                    // A batch that reached 100 was sent on the previous pass, so a new dictionary
                    // is started before more tags are added.
                    if (aux.Count == count)
                    {
                        aux = new Dictionary<string, Dictionary<string, string>>();
                    }

                    aux.Add(item.Key, item.Value);

                    // With 250 tags this sends at 100 and at 200, and the loop ends with 50 tags
                    // left in aux.
                    if (aux.Count == count)
                    {
                        this.Client.ProcessTagValues(new ProcessTagValuesRequest()
                        {
                            TagValues = { ToListKvpString(aux) }
                        });
                    }
                }

                // Sends the leftover partial batch. With exactly 200 tags, aux holds 100
                // already-sent tags after the loop, and the upper bound stops them being sent
                // twice. An empty input sends nothing.
                if (aux.Count > 0 && aux.Count < count)
                {
                    this.Client.ProcessTagValues(new ProcessTagValuesRequest()
                    {
                        TagValues = { ToListKvpString(aux) }
                    });
                }

            }
            catch (Exception ex)
            {
                _client = null;
            }

        }

        /// <summary>
        /// Turns the nested dictionaries into the proto map shape: outer key to a
        /// ListKvpStringString holding one KvpStringString per inner entry, in enumeration order.
        /// </summary>
        private MapField<string, ListKvpStringString> ToListKvpString(Dictionary<string, Dictionary<string, string>> values)
        {
            MapField<string, ListKvpStringString> p = new MapField<string, ListKvpStringString>();
            foreach (var item in values)
            {
                ListKvpStringString listKvpStringString = new ListKvpStringString();
                foreach (var s in item.Value)
                {
                    KvpStringString k = new KvpStringString()
                    {
                        Key = s.Key,
                        Value = s.Value
                    };

                    listKvpStringString.List.Add(k);
                }
                p.Add(item.Key, listKvpStringString);
            }
            return p;
        }


        #endregion

        #region Históricos

        /// <summary>
        /// Sends file to another server
        /// </summary>
        public bool UploadHistoryFile(string projectName, string fileName, byte[] fileContent)
        {
            // Null content returns false without contacting the partner; ByteString.CopyFrom would
            // throw on null.
            try
            {
                if (fileContent == null)
                    return false;

                return Client.UploadHistoryFile(new UploadHistoryFileRequest
                {
                    ProjectName = projectName,
                    FileName = fileName,
                    FileContent = ByteString.CopyFrom(fileContent)
                }).HasUploaded;
            }
            catch
            {
                _client = null;
                return false;
            }
        }

        /// <summary>
        /// Returns the partner's history file names, each paired with a long value from the reply,
        /// or an empty dictionary if the call fails.
        /// </summary>
        public Dictionary<string, long> GetHistoryFilesNames(string projectName)
        {
            Dictionary<string, long> result = new Dictionary<string, long>();
            try
            {
                result = new Dictionary<string, long>(Client.GetHistoryFilesNames(new GetHistoryFilesNamesRequest
                {
                    ProjectName = projectName
                }).HistoryFilesNames);
            }
            catch
            {
                _client = null;
            }
            return result;
        }

        /// <summary>
        /// Copies the alarm, event and history file maps from the reply, using an empty dictionary
        /// for any map that is null. If the call fails, the ProprietaryInfo is returned as newly
        /// constructed.
        /// </summary>
        public ProprietaryInfo GetProprietaryFilesInfo()
        {
            ProprietaryInfo proprietaryInfo = new ProprietaryInfo();
            try
            {
                GetProprietaryFilesInfoReply info = this.Client.GetProprietaryFilesInfo(new GetProprietaryFilesInfoRequest());
                if (info.AlarmsItems == null)
                    proprietaryInfo.Alarms = new Dictionary<string, long>();
                else
                    proprietaryInfo.Alarms = new Dictionary<string, long>(info.AlarmsItems);

                if (info.EventsItems == null)
                    proprietaryInfo.Events = new Dictionary<string, long>();
                else
                    proprietaryInfo.Events = new Dictionary<string, long>(info.EventsItems);

                if (info.HistoryItems == null)
                    proprietaryInfo.Histories = new Dictionary<string, long>();
                else
                    proprietaryInfo.Histories = new Dictionary<string, long>(info.HistoryItems);

            }
            catch
            {
                _client = null;
            }

            return proprietaryInfo;
        }

        /// <summary>
        /// Returns the partner's running-project fields in a fixed order: redundant flag, project
        /// name, server IP 1, server IP 2, port, other-server status. Callers index into the array
        /// by that order. A failure returns an empty array, so check Length before indexing.
        /// </summary>
        public object[] GetRunningProjectInfo()
        {
            try
            {
                var info = Client.GetRunningProjectInfo(new GetRunningProjectInfoRequest());
                return new object[]
                {
                    info.IsAppRedundant,
                    info.ProjectName,
                    info.ServerIP1,
                    info.ServerIP2,
                    info.Port,
                    info.OtherServerStatus
                };
            }
            catch
            {
                _client = null;
            }
            return new object[0];
        }

        /// <summary>
        /// Empty string on failure.
        /// </summary>
        public string GetRunningProjectName()
        {
            var retString = "";
            try
            {
                retString = Client.GetRunningProjectName(new GetRunningProjectNameRequest()).ProjectName;
            }
            catch
            {
                _client = null;
                retString = "";

            }
            return retString;
        }

        /// <summary>
        /// A null buffer returns false before any call. Otherwise true means the partner returned a
        /// reply; nothing in the reply is inspected.
        /// </summary>
        public bool SaveProject(byte[] buffer)
        {
            if (buffer == null)
                return false;
            try
            {
                if (!Equals(Client.SaveProject(new SaveProjectRequest
                {
                    ProjectBytes = ByteString.CopyFrom(buffer)
                }), null))
                    return true;
                else
                    return false;
            }
            catch
            {
                _client = null;
                return false;
            }
        }

        /// <summary>
        /// The calls below just forward a request. A failure is swallowed and only resets the
        /// client, so callers cannot tell whether the partner applied the change.
        /// </summary>
        public void SetProjectName(string projectName)
        {
            try
            {
                Client.SetProjectName(new SetProjectNameRequest
                {
                    ProjectName = projectName
                });
            }
            catch
            {
                _client = null;
            }
        }

        public void LoadProject()
        {
            try
            {
                Client.LoadProject(new LoadProjectRequest());
            }
            catch
            {
                 _client = null;
               
            }
        }

        /// <summary>
        /// Empty string on failure.
        /// </summary>
        public string GetLastProject()
        {
            var retString = "";
            try
            {
                retString = Client.GetLastProject(new GetLastProjectRequest()).ProjectName;
            }
            catch
            {
                _client = null;
                retString = "";

            }
            return retString;
        }


        /// <summary>
        /// Tells the partner which folder to use for projects.
        /// </summary>
        public void SetProjectsPath(string projectsPath)
        {
            try
            {
                Client.SetProjectsPath(new SetProjectsPathRequest
                {
                    ProjectsPath = projectsPath
                });
            }
            catch
            {
                _client = null;
            }
        }

        /// <summary>
        /// Both project transfer calls send an empty request and ignore the reply; any failure only
        /// clears the cached client.
        /// </summary>
        public void DownloadRedundancyProject()
        {
            try
            {
                Client.DownloadRedudancyProject(new DownloadRedudancyProjectRequest());
            }
            catch
            {
                _client = null;
            }
        }


        public void RequestRedundancyProject()
        {
            try
            {
                Client.RequestRedundancyProject(new RequestRedundancyProjectRequest());
            }
            catch
            {
                _client = null;
            }
        }

        /// <summary>
        /// Because this method is async void, the caller gets control back at the first await and
        /// cannot await completion or see errors. Exceptions are caught here and only reset the
        /// client. Each streamed message is converted and raised through the static history event
        /// as it arrives.
        /// </summary>
        async public void DownloadParcialHistoryFiles(List<string> tagNames, DateTime startDate, DateTime endDate)
        {
            try
            {
                using (var call = Client.DownloadParcialHistoryFilesStream(new DownloadParcialHistoryFilesRequest
                {
                    TagNames = { tagNames.ToArray() },
                    StartDate = Timestamp.FromDateTime(startDate.ToUniversalTime()),
                    EndDate = Timestamp.FromDateTime(endDate.ToUniversalTime())
                }))
                {
                    while (await call.ResponseStream.MoveNext())
                    {
                        Dictionary<string, HistoryItem[]> historyItems = ProtobufConverter.ConvertToDicHistoryItems((call.ResponseStream.Current.Items));
                        // The event is copied to a local before it is invoked, so an unsubscribe
                        // on another thread between the null check and the call cannot cause a
                        // null invocation.
                        OnProcessHistItemRedundancyHandler handler = OnProcessHistItemRedundancyEvent;
                        handler?.Invoke(historyItems);
                    }
                }
            }
            catch (Exception ex)
            {
                _client = null;
            }
        }

        /// <summary>
        /// Static, so a subscription made through any instance receives history items streamed by
        /// every instance.
        /// </summary>
        public delegate void OnProcessHistItemRedundancyHandler(Dictionary<string, HistoryItem[]> histItems);
        public static event OnProcessHistItemRedundancyHandler OnProcessHistItemRedundancyEvent;

        /// <summary>
        /// Removes a matching handler before adding it again, so calling Register repeatedly leaves
        /// one copy of the handler instead of several.
        /// </summary>
        public void RegisterOnProcessHistItemRedundancyEvent(OnProcessHistItemRedundancyHandler handler)
        {
            if (OnProcessHistItemRedundancyEvent != null)
            {
                // Unsubscribe to prevent duplicate
                UnregisterOnProcessHistItemRedundancyEvent(handler);
            }
            // Subscribe
            OnProcessHistItemRedundancyEvent += handler;
        }

        /// <summary>
        /// Looks for delegates in the invocation list whose target method is the same as the
        /// handler's method, and runs -= once for each match. Each -= removes the last entry equal
        /// to the handler, meaning the same method and the same target instance.
        /// </summary>
        public void UnregisterOnProcessHistItemRedundancyEvent(OnProcessHistItemRedundancyHandler handler)
        {
            if (OnProcessHistItemRedundancyEvent == null)
                return;

            Delegate[] clientList = OnProcessHistItemRedundancyEvent.GetInvocationList();

            for (int i = 0; i < clientList.Length; i++)
            {
                if (clientList[i].Method == handler.Method)
                {
                    OnProcessHistItemRedundancyEvent -= handler;
                }
            }
        }

        /// <summary>
        /// Requests the history files named in dic, with the long value sent alongside each name,
        /// and raises each streamed batch through the history event. It follows the same async void
        /// pattern as the partial download above.
        /// </summary>
        async public void DownloadHistoryFiles(Dictionary<string, long> dic)
        {
            try
            {
                using (var call = Client.DownloadHistoryFilesStream(new DownloadHistoryFilesRequest
                {
                    HistoryFilesNames = { dic }
                }))
                {
                    while (await call.ResponseStream.MoveNext())
                    {
                        Dictionary<string, HistoryItem[]> historyItems = ProtobufConverter.ConvertToDicHistoryItems((call.ResponseStream.Current.Items));
                        OnProcessHistItemRedundancyHandler handler = OnProcessHistItemRedundancyEvent;
                        handler?.Invoke(historyItems);
                    }
                }
            }
            catch (Exception ex)
            {
                _client = null;
            }
        }

        #endregion



        #region Connection

        /// <summary>
        /// Only drops the cached client reference; the next use of Client builds a new channel.
        /// </summary>
        public void Close()
        {
            if (_client != null)
            {
                _client = null;
            }
        }

        #endregion

        #region Logger


        /// <summary>
        /// Tells the partner which folder to write its logs to.
        /// </summary>
        public void SetLoggerPath(string loggerPath)
        {
            try
            {
                Client.SetLoggerPath(new SetLoggerPathRequest
                {
                    LoggerPath = loggerPath
                });
            }
            catch
            {
                _client = null;
            }
        }

        #endregion

        #region Alarm

        /// <summary>
        /// Static, like the history event, so alarm subscribers receive items streamed by every
        /// instance.
        /// </summary>
        public delegate void OnProcessAlarmItemRedundancyHandler(Dictionary<string, AlarmEngItem[]> alarmItems);
        public static event OnProcessAlarmItemRedundancyHandler OnProcessAlarmItemRedundancyEvent;

        /// <summary>
        /// Unsubscribes first so the same handler is not added twice.
        /// </summary>
        public void RegisterOnProcessAlarmItemRedundancyEvent(OnProcessAlarmItemRedundancyHandler handler)
        {
            if (OnProcessAlarmItemRedundancyEvent != null)
            {
                // Unsubscribe to prevent duplicate
                UnregisterOnProcessAlarmItemRedundancyEvent(handler);
            }
            // Subscribe
            OnProcessAlarmItemRedundancyEvent += handler;
        }

        /// <summary>
        /// Compares delegates by target method, the same way as the history version.
        /// </summary>
        public void UnregisterOnProcessAlarmItemRedundancyEvent(OnProcessAlarmItemRedundancyHandler handler)
        {
            if (OnProcessAlarmItemRedundancyEvent == null)
                return;

            Delegate[] clientList = OnProcessAlarmItemRedundancyEvent.GetInvocationList();

            for (int i = 0; i < clientList.Length; i++)
            {
                if (clientList[i].Method == handler.Method)
                {
                    OnProcessAlarmItemRedundancyEvent -= handler;
                }
            }
        }

        /// <summary>
        /// Null content returns false without a call; a failure also returns false.
        /// </summary>
        public bool UploadAlarmHistoryFile(string projectName, string fileName, byte[] fileContent)
        {
            try
            {
                if (fileContent == null)
                    return false;

                return Client.UploadAlarmHistoryFile(new UploadAlarmHistoryFileRequest
                {
                    ProjectName = projectName,
                    FileName = fileName,
                    FileContent = ByteString.CopyFrom(fileContent)
                }).HasUploaded;
            }
            catch
            {
                _client = null;
                return false;
            }
        }

        /// <summary>
        /// Streams alarm items for the requested files and raises each converted batch through the
        /// static alarm event. Async void: callers cannot await it.
        /// </summary>
        async public void DownloadAlarmFiles(Dictionary<string, long> dic)
        {
            try
            {
                using (var call = Client.DownloadAlarmFilesStream(new DownloadAlarmFilesRequest
                {
                    AlarmFilesNames = { dic }
                }))
                {
                    while (await call.ResponseStream.MoveNext())
                    {
                        var alarmItems = ProtobufConverter.ConvertToDicAlarmItems(call.ResponseStream.Current.Items);
                        OnProcessAlarmItemRedundancyHandler handler = OnProcessAlarmItemRedundancyEvent;
                        handler?.Invoke(alarmItems);
                    }
                }
            }
            catch (Exception ex)
            {
                _client = null;
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Static event for event-log items, shared by all instances.
        /// </summary>
        public delegate void OnProcessEventItemRedundancyHandler(List<EventEngItem> eventItems);
        public static event OnProcessEventItemRedundancyHandler OnProcessEventItemRedundancyEvent;

        /// <summary>
        /// Unsubscribes first so the same handler is not added twice.
        /// </summary>
        public void RegisterOnProcessEventItemRedundancyEvent(OnProcessEventItemRedundancyHandler handler)
        {
            if (OnProcessEventItemRedundancyEvent != null)
            {
                // Unsubscribe to prevent duplicate
                UnregisterOnProcessEventItemRedundancyEvent(handler);
            }
            // Subscribe
            OnProcessEventItemRedundancyEvent += handler;
        }

        /// <summary>
        /// Compares delegates by target method, as in the other unregister methods.
        /// </summary>
        public void UnregisterOnProcessEventItemRedundancyEvent(OnProcessEventItemRedundancyHandler handler)
        {
            if (OnProcessEventItemRedundancyEvent == null)
                return;

            Delegate[] clientList = OnProcessEventItemRedundancyEvent.GetInvocationList();

            for (int i = 0; i < clientList.Length; i++)
            {
                if (clientList[i].Method == handler.Method)
                {
                    OnProcessEventItemRedundancyEvent -= handler;
                }
            }
        }

        /// <summary>
        /// Streams event items for the requested files. Unlike history and alarms, a batch whose
        /// conversion returns null is skipped instead of being raised.
        /// </summary>
        async public void DownloadEventFiles(Dictionary<string, long> dic)
        {
            try
            {
                using (var call = Client.DownloadEventFilesStream(new DownloadEventFilesRequest
                {
                    EventFilesNames = { dic }
                }))
                {
                    while (await call.ResponseStream.MoveNext())
                    {
                        var eventItems = ProtobufConverter.ConvertToListEventItems(call.ResponseStream.Current.Items.ToList());
                        if (eventItems != null)
                        {
                            OnProcessEventItemRedundancyHandler handler = OnProcessEventItemRedundancyEvent;
                            handler?.Invoke(eventItems);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _client = null;
            }
        }

        /// <summary>
        /// Null content returns false without a call; a failure also returns false.
        /// </summary>
        public bool UploadEventHistoryFile(string projectName, string fileName, byte[] fileContent)
        {

            try
            {
                if (fileContent == null)
                    return false;

                return Client.UploadEventHistoryFile(new UploadEventHistoryFileRequest
                {
                    ProjectName = projectName,
                    FileName = fileName,
                    FileContent = ByteString.CopyFrom(fileContent)
                }).HasUploaded;
            }
            catch
            {
                _client = null;
                return false;
            }
        }

        #endregion

        #region Recette

        /// <summary>
        /// Uploads a recipe file. A path under the project folder is sent relative to it, so the
        /// partner can place it under its own project folder even if the two servers use different
        /// project locations.
        /// </summary>
        public bool UploadRecipeFile(string projectName, string filePath, byte[] fileContent)
        {

            try
            {
                if (fileContent == null)
                    return false;

                bool isRelativePath = false;

                // Paths outside the project folder are sent unchanged with IsRelativePath false,
                // and the partner writes them as absolute paths.
                if (filePath.StartsWith(Paths.ProjectPath))//REDUNDANCIA
                {
                    isRelativePath = true;
                    filePath = filePath.Replace(Paths.ProjectPath, "");
                }


                return Client.UploadRecipeFile(new UploadRecipeFileRequest
                {
                    ProjectName = projectName,
                    FilePath = filePath,
                    IsRelativePath = isRelativePath,
                    FileContent = ByteString.CopyFrom(fileContent)
                }).HasUploaded;
            }
            catch
            {
                _client = null;
                return false;
            }
        }

        /// <summary>
        /// Writes each streamed recipe file to disk. Relative paths are placed under the local
        /// project folder and absolute paths are used as given. Errors stop the whole download and
        /// are logged; unlike the other downloads, the exception is logged as well as clearing the
        /// client.
        /// </summary>
        async public void DownloadRecipeFiles(List<string> paths)
        {
            try
            {
                using (var call = Client.DownloadRecipeFilesStream(new DownloadRecipeFilesRequest
                {
                    Paths = { paths }
                }))
                {
                    while (await call.ResponseStream.MoveNext())
                    {

                        var item = call.ResponseStream.Current;

                        var finalPath = item.Path;
                        if (item.IsRelativePath)
                        {
                            finalPath = Path.Combine(Paths.ProjectPath, item.Path);
                            // Skips any relative path that resolves outside the project folder,
                            // for example through ".." segments, so a streamed item cannot write
                            // outside the project.
                            if (!IsInsideFolder(Paths.ProjectPath, finalPath))
                                continue;
                        }

                        // Creates any missing folders and deletes an existing file before the
                        // write, so the new content fully replaces the old file.
                        string directory = Path.GetDirectoryName(finalPath);
                        if (!Directory.Exists(directory))
                            Directory.CreateDirectory(directory);

                        if (File.Exists(finalPath))
                            File.Delete(finalPath);

                        byte[] bytes = item.FileContent.ToByteArray();

                        using (var stream = new FileStream(finalPath, FileMode.Create))
                        {
                            stream.Write(bytes, 0, bytes.Length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "MasterListenerClientHelper.DownloadRecipeFiles");
            }
        }

        /// <summary>
        /// Checks containment by resolving both paths and taking the relative path between them.
        /// With base /proj, the path /proj/r/a.rcp gives "r/a.rcp" and passes; /proj/../etc/x gives
        /// "../etc/x" and fails; a path on another drive gives a rooted result and fails. An empty
        /// or null base is treated as the current folder.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            string relative = Path.GetRelativePath(fullBase, Path.GetFullPath(path));
            return relative != ".."
                && !relative.StartsWith(".." + Path.DirectorySeparatorChar)
                && !relative.StartsWith(".." + Path.AltDirectorySeparatorChar)
                && !Path.IsPathRooted(relative);
        }

        #endregion

        #region DynamicTags

        /// <summary>
        /// Converts the property dictionary to a proto map and asks the partner to add a dynamic
        /// tag to the named vector. Unlike most calls in this class, the dynamic-tag methods
        /// swallow failures without clearing the cached client.
        /// </summary>
        public void AddDynamicTag(string vectorName, Dictionary<string, object> properties)
        {
            try
            {
                var localProperties = ProtobufConverter.ConvertToMapField(properties);

                this.Client.AddDynamicTagToRedundant(new AddDynamicTagToRedundantRequest()
                {
                    VectorName = vectorName,
                    Properties = { localProperties }
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Asks the partner to clear the dynamic tags of the named vector.
        /// </summary>
        public void ClearDynamicTag(string vectorName)
        {
            try
            {
                this.Client.ClearDynamicTagToRedundant(new ClearDynamicTagToRedundantRequest()
                {
                    VectorName = vectorName,
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Asks the partner to remove the dynamic tag at the given index from the named vector.
        /// </summary>
        public void RemoveDynamicTag(string vectorName, int index)
        {
            try
            {
                this.Client.RemoveDynamicTagToRedundant(new RemoveDynamicTagToRedundantRequest()
                {
                    VectorName = vectorName,
                    Index = index,
                });
            }
            catch
            {

            }
        }

        #endregion

        #region License

        /// <summary>
        /// Uses a fixed 10-second deadline and copies the four license fields into a
        /// RedundancyLicenseInfo. Returns null on failure or timeout, so callers must check for
        /// null.
        /// </summary>
        public RedundancyLicenseInfo GetRedundancyLicenseInfo()
        {
            RedundancyLicenseInfo result = null;
            try
            {
                var info = this.Client.GetRedundancyLicenseInfo(new GetRedundancyLicenseInfoRequest(), deadline: DateTime.UtcNow.AddMilliseconds(10000));
                result = new RedundancyLicenseInfo()
                {
                    NumberOfTags = info.NumberOfTags,
                    NumberOfClients = info.NumberOfClients,
                    LicenseType = info.LicenseType,
                    LicenseVersion = info.LicenseVersion
                };
            }
            catch (Exception ex)
            {
                _client = null;
                result = null;
            }
            return result;
        }

        #endregion
    }
}
