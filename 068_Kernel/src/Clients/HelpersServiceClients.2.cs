/*
 * Wraps a gRPC helpers service in static methods that return plain .NET values: paths, license and
 * OS details, redundancy and time zone data, email and WhatsApp alias settings, and retentive-file
 * saves. Every method goes through the lazily built Client property, so all calls share one client
 * until Close or a failed project-settings stream clears it. Failures never reach the caller; they
 * are logged and turned into null, false, true or -1, depending on the method.
 * CheckProjectSettingsChanged keeps a long-lived stream that rewrites and reloads the local
 * project settings file, and CloseCheckProjectSettingsChanged stops it through a shared
 * cancellation source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Grpc.Core;
using Grpc.Net.Client;
using Google.Protobuf;
using System.Threading;
using GrpcProto.Protos;
using Kernel.Security;
using Kernel.Helpers;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Clients
{
	public class HelpersServiceClients
	{
		/// <summary>
		/// Shared client for every call in this class. It stays null until first use, and it is set
		/// back to null by Close and by a failed settings stream.
		/// </summary>
		private static GrpcProto.Protos.Helpers.HelpersClient clientList = null;

		public static GrpcProto.Protos.Helpers.HelpersClient Client
		{
			get
			{
				// The client is built on first access over a channel from
				// CreateGrpcChannel(false). After the field is cleared, the next access builds a
				// new client over a fresh channel.
				if (clientList == null)
				{
					clientList = new GrpcProto.Protos.Helpers.HelpersClient(Kernel.Helpers.GrpcCertificateHelper.CreateGrpcChannel(false));
				}
				return clientList;
			}
		}

		
		/// <summary>
		/// Clearing the field only forces the next Client access to build a new client. Calls
		/// already running on the old client are left alone.
		/// </summary>
		public static void Close()
		{
            // We don't wanna dispose the channel for maintaining the multiplex channel for other requests
            clientList = null;
		}

        // ------------------------------------------ //

        public static bool HasRuntimeConnection()
        {
            // The 2.5 second deadline is much shorter than the 60 seconds used elsewhere, so a
            // missing runtime is reported quickly.
            bool retVal = false;
            try
            {
                retVal = Client.HasRuntimeConnection(new HasRuntimeConnectionRequest(), null, DateTime.UtcNow.AddMilliseconds(2500)).HasConnection;
            }
            // If runtime is disabled we get an exception from runtime connection
            catch (Exception ex)
            {
                Grpc.Core.RpcException rpcex = ex as Grpc.Core.RpcException;
                if (rpcex != null)
                {
                    // Unavailable and DeadlineExceeded both return false without logging. For
                    // example, if the runtime is not listening, the call fails with Unavailable
                    // and the caller just sees false.
                    if (rpcex.StatusCode == Grpc.Core.StatusCode.Unavailable)
                    {
                        return retVal;
                    }
                    else if (rpcex.StatusCode == Grpc.Core.StatusCode.DeadlineExceeded)
                    {
                        return retVal;
                    }
                }
                // Any other failure, including a non-gRPC exception, is logged and still returns
                // false.
                Kernel.Helpers.Logger.Log(MessageSeverity.Error, ex, "HelpersServiceClients.HasRuntimeConnetcion");
            }

			return retVal;
		}
		// ------------------------------------------ //
		public static string GetInstallPath()
		{
			String result = null;
			try
			{
				// Like the other single-value getters, this waits up to 60000 ms (60 seconds) and
				// returns null if the call fails for any reason.
				result = Client.GetInstallPath(new GetInstallPathRequest(), null, DateTime.UtcNow.AddMilliseconds(60000)).InstallPath;
			}
			catch (Exception ex)
			{
				Kernel.Helpers.Logger.Log(MessageSeverity.Error, ex, "HelpersServiceClients.GetInstallPath");
			}
			return result;
		}
		// ------------------------------------------ //
		public static string GetAppPath()
		{
			String result = null;
			try
			{
				result = Client.GetAppPath(new GetAppPathRequest(), null, DateTime.UtcNow.AddMilliseconds(60000)).AppPath;
			}
			catch (Exception ex)
			{
				Kernel.Helpers.Logger.Log(MessageSeverity.Error, ex, "HelpersServiceClients.GetAppPath");
			}
			return result;
		}
		// ------------------------------------------ //
		public static string GetProjectPath()
		{
			String result = null;
			try
			{
				result = Client.GetProjectPath(new GetProjectPathRequest(), null, DateTime.UtcNow.AddMilliseconds(60000)).ProjectPath;
			}
			catch (Exception ex)
			{
				Kernel.Helpers.Logger.Log(MessageSeverity.Error, ex, "HelpersServiceClients.GetProjectPath");
			}
			return result;
		}
		// ------------------------------------------ //
		public static string GetProjectFile()
		{
			string result = null;
			try
			{
				result = Client.GetProjectFile(new GetProjectFileRequest(), null, DateTime.UtcNow.AddMilliseconds(60000)).ProjectFile;
			}
			catch (Exception ex)
			{
				Kernel.Helpers.Logger.Log(MessageSeverity.Error, ex, "HelpersServiceClients.GetProjectFile");
			}
			return result;
		}
		// ------------------------------------------ //
		public static string GetRedundancyInfo()
		{
			string result = null;
			try
			{
				result = Client.GetRedundancyInfo(new GetRedundancyInfoRequest(), null, DateTime.UtcNow.AddMilliseconds(60000)).RedundancyInfo;
			}
			catch (Exception ex)
			{
				// Only this getter clears the shared client on failure, so the next call from any
				// method in this class reconnects.
				Close();
				Kernel.Helpers.Logger.Log(MessageSeverity.Error, ex, "HelpersServiceClients.GetRedundancyInfo");
			}
			return result;
		}

		/// <summary>
		/// Caches the time zone after the first successful lookup. Later calls return it without
		/// contacting the service.
		/// </summary>
		private static System.TimeZoneInfo timeZoneInfo = null;
		public static System.TimeZoneInfo GetRTTimeZoneInfo()
		{
			try
			{
				if (timeZoneInfo == null)
				{
					// The runtime sends a time zone id, which is resolved against the local
					// system's zones. If the call fails or the id is not found, the exception is
					// logged, the cache stays null, and the next call tries again.
					timeZoneInfo = System.TimeZoneInfo.FindSystemTimeZoneById(Client.GetRTTimeZoneInfo(new GetRTTimeZoneInfoRequest(), null, DateTime.UtcNow.AddMilliseconds(60000)).RTTimeZoneInfo);
				}
			}
			catch (Exception ex)
			{
				Kernel.Helpers.Logger.Log(MessageSeverity.Error, ex, "HelpersServiceClientHelper.GetRTTimeZoneInfo");
			}

			return timeZoneInfo;
		}

        public static string GetLicenseSerialNumber()
        {
            string result = null;
            try
            {
                result = Client.GetLicenseSerialNumber(new GetLicenseSerialNumberRequest(), null, DateTime.UtcNow.AddMilliseconds(60000)).SerialNumber;
            }
            catch (Exception ex)
            {
                Kernel.Helpers.Logger.Log(MessageSeverity.Error, ex, "HelpersServiceClients.GetLicenseSerialNumber");
            }
            return result;
        }

        /// <summary>
        /// Async void, so the caller cannot await it or observe its errors. It runs until the
        /// stream ends, fails, or is cancelled.
        /// </summary>
        public static async void CheckProjectSettingsChanged()
		{
			// A new cancellation source is created on each start and shared with
			// CloseCheckProjectSettingsChanged, which cancels it.
			projectSettingsCancellation = new System.Threading.CancellationTokenSource();
			// The request identifies this viewer by the tag manager's Id. No deadline is passed,
			// so the stream stays open until the server ends it or the token is cancelled.
			using (var response = Client.CheckProjectSettingsChangedStream(new CheckProjectSettingsChangedStreamRequest() { Id = Kernel.Tag.ViewerTagManager.Id.ToString() }, null, null, projectSettingsCancellation.Token))
			{
				try
				{
					await foreach (var responseMovements in response.ResponseStream.ReadAllAsync())
					{
						// This check runs only after a message arrives. A cancel issued while
						// waiting is seen through the read failing on the cancelled call, which
						// also lands in the outer catch.
						if (projectSettingsCancellation != null && projectSettingsCancellation.IsCancellationRequested)
						{
							projectSettingsCancellation.Token.ThrowIfCancellationRequested();
						}

						try
						{
							byte[] filereceived = responseMovements.File.ToByteArray();
							// FileMode.Create truncates any existing file, so each message
							// replaces the whole settings file with the received bytes.
							FileStream fileWriter = new FileStream(ConfigSuite.ProjectSettings.ProjectSettingsHandler.ProjectSettingsPath, FileMode.Create, FileAccess.Write);
							try
							{
								fileWriter.Write(filereceived, 0, filereceived.Length);
							}
							finally
							{
								if (fileWriter != null)
									fileWriter.Dispose();
							}
							// The flag is raised only after the write completes and stays raised
							// while the settings are reloaded. If initProjectSettings throws, the
							// flag is still lowered and the catch below swallows the error.
							SecurityHandler.ChangingProjectSettingsFile = true;
							
							try
							{
								ConfigSuite.ProjectSettings.ProjectSettingsHandler.initProjectSettings(ConfigSuite.ProjectSettings.ProjectSettingsHandler.ProjectSettingsPath);
							}
							finally
							{
								SecurityHandler.ChangingProjectSettingsFile = false;
							}
						}
						catch
						{
							// File not available;
						}
					}
				}
				catch
				{
	                // If network is closed the service answers with network error
					if (response != null)
					{
						// Runs after cancellation or a network error. It disposes the call and
						// clears both the cancellation source and the shared client, so the next
						// Client access reconnects and a later CloseCheckProjectSettingsChanged
						// does nothing.
						response.Dispose();
						projectSettingsCancellation = null;
						clientList = null;
					}
				}
			}
		}

		static System.Threading.CancellationTokenSource projectSettingsCancellation = null;
		public static void CloseCheckProjectSettingsChanged()
		{
			// The source is null before the first start and after a failed stream, so cancelling
			// is skipped in those cases.
			if (projectSettingsCancellation != null)
			{
				projectSettingsCancellation.Cancel();
			}
		}

		public static string GetRuntimeOperationalSystem()
		{
			string soname = null;
			try
			{
				// Returns the runtime's reported operating system name, or null after a logged
				// failure.
				soname = Client.GetRuntimeOperationalSystem(new GetRuntimeOperationalSystemRequest(), null, DateTime.UtcNow.AddMilliseconds(60000)).SoName;
			}
			catch (Exception ex)
			{
				Kernel.Helpers.Logger.Log(MessageSeverity.Error, ex, "HelpersServiceClients.GetRuntimeOperationalSystem");
			}
			return soname;
		}

        public static bool IsRuntimeWindows()
        {
            bool result = true;
            try
            {
                result = Client.IsRuntimeWindows(new IsRuntimeWindowsRequest(), null, DateTime.UtcNow.AddMilliseconds(60000)).Ret;
            }
            // If the runtime is old and doesn't have this kind of request the it is supposed to be on windows
            catch (Exception ex)
            {
                Kernel.Helpers.Logger.Log(MessageSeverity.Error, ex, "HelpersServiceClients.IsRuntimeWindows");
            }
            return result;
        }

        public static bool IsRuntimeLinux()
        {
            // Like IsRuntimeWindows, this defaults to true, so a failed call makes it report true.
            bool result = true;
            try
            {
                result = Client.IsRuntimeLinux(new IsRuntimeLinuxRequest(), null, DateTime.UtcNow.AddMilliseconds(60000)).Ret;
            }
            catch (Exception ex)
            {
                Kernel.Helpers.Logger.Log(MessageSeverity.Error, ex, "HelpersServiceClients.IsRuntimeLinux");
            }
            return result;
        }

        #region Email Functions

        /// <summary>
        /// Flattens an email setting message into a dictionary whose keys ignore case. For example,
        /// settings["smtphost"] finds the SmtpHost value.
        /// </summary>
        private static Dictionary<string, string> EmailSettingProto_ToArray(GrpcProto.Protos.EmailSettingProto p)
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                ["Alias"] = p.Alias,
                ["Email"] = p.Email,
                ["Username"] = p.Username,
                ["Password"] = p.Password,
                ["DisplayName"] = p.DisplayName,
                ["SmtpHost"] = p.SmtpHost,
                ["SmtpPort"] = p.SmtpPort
            };
        }

        public static List<string> GetEmailList()
        {
            try
            {
                // The email and WhatsApp calls pass no deadline, so they wait until the server
                // answers or the connection fails. The result is copied into a new List.
                return Client.GetEmailList(new GetEmailListRequest(),
                    headers: null,
                    deadline: null,
                    cancellationToken: default(CancellationToken)).Emails.ToList();
            }
            catch
            {
                // Unlike the getters above, these handlers log a localized message naming the
                // operation through RuntimeLogger under the Tags source. The exception itself is
                // not logged.
                string msg = string.Format(ConfigSuite.Internationalization.StringTable.SVApplications_UnexpectedError, "GetEmailList");
                Kernel.Helpers.RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.Tags, msg);
            }

            // Null here means the call failed. An empty list means the server has no aliases.
            return null;
        }

        public static Dictionary<string, string> GetEmailSettings(string alias)
        {
            try
            {
                // A null alias makes the generated protobuf setter throw. That lands in the catch
                // below, so the method returns null.
                var request = new GetEmailSettingsRequest()
                {
                    Alias = alias
                };
                return EmailSettingProto_ToArray(Client.GetEmailSettings(request, null, null, default(CancellationToken)).Email);

            }
            catch
            {
                string msg = string.Format(ConfigSuite.Internationalization.StringTable.SVApplications_UnexpectedError, "GetEmailSettings");
                Kernel.Helpers.RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.Tags, msg);
            }

            return null;
        }

        public static int CreateEmail(string alias, Dictionary<string, string> properties)
        {
            try
            {

                // The collection initializer adds every entry of properties to the request's map
                // field.
                var request = new CreateEmailRequest()
                {
                    Alias = alias, Properties = { properties }
                };
                // Returns the error code from the server response.
                return Client.CreateEmail(request, null, null, default(CancellationToken)).Error;

            }
            catch
            {
                string msg = string.Format(ConfigSuite.Internationalization.StringTable.SVApplications_UnexpectedError, "CreateEmail");
                Kernel.Helpers.RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.Tags, msg);
            }

            // -1 is returned only when the call itself fails, not for an error reported by the
            // server.
            return -1;
        }

        public static int DeleteEmail(string alias)
        {
            try
            {
                var request = new DeleteEmailRequest()
                {
                    Alias = alias
                };
                return Client.DeleteEmail(request, null, null, default(CancellationToken)).Error;

            }
            catch
            {
                string msg = string.Format(ConfigSuite.Internationalization.StringTable.SVApplications_UnexpectedError, "DeleteEmail");
                Kernel.Helpers.RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.Tags, msg);
            }

            return -1;
        }
        #endregion

        #region WhatsApp Functions

        /// <summary>
        /// Same conversion as the email version, but with three keys. Lookups also ignore case.
        /// </summary>
        private static Dictionary<string, string> WhatsAppSettingProto_ToArray(GrpcProto.Protos.WhatsAppSettingProto p)
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                ["Alias"] = p.Alias,
                ["PhoneNumber"] = p.PhoneNumber,
                ["TwilioAccountSID"] = p.TwilioAccountSID
            };
        }

        public static List<string> GetWhatsAppList()
        {
            try
            {
                return Client.GetWhatsAppList(new GetWhatsAppListRequest(),
                    headers: null,
                    deadline: null,
                    cancellationToken: default(CancellationToken)).WhatsApps.ToList();
            }
            catch
            {
                string msg = string.Format(ConfigSuite.Internationalization.StringTable.SVApplications_UnexpectedError, "GetWhatsAppList");
                Kernel.Helpers.RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.Tags, msg);
            }

            return null;
        }

        public static Dictionary<string, string> GetWhatsAppSettings(string alias)
        {
            try
            {
                var request = new GetWhatsAppSettingsRequest()
                {
                    Alias = alias
                };
                // Returns null on failure, the same way GetEmailSettings does.
                return WhatsAppSettingProto_ToArray(Client.GetWhatsAppSettings(request, null, null, default(CancellationToken)).WhatsApp);

            }
            catch
            {
                string msg = string.Format(ConfigSuite.Internationalization.StringTable.SVApplications_UnexpectedError, "GetWhatsAppSettings");
                Kernel.Helpers.RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.Tags, msg);
            }

            return null;
        }

        public static int CreateWhatsApp(string alias, Dictionary<string, string> properties)
        {
            try
            {

                var request = new CreateWhatsAppRequest()
                {
                    Alias = alias,
                    Properties = { properties }
                };
                // Returns the server's error code, or -1 if the call fails.
                return Client.CreateWhatsApp(request, null, null, default(CancellationToken)).Error;

            }
            catch
            {
                string msg = string.Format(ConfigSuite.Internationalization.StringTable.SVApplications_UnexpectedError, "CreateWhatsApp");
                Kernel.Helpers.RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.Tags, msg);
            }

            return -1;
        }

        public static int DeleteWhatsApp(string alias)
        {
            try
            {
                var request = new DeleteWhatsAppRequest()
                {
                    Alias = alias
                };
                // Returns the server's error code, or -1 if the call fails, the same as
                // DeleteEmail.
                return Client.DeleteWhatsApp(request, null, null, default(CancellationToken)).Error;

            }
            catch
            {
                string msg = string.Format(ConfigSuite.Internationalization.StringTable.SVApplications_UnexpectedError, "DeleteWhatsApp");
                Kernel.Helpers.RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.Tags, msg);
            }

            return -1;
        }
        #endregion
        /// <summary>
        /// The two flags are sent to the service as they are. The method returns the service's
        /// Saved answer, or false if the call fails or exceeds the 60 second deadline.
        /// </summary>
        public static bool SaveRetentiveFile(bool bCheckRetentive, bool bCheckTimedAlarm)
		{
			Boolean result = false;
			try
			{
				result = Client.SaveRetentiveFile(new SaveRetentiveFileRequest() { CheckRetentive = bCheckRetentive, CheckTimedAlarm = bCheckTimedAlarm }, null, DateTime.UtcNow.AddMilliseconds(60000)).Saved;
			}
			catch (Exception ex)
			{
				Kernel.Helpers.Logger.Log(MessageSeverity.Error, ex, "HelpersServiceClients.SaveRetentiveFile");
			}
			return result;
		}

	}
}
