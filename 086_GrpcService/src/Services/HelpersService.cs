/*
 * Serves runtime helper queries over gRPC: install, app and project paths, start-up screen, time
 * zone, redundancy status, license serial, operating system checks, retentive saves, email and
 * WhatsApp configuration, and project settings reloads. Most calls read a static helper and wrap
 * the value in a reply, and path and reload failures are logged instead of returned. A streaming
 * call pushes the project settings file to a client whenever settings are loaded. The
 * settings-loaded callback, registered once by the first constructed instance, sets per-client
 * flags in a shared static dictionary. Each stream polls its flag every 500 ms.
 */
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using Microsoft.Extensions.Logging;
using Google.Protobuf;
using Kernel.ProjectInfo;
using Kernel.Tag;
using ConfigSuite.ProjectSettings;
using System.IO;
using GrpcService.HelpersGrpc;
using Empty = Google.Protobuf.WellKnownTypes.Empty;


namespace GrpcService.Services
{

    /// <summary>
    /// State shared between calls is static, so every instance of the service sees the same
    /// subscription table and registration flag.
    /// </summary>
    public class HelpersService : Helpers.HelpersBase
    {
        private readonly ILogger<HelpersService> _logger;
        /// <summary>
        /// Keeps the settings-loaded handler from being registered more than once per process;
        /// without it each new instance would add another handler, and each load would run the flag
        /// loop once per instance.
        /// </summary>
        private static bool _eventsFlag = false;

        /// <summary>
        /// Maps a client-supplied stream id to a "settings loaded, not yet sent" flag. The stream
        /// adds or resets the entry when it starts. The callback sets it true, the stream resets it
        /// when sending, and the stream removes it when ending. If two streams use the same id,
        /// they share one entry, so only the first to poll after a load sends the file. When either
        /// stream ends, the entry is removed, and the other then reads false and receives nothing
        /// more.
        /// </summary>
        private static Dictionary<string, bool> _projectSettingsCheck = new Dictionary<string, bool>();
        public HelpersService(ILogger<HelpersService> logger)
        {
            if (_logger == null)
            {
                _logger = logger;

                if (!_eventsFlag)
                {
                    // The handler is static, so it outlives this instance and updates the shared
                    // dictionary, not per-instance state.
                    ProjectSettingsHandler.RegisterProjectSettingsStarted(OnProjectSettingsLoaded);

                    _eventsFlag= true;
                }

                
            }
        }

        

