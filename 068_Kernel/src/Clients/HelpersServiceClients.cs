/*
 * Wraps a gRPC Helpers service in static methods that return runtime paths, settings, platform
 * facts and e-mail and WhatsApp alias data. Methods reach the service through the Client property,
 * which builds one shared HelpersClient on first use and reuses it. Failures are logged and turned
 * into a fallback value: null, false, true or -1, depending on the method. A long-running server
 * stream pushes whole project settings files, which are written to disk and reloaded. Close, a
 * failed GetRedundancyInfo call and a failed stream clear the cached client, so the next Client
 * access opens a new channel.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Clients
{
    /// <summary>
    /// All state is static, so every instance and every caller share the same client, stream
    /// cancellation source and time zone cache.
    /// </summary>
    public class HelpersServiceClients
    {
        /// <summary>
        /// Null means the next Client access creates a channel. It is reset by Close, by a
        /// GetRedundancyInfo failure and by the settings stream's outer catch.
        /// </summary>
        private static GrpcProto.Protos.Helpers.HelpersClient clientHelpersServices = null;
        /// <summary>
        /// Replaced each time CheckProjectSettingsChanged starts, and set to null when that stream
        /// ends through its outer catch. CloseCheckProjectSettingsChanged cancels through this
        /// field.
        /// </summary>
        private static System.Threading.CancellationTokenSource cancellationCheckProjectSettingsChanged;
        /// <summary>
        /// Once a lookup succeeds, the value is kept for the life of the process and the service is
        /// not asked again.
        /// </summary>
        private static TimeZoneInfo RTTimeZoneInfo = null;

        public HelpersServiceClients()
        {
            
        }

        /// <summary>
        /// Builds the channel only while the cached client is null. Clearing the field elsewhere is
        /// what forces a reconnect.
        /// </summary>
        public static GrpcProto.Protos.Helpers.HelpersClient Client
        {
            get
            {
                if (clientHelpersServices == null)
                {
                    Grpc.Net.Client.GrpcChannel channel = Kernel.Helpers.GrpcCertificateHelper.CreateGrpcChannel(false);
                    clientHelpersServices = new GrpcProto.Protos.Helpers.HelpersClient(channel);
                }
                return clientHelpersServices;
            }
        }
        /// <summary>
        /// Only drops the cached reference. The next Client access then builds a fresh channel and
        /// client.
        /// </summary>
        public static void Close()
        {
            if (clientHelpersServices != null)
            {
                clientHelpersServices = null;
            }
        }

        /// <summary>
        /// Same check as the overload below, with the runtime instance id discarded.
        /// </summary>
        public static bool HasRuntimeConnection()
        {
            return HasRuntimeConnection(out _);
        }

        /// <summary>
        /// Returns false and an empty id unless the call succeeds. The 2.5 second deadline is far
        /// shorter than the 60 seconds used elsewhere, so a probe for a missing runtime returns
        /// quickly.
        /// </summary>
        public static bool HasRuntimeConnection(out string runtimeInstanceId)
        {
            bool hasConnection = false;
            runtimeInstanceId = string.Empty;
            try
            {
                var reply = Client.HasRuntimeConnection(new GrpcProto.Protos.HasRuntimeConnectionRequest(), deadline: DateTime.UtcNow.AddMilliseconds(2500));
                hasConnection = reply.HasConnection;
                // Keeps the out value non-null even if the reply field is null.
                runtimeInstanceId = reply.RuntimeInstanceId ?? string.Empty;
                return hasConnection;
            }
            catch (Exception ex)
            {
                // Exceptions that are not RpcException are swallowed without logging. For RPC
                // errors, only statuses other than Unavailable and DeadlineExceeded are logged.
                var rpc = ex as Grpc.Core.RpcException;
                if (rpc != null)
                {
                    // Connection refused / Runtime not running.
                    if (rpc.StatusCode == Grpc.Core.StatusCode.Unavailable)
                        return hasConnection;
                    // Reached when the runtime does not answer within the 2500 ms deadline. This
                    // is treated as "no connection", like Unavailable, and is not logged.
                    if (rpc.StatusCode == Grpc.Core.StatusCode.DeadlineExceeded)
                        return hasConnection;

                    Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, ex, "HelpersServiceClients.HasRuntimeConnetcion");
                }
            }

            return hasConnection;
        }

        /// <summary>
        /// Uses the same pattern as the getters that follow: one unary call with a 60 second
        /// deadline, and the reply field is returned. Any failure is logged and null is returned.
        /// </summary>
        public static string GetInstallPath()
        {
            string returnedValue = null;
            try
            {
                returnedValue = Client.GetInstallPath(new GrpcProto.Protos.GetInstallPathRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).InstallPath;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "HelpersServiceClients.GetInstallPath");
            }

            return returnedValue;
        }

        /// <summary>
        /// Returns null on any failure, as GetInstallPath does.
        /// </summary>
        public static string GetAppPath()
        {
            string returnedValue = null;
            try
            {
                returnedValue = Client.GetAppPath(new GrpcProto.Protos.GetAppPathRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).AppPath;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "HelpersServiceClients.GetAppPath");
            }

            return returnedValue;
        }
        /// <summary>
        /// Sets no deadline, so it waits as long as the service takes. Errors go to RuntimeLogger
        /// under the Database source with only the exception message, not to Logger.
        /// </summary>
        public static void ReloadProjectSettings()
        {
            try
            {
                Client.ReloadProjectSettings(new Google.Protobuf.WellKnownTypes.Empty());
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, "ReloadProjectSettings client error: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns null after logging if the call fails or exceeds 60 seconds.
        /// </summary>
        public static string GetProjectPath()
        {
            string returnedValue = null;
            try
            {
                returnedValue = Client.GetProjectPath(new GrpcProto.Protos.GetProjectPathRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).ProjectPath;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "HelpersServiceClients.GetProjectPath");
            }

            return returnedValue;
        }
        /// <summary>
        /// Returns null after logging if the call fails or exceeds 60 seconds.
        /// </summary>
        public static string GetProjectFile()
        {
            string returnedValue = null;
            try
            {
                returnedValue = Client.GetProjectFile(new GrpcProto.Protos.GetProjectFileRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).ProjectFile;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "HelpersServiceClients.GetProjectFile");
            }

            return returnedValue;
        }

        /// <summary>
        /// Unlike the other getters, a failure here also calls Close, so the following call of any
        /// method rebuilds the channel.
        /// </summary>
        public static string GetRedundancyInfo()
        {
            string returnedValue = null;
            try
            {
                returnedValue = Client.GetRedundancyInfo(new GrpcProto.Protos.GetRedundancyInfoRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).RedundancyInfo;
            }
            catch (Exception ex)
            {
                HelpersServiceClients.Close();
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "HelpersServiceClients.GetRedundancyInfo");
            }

            return returnedValue;
        }

        /// <summary>
        /// Because of ??=, the RPC runs only while the cache is null. If the service fails, or
        /// FindSystemTimeZoneById rejects the returned id, the error is logged, null is returned,
        /// and the next call tries again.
        /// </summary>
        public static TimeZoneInfo GetRTTimeZoneInfo()
        {
            try
            {
                RTTimeZoneInfo ??= TimeZoneInfo.FindSystemTimeZoneById(Client.GetRTTimeZoneInfo(new GrpcProto.Protos.GetRTTimeZoneInfoRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).RTTimeZoneInfo);
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "HelpersServiceClientHelper.GetRTTimeZoneInfo");
            }

            return RTTimeZoneInfo;
        }

        /// <summary>
        /// Returns null after logging if the call fails or exceeds 60 seconds.
        /// </summary>
        public static string GetLicenseSerialNumber()
        {
            string returnedValue = null;
            try
            {
                returnedValue = Client.GetLicenseSerialNumber(new GrpcProto.Protos.GetLicenseSerialNumberRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).SerialNumber;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "HelpersServiceClients.GetLicenseSerialNumber");
            }

            return returnedValue;
        }

        /// <summary>
        /// Runs until the stream ends, fails or is cancelled. Each reply carries a full settings
        /// file, which overwrites the local settings file and is reloaded at once. The request
        /// identifies this client by the viewer tag manager id. After the loop exits through the
        /// outer catch, nothing restarts the stream; the method has to be called again.
        /// </summary>
        public static async void CheckProjectSettingsChanged()
        {
            HelpersServiceClients.cancellationCheckProjectSettingsChanged = new CancellationTokenSource();
            using (AsyncServerStreamingCall<CheckProjectSettingsChangedStreamReply> call = HelpersServiceClients.Client.CheckProjectSettingsChangedStream(new CheckProjectSettingsChangedStreamRequest() { Id = Tag.ViewerTagManager.Id.ToString() }, cancellationToken: HelpersServiceClients.cancellationCheckProjectSettingsChanged.Token))
            {
                try
                {
                    await foreach (var reply in call.ResponseStream.ReadAllAsync())
                    {
                        // Checks for cancellation between replies. The throw lands in the outer
                        // catch, which ends the loop and clears the shared state.
                        if (HelpersServiceClients.cancellationCheckProjectSettingsChanged != null && HelpersServiceClients.cancellationCheckProjectSettingsChanged.IsCancellationRequested)
                            HelpersServiceClients.cancellationCheckProjectSettingsChanged.Token.ThrowIfCancellationRequested();

                        // A failure while writing or reloading one reply is swallowed, so one bad
                        // file does not end the stream.
                        try
                        {
                            byte[] bytes = reply.File.ToByteArray();
                            // FileMode.Create truncates an existing file, so shorter content
                            // leaves no trailing bytes from the previous settings.
                            using (FileStream fileStream = new FileStream(ProjectSettingsHandler.ProjectSettingsPath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                            {
                                fileStream.Write(bytes, 0, bytes.Length);
                            }
                            //security reload settings
                            Security.SecurityHandler.ChangingProjectSettingsFile = true;
                            // The finally block makes sure the flag set just above is cleared even
                            // if initProjectSettings throws.
                            try
                            {
                                ProjectSettingsHandler.initProjectSettings(ProjectSettingsHandler.ProjectSettingsPath);
                            }
                            finally
                            {
                                Security.SecurityHandler.ChangingProjectSettingsFile = false;
                            }
                        }
                        catch
                        { }
                    }
                }
                catch 
                {
                    // Dropping the cached client makes the next Client access open a new channel
                    // after a stream failure or cancellation.
                    HelpersServiceClients.clientHelpersServices = null;
                    
                    if(call != null)
                        call.Dispose();

                    // After this, CloseCheckProjectSettingsChanged does nothing until the stream
                    // is started again.
                    HelpersServiceClients.cancellationCheckProjectSettingsChanged = null;
                }
            }
        }
        /// <summary>
        /// Cancelling makes the awaited stream read throw, so CheckProjectSettingsChanged leaves
        /// its loop through the outer catch. This does nothing if no stream has started or if a
        /// previous failure already cleared the source.
        /// </summary>
        public static void CloseCheckProjectSettingsChanged()
        {
            if(cancellationCheckProjectSettingsChanged != null)
            {
                cancellationCheckProjectSettingsChanged.Cancel();
            }
        }

        /// <summary>
        /// Returns null after logging if the call fails or exceeds 60 seconds.
        /// </summary>
        public static string GetRuntimeOperationalSystem()
        {
            string returnedValue = null;
            try
            {
                returnedValue = Client.GetRuntimeOperationalSystem(new GrpcProto.Protos.GetRuntimeOperationalSystemRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).SoName;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "HelpersServiceClients.GetRuntimeOperationalSystem");
            }

            return returnedValue;
        }
        /// <summary>
        /// Falls back to true when the call fails. IsRuntimeLinux has the same fallback, so on a
        /// failed connection both report true.
        /// </summary>
        public static bool IsRuntimeWindows()
        {
            bool result = true;
            try
            {
                result = Client.IsRuntimeWindows(new GrpcProto.Protos.IsRuntimeWindowsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).Ret;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "HelpersServiceClients.IsRuntimeWindows");
            }

            return result;
        }
        /// <summary>
        /// Falls back to true when the call fails, like IsRuntimeWindows.
        /// </summary>
        public static bool IsRuntimeLinux()
        {
            bool result = true;
            try
            {
                result = Client.IsRuntimeLinux(new GrpcProto.Protos.IsRuntimeLinuxRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).Ret;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "HelpersServiceClients.IsRuntimeLinux");
            }

            return result;
        }

        /// <summary>
        /// Copies the seven proto fields into string entries. The dictionary ignores case, so for
        /// example "smtpport" and "SmtpPort" read the same entry.
        /// </summary>
        private static Dictionary<string, string> EmailFromProto(GrpcProto.Protos.EmailSettingProto proto)
        {
            Dictionary<string, string> email = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            email["Alias"] = proto.Alias;
            email["Email"] = proto.Email;
            email["Username"] = proto.Username;
            email["Password"] = proto.Password;
            email["DisplayName"] = proto.DisplayName;
            email["SmtpHost"] = proto.SmtpHost;
            email["SmtpPort"] = proto.SmtpPort;
            return email;
        }

        /// <summary>
        /// The e-mail and WhatsApp calls below set no deadline. On failure they log the operation
        /// name and the exception.
        /// </summary>
        public static List<string> GetEmailList()
        {
            // On failure the message is built from the StringTable format with the operation name,
            // the exception type name and the exception message, then logged under the Tags
            // source. Null is returned.
            try
            {
                return Client.GetEmailList(new GrpcProto.Protos.GetEmailListRequest()).Emails.ToList();
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.SVApplications_UnexpectedError, "GetEmailList", ex.GetType().Name, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
            }
            return null;
        }

        public static Dictionary<string, string> GetEmailSettings(string alias)
        {
            try
            {
                // Maps the reply's Email message through EmailFromProto. On failure, null is
                // returned instead of a dictionary.
                return EmailFromProto(Client.GetEmailSettings(new GrpcProto.Protos.GetEmailSettingsRequest { Alias = alias }).Email);
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.SVApplications_UnexpectedError, "GetEmailSettings", ex.GetType().Name, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
            }
            return null;
        }

        /// <summary>
        /// Returns the Error value reported by the service. -1 is returned only when the call
        /// itself throws.
        /// </summary>
        public static int CreateEmail(string alias, Dictionary<string, string> properties)
        {
            try
            {
                // The collection initializer copies every entry of the caller's dictionary into
                // the request's Properties map.
                return Client.CreateEmail(new GrpcProto.Protos.CreateEmailRequest { Alias = alias, Properties = { properties } }).Error;
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.SVApplications_UnexpectedError, "CreateEmail", ex.GetType().Name, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
            }
            return -1;
        }

        /// <summary>
        /// Returns the service's Error value for the alias, or -1 if the call throws.
        /// </summary>
        public static int DeleteEmail(string alias)
        {
            try
            {
                return Client.DeleteEmail(new GrpcProto.Protos.DeleteEmailRequest { Alias = alias }).Error;
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.SVApplications_UnexpectedError, "DeleteEmail", ex.GetType().Name, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
            }
            return -1;
        }

        /// <summary>
        /// Builds a case-insensitive dictionary with three keys, the same way EmailFromProto does.
        /// </summary>
        private static Dictionary<string, string> WhatsAppFromProto(GrpcProto.Protos.WhatsAppSettingProto proto)
        {
            Dictionary<string, string> whatsApp = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            whatsApp["Alias"] = proto.Alias;
            whatsApp["PhoneNumber"] = proto.PhoneNumber;
            whatsApp["TwilioAccountSID"] = proto.TwilioAccountSID;
            return whatsApp;
        }

        public static List<string> GetWhatsAppList()
        {
            try
            {
                // Returns null after logging when the call throws.
                return Client.GetWhatsAppList(new GrpcProto.Protos.GetWhatsAppListRequest()).WhatsApps.ToList();
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.SVApplications_UnexpectedError, "GetWhatsAppList", ex.GetType().Name, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
            }
            return null;
        }

        public static Dictionary<string, string> GetWhatsAppSettings(string alias)
        {
            try
            {
                // Maps the reply's WhatsApp message through WhatsAppFromProto. On failure, null is
                // returned.
                return WhatsAppFromProto(Client.GetWhatsAppSettings(new GrpcProto.Protos.GetWhatsAppSettingsRequest { Alias = alias }).WhatsApp);
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.SVApplications_UnexpectedError, "GetWhatsAppSettings", ex.GetType().Name, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
            }
            return null;
        }

        public static int CreateWhatsApp(string alias, Dictionary<string, string> properties)
        {
            try
            {
                // The service's Error value is returned as is. -1 means the client-side call
                // threw.
                return Client.CreateWhatsApp(new GrpcProto.Protos.CreateWhatsAppRequest { Alias = alias, Properties = { properties } }).Error;
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.SVApplications_UnexpectedError, "CreateWhatsApp", ex.GetType().Name, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
            }
            return -1;
        }

        public static int DeleteWhatsApp(string alias)
        {
            try
            {
                // Returns -1 only when the call throws. Otherwise the service's Error value is
                // returned.
                return Client.DeleteWhatsApp(new GrpcProto.Protos.DeleteWhatsAppRequest { Alias = alias }).Error;
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.SVApplications_UnexpectedError, "DeleteWhatsApp", ex.GetType().Name, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
            }
            return -1;
        }

        /// <summary>
        /// Sends both flags in one request and returns the reply's Saved value. The result is false
        /// if the call fails or exceeds 60 seconds.
        /// </summary>
        public static bool SaveRetentiveFile(bool bCheckRetentive, bool bCheckTimedAlarm)
        {
            bool bResult = false;
            try
            {
                bResult = Client.SaveRetentiveFile(
                    new SaveRetentiveFileRequest
                    {
                        CheckRetentive = bCheckRetentive,
                        CheckTimedAlarm = bCheckTimedAlarm
                    },
                    deadline: DateTime.UtcNow.AddMilliseconds(60000)).Saved;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "HelpersServiceClients.SaveRetentiveFile");
            }

            return bResult;
        }
    }
}
