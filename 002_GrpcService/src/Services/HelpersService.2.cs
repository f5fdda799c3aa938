/*
 * Serves a gRPC helper service that gives clients runtime facts read from static Kernel and
 * ConfigSuite helpers: install, project and app paths, the startup screen, the time zone, the
 * license serial, operating system checks and a redundancy summary, plus a call that saves
 * retentive tag values. Most unary calls wrap one static read in a completed Task, and the path
 * calls log a failed read and reply with an empty string instead. The streaming call registers the
 * caller's id in a static dictionary shared by all instances. A settings-started callback,
 * registered by the first constructor, flags every id, and each stream's polling loop then pushes
 * the settings file bytes to its client.
 */
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    public class HelpersService : Helpers.HelpersBase
    {
        //General
        private readonly ILogger<HelpersService> _logger;
        /// <summary>
        /// Static so that only the first instance registers the settings callback and later
        /// instances skip it.
        /// </summary>
        static bool setConfigSuiteStarted;
        /// <summary>
        /// Maps a stream request id to a pending-send flag; true means project settings started
        /// since the last push. All instances share it, and every access locks on the dictionary
        /// itself.
        /// </summary>
        static Dictionary<string, bool> dictStreamingFile;

        /// <summary>
        /// Stores the logger and, on the first construction only, registers
        /// OnProjectSettingsStarted with the settings handler.
        /// </summary>
        public HelpersService(ILogger<HelpersService> logger)
        {
            if (_logger == null)
            {
                _logger = logger;
                if (!setConfigSuiteStarted)
                {
                    ConfigSuite.ProjectSettings.ProjectSettingsHandler.RegisterProjectSettingsStarted(OnProjectSettingsStarted);
                    setConfigSuiteStarted = true;
                }
            }
        }
        /// <summary>
        /// Creates the shared dictionary before any instance or stream can touch it.
        /// </summary>
        static HelpersService()
        {
            dictStreamingFile = new Dictionary<string, bool>();
        }

        public override Task<HasRuntimeConnectionReply> HasRuntimeConnection(HasRuntimeConnectionRequest request, ServerCallContext context)
        {
            // Always true; a reply arriving at all is what shows the runtime is reachable.
            return Task.FromResult(new HasRuntimeConnectionReply() { HasConnection = true });
        }

        public override Task<GetInstallPathReply> GetInstallPath(GetInstallPathRequest request, ServerCallContext context)
        {

            // The empty default is what the client gets if reading InstallPath throws; only the
            // exception message is logged.
            string installPath = string.Empty;
            try
            {
                installPath = Kernel.Helpers.Paths.InstallPath;
            }
            catch (Exception ex)
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.error, Kernel.Messages.RuntimeSource.GrpcService, ex.Message);
            }
            return Task.FromResult(new GetInstallPathReply() { InstallPath = installPath });
        }

        public override Task<GetAppPathReply> GetAppPath(GetAppPathRequest request, ServerCallContext context)
        {
            // Same pattern as GetInstallPath: an empty string on failure, with the error logged
            // through RuntimeLogger.
            string path = string.Empty;

            try
            {
                path = Kernel.Helpers.Paths.ProjectPath;
            }
            catch (Exception ex)
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.error, Kernel.Messages.RuntimeSource.GrpcService, ex.Message);
            }
            return Task.FromResult(new GetAppPathReply() { AppPath = path });
        }

        public override Task<GetProjectFileReply> GetProjectFile(GetProjectFileRequest request, ServerCallContext context)
        {
            // Replies with an empty string if reading ProjectFile throws.
            string path = string.Empty;
            try
            {
                path = Kernel.Helpers.Paths.ProjectFile;
            }
            catch (Exception ex)
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.error, Kernel.Messages.RuntimeSource.GrpcService, ex.Message);
            }
            return Task.FromResult(new GetProjectFileReply() { ProjectFile = path });
        }

        public override Task<GetProjectPathReply> GetProjectPath(GetProjectPathRequest request, ServerCallContext context)
        {
            // Replies with an empty string if reading Project throws.
            string path = string.Empty;

            try
            {
                path = Kernel.Helpers.Paths.Project;
            }
            catch (Exception ex)
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.error, Kernel.Messages.RuntimeSource.GrpcService, ex.Message);
            }
            return Task.FromResult(new GetProjectPathReply() { ProjectPath = path });
        }

        public override Task<GetStartupScreenNameReply> GetStartupScreenName(GetStartupScreenNameRequest request, ServerCallContext context)
        {
            // Reads the setting with no try block, so an exception here reaches the gRPC call
            // instead of being logged.
            return Task.FromResult(new GetStartupScreenNameReply() { StartupScreenName = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.StartupScreen });
        }

        public override Task<GetRTTimeZoneInfoReply> GetRTTimeZoneInfo(GetRTTimeZoneInfoRequest request, ServerCallContext context)
        {
            // Sends the time zone's Id string, not an offset.
            return Task.FromResult(new GetRTTimeZoneInfoReply() { RTTimeZoneInfo = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.LocalTimeZone.Id });
        }

        public override Task<GetRedundancyInfoReply> GetRedundancyInfo(GetRedundancyInfoRequest request, ServerCallContext context)
        {
            // Builds a comma-separated reply: "false" when there are no current settings, the app
            // is not redundant or MasterInfo is null; otherwise
            // "true,server1,server2,status1,status2", e.g. servers A and B whose status reads fail
            // give "true,A,B,Unknown,Unknown".
            var ret = "";
            if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting != null &&
                ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant &&
                Kernel.Helpers.RedundancyHelper.MasterInfo != null)
            {
                ret = "true";
                var server1 = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server1;
                var server2 = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server2;
                var status1 = GetStatus(server1);
                var status2 = GetStatus(server2);
                ret += $",{server1},{server2},{status1},{status2}";
            }
            else
            {
                ret = "false";
            }

            return Task.FromResult(new GetRedundancyInfoReply() { RedundancyInfo = ret });

        }

        /// <summary>
        /// Decides which status to report by checking whether the configured server is one of this
        /// machine's local addresses; any exception yields Unknown.
        /// </summary>
        private string GetStatus(string server)
        {
            Kernel.Helpers.RedundancyHelper.StatusOfServer statusOfServer;
            string status;
            try
            {
                var localAddress = Kernel.Helpers.NetworkHelper.GetLocalIpAddresses();
                // A match means the server is this machine, so its own status is used; otherwise
                // the peer's status is reported.
                if (localAddress.Contains(server))
                {
                    statusOfServer = Kernel.Helpers.RedundancyHelper.ServerStatus;
                    status = statusOfServer.ToString();
                }
                else
                {
                    statusOfServer = Kernel.Helpers.RedundancyHelper.OtherServerStatus;
                    status = statusOfServer.ToString();
                }
            }
            catch
            {
                statusOfServer = Kernel.Helpers.RedundancyHelper.StatusOfServer.Unknown;
                status = statusOfServer.ToString();
            }

            return status;
        }

        public override Task<GetLicenseSerialNumberReply> GetLicenseSerialNumber(GetLicenseSerialNumberRequest request, ServerCallContext context)
        {

            // Protobuf string fields do not accept null, so a missing serial becomes an empty
            // string.
            var serial = Kernel.ProjectInfo.LicenseInfo.LicenseSerialNumber != null ? Kernel.ProjectInfo.LicenseInfo.LicenseSerialNumber : "";
            return Task.FromResult(new GetLicenseSerialNumberReply() { SerialNumber = serial });
        }

        public override Task<GetRuntimeOperationalSystemReply> GetRuntimeOperationalSystem(GetRuntimeOperationalSystemRequest request, ServerCallContext context)
        {

            var soName = Kernel.Helpers.CrossPlataformHelper.GetRuntimeOperationalSystem(false);
            return Task.FromResult(new GetRuntimeOperationalSystemReply() { SoName = soName });
        }
        public override Task<IsRuntimeWindowsReply> IsRuntimeWindows(IsRuntimeWindowsRequest request, ServerCallContext context)
        {

            var b = Kernel.Helpers.CrossPlataformHelper.IsRuntimeWindows(false);
            return Task.FromResult(new IsRuntimeWindowsReply() { Ret = b });
        }
        public override Task<IsRuntimeLinuxReply> IsRuntimeLinux(IsRuntimeLinuxRequest request, ServerCallContext context)
        {

            var b = Kernel.Helpers.CrossPlataformHelper.IsRuntimeLinux(false);
            return Task.FromResult(new IsRuntimeLinuxReply() { Ret = b });
        }

        public override Task<SaveRetentiveFileReply> SaveRetentiveFile(SaveRetentiveFileRequest request, ServerCallContext context)
        {
            // Saved is true whenever SaveRetentive returns without throwing; it carries no other
            // outcome.
            Kernel.Tag.TagManager.SaveRetentive(request.CheckRetentive, request.CheckTimedAlarm);
            return Task.FromResult(new SaveRetentiveFileReply() { Saved = true });
        }

        /// <summary>
        /// Sets every registered id's flag to true so each open stream sends the settings file on
        /// its next poll. Exceptions are swallowed so the callback never throws back into the
        /// settings handler.
        /// </summary>
        private static void OnProjectSettingsStarted()
        {
            var dt = dictStreamingFile;
            try
            {
                lock (dt)
                {
                    foreach (var key in dictStreamingFile.Keys)
                    {
                        dictStreamingFile[key] = true;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Keeps a server stream open per client id and sends the full settings file each time
        /// project settings start, until the client cancels.
        /// </summary>
        public override async Task CheckProjectSettingsChangedStream(CheckProjectSettingsChangedStreamRequest request, IServerStreamWriter<CheckProjectSettingsChangedStreamReply> responseStream, ServerCallContext context)
        {
            string _id = null;
            _id = request.Id;

            try
            {
                try
                {
                    // The static constructor already creates the dictionary; this covers it being
                    // null anyway.
                    if (dictStreamingFile == null)
                    {
                        dictStreamingFile = new Dictionary<string, bool>();
                    }

                    var dt = dictStreamingFile;
                    lock (dt)
                    {
                        // A new stream starts with false, so it waits for the next settings start
                        // instead of sending at once; a reused id has its flag reset.
                        if (!dictStreamingFile.ContainsKey(_id))
                        {
                            dictStreamingFile.Add(_id, false);
                        }
                        else
                        {
                            dictStreamingFile[_id] = false;
                        }
                    }

                    bool send;

                    // Polls the flag until the client cancels; cancellation ends the loop normally
                    // and falls through to the finally block.
                    while (!context.CancellationToken.IsCancellationRequested)
                    {
                        bool found;
                        lock (dictStreamingFile)
                        {
                            found = dictStreamingFile.TryGetValue(_id, out send);
                        }
                        // The flag is read under one lock and cleared under a second lock before
                        // the file is read, so a settings start during the read sets it again and
                        // causes another push on the next poll.
                        if (found && send)
                        {
                            var dicto = dictStreamingFile;
                            lock (dicto)
                            {
                                dictStreamingFile[_id] = false;
                            }

                            var s = new CheckProjectSettingsChangedStreamReply();
                            var bytes = new byte[0];
                            // If the settings file does not exist, an empty byte array is sent.
                            if (File.Exists(ConfigSuite.ProjectSettings.ProjectSettingsHandler.ProjectSettingsPath))
                            {
                                bytes = File.ReadAllBytes(ConfigSuite.ProjectSettings.ProjectSettingsHandler.ProjectSettingsPath);
                            }
                            s.File = Google.Protobuf.ByteString.CopyFrom(bytes);
                            await responseStream.WriteAsync(s);
                        }

                        // Waits 500 ms between polls, so a raised flag is seen within about half a
                        // second.
                        Thread.Sleep(500);
                    }
                }
                catch (Exception ex)
                {
                    // Errors after cancellation are dropped quietly; other errors are logged and
                    // rethrown to fail the call, and the finally block still removes the id.
                    if (!context.CancellationToken.IsCancellationRequested)
                    {
                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.error, Kernel.Messages.RuntimeSource.GrpcService, ex.Message);
                        throw;
                    }
                }
            }
            finally
            {
                // Removing the id stops OnProjectSettingsStarted from flagging this stream after
                // it ends, whether by cancellation or by an exception above.
                var dr = dictStreamingFile;
                lock (dr)
                {
                    if (dictStreamingFile.ContainsKey(_id))
                    {
                        dictStreamingFile.Remove(_id);
                    }
                }
            }
        }







    }
}
