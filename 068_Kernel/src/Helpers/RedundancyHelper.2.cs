/*
 * Holds the process-wide redundancy settings and state for the Kernel and turns redundancy status
 * into localized text. Path, IP, port and last-project settings are stored in the appSettings of
 * the Kernel.dll configuration file in the install folder. They are read from disk on every get
 * through GetAppSettingValue and written on every set through SetAppSettingValue. Flags, server
 * status and redundancy status live only in static fields shared by all callers in the process.
 * Status changes made through SetRedundancyServerStatusAndLog are logged as "old to new" and
 * appended to a text log. SetRemoteIPBasedOnRedundancy queries the redundancy service to choose
 * the remote and backup server addresses.
 */
using ConfigSuite.Configuration;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using ConfigSuite.SharedSettings;
using Kernel.Clients;
using Kernel.Messages;
using Kernel.ProjectInfo;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Kernel.Helpers
{
    /// <summary>
    /// Helper pour gérer les infos liées à la redondance
    /// </summary>
    public abstract class RedundancyHelper
    {
        /// <summary>
        /// Starts false and lives only in memory, so it must be set again after each process start.
        /// </summary>
        private static bool isRedundancyServer = false;

        /// <summary>
        /// Falls back to the RedundancyLogger folder under the install path when the setting is
        /// empty or names a folder that does not exist, so the getter never returns an empty
        /// string.
        /// </summary>
        public static string RedundancyLoggerPath
        {
            get
            {
                var path = GetAppSettingValue(nameof(RedundancyLoggerPath));
                if (string.IsNullOrEmpty(path))
                {
                    return Path.Combine(Paths.InstallPath, "RedundancyLogger");
                }
                // A configured folder that has been removed is not recreated here; the default
                // folder is used instead.
                if (!Directory.Exists(path))
                {
                    return Path.Combine(Paths.InstallPath, "RedundancyLogger");

                }
                return path;
            }
            set
            {
                SetAppSettingValue(nameof(RedundancyLoggerPath), value);
            }
        }

        /// <summary>
        /// Both IP settings are returned exactly as stored, and a missing key gives an empty
        /// string.
        /// </summary>
        public static string RedundancyIP1
        {
            get
            {
                return GetAppSettingValue(nameof(RedundancyIP1));
            }
            set
            {
                SetAppSettingValue(nameof(RedundancyIP1), value);
            }
        }

        public static string RedundancyIP2
        {
            get
            {
                return GetAppSettingValue(nameof(RedundancyIP2));
            }
            set
            {
                SetAppSettingValue(nameof(RedundancyIP2), value);
            }
        }

        /// <summary>
        /// Returned as text; for example, an empty setting yields the gRPC server port number
        /// converted with ToString.
        /// </summary>
        public static string RedundancyPort
        {
            get
            {
                string port;
                port = GetAppSettingValue(nameof(RedundancyPort));
                if (string.IsNullOrEmpty(port)) // Si le port n'est pas défini, on utilise le port standard du grpcServer.
                {
                    Int32 defaultPort = SmartViewPorts.GrpcServerPort;
                    return defaultPort.ToString();
                }
                return port;
            }
            set
            {
                SetAppSettingValue(nameof(RedundancyPort), value);
            }
        }


        /// <summary>
        /// The three file flags start true, are in memory only and are not persisted to the
        /// configuration file.
        /// </summary>
        private static bool hasHFFileToProcess = true;
        public static bool HasHFFileToProcess
        {
            get
            {
                return hasHFFileToProcess;
            }
            set
            {
                hasHFFileToProcess = value;
            }
        }

        private static bool hasALRFileToProcess = true;
        public static bool HasALRFileToProcess
        {
            get
            {
                return hasALRFileToProcess;
            }
            set
            {
                hasALRFileToProcess = value;
            }
        }

        private static bool hasEVFileToProcess = true;
        public static bool HasEVFileToProcess
        {
            get
            {
                return hasEVFileToProcess;
            }
            set
            {
                hasEVFileToProcess = value;
            }
        }

        /// <summary>
        /// Uses the same fallback rule as RedundancyLoggerPath, with the RedundancyProjects folder
        /// under the install path.
        /// </summary>
        public static string RedundancyProjectsPath
        {
            get
            {
                var path = GetAppSettingValue(nameof(RedundancyProjectsPath));
                if (string.IsNullOrEmpty(path))
                {
                    return Path.Combine(Paths.InstallPath, "RedundancyProjects");
                }
                if (!Directory.Exists(path))
                {
                    return Path.Combine(Paths.InstallPath, "RedundancyProjects");
                }
                return path;
            }
            set
            {
                SetAppSettingValue(nameof(RedundancyProjectsPath), value);
            }
        }

        public static string RedundancyLastProject
        {
            get
            {
                var lastProject = GetAppSettingValue(nameof(RedundancyLastProject));
                return lastProject;
            }
            set
            {
                SetAppSettingValue(nameof(RedundancyLastProject), value);
            }
        }

        /// <summary>
        /// Indique si le serveur est configuré pour la redondance.
        /// </summary>
        public static bool IsRedundancyServer
        {
            get
            {
                return isRedundancyServer;
            }
            set
            {
                isRedundancyServer = value;
            }
        }

        /// <summary>
        /// Null until a caller assigns it.
        /// </summary>
        private static MasterInfo masterInfo;

        /// <summary>
        /// Informations lues par le serviceRedundancy lu sur le disque.
        /// </summary>
        public static MasterInfo MasterInfo
        {
            get
            {
                return masterInfo;
            }
            set
            {
                masterInfo = value;
            }
        }

        /// <summary>
        /// Stays at the first enum value, NotConfigured, until it is assigned.
        /// </summary>
        private static StatusOfServer otherServerStatus;
        public static StatusOfServer OtherServerStatus
        {
            get
            {
                return otherServerStatus;
            }
            set
            {
                otherServerStatus = value;
            }
        }

        private static bool requestRedundancyProject = false;
        public static bool RequestRedundancyProject
        {
            get
            {
                return requestRedundancyProject;
            }
            set
            {
                requestRedundancyProject = value;
            }
        }

        private static bool needToSendRedundancyProject = false;
        public static bool NeedToSendRedundancyProject
        {
            get
            {
                return needToSendRedundancyProject;
            }
            set
            {
                needToSendRedundancyProject = value;
            }
        }

        /// <summary>
        /// Guards only the log file append in WriteToRedundancyLogFile, so lines written from
        /// several threads in this process do not interleave.
        /// </summary>
        private static readonly object statusLockObject = new object();
        public static StatusOfServer serverStatus = StatusOfServer.NotAvailable;

        public static StatusOfServer ServerStatus
        {
            get
            {
                return serverStatus;
            }
            set
            {
                // Assigning the current value returns early and leaves the field as it is.
                if (serverStatus == value)
                {
                    return;
                }
                serverStatus = value;
            }
        }

        /// <summary>
        /// Localize(StatusOfServer) has its own text only for NotAvailable, Waiting, StandBy and
        /// Running; any other member shows the version-conflict text.
        /// </summary>
        public enum StatusOfServer
        {
            NotConfigured,
            VersionConflit,
            NotAvailable,
            Starting,
            Waiting,
            Switching,
            StandBy,
            Running,
        }

        /// <summary>
        /// Member names are compared as strings in Localize(string), so renaming a member changes
        /// which text it gets.
        /// </summary>
        public enum StatusOfRedundancy
        {
            Stopped,
            Waiting,
            StandBy,
            Active,
        }

        public static StatusOfRedundancy redundancyStatus = StatusOfRedundancy.Stopped;

        public static StatusOfRedundancy RedundancyStatus
        {
            get
            {
                return redundancyStatus;
            }
            set
            {
                if (redundancyStatus == value)
                {
                    return;
                }
                redundancyStatus = value;
            }
        }

        /// <summary>
        /// Loads Kernel.dll from the install path and opens the .config that sits next to it. It
        /// returns the value of the key, or an empty string when the key is absent. The key must be
        /// a string or the cast throws. Nothing here catches exceptions, so a load or read failure
        /// reaches the property getter's caller.
        /// </summary>
        private static string GetAppSettingValue(object key)
        {
            var result = "";
            Assembly assembly = Assembly.LoadFrom(Paths.AppendInstallPath("Kernel.dll"));
            if (assembly == null)
            {
                return result;
            }
            string configPath = assembly.Location;
            if (!File.Exists(configPath))
            {
                return result;
            }
            // OpenExeConfiguration takes the assembly path and works on that path with ".config"
            // appended.
            System.Configuration.Configuration configFile = System.Configuration.ConfigurationManager.OpenExeConfiguration(configPath);
            if (configFile.AppSettings.Settings[(string)key] != null)
            {
                result = configFile.AppSettings.Settings[(string)key].Value;
            }
            return result;
        }

        /// <summary>
        /// Writes through the same Kernel.dll configuration file that GetAppSettingValue reads, so
        /// a value that was saved is returned by the next get.
        /// </summary>
        private static void SetAppSettingValue(object key, object value)
        {
            try
            {
                Assembly assembly = Assembly.LoadFrom(Paths.AppendInstallPath("Kernel.dll"));
                if (assembly == null)
                {
                    return;
                }
                string configPath = assembly.Location;
                // On Linux the configuration file is made writable for all users before saving, so
                // processes running as other accounts can also update it.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    LinuxHelper.GrantAllUsersWriteFilePermission(configPath + ".config");
                }
                System.Configuration.Configuration configFile = System.Configuration.ConfigurationManager.OpenExeConfiguration(configPath);
                if (configFile.AppSettings.Settings[(string)key] != null)
                {
                    configFile.AppSettings.Settings[(string)key].Value = (string)value;
                    configFile.Save();
                    // RefreshSection makes the next ConfigurationManager read of appSettings go
                    // back to disk instead of using a cached copy.
                    ConfigurationManager.RefreshSection("appSettings");
                }
                else
                {
                    // A missing key is first added with an empty value and then assigned, so both
                    // branches end with the key holding the new value.
                    configFile.AppSettings.Settings.Add((string)key, "");
                    configFile.AppSettings.Settings[(string)key].Value = (string)value;
                    configFile.Save();
                    ConfigurationManager.RefreshSection("appSettings");
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug,
                                                 RuntimeSource.RedundancyIHM,
                                                 ex);
            }
            // Exceptions are logged but not rethrown, so a setter that fails to save returns
            // normally and later reads return the old value.
            return;
        }


        /// <summary>
        /// Maps a StatusOfRedundancy name to its localized text. The match is exact and
        /// case-sensitive, so "active" or an unknown string returns null.
        /// </summary>
        public static string Localize(string status)
        {
            if (status == StatusOfRedundancy.Stopped.ToString())
            {
                return ConfigSuite.Internationalization.StringTable.RedundancyServer_StoppedStatus;
            }
            if (status == StatusOfRedundancy.StandBy.ToString())
            {
                return ConfigSuite.Internationalization.StringTable.RedundancyServer_StandByStatus;
            }
            if (status == StatusOfRedundancy.Active.ToString())
            {
                return ConfigSuite.Internationalization.StringTable.RedundancyServer_ActiveStatus;
            }
            if (status == StatusOfRedundancy.Waiting.ToString())
            {
                return ConfigSuite.Internationalization.StringTable.RedundancyServer_WaitingStatus;
            }
            return null;
        }

        /// <summary>
        /// Renvoie le status en version localisé
        /// </summary>
        public static string Localize(StatusOfServer status)
        {
            // The default label sits before the Running case, but in C# case order does not change
            // matching, so Running still gets the active text.
            string sRes;
            switch (status)
            {
                case StatusOfServer.NotAvailable:
                    sRes = ConfigSuite.Internationalization.StringTable.RedundancyServer_StoppedStatus;
                    break;
                case StatusOfServer.Waiting:
                    sRes = ConfigSuite.Internationalization.StringTable.RedundancyServer_WaitingStatus;
                    break;
                case StatusOfServer.StandBy:
                    sRes = ConfigSuite.Internationalization.StringTable.RedundancyServer_StandByStatus;
                    break;
                default:
                    sRes = ConfigSuite.Internationalization.StringTable.RedundancyServer_VersionConflit;
                    break;
                case StatusOfServer.Running:
                    sRes = ConfigSuite.Internationalization.StringTable.RedundancyServer_ActiveStatus;
                    break;
            }
            return sRes;
        }

        /// <summary>
        /// The message is built before RedundancyStatus is changed, so it reads "old to new".
        /// Moving the assignment ahead of it would make both parts show the new status. The runtime
        /// log gets the message only when IsRedundancyServer is true, while the redundancy log file
        /// always gets it. The assignment sits outside the try, so the status changes even when
        /// logging throws.
        /// </summary>
        public static void SetRedundancyServerStatusAndLog(StatusOfRedundancy newStatus)
        {
            try
            {
                string message = GetStatusChangeMessage(newStatus);
                if (IsRedundancyServer)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info,
                                                 RuntimeSource.RedundancyIHM,
                                                message);
                }

                WriteToRedundancyLogFile(message);
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug,
                                                 RuntimeSource.RedundancyIHM,
                                                 ex);
            }

            RedundancyStatus = newStatus;
        }

        /// <summary>
        /// For example, a change from Stopped to Active formats the status-change template with the
        /// stopped text and then the active text.
        /// </summary>
        private static string GetStatusChangeMessage(StatusOfRedundancy newStatus)
        {
            return string.Format(ConfigSuite.Internationalization.StringTable.RedundancyServer_StatusChange,
                                 Localize(RedundancyStatus.ToString()),
                                 Localize(newStatus.ToString()));
        }

        /// <summary>
        /// Appends one serialized RedundancyLoggerItem line to RedundancyLogger.txt in the logger
        /// folder, creating the folder if needed. FileMode.Append also creates the file on first
        /// use. Errors are logged at debug level and not thrown.
        /// </summary>
        public static void WriteToRedundancyLogFile(string message)
        {
            try
            {
                var loggerItem = new RedundancyLoggerItem(message);
                if (string.IsNullOrEmpty(RedundancyLoggerPath))
                {
                    return;
                }
                lock (statusLockObject)
                {
                    // Each read of RedundancyLoggerPath reopens the configuration file and repeats
                    // the fallback check.
                    if (!Directory.Exists(RedundancyLoggerPath))
                    {
                        Directory.CreateDirectory(RedundancyLoggerPath);
                    }
                    using (var stream = new FileStream(Paths.FormPath(RedundancyLoggerPath, "RedundancyLogger.txt"), FileMode.Append, FileAccess.Write))
                    {
                        using (var writer = new StreamWriter(stream))
                        {
                            writer.WriteLine(loggerItem.Serialize());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug,
                                                 RuntimeSource.RedundancyIHM,
                                                 ex);
            }
        }

        /// <summary>
        /// The client is closed after each query, so every call opens a new exchange with the
        /// service.
        /// </summary>
        public static string GetRedundancyInfo()
        {
            string reponse = HelpersServiceClients.GetRedundancyInfo();
            HelpersServiceClients.Close();
            return reponse;
        }

        /// <summary>
        /// Verifie que le premier element retourné par la fonction GetRedundancyInfo egal "true".
        /// </summary>
        private static bool IsValidRedundancyInformation(object informations)
        {
            // The first comma-separated field acts as a flag; "TRUE" or "True" also pass, because
            // the comparison ignores case.
            return ((string[])informations)[0].Equals("true", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Verifie les valeurs retournées par la fonction GetRedundancyInfo.
        /// </summary>
        private static bool HasValidInformations(object informations)
        {
            // For example, "true,A,B,Running,X" gives true, while "true,A,,Running,X" gives false
            // at the empty third field.
            bool isValid = false;
            // Every element from index 1 onwards must be non-empty. An array of one element
            // returns false.
            for (int i = 1; i < ((string[])informations).Length; i++)
            {
                if (!string.IsNullOrEmpty(((string[])informations)[i]))
                {
                    isValid = true;
                }
                else
                {
                    return false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Met à jour la variable RemoteIP en fonction de l'état des servers en mode redondance.
        /// </summary>
        public static (string, string) SetRemoteIPBasedOnRedundancy()
        {
            // Both results start as the current Program.RemoteIP, so empty, flagged-false or
            // incomplete service data returns that address twice and leaves it unchanged.
            string remoteIP = Program.RemoteIP;
            string backupRemoteIP = Program.RemoteIP;

            var redundancyInformation = GetRedundancyInfo();
            if (!string.IsNullOrEmpty(redundancyInformation))
            {
                // The caller reads fields 1 to 4, so valid data needs at least five
                // comma-separated fields; HasValidInformations checks only that the fields present
                // are non-empty.
                var objetRendondanceInformations = redundancyInformation.Split(',');
                if (IsValidRedundancyInformation(objetRendondanceInformations))
                {
                    if (HasValidInformations(objetRendondanceInformations))
                    {
                        var server1 = objetRendondanceInformations[1];
                        var server2 = objetRendondanceInformations[2];

                        var currentStatus = objetRendondanceInformations[3];
                        var lastActiveRedundancyStatus = objetRendondanceInformations[4];

                        // When field 3 is "Running", field 1 becomes the remote and field 2 the
                        // backup; any other status swaps them. For example, "true,A,B,StandBy,X"
                        // gives remote B and backup A.
                        remoteIP = currentStatus.Equals("Running", StringComparison.CurrentCultureIgnoreCase) ? server1 : server2;
                        backupRemoteIP = !currentStatus.Equals("Running", StringComparison.CurrentCultureIgnoreCase) ? server1 : server2;

                        // Only the chosen remote address is stored globally; the backup is only
                        // returned to the caller.
                        Program.RemoteIP = remoteIP;
                    }
                }
            }
            return (remoteIP, backupRemoteIP);
        }

    }
}