        #region Simple responses 
        /// <summary>
        /// Always true, because a reply can only be produced once a client has reached this
        /// service.
        /// </summary>
        public override Task<HasRuntimeConnectionReply> HasRuntimeConnection(HasRuntimeConnectionRequest request, ServerCallContext context) 
        {
            return Task.FromResult(new HasRuntimeConnectionReply() { HasConnection = true });
        }
        public override Task<GetInstallPathReply> GetInstallPath(GetInstallPathRequest request, ServerCallContext context) 
        {
            string path = String.Empty;
            // Any exception from the path helper is logged as a warning and the client gets an
            // empty string instead of an RPC error. The next three path methods follow the same
            // pattern.
            try
            {
                path = Paths.InstallPath;
            }
            catch (Exception ex) 
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.GrpcService, ex.Message);
            }
            return Task.FromResult(new GetInstallPathReply() { InstallPath = path });
        }
        public override Task<GetAppPathReply> GetAppPath(GetAppPathRequest request, ServerCallContext context)
        {
            string path = String.Empty;
            try
            {
                path = Paths.ProjectPath;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.GrpcService, ex.Message);
            }
            return Task.FromResult(new GetAppPathReply() { AppPath = path });
        }
        public override Task<GetProjectFileReply> GetProjectFile(GetProjectFileRequest request, ServerCallContext context)
        {
            string file = String.Empty;
            try
            {
                file = Paths.ProjectFile;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.GrpcService, ex.Message);
            }
            return Task.FromResult(new GetProjectFileReply() { ProjectFile = file });
        }
        public override Task<GetProjectPathReply> GetProjectPath(GetProjectPathRequest request, ServerCallContext context)
        {
            string path = String.Empty;
            try
            {
                path = Paths.Project;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.GrpcService, ex.Message);
            }
            return Task.FromResult(new GetProjectPathReply() { ProjectPath = path });
        }
        public override Task<GetStartupScreenNameReply> GetStartupScreenName(GetStartupScreenNameRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetStartupScreenNameReply() { StartupScreenName = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.StartupScreen });
        }
        public override Task<GetRTTimeZoneInfoReply> GetRTTimeZoneInfo(GetRTTimeZoneInfoRequest request, ServerCallContext context)
        {
            // Each null step falls back, so missing settings or a missing time zone both yield "".
            return Task.FromResult(new GetRTTimeZoneInfoReply() { RTTimeZoneInfo = ProjectSettingsHandler.CurrentProjectSetting?.LocalTimeZone?.Id ?? "" });
        }
        public override Task<GetRedundancyInfoReply> GetRedundancyInfo(GetRedundancyInfoRequest request, ServerCallContext context)
        {
            string ret = "";
            // The redundancy details are sent only when settings exist, the app is configured as
            // redundant and master info is available; otherwise the reply is just "false".
            if (ProjectSettingsHandler.CurrentProjectSetting != null && ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant && RedundancyHelper.MasterInfo != null)
            {
                ret = "true";
                string local = ProjectSettingsHandler.CurrentProjectSetting.Server1;
                string other = ProjectSettingsHandler.CurrentProjectSetting.Server2;

                // Statuses are resolved per configured server, so the order in the reply follows
                // Server1 then Server2, not local then remote.
                var serverStatus = GetRedStatus(local);
                var otherServerStatus = GetRedStatus(other);

                // The reply is a comma-joined string: "true", Server1, Server2, Server1 status,
                // Server2 status, for example "true,A,B,<status of A>,<status of B>".
                ret = $"{ret},{local},{other},{serverStatus},{otherServerStatus}";
                
            }
            else
            {
                ret = "false";
            }

            return Task.FromResult(new GetRedundancyInfoReply() { RedundancyInfo = ret });
        }

        /// <summary>
        /// Despite the parameter name, this is called for both configured servers. If the given
        /// address is one of this machine's addresses, it reports this machine's status; otherwise
        /// it reports the other server's. Any exception gives the NotAvailable name.
        /// </summary>
        private string GetRedStatus(string local) 
        {
            string retVal;
            try
            {
                var localIp = NetworkHelper.GetLocalIpAddresses();
                if (localIp.Contains(local))
                {
                    var serverStatus = RedundancyHelper.ServerStatus;
                    retVal = serverStatus.ToString();
                }
                else
                {
                    var serverStatus = RedundancyHelper.OtherServerStatus;
                    retVal = serverStatus.ToString();
                }
            }
            catch
            {
                RedundancyHelper.StatusOfServer serverStatus = RedundancyHelper.StatusOfServer.NotAvailable;
                retVal = serverStatus.ToString();
            }
            return retVal;
        }


        public override Task<GetLicenseSerialNumberReply> GetLicenseSerialNumber(GetLicenseSerialNumberRequest request, ServerCallContext context)
        {
            // Protobuf string fields reject null, so a missing serial is replaced by "".
            string serial = LicenseInfo.LicenseSerialNumber != null ? LicenseInfo.LicenseSerialNumber : "";
            return Task.FromResult(new GetLicenseSerialNumberReply() { SerialNumber = serial });
        }
        public override Task<GetRuntimeOperationalSystemReply> GetRuntimeOperationalSystem(GetRuntimeOperationalSystemRequest request, ServerCallContext context)
        {
            string soname = CrossPlataformHelper.GetRuntimeOperationalSystem(false);
            return Task.FromResult(new GetRuntimeOperationalSystemReply() { SoName = soname });
        }

        public override Task<IsRuntimeWindowsReply> IsRuntimeWindows(IsRuntimeWindowsRequest request, ServerCallContext context)
        {
            var ret = CrossPlataformHelper.IsRuntimeWindows(false);
            return Task.FromResult(new IsRuntimeWindowsReply() { Ret = ret });
        }
        public override Task<IsRuntimeLinuxReply> IsRuntimeLinux(IsRuntimeLinuxRequest request, ServerCallContext context)
        {
            var ret = CrossPlataformHelper.IsRuntimeLinux(false);
            return Task.FromResult(new IsRuntimeLinuxReply() { Ret = ret });
        }

        public override Task<SaveRetentiveFileReply> SaveRetentiveFile(SaveRetentiveFileRequest request, ServerCallContext context)
        {
            // Saved is reported as true whenever SaveRetentive returns; an exception from it
            // propagates and fails the call.
            TagManager.SaveRetentive(request.CheckRetentive, request.CheckTimedAlarm);
            return Task.FromResult(new SaveRetentiveFileReply() { Saved = true });
        }
        #endregion

        /// <summary>
        /// called when an project is loaded
        /// </summary>
        private static void OnProjectSettingsLoaded()
        { 
            // Flags every currently subscribed stream while holding the dictionary's monitor. A
            // stream cannot add or remove its entry while this runs. Streams that subscribe
            // afterwards start at false and will not see this load.
            try
            {
                Monitor.Enter(_projectSettingsCheck);
                foreach (var key in _projectSettingsCheck.Keys)
                {
                    _projectSettingsCheck[key] = true;
                }
            }
            finally
            {
                Monitor.Exit(_projectSettingsCheck);
            }
        }

        /// <summary>
        /// streams the project settings file to the client each time the project settings are loaded
        /// </summary>
        public override async Task CheckProjectSettingsChangedStream(CheckProjectSettingsChangedStreamRequest request, 
            IServerStreamWriter<CheckProjectSettingsChangedStreamReply> responseStream, ServerCallContext context)
        {
            // Declared outside the try so the finally block can remove the same entry.
            string projectIdentifier = null;
            try
            {
                projectIdentifier = request.Id;
                if (_projectSettingsCheck == null)
                {
                    _projectSettingsCheck = new Dictionary<string, bool>();
                }

                try
                {
                    Monitor.Enter(_projectSettingsCheck);
                    // Subscribing resets the flag to false, so a new stream receives nothing until
                    // the next settings load after it starts; the current file is not sent on
                    // connect.
                    if (!_projectSettingsCheck.ContainsKey(projectIdentifier))
                    {
                        _projectSettingsCheck.Add(projectIdentifier, false);
                    }
                    else
                    {
                        _projectSettingsCheck[projectIdentifier] = false;
                    }
                }
                finally
                {
                    Monitor.Exit(_projectSettingsCheck);
                }

                var cancellationToken = context.CancellationToken;
                // The loop ends when the client cancels or the call's deadline passes.
                while (!cancellationToken.IsCancellationRequested)
                {
                    // A reload that sets the flag between this read and the reset below is still
                    // sent, because the reset happens before the file is read.
                    bool hasOrder;
                    lock (_projectSettingsCheck)
                    {
                        _projectSettingsCheck.TryGetValue(projectIdentifier, out hasOrder);
                    }
                    // TryGetValue leaves hasOrder false when the entry is missing, for example
                    // after a same-id stream removed it.
                    if (hasOrder)
                    {
                        byte[] file;
                        CheckProjectSettingsChangedStreamReply result;

                        try
                        {
                            Monitor.Enter(_projectSettingsCheck);
                            _projectSettingsCheck[projectIdentifier] = false;
                        }
                        finally
                        {
                            Monitor.Exit(_projectSettingsCheck);
                        }

                        // If the settings file is absent, a reply with a zero-length File is still
                        // sent, so the client must treat empty content as "no file".
                        if (File.Exists(ProjectSettingsHandler.ProjectSettingsPath))
                        {
                            file = File.ReadAllBytes(ProjectSettingsHandler.ProjectSettingsPath);
                            result = new CheckProjectSettingsChangedStreamReply() { File = ByteString.CopyFrom(file) };
                        }
                        else
                        {
                            file = new byte[0];
                            result = new CheckProjectSettingsChangedStreamReply() { File = ByteString.CopyFrom(file) };
                        }
                 
                        // A cancelled call can throw here; the catch below suppresses it when
                        // cancellation was requested.
                        await responseStream.WriteAsync(result);
                    }

                    // Polling every 500 ms means a load is noticed about half a second later at
                    // most. Several loads within one interval collapse into one message, because
                    // the flag is a bool.
                    Thread.Sleep(500);
                    cancellationToken = context.CancellationToken;
                }
            }
            catch (Exception ex)
            {
                // Errors after cancellation end the stream quietly; other errors are logged and
                // rethrown, so the client sees a failed call.
                if (!context.CancellationToken.IsCancellationRequested)
                {
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.GrpcService, ex.Message);
                    throw;
                }
            }
            finally
            {
                try
                {
                    // Removing the entry stops the callback from flagging a stream that no longer
                    // exists; with a shared id this also ends delivery for the other stream.
                    Monitor.Enter(_projectSettingsCheck);
                    if (_projectSettingsCheck != null && _projectSettingsCheck.ContainsKey(projectIdentifier))
                    {
                        _projectSettingsCheck.Remove(projectIdentifier);
                    }
                }
                finally
                {
                    Monitor.Exit(_projectSettingsCheck);
                }
            }

        }
        public override Task<GetEmailListReply> GetEmailList(GetEmailListRequest request, ServerCallContext context)
        {

            var emails = ZentaDex.Libs.SVApplications.LocalHelper.GetEmailList();
            // The collection initializer adds every returned alias to the repeated field.
            return Task.FromResult(new GetEmailListReply() { Emails = { emails } });
        }

        public override Task<GetEmailSettingsReply> GetEmailSettings(GetEmailSettingsRequest request, ServerCallContext context)
        {

            var email = ZentaDex.Libs.SVApplications.LocalHelper.GetEmailSettings(request.Alias);
            // An unknown alias returns a default, all-empty settings message rather than an error,
            // so clients cannot tell "missing" from "blank" by the reply alone.
            var convertedEmail = email != null ? Kernel.Helpers.ProtobufConverter.ConvertToEmailSettingProto(email) : new EmailSettingProto();
            return Task.FromResult(new GetEmailSettingsReply() { Email = convertedEmail });

        }

        public override Task<CreateEmailReply> CreateEmail(CreateEmailRequest request, ServerCallContext context)
        {
            // The request's property map is converted to a dictionary for the local helper; its
            // error code is passed back unchanged.
            var props = ConvertProtobuf.ConvertToDictionary(request.Properties);
            var errorCode = ZentaDex.Libs.SVApplications.LocalHelper.CreateEmail(request.Alias, props);
            return Task.FromResult(new CreateEmailReply() { Error = errorCode });
        }

        public override Task<DeleteEmailReply> DeleteEmail(DeleteEmailRequest request, ServerCallContext context)
        {
            // The helper's error code is returned as is; no success or failure is decided here.
            var errorCode = ZentaDex.Libs.SVApplications.LocalHelper.DeleteEmail(request.Alias);
            return Task.FromResult(new DeleteEmailReply() { Error = errorCode });
        }

        public override Task<GetWhatsAppListReply> GetWhatsAppList(GetWhatsAppListRequest request, ServerCallContext context)
        {

            var whatsApps = ZentaDex.Libs.SVApplications.LocalHelper.GetWhatsAppList();
            // Same shape as the email list: each WhatsApp alias is added to the repeated field.
            return Task.FromResult(new GetWhatsAppListReply() { WhatsApps = { whatsApps } });
        }

        public override Task<GetWhatsAppSettingsReply> GetWhatsAppSettings(GetWhatsAppSettingsRequest request, ServerCallContext context)
        {

            var wpp = ZentaDex.Libs.SVApplications.LocalHelper.GetWhatsAppSettings(request.Alias);
            // As with email settings, a missing alias gives a default message instead of an error.
            var convertedWpp = wpp != null ? Kernel.Helpers.ProtobufConverter.ConvertToWhatsAppSettingProto(wpp) : new WhatsAppSettingProto();
            return Task.FromResult(new GetWhatsAppSettingsReply() { WhatsApp = convertedWpp });

        }

        public override Task<CreateWhatsAppReply> CreateWhatsApp(CreateWhatsAppRequest request, ServerCallContext context)
        {
            var props = ConvertProtobuf.ConvertToDictionary(request.Properties);
            // Mirrors email creation: properties become a dictionary and the helper's error code
            // is returned directly.
            var errorCode = ZentaDex.Libs.SVApplications.LocalHelper.CreateWhatsApp(request.Alias, props);
            return Task.FromResult(new CreateWhatsAppReply() { Error = errorCode });
        }

        public override Task<DeleteWhatsAppReply> DeleteWhatsApp(DeleteWhatsAppRequest request, ServerCallContext context)
        {
            // The helper's result code is passed through unchanged.
            var errorCode = ZentaDex.Libs.SVApplications.LocalHelper.DeleteWhatsApp(request.Alias);
            return Task.FromResult(new DeleteWhatsAppReply() { Error = errorCode });
        }

        public override Task<Empty> ReloadProjectSettings(Empty request, ServerCallContext context)
        {

            try
            {
                // Re-reads settings from the current settings path. Failures are logged as
                // critical errors, but the client always gets Empty, so a failed reload is visible
                // only in the runtime log.
                ProjectSettingsHandler.initProjectSettings(ProjectSettingsHandler.ProjectSettingsPath);
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.CriticalError, Kernel.Messages.RuntimeSource.System, "ReloadProjectSettings error: " + ex.Message);
            }

            return Task.FromResult(new Empty());
        }

    }

}
