/*
 * Keeps process-wide redundancy state for a pair of servers in static fields and exposes it
 * through properties. Settings such as the peer IPs, the port and the log and project folders are
 * read from and written to the appSettings of Kernel.dll's configuration file, with an in-memory
 * cache guarded by a lock. Status changes are localized, sent to the runtime log on a redundancy
 * server, and appended to a text log file. SetRemoteIPBasedOnRedundancy asks a service client for
 * a comma-separated redundancy record and uses it to pick which peer IP is active.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Clients;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Helpers
{
	/// <summary>
	/// All members are static, so the state here is shared by every caller in the process.
	/// </summary>
	public abstract class RedundancyHelper
	{
		public enum StatusOfRedundancy
		{
			Stopped,
			Waiting,
			StandBy,
			Active
		}

		/// <summary>
		/// TryGetStableRedundancyStatus maps Waiting, StandBy, NotAvailable and Running to a
		/// StatusOfRedundancy; NotConfigured, VersionConflit, Starting and Switching have no
		/// mapping.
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
			Running
		}

		private static bool _isRedundancyServer = false;

		private static ProjectInfo.MasterInfo _masterInfo = null;

		private static bool hasHFFileToProcess = true;

		private static bool hasALRFileToProcess = true;

		private static bool hasEVFileToProcess = true;

		public static StatusOfServer serverStatus = StatusOfServer.NotAvailable;

		public static StatusOfRedundancy redundancyStatus = StatusOfRedundancy.Stopped;

		/// <summary>
		/// Until assigned this holds NotConfigured, the enum's zero value.
		/// </summary>
		private static StatusOfServer _otherServerStatus;

		private static bool _requestRedundancyProject = false;

		private static bool _needToSendRedundancyProject = false;

		private static readonly object _appSettingsLock = new object();

		/// <summary>
		/// Keys are compared ordinally, so lookups are case-sensitive and must match the
		/// appSettings key spelling exactly.
		/// </summary>
		private static readonly Dictionary<string, string> _appSettingValues = new Dictionary<string, string>(StringComparer.Ordinal);

		private static readonly object _redundancyLoggerLogFileLock = new object();

		public static string RedundancyLoggerPath
		{
			get
			{
				// Falls back to InstallPath\RedundancyLogger when the setting is empty or names a
				// folder that does not exist; the fallback folder is not checked here, and
				// WriteToRedundancyLogFile creates it when needed.
				string loggerPath = GetConfigValueSafe("RedundancyLoggerPath");
				if (string.IsNullOrEmpty(loggerPath))
				{
					return Path.Combine(Paths.InstallPath, "RedundancyLogger");
				}
				if (!Directory.Exists(loggerPath))
				{
					return Path.Combine(Paths.InstallPath, "RedundancyLogger");
				}
				return loggerPath;
			}
			set
			{
				SetConfigValueSafe("RedundancyLoggerPath", value);
			}
		}

		public static string RedundancyIP1
		{
			get
			{
				return GetConfigValueSafe("RedundancyIP1");
			}
			set
			{
				SetConfigValueSafe("RedundancyIP1", value);
			}
		}

		public static string RedundancyIP2
		{
			get
			{
				return GetConfigValueSafe("RedundancyIP2");
			}
			set
			{
				SetConfigValueSafe("RedundancyIP2", value);
			}
		}

		public static string RedundancyPort
		{
			get
			{
				// With no configured port, the gRPC server port is returned as text; for example,
				// a GrpcServerPort of 5000 yields "5000".
				string configValueSafe = GetConfigValueSafe("RedundancyPort");
				if (string.IsNullOrEmpty(configValueSafe))
				{
					int grpcServerPort = ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort;
					return grpcServerPort.ToString();
				}
				return configValueSafe;
			}
			set
			{
				SetConfigValueSafe("RedundancyPort", value);
			}
		}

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

		public static string RedundancyProjectsPath
		{
			get
			{
				string projectsPath = GetConfigValueSafe("RedundancyProjectsPath");
				if (string.IsNullOrEmpty(projectsPath))
				{
					return Path.Combine(Paths.InstallPath, "RedundancyProjects");
				}
				if (!Directory.Exists(projectsPath))
				{
					return Path.Combine(Paths.InstallPath, "RedundancyProjects");
				}
				return projectsPath;
			}
			set
			{
				SetConfigValueSafe("RedundancyProjectsPath", value);
			}
		}

		public static string RedundancyLastProject
		{
			get
			{
				return GetConfigValueSafe("RedundancyLastProject");
			}
			set
			{
				SetConfigValueSafe("RedundancyLastProject", value);
			}
		}

		public static bool IsRedundancyServer
		{
			get
			{
				return _isRedundancyServer;
			}
			set
			{
				_isRedundancyServer = value;
			}
		}

		public static ProjectInfo.MasterInfo MasterInfo
		{
			get
			{
				return _masterInfo;
			}
			set
			{
				_masterInfo = value;
			}
		}

		public static StatusOfServer OtherServerStatus
		{
			get
			{
				return _otherServerStatus;
			}
			set
			{
				_otherServerStatus = value;
			}
		}

		public static bool RequestRedundancyProject
		{
			get
			{
				return _requestRedundancyProject;
			}
			set
			{
				_requestRedundancyProject = value;
			}
		}

		public static bool NeedToSendRedundancyProject
		{
			get
			{
				return _needToSendRedundancyProject;
			}
			set
			{
				_needToSendRedundancyProject = value;
			}
		}

		public static StatusOfServer ServerStatus
		{
			get
			{
				return serverStatus;
			}
			set
			{
				if (serverStatus != value)
				{
					serverStatus = value;
				}
			}
		}

		public static StatusOfRedundancy RedundancyStatus
		{
			get
			{
				return redundancyStatus;
			}
			set
			{
				if (redundancyStatus != value)
				{
					redundancyStatus = value;
				}
			}
		}

		/// <summary>
		/// Checks the cache first, then opens Kernel.dll's configuration file and reads the key.
		/// Only values that are found get cached, so a missing key returns "" and is looked up on
		/// disk again on the next call. Any exception is swallowed and also yields "". The lock is
		/// not held during file I/O, so two threads may both read the file and store the same
		/// value.
		/// </summary>
		private static string GetConfigValueSafe(string key)
		{
			lock (_appSettingsLock)
			{
				if (_appSettingValues.TryGetValue(key, out var value))
				{
					return value;
				}
			}
			string value3 = "";
			try
			{
				Assembly assembly = Assembly.LoadFrom(Paths.AppendInstallPath("Kernel.dll"));
				if (assembly != null)
				{
					string location = assembly.Location;
					if (File.Exists(location))
					{
						// OpenExeConfiguration with a path opens the file at that path plus
						// ".config", here Kernel.dll.config.
						System.Configuration.Configuration configuration = ConfigurationManager.OpenExeConfiguration(location);
						if (configuration.AppSettings.Settings[key] != null)
						{
							value3 = configuration.AppSettings.Settings[key].Value;
							lock (_appSettingsLock)
							{
								_appSettingValues[key] = value3;
							}
						}
					}
				}
			}
			catch (ConfigurationErrorsException)
			{
			}
			catch (Exception)
			{
			}
			return value3;
		}

		/// <summary>
		/// The cache is updated before the file is written, so if saving fails the new value still
		/// holds until the process ends. Errors are logged.
		/// </summary>
		private static void SetConfigValueSafe(string key, string value)
		{
			// Once cached, the value is returned by GetConfigValueSafe without rereading the file.
			lock (_appSettingsLock)
			{
				_appSettingValues[key] = value;
			}
			try
			{
				Assembly assembly = Assembly.LoadFrom(Paths.AppendInstallPath("Kernel.dll"));
				if (assembly != null)
				{
					string location = assembly.Location;
					System.Configuration.Configuration configuration = ConfigurationManager.OpenExeConfiguration(location);
					// A missing key is added with an empty value first, so the assignment below
					// works for both new and existing keys.
					if (configuration.AppSettings.Settings[key] == null)
					{
						configuration.AppSettings.Settings.Add(key, "");
					}
					configuration.AppSettings.Settings[key].Value = value;
					configuration.Save(ConfigurationSaveMode.Modified);
					// Refreshing the section makes later ConfigurationManager.AppSettings reads
					// pick up the saved file instead of the copy already loaded.
					ConfigurationManager.RefreshSection("appSettings");
					if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
					{
						// After saving on Linux, the .config file is made writable by all users.
						LinuxHelper.GrantAllUsersWriteFilePermission(location + ".config");
					}
				}
			}
			catch (Exception exception)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RedundancyIHM, exception);
			}
		}

		/// <summary>
		/// Compares against the exact enum names, case-sensitively; any other string, including a
		/// StatusOfServer name such as "Running", returns null.
		/// </summary>
		public static string Localize(string status)
		{
			if (status == StatusOfRedundancy.StandBy.ToString())
			{
				return StringTable.RedundancyServer_StandByStatus;
			}
			if (status == StatusOfRedundancy.Stopped.ToString())
			{
				return StringTable.RedundancyServer_StoppedStatus;
			}
			if (status == StatusOfRedundancy.Waiting.ToString())
			{
				return StringTable.RedundancyServer_WaitingStatus;
			}
			if (status == StatusOfRedundancy.Active.ToString())
			{
				return StringTable.RedundancyServer_ActiveStatus;
			}
			return null;
		}

		/// <summary>
		/// VersionConflit has its own text, and statuses with a mapping reuse the redundancy text.
		/// For example, Running maps to Active and gives RedundancyServer_ActiveStatus, while
		/// Starting or Switching return null.
		/// </summary>
		public static string Localize(StatusOfServer status)
		{
			if (status == StatusOfServer.VersionConflit)
			{
				return StringTable.RedundancyServer_VersionConflit;
			}
			if (TryGetStableRedundancyStatus(status, out var stableStatus))
			{
				return Localize(stableStatus.ToString());
			}
			return null;
		}

		public static bool TryGetStableRedundancyStatus(StatusOfServer status, out StatusOfRedundancy stableStatus)
		{
			switch (status)
			{
			case StatusOfServer.Waiting:
				stableStatus = StatusOfRedundancy.Waiting;
				break;
			case StatusOfServer.StandBy:
				stableStatus = StatusOfRedundancy.StandBy;
				break;
			case StatusOfServer.NotAvailable:
				stableStatus = StatusOfRedundancy.Stopped;
				break;
			case StatusOfServer.Running:
				stableStatus = StatusOfRedundancy.Active;
				break;
			default:
				// Stopped is assigned only because the out parameter must be set; the false return
				// tells callers that no mapping exists.
				stableStatus = StatusOfRedundancy.Stopped;
				return false;
			}
			return true;
		}

		public static void SetRedundancyServerStatusAndLog(StatusOfRedundancy newStatus)
		{
			try
			{
				// The message is built before RedundancyStatus changes, so it reads as old status
				// to new status.
				string message = LogRedundancyChangeStatusMessage(newStatus);
				if (IsRedundancyServer)
				{
					RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.RedundancyIHM, message);
				}
				WriteToRedundancyLogFile(message);
			}
			catch (Exception exception)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RedundancyIHM, exception);
			}
			// Assigned outside the try, so the status changes even when logging fails.
			RedundancyStatus = newStatus;
		}

		private static string LogRedundancyChangeStatusMessage(StatusOfRedundancy newStatus)
		{
			return string.Format(StringTable.RedundancyServer_StatusChange, Localize(RedundancyStatus.ToString()), Localize(newStatus.ToString()));
		}

		/// <summary>
		/// Each line in RedundancyLogger.txt holds one serialized RedundancyLoggerItem.
		/// </summary>
		public static void WriteToRedundancyLogFile(string message)
		{
			// Each read of RedundancyLoggerPath goes through the config cache and a
			// Directory.Exists check.
			if (string.IsNullOrEmpty(RedundancyLoggerPath))
			{
				return;
			}
			try
			{
				RedundancyLoggerItem redundancyLoggerItem = new RedundancyLoggerItem(message);
				// The lock keeps appends from this process from interleaving; FileMode.Append
				// creates the file if it is missing.
				lock (_redundancyLoggerLogFileLock)
				{
					if (!Directory.Exists(RedundancyLoggerPath))
					{
						Directory.CreateDirectory(RedundancyLoggerPath);
					}
					using FileStream stream = new FileStream(Paths.FormPath(RedundancyLoggerPath, "RedundancyLogger.txt"), FileMode.Append, FileAccess.Write);
					using StreamWriter streamWriter = new StreamWriter(stream);
					streamWriter.WriteLine(redundancyLoggerItem.Serialize());
				}
			}
			catch (Exception exception)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RedundancyIHM, exception);
			}
		}

		public static string GetRedundancyInfo()
		{
			string redundancyInfo = HelpersServiceClients.GetRedundancyInfo();
			// The client is closed after each query, so every call opens a fresh exchange.
			HelpersServiceClients.Close();
			return redundancyInfo;
		}

		private static bool IsRedundancyActive(string[] lines)
		{
			// Split always returns at least one element, so index 0 exists; the match against
			// "true" ignores case using the current culture.
			return lines[0].Equals("true", StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// Passes when either field 1 or field 2 is non-empty, so one IP may be blank; for example
		/// "true,,B,Running,x" passes because field 2 is "B".
		/// </summary>
		private static bool AreMastersIPsValid(string[] lines)
		{
			bool result = false;
			for (int i = 1; i < 3; i++)
			{
				if (lines.Length > i && !string.IsNullOrEmpty(lines[i]))
				{
					result = true;
				}
			}
			return result;
		}

		public static (string, string) SetRemoteIPBasedOnRedundancy()
		{
			// Both values start as the current RemoteIP and are returned unchanged when the record
			// is empty, has fewer than five fields, is not marked "true", or has both IPs empty.
			string activeIP = ConfigSuite.RuntimeConfiguration.Program.RemoteIP;
			string otherIP = ConfigSuite.RuntimeConfiguration.Program.RemoteIP;
			string redundancyInfo = GetRedundancyInfo();
			if (!string.IsNullOrEmpty(redundancyInfo))
			{
				string[] lines = redundancyInfo.Split(',');
				if (lines.Length >= 5 && IsRedundancyActive(lines) && AreMastersIPsValid(lines))
				{
					string firstIP = lines[1];
					string secondIP = lines[2];
					string status = lines[3];
					_ = lines[4];
					// When field 3 is "Running", the first IP is active; otherwise the second is.
					// For example, "true,A,B,Running,x" gives active A and other B, while
					// "true,A,B,StandBy,x" gives active B and other A. Field 4 is required by the
					// length check but its value is not used.
					activeIP = (status.Equals("Running", StringComparison.CurrentCultureIgnoreCase) ? firstIP : secondIP);
					otherIP = (status.Equals("Running", StringComparison.CurrentCultureIgnoreCase) ? secondIP : firstIP);
					// Only a valid record changes the global RemoteIP, and it is set to the chosen
					// active IP.
					ConfigSuite.RuntimeConfiguration.Program.RemoteIP = activeIP;
				}
			}
			return (activeIP, otherIP);
		}
	}
}
