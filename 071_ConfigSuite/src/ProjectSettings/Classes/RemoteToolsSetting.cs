/*
 * Carries the serializable connection details and file-path settings for the remote tools: target
 * host, port and credentials, plus upload, download, install-log and redundancy paths. The private
 * fields form the data contract under explicit names, while the public properties only read and
 * write those fields. Stored data is matched against the contract namespace, which differs from
 * the C# namespace.
 */
using System.Runtime.Serialization;

namespace ConfigSuite.ProjectSettings.Classes
{
    [DataContract(Name = "RemoteToolsSetting", Namespace = "ConfigSuite.Classes")]
    public class RemoteToolsSetting
    {
        /// <summary>
        /// Each member is named explicitly, so the serialized element names stay as written even if
        /// a field is renamed.
        /// </summary>
        [DataMember(Name = "TargetHost")]
        private string targetHost;
        [DataMember(Name = "TargetPort")]
        private string targetPort;
        [DataMember(Name = "TargetUser")]
        private string targetUser;
        [DataMember(Name = "TargetPassword")]
        private string targetPassword;
        [DataMember(Name = "InstallLogPath")]
        private string installLogPath;
        [DataMember(Name = "UploadLocalPath")]
        private string uploadLocalPath;
        [DataMember(Name = "UploadTargetPath")]
        private string uploadTargetPath;
        [DataMember(Name = "RedundancyTargetProjectPath")]
        private string redundancyTargetProjectPath;
        [DataMember(Name = "RedundancyTargetLoggerPath")]
        private string redundancyTargetLoggerPath;
        [DataMember(Name = "UploadSendFilesPath")]
        private string uploadSendFilesPath;
        [DataMember(Name = "DownloadLocalPath")]
        private string downloadLocalPath;
        [DataMember(Name = "DownloadTargetPath")]
        private string downloadTargetPath;
        [DataMember(Name = "DownloadGetFilesPath")]
        private string downloadGetFilesPath;

        /// <summary>
        /// These pass-through properties carry no DataMember attribute, so serialization goes
        /// through the fields only, and the setters do no validation.
        /// </summary>
        public string TargetHost { get => targetHost; set => targetHost = value; }
        public string TargetPort { get => targetPort; set => targetPort = value; }
        public string TargetUser { get => targetUser; set => targetUser = value; }
        public string TargetPassword { get => targetPassword; set => targetPassword = value; }
        public string InstallLogPath { get => installLogPath; set => installLogPath = value; }
        public string UploadLocalPath { get => uploadLocalPath; set => uploadLocalPath = value; }
        public string UploadTargetPath { get => uploadTargetPath; set => uploadTargetPath = value; }
        public string UploadSendFilesPath { get => uploadSendFilesPath; set => uploadSendFilesPath = value; }
        public string DownloadLocalPath { get => downloadLocalPath; set => downloadLocalPath = value; }
        public string DownloadTargetPath { get => downloadTargetPath; set => downloadTargetPath = value; }
        public string DownloadGetFilesPath { get => downloadGetFilesPath; set => downloadGetFilesPath = value; }
        public string RedundancyTargetProjectPath { get => redundancyTargetProjectPath; set => redundancyTargetProjectPath = value; }
        public string RedundancyTargetLoggerPath { get => redundancyTargetLoggerPath; set => redundancyTargetLoggerPath = value; }

        /// <summary>
        /// Runs only on normal construction. A DataContractSerializer read skips it, so members
        /// absent from the stored data stay null.
        /// </summary>
        public RemoteToolsSetting()
        {
            targetHost = "";
            // The port is kept as text and defaults to the string form of
            // SmartViewPorts.RemoteToolsPort. This class does not require the value to be a
            // number.
            targetPort = ConfigSuite.Configuration.SmartViewPorts.RemoteToolsPort.ToString();
            targetUser = "";
            targetPassword = "";
            installLogPath = "";
            uploadTargetPath = "";
            redundancyTargetProjectPath = "";
            redundancyTargetLoggerPath = "";
            uploadSendFilesPath = "";
            downloadLocalPath = "";
            downloadTargetPath = "";
            downloadGetFilesPath = "";
        }
    }
}
