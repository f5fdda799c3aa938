/*
 * Wraps the MasterListener gRPC service that runs on the other server of a redundant pair. The
 * Client property creates one client lazily, over a channel from GrpcCertificateHelper, and caches
 * it. Each instance method catches any exception, sets the cached client to null so the next call
 * builds a new channel, and returns a fallback such as an empty value, zero ticks, false or
 * NotAvailable. Through these calls a server can send or fetch the project settings file, push or
 * pull tag values, set the master and query the peer's status and version. A static helper takes
 * the peer's address from the project settings.
 */
using Grpc.Net.Client;
using System.Collections.Generic;
using System.IO;
using GrpcProto.Protos;
using static GrpcProto.Protos.MasterListener;
using Google.Protobuf.WellKnownTypes;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using Kernel.ProjectInfo;
using ConfigSuite;
using System.Linq;
using System;

namespace Kernel.AppClient
{
    public partial class MasterListenerClientHelper
    {
        private string _serverIPAdress;
        /// <summary>
        /// Starts at the configured gRPC port. The first constructor assigns the same value again,
        /// and the second replaces it with its argument.
        /// </summary>
        public int Port = ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort;
        /// <summary>
        /// Stays null until Client is first read, and is set back to null after any failed call so
        /// the next read reconnects.
        /// </summary>
        MasterListener.MasterListenerClient _clientInstance;

        // handler for  Redundancy event
        private delegate void OnProcessHistItemRedundancyHandler(GrpcProto.Protos.SynchronizeHistItemRequest request);
        private delegate void OnProcessAlarmItemRedundancyHandler(GrpcProto.Protos.SynchronizeAlarmItemRequest request);
        private delegate void OnProcessEventItemRedundancyHandler(GrpcProto.Protos.SynchronizeEventItemRequest request);

        private static OnProcessHistItemRedundancyHandler _onProcessHistItemRedundancy;
        private static OnProcessAlarmItemRedundancyHandler _onProcessAlarmItemRedundancy;
        private static OnProcessEventItemRedundancyHandler _onProcessEventItemRedundancy;

        public MasterListenerClientHelper(string IPConn)
        {
            _serverIPAdress = IPConn;
            Port = ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort;
        }

        public MasterListenerClientHelper(string IPConn, int port)
        {
            Port = port;
            _serverIPAdress = IPConn;
        }

        public MasterListenerClient Client
        {
            get
            {
                if (_clientInstance == null)
                {
                    GrpcChannel channel = GrpcCertificateHelper.CreateGrpcChannel($"https://{_serverIPAdress}:{Port}");

                    _clientInstance = new MasterListener.MasterListenerClient(channel);
                }

                return _clientInstance;
            }

        }        

        /// <summary>
        /// If any local address of this machine equals Server1, the peer is Server2; otherwise the
        /// peer is Server1. When no settings are loaded, or any exception occurs, the result is an
        /// empty string.
        /// </summary>
        public static string GetOtherServerIP()
        {
            string ip = "";
            try
            {
                if (ProjectSettingsHandler.CurrentProjectSetting == null)
                    ip = "";
                else
                {
                    if (NetworkHelper.GetLocalIpAddresses().Contains(ProjectSettingsHandler.CurrentProjectSetting.Server1))
                        ip = ProjectSettingsHandler.CurrentProjectSetting.Server2;
                    else
                        ip = ProjectSettingsHandler.CurrentProjectSetting.Server1;
                }
            }
            catch
            {
                ip = "";
            }

            return ip;
        }

        public void SetMasterServer(ProjectInfo.ProjectInfo project, string masterIP, int masterPort)
        {
            try
            {
                // The project's ID is sent as its string form, together with its name and version.
                GrpcProto.Protos.ProjectInfoProto p = new GrpcProto.Protos.ProjectInfoProto();
                p.ProjectId = project.ProjectID.ToString();
                p.ProjectName = project.ProjectName;                
                p.ProjectVersion = project.ProjectVersion;

                Client.SetMasterServer(new GrpcProto.Protos.SetMasterServerRequest() { 
                    Project = p, 
                    MasterIP = masterIP,  
                    MasterPort = masterPort 
                });

            }
            catch
            {
                _clientInstance = null;
            }
        }

        public DateTime StopRedundancyServer(bool clearRedundancy = false)
        {
            DateTime dateTimeStopped;
            try
            {
                // The server replies with a protobuf Timestamp, which ToDateTime turns into a UTC
                // DateTime. The next line converts it to local time.
                dateTimeStopped = Client.StopRedundancyServer(new StopRedundancyServerRequest() { ClearRedundancy = clearRedundancy }).DateTimeStopped.ToDateTime();
                dateTimeStopped = dateTimeStopped.ToLocalTime();
            }
            catch
            {
                _clientInstance = null;
                // A result of zero ticks, equal to DateTime.MinValue, tells the caller that the
                // call failed.
                dateTimeStopped = new DateTime(0);
            }
            return dateTimeStopped;
        }

