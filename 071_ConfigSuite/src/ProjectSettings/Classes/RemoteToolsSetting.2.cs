using System.Runtime.Serialization;
#pragma warning disable CS8618

namespace ConfigSuite.ProjectSettings.Classes
{
    /// <summary>
    /// Name and Namespace set the serialized element names, and each DataMember Name below sets its
    /// field's key; changing them keeps older saved settings from loading into these fields.
    /// </summary>
    [DataContract(Name = "RemoteToolsSetting", Namespace = "ConfigSuite.Classes")]
    public class RemoteToolsSetting
    {
        /// <summary>
        /// Remote IP
        /// </summary>
        [DataMember(Name = "TargetHost")]
        private string _targetHost;
        /// <summary>
        /// DataMember is placed on the private backing fields, so these fields, not the properties,
        /// are what get serialized; renaming a field is harmless but changing its Name is not.
        /// </summary>
        public string TargetHost { get => _targetHost;
            set
            {
                _targetHost = value;
            }
        }
        
        /// <summary>
        /// Remote port, by default is 9004.
        /// </summary>
        [DataMember(Name = "TargetPort")]
        private string _targetPort;
        /// <summary>
        /// The port is stored as text, so any value round-trips unchanged and callers must parse
        /// and check it themselves.
        /// </summary>
        public string TargetPort
        {
            get => _targetPort;
            set
            {
                _targetPort = value;
            }
        }

        /// <summary>
        /// Remote user
        /// </summary>
        [DataMember(Name = "TargetUser")]
        private string _targetUser;
        public string TargetUser
        {
            get => _targetUser;
            set
            {
                _targetUser = value;
            }
        }

        /// <summary>
        /// Remote password
        /// </summary>
        [DataMember(Name = "TargetPassword")]
        private string _targetPassword;
        /// <summary>
        /// Held and serialized as given, so it ends up in the saved settings file in the same form.
        /// </summary>
        public string TargetPassword
        {
            get => _targetPassword;
            set
            {
                _targetPassword = value;
            }
        }

        /// <summary>
        /// Local path where the installation log file will be saved with the Backup and Installation Results.
        /// </summary>
        [DataMember(Name = "InstallLogPath")]
        private string _installerLogPath;
        public string InstallLogPath
        {
            get => _installerLogPath;
            set
            {
                _installerLogPath = value;
            }
        }

        /// <summary>
        /// Local path where the .sifx files will be created.
        /// </summary>
        [DataMember(Name = "UploadLocalPath")]
        private string _uploadLocalPath;
        public string UploadLocalPath
        {
            get => _uploadLocalPath;
            set
            {
                _uploadLocalPath = value;
            }
        }

        /// <summary>
        /// Remote path where the .sifx will be send and the project will be installed.
        /// </summary>
        [DataMember(Name = "UploadTargetPath")]
        private string _uploadTargetPath;
        public string UploadTargetPath
        {
            get => _uploadTargetPath;
            set
            {
                _uploadTargetPath = value;
            }
        }

        /// <summary>
        /// Remote Project settings that will be used to send to the redundancy
        /// </summary>
        [DataMember(Name = "RedundancyTargetProjectPath")]
        private string _remoteRedundancyTargetProjectPath;
        public string RedundancyTargetProjectPath
        {
            get => _remoteRedundancyTargetProjectPath;
            set
            {
                _remoteRedundancyTargetProjectPath = value;
            }
        }

        /// <summary>
        /// Saved under the RedundancyTargetLoggerPath key next to the project path above; both are
        /// plain strings and may be empty.
        /// </summary>
        [DataMember(Name = "RedundancyTargetLoggerPath")]
        private string _remoteRedundancyTargetLoggerPath;
        public string RedundancyTargetLoggerPath
        {
            get => _remoteRedundancyTargetLoggerPath;
            set
            {
                _remoteRedundancyTargetLoggerPath = value;
            }
        }

        /// <summary>
        /// Remote path where it will get the files set to be send.
        /// </summary>
        [DataMember(Name = "UploadSendFilesPath")]
        private string _uploadSendFilesPath;
        public string UploadSendFilesPath
        {
            get => _uploadSendFilesPath;
            set
            {
                _uploadSendFilesPath = value;
            }
        }

        /// <summary>
        /// Local path where the Loggers will be downloaded into this computer.
        /// </summary>
        [DataMember(Name = "DownloadLocalPath")]
        private string _downloadLocalPath;
        public string DownloadLocalPath
        {
            get => _downloadLocalPath;
            set
            {
                _downloadLocalPath = value;
            }
        }

        /// <summary>
        /// Remote path where the Backup logger.rls file will be created.
        /// </summary>
        [DataMember(Name = "DownloadTargetPath")]
        private string _downloadTargetPath;
        public string DownloadTargetPath
        {
            get => _downloadTargetPath;
            set
            {
                _downloadTargetPath = value;
            }
        }

        /// <summary>
        /// Remote path where the Backup logger.rls file will be transfer to this computer.
        /// </summary>
        [DataMember(Name = "DownloadGetFilesPath")]
        private string _downloadGetFilesPath;
        public string DownloadGetFilesPath
        {
            get => _downloadGetFilesPath;
            set
            {
                _downloadGetFilesPath = value;
            }
        }

        /// <summary>
        /// A DataContract deserializer does not run constructors, so these defaults apply only to
        /// objects created in code; fields missing from a saved file are left null.
        /// </summary>
        public RemoteToolsSetting()
        {
            _targetHost = "";
            // 9004 is the default port given as the string "9004".
            _targetPort = 9004.ToString();
            _targetUser = ""; 
            _targetPassword = "";
            _installerLogPath = "";
            _uploadTargetPath = "";
            _remoteRedundancyTargetProjectPath = "";
            _remoteRedundancyTargetLoggerPath = "";
            _uploadSendFilesPath = "";
            _downloadLocalPath = "";
            _downloadTargetPath = "";
            _downloadGetFilesPath = "";
        }



    }
}
