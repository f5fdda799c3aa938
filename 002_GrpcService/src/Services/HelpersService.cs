/*
 * Exposes runtime facts to gRPC clients: install and project paths, values from the current
 * project settings, redundancy status, the license serial, the host OS, a retentive save, and
 * email and WhatsApp notification settings handled by LocalHelper. Unary calls do their work
 * synchronously and return an already completed task. The one server-streaming call keeps an entry
 * for its client id in the static HasChanges map. ProjectSettingsStartedHandler, registered by the
 * first instance built, flags every entry in that map. The stream polls its flag and pushes the
 * project settings file to the client whenever the flag is set.
 */
using ConfigSuite.ProjectSettings;
using Google.Protobuf.WellKnownTypes;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.Helpers;
using ZentaDex.Libs.SVApplications;
using Variable = ConfigSuite.RuntimeConfiguration.Variable;
using VariableSet = ConfigSuite.RuntimeConfiguration.VariableSet;
using Grpc.Core;
using Kernel;
using Kernel.Tag;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace GrpcService.Services
{
    /// <summary>
    /// Instances may be created per call, so state that must outlive one call is kept in static
    /// fields shared by all instances.
    /// </summary>
    public class HelpersService : Helpers.HelpersBase
    {
        private readonly ILogger<HelpersService> _logger;
        /// <summary>
        /// Shared by all instances; set after the first registration so later constructions do not
        /// register the settings handler again.
        /// </summary>
        static bool HasInit = false;
        /// <summary>
        /// Maps a streaming client's id to a pending change flag; an entry exists from the start of
        /// that client's CheckProjectSettingsChangedStream until its finally block. Every access
        /// locks on the dictionary itself, because the settings handler and many streams touch it
        /// from different threads.
        /// </summary>
        static Dictionary<string, bool> HasChanges = new Dictionary<string, bool>();

        public HelpersService(ILogger<HelpersService> logger)
        {

            if (_logger == null)
            {
                _logger = logger;

                if (!HasInit)
                {
                    // From here on, each project settings start runs
                    // ProjectSettingsStartedHandler, which marks every open stream as changed.
                    ConfigSuite.ProjectSettings.ProjectSettingsHandler.RegisterProjectSettingsStarted(ProjectSettingsStartedHandler);
                    HasInit = true;
                }
            }
        }


        public override Task<HasRuntimeConnectionReply> HasRuntimeConnection(HasRuntimeConnectionRequest request, ServerCallContext context)
        {
            // The value is fixed at true; the reply also carries ProcessGuid, which identifies the
            // runtime process that answered.
            bool haconn = true;
            return Task.FromResult(new HasRuntimeConnectionReply
            {
                HasConnection = haconn,
                RuntimeInstanceId = ConfigSuite.RuntimeConfiguration.Program.ProcessGuid
            });
        }

        public override Task<GetInstallPathReply> GetInstallPath(GetInstallPathRequest request, ServerCallContext context)
        {
            // On any exception the error is logged as Critical and the reply carries an empty
            // string instead of failing the call, so callers must treat "" as unavailable.
            string path = string.Empty;
            try
            {
                path = Kernel.Helpers.Paths.InstallPath;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Critical, Kernel.Messages.RuntimeSource.RuntimeService, ex.Message);
            }

            return Task.FromResult(new GetInstallPathReply
            {
                InstallPath = path
            });
        }

        public override Task<GetAppPathReply> GetAppPath(GetAppPathRequest request, ServerCallContext context)
        {
            // Same pattern as GetInstallPath: a failure gives an empty AppPath and a Critical log
            // entry.
            string path = string.Empty;
            try
            {
                path = Kernel.Helpers.Paths.ProjectPath;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Critical, Kernel.Messages.RuntimeSource.RuntimeService, ex.Message);
            }

            return Task.FromResult(new GetAppPathReply
            {
                AppPath = path
            });
        }

        public override Task<GetProjectFileReply> GetProjectFile(GetProjectFileRequest request, ServerCallContext context)
        {
            // Same pattern: a failure gives an empty ProjectFile and a Critical log entry.
            string path = string.Empty;
            try
            {
                path = Kernel.Helpers.Paths.ProjectFile;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Critical, Kernel.Messages.RuntimeSource.RuntimeService, ex.Message);
            }

            return Task.FromResult(new GetProjectFileReply
            {
                ProjectFile = path
            });
        }

        public override Task<GetProjectPathReply> GetProjectPath(GetProjectPathRequest request, ServerCallContext context)
        {
            // Same pattern: a failure gives an empty ProjectPath and a Critical log entry.
            string path = string.Empty;
            try
            {
                path = Kernel.Helpers.Paths.Project;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Critical, Kernel.Messages.RuntimeSource.RuntimeService, ex.Message);
            }


            return Task.FromResult(new GetProjectPathReply
            {
                ProjectPath = path
            });
        }

        public override Task<GetStartupScreenNameReply> GetStartupScreenName(GetStartupScreenNameRequest request, ServerCallContext context)
        {
            // Reads straight from the current project setting, with no try/catch around it.
            return Task.FromResult(new GetStartupScreenNameReply
            {
                StartupScreenName = ProjectSettingsHandler.CurrentProjectSetting.StartupScreen
            });
        }

        public override Task<GetRTTimeZoneInfoReply> GetRTTimeZoneInfo(GetRTTimeZoneInfoRequest request, ServerCallContext context)
        {
            // Sends only the Id string of LocalTimeZone, not the zone's offset or rules.
            return Task.FromResult(new GetRTTimeZoneInfoReply
            {
                RTTimeZoneInfo = ProjectSettingsHandler.CurrentProjectSetting.LocalTimeZone.Id
            });
        }

        public override Task<GetRedundancyInfoReply> GetRedundancyInfo(GetRedundancyInfoRequest request, ServerCallContext context)
        {
            // The reply is a comma-separated string: "false" alone, or
            // "true,server1,server2,status1,status2", where each status is a StatusOfServer name
            // such as Unknown.
            string str = "";
            // The && chain short-circuits, so a null CurrentProjectSetting is caught before
            // IsAppRedundant is read. A non-redundant app, or one with no MasterInfo yet, also
            // reports "false".
            if ((ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting != null) &&
                 ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant &&
                 (Kernel.Helpers.RedundancyHelper.MasterInfo != null))
            {
                str = "true";
                string server1 = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server1;
                string server2 = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server2;

                // Each configured server is resolved separately, so the one matching a local
                // address gets this machine's status and the other gets OtherServerStatus.
                string status1 = GetServerStatus(server1);
                
                string status2 = GetServerStatus(server2);

                str += $",{server1},{server2},{status1},{status2}";
            }
            else
            {
                str = "false";
            }


            return Task.FromResult(new GetRedundancyInfoReply
            {
                RedundancyInfo = str
            });

        }
        private string GetServerStatus(string server)
        {
            string statusText;
            try
            {
                List<string> ObjetoLocal = Kernel.Helpers.NetworkHelper.GetLocalIpAddresses();
                RedundancyHelper.StatusOfServer status = RedundancyHelper.StatusOfServer.Unknown;

                if (ObjetoLocal.Contains(server))
                {
                    status = RedundancyHelper.ServerStatus;
                    statusText = status.ToString();
                }
                else
                {
                    status = RedundancyHelper.OtherServerStatus;
                    statusText = status.ToString();
                }
            }
            catch
            {
                RedundancyHelper.StatusOfServer status = RedundancyHelper.StatusOfServer.Unknown;
                statusText = status.ToString();
            }

            return statusText;
        }

        public override Task<GetLicenseSerialNumberReply> GetLicenseSerialNumber(GetLicenseSerialNumberRequest request, ServerCallContext context)
        {
            string licence = "";
            // A null serial is turned into "", because generated protobuf string setters reject
            // null.
            if (Kernel.ProjectInfo.LicenseInfo.LicenseSerialNumber != null)
                licence = Kernel.ProjectInfo.LicenseInfo.LicenseSerialNumber;

            return Task.FromResult(new GetLicenseSerialNumberReply
            {
                SerialNumber = licence
            });
        }
        public override Task<GetRuntimeOperationalSystemReply> GetRuntimeOperationalSystem(GetRuntimeOperationalSystemRequest request, ServerCallContext context)
        {
            // The false argument is passed through unchanged to CrossPlataformHelper; the reply
            // holds whatever name that call returns.
            string result = CrossPlataformHelper.GetRuntimeOperationalSystem(false);
            return Task.FromResult(new GetRuntimeOperationalSystemReply
            {
                SoName = result
            });
        }
        public override Task<IsRuntimeWindowsReply> IsRuntimeWindows(IsRuntimeWindowsRequest request, ServerCallContext context)
        {
            bool result = CrossPlataformHelper.IsRuntimeWindows(false);
            return Task.FromResult(new IsRuntimeWindowsReply
            {
                Ret = result
            });
        }
        public override Task<IsRuntimeLinuxReply> IsRuntimeLinux(IsRuntimeLinuxRequest request, ServerCallContext context)
        {
            bool result = CrossPlataformHelper.IsRuntimeLinux(false);
            return Task.FromResult(new IsRuntimeLinuxReply
            {
                Ret = result
            });
        }

        public override Task<SaveRetentiveFileReply> SaveRetentiveFile(SaveRetentiveFileRequest request, ServerCallContext context)
        {


            // Both request flags go straight to SaveRetentive. Saved is true whenever that call
            // returns, and an exception from it reaches the gRPC layer instead.
            TagManager.SaveRetentive(request.CheckRetentive, request.CheckTimedAlarm);


            return Task.FromResult(new SaveRetentiveFileReply
            {
                Saved = true
            });
        }


        /// <summary>
        /// Only ids already in the map are flagged; a stream that registers afterwards starts at
        /// false and waits for the next settings start.
        /// </summary>
        private static void ProjectSettingsStartedHandler()
        {
            lock (HasChanges)
            {
                string id;
                foreach (var key in HasChanges.Keys)
                {
                    id = key;
                    HasChanges[id] = true;
                }
            }
        }

        /// <summary>
        /// Runs until the client cancels. Every 500 ms it checks its flag, and when the flag is set
        /// it sends the whole current settings file as bytes.
        /// </summary>
        public override async Task CheckProjectSettingsChangedStream(CheckProjectSettingsChangedStreamRequest request, IServerStreamWriter<CheckProjectSettingsChangedStreamReply> responseStream, ServerCallContext context)
        {
            string id = request.Id;

            try
            {
                if (HasChanges == null)
                {
                    HasChanges = new Dictionary<string, bool>();
                }

                lock (HasChanges)
                {
                    // If an entry with this id already exists, it is reset to false and shared, so
                    // no earlier change is replayed to the new stream.
                    if (!HasChanges.ContainsKey(id))
                    {
                        HasChanges.Add(id, false);
                    }
                    else
                    {
                        HasChanges[id] = false;
                    }
                }

                var token = context.CancellationToken;
                // Cancellation is seen only at the top of each pass, so a closed stream can take
                // up to one sleep interval to stop.
                while (!token.IsCancellationRequested)
                {

                    bool hasChanged;
                    lock (HasChanges)
                    {
                        HasChanges.TryGetValue(id, out hasChanged);
                    }

                    if (hasChanged)
                    {
                        // The flag is cleared before the file is read, so a settings start during
                        // the read or write sets it again and causes one more send instead of
                        // being lost.
                        lock (HasChanges)
                        {
                            HasChanges[id] = false;
                        }

                        // If the settings file is absent, the client still gets a reply, with an
                        // empty File.
                        byte[] updatedFile = new byte[0];

                        if (System.IO.File.Exists(ProjectSettingsHandler.ProjectSettingsPath))
                        {
                            updatedFile = System.IO.File.ReadAllBytes(ProjectSettingsHandler.ProjectSettingsPath);
                        }

                        var reply = new CheckProjectSettingsChangedStreamReply()
                        {
                            File = Google.Protobuf.ByteString.CopyFrom(updatedFile)
                        };

                        await responseStream.WriteAsync(reply);
                    }

                    // The polling interval means a change reaches the client about 0 to 500 ms
                    // after the handler sets the flag.
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                // Errors raised after the client cancelled, such as writing to a closed stream,
                // are dropped silently. Other errors are logged and sent to the client as
                // StatusCode.Internal.
                if (!context.CancellationToken.IsCancellationRequested)
                {
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Critical, Kernel.Messages.RuntimeSource.RuntimeService, "CheckProjectSettingsChangedStream error: " + ex.Message);
                    throw new RpcException(new Status(StatusCode.Internal, ex.Message));
                }
            }
            finally
            {
                // Removing the entry stops the handler from flagging an id that no longer has a
                // reader, on both normal and error exits.
                lock (HasChanges)
                {
                    if (HasChanges.ContainsKey(id))
                    {
                        HasChanges.Remove(id);
                    }
                }
            }
        }

        //Local Helpers
        public override Task<GetEmailListReply> GetEmailList(GetEmailListRequest request, ServerCallContext context)
        {
            // The collection initializer adds every alias from the list to the repeated Emails
            // field.
            List<string> values = LocalHelper.GetEmailList();

            return Task.FromResult(new GetEmailListReply
            {
                Emails = { values }
            });
        }
        public override Task<GetEmailSettingsReply> GetEmailSettings(GetEmailSettingsRequest request, ServerCallContext context)
        {
            ConfigSuite.Notifications.EmailSetting email = LocalHelper.GetEmailSettings(request.Alias);

            // A missing alias gives an empty EmailSettingProto rather than null, because a null
            // message field would break the reply.
            var e = email != null ? Kernel.Helpers.ProtobufConverter.ConvertToEmailSettingProto(email) : new EmailSettingProto();
            return Task.FromResult(new GetEmailSettingsReply
            {
                Email = e
            });
        }
        public override Task<CreateEmailReply> CreateEmail(CreateEmailRequest request, ServerCallContext context)
        {

            // The request's Properties are converted to a dictionary and passed on with the alias.
            // The int returned by LocalHelper becomes Error unchanged.
            int value = LocalHelper.CreateEmail(request.Alias, request.Properties.ConvertToDictionary());

            return Task.FromResult(new CreateEmailReply
            {
                Error = value
            });
        }

        public override Task<DeleteEmailReply> DeleteEmail(DeleteEmailRequest request, ServerCallContext context)
        {


            // The int result from LocalHelper is returned as Error without being interpreted.
            int value = LocalHelper.DeleteEmail(request.Alias);

            return Task.FromResult(new DeleteEmailReply
            {
                Error = value
            });
        }
        public override Task<GetWhatsAppListReply> GetWhatsAppList(GetWhatsAppListRequest request, ServerCallContext context)
        {
            // Same as GetEmailList, with the aliases copied into the repeated WhatsApps field.
            List<string> values = LocalHelper.GetWhatsAppList();

            return Task.FromResult(new GetWhatsAppListReply
            {
                WhatsApps = { values }
            });
        }
        public override Task<GetWhatsAppSettingsReply> GetWhatsAppSettings(GetWhatsAppSettingsRequest request, ServerCallContext context)
        {
            ConfigSuite.Notifications.WhatsAppSetting whatsApp = LocalHelper.GetWhatsAppSettings(request.Alias);

            // As with email settings, an unknown alias yields an empty WhatsAppSettingProto.
            var w = whatsApp != null ? Kernel.Helpers.ProtobufConverter.ConvertToWhatsAppSettingProto(whatsApp) : new WhatsAppSettingProto();
            return Task.FromResult(new GetWhatsAppSettingsReply
            {
                WhatsApp = w
            });
        }
        public override Task<CreateWhatsAppReply> CreateWhatsApp(CreateWhatsAppRequest request, ServerCallContext context)
        {
            // Properties are converted and passed on as in CreateEmail, and the helper's int
            // result is returned as Error.
            int value = LocalHelper.CreateWhatsApp(request.Alias, request.Properties.ConvertToDictionary());

            return Task.FromResult(new CreateWhatsAppReply
            {
                Error = value
            });
        }

        public override Task<DeleteWhatsAppReply> DeleteWhatsApp(DeleteWhatsAppRequest request, ServerCallContext context)
        {

            // The helper's int result is returned unchanged as Error.
            int value = LocalHelper.DeleteWhatsApp(request.Alias);

            return Task.FromResult(new DeleteWhatsAppReply
            {
                Error = value
            });
        }
    }
}