        public KeyValuePair<Guid, int> HasMasterConfigured()
        {
            try
            {
                KeyValuePair<Guid, int> kvGuidPort = new KeyValuePair<Guid, int>();

                var masterConfigurationResponse = Client.HasMasterConfigured(new HasMasterConfiguredRequest() { });
                // The reply's map can hold any number of entries, and each one overwrites the
                // pair, so the last one enumerated wins. An empty map leaves the default pair of
                // Guid.Empty and 0. A key that is not a valid Guid throws, and the catch then
                // returns the same default.
                foreach (var item in masterConfigurationResponse.MasterConfig)
                    kvGuidPort = new KeyValuePair<Guid, int>(new Guid(item.Key), item.Value);
                return kvGuidPort;
            }
            catch
            {
                _clientInstance = null;
            }
            return new KeyValuePair<Guid, int>();
        }

        public void SendProjectSettings()
        {
            byte[] projectSettingsFile = new byte[0];

            try
            {
                // If the settings file is missing, the method returns without contacting the
                // server.
                if (!File.Exists(ProjectSettingsHandler.ProjectSettingsPath))
                    return;
                else
                    projectSettingsFile = File.ReadAllBytes(ProjectSettingsHandler.ProjectSettingsPath);

                Client.SendProjectSettings(new SendProjectSettingsRequest() { File = Google.Protobuf.ByteString.CopyFrom(projectSettingsFile) });
            }
            catch
            {
                _clientInstance = null;
            }
        }

        public void GetProjectSettings()
        {
            try
            {

                byte[] projectSettingsFile = Client.GetProjectSettings(new GetProjectSettingsRequest() { }).File.ToByteArray();

                // FileMode.Create replaces any existing file with the bytes from the peer.
                using (FileStream fsSave = new FileStream(ProjectSettingsHandler.ProjectSettingsPath, FileMode.Create, FileAccess.Write))
                {
                    fsSave.Write(projectSettingsFile, 0, projectSettingsFile.Length);                    
                }
                // Reloads the settings from the file just written, so the in-memory settings match
                // the peer's. The reload is skipped if the fetch or the write fails.
                ProjectSettingsHandler.initProjectSettings(ProjectSettingsHandler.ProjectSettingsPath);
            }
            catch
            {
                _clientInstance = null;
            }
        }

        public bool IsRedundancyServerLinux()
        {
            bool ret;
            try
            {
                ret = Client.IsRedundancyServerLinux(new IsRedundancyServerLinuxRequest() { }).Ret;
            }
            catch
            {
                _clientInstance = null;
                // A failure returns false, which the caller cannot tell apart from a peer that
                // answered "not Linux".
                ret = false;
            }
            return ret;
        }

        public RedundancyHelper.StatusOfServer ServerStatus(double deadline = 10000d)
        {
            RedundancyHelper.StatusOfServer ret;
            try
            {
                // The deadline argument is in milliseconds, counted from the current UTC time, so
                // the default of 10000 allows 10 seconds. The numeric status in the reply is cast
                // straight to the enum. Any failure, including a passed deadline, yields
                // NotAvailable.
                ret = (RedundancyHelper.StatusOfServer)Client.ServerStatus(new ServerStatusRequest() { }, deadline: DateTime.UtcNow.AddMilliseconds(deadline)).ServerStatus;
            }
            catch
            {
                _clientInstance = null;
                ret = RedundancyHelper.StatusOfServer.NotAvailable;
            }
            return ret;
        }

        public string GetServerVersion()
        {
            string version;
            try
            {
                version = Client.GetServerVersion(new GetServerVersionRequest() { }).Version;
            }
            catch
            {
                _clientInstance = null;
                // An empty string means the version could not be read.
                version = "";
            }
            return version;
        }

        public void SynchronizeTagValue(string tagName, int propIndex, string newValue, DateTime timestamp)
        {            
            try
            {
                // The call is sent only while the static OtherServerStatus is anything other than
                // NotAvailable; otherwise the value is dropped with no error.
                if ((RedundancyHelper.OtherServerStatus != RedundancyHelper.StatusOfServer.NotAvailable))
                {
                    Client.SynchronizeTagValue(new GrpcProto.Protos.SynchronizeTagValueRequest() { 
                        TagName = tagName, 
                        PropIndex = propIndex, 
                        NewValue = newValue, 
                        Timestamp = Timestamp.FromDateTime(timestamp.ToUniversalTime())
                    });                    
                }
            }
            catch
            {
                _clientInstance = null;
            }
        }

        public Dictionary<string, Dictionary<string, string>> SendTagValues()
        {           
            Dictionary<string, Dictionary<string, string>> tagPropValues = new Dictionary<string, Dictionary<string, string>>();
            try
            {
                var tagValuesReply = Client.SendTagValues(new SendTagValuesRequest() { });
                                
                foreach (var item in tagValuesReply.TagValues)
                {
                    Dictionary<string, string> propValues = new Dictionary<string, string>();
                    // Each tag's packed value is cast to ListKvpStringString, which holds that
                    // tag's property name and value pairs.
                    foreach (var itemProp in ((GrpcProto.Protos.ListKvpStringString)(item.Value)).List)
                    {
                        // Add throws on a repeated property or tag name. The catch then returns
                        // only the tags added before that point.
                        propValues.Add(itemProp.Key, itemProp.Value);
                    }
                    tagPropValues.Add(item.Key, propValues);
                }
            }
            catch
            {
                _clientInstance = null;
            }
            // After any failure the dictionary may be empty or only partly filled, since nothing
            // in the return value marks the error.
            return tagPropValues;
        }

    }

}
