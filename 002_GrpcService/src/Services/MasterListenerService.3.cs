/*
 * Serves the calls a master server makes on this redundancy server, and holds static delegate
 * registrations that answer discrepant history, alarm and event queries. Each Invoke method calls
 * the delegate currently stored in its static field, or returns an empty collection when none is
 * registered. SetMasterServer stores the master's project, IP and port in
 * RedundancyHelper.MasterInfo, and StopRedundancyServer can clear that state again.
 * HasMasterConfigured reports from the same shared state. Project settings move as raw file bytes
 * to and from ProjectSettingsHandler.ProjectSettingsPath.
 */
using ConfigSuite.ProjectSettings;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.ProjectInfo;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    /// <summary>
    /// Handles calls from master server
    /// </summary>
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {
        /// <summary>
        /// Gets discrepant history items from the registered handler.
        /// </summary>
        private static Dictionary<string, List<HistoryItem>> InvokeGetDiscrepantHistory(List<string> tags, DateTime startDate, DateTime endDate)
        {
            // The field is copied to a local before the null check, so an unregister on another
            // thread between the check and the call cannot leave a null to invoke. If several
            // handlers are chained, Invoke returns only the last one's dictionary.
            GetDiscrepantHistoryHandler handler = sIrIUrFVgBu;
            if (handler != null)
            {
                return handler.Invoke(tags, startDate, endDate);
            }

            // With no handler the caller gets an empty dictionary, never null.
            return new Dictionary<string, List<HistoryItem>>();
        }

        /// <summary>
        /// Registers the discrepant history handler, replacing a previous registration of the same method.
        /// </summary>
        public static void RegisterOnGetDiscrepantHistory(GetDiscrepantHistoryHandler handler)
        {
            // Entries whose method matches the new handler are removed first, so registering the
            // same method twice leaves one entry instead of two chained calls.
            if (sIrIUrFVgBu != null)
            {
                UnregisterOnGetDiscrepantHistory(handler);
            }

            // The handler is appended to the multicast delegate, after any handlers for other
            // methods.
            sIrIUrFVgBu += handler;
        }

        /// <summary>
        /// Unregisters the discrepant history handler.
        /// </summary>
        public static void UnregisterOnGetDiscrepantHistory(GetDiscrepantHistoryHandler handler)
        {
            if (sIrIUrFVgBu == null)
            {
                return;
            }

            // GetInvocationList returns a separate array, so removing entries from the field
            // inside the loop does not disturb the iteration.
            Delegate[] invocationList = sIrIUrFVgBu.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                // Matching is by MethodInfo only, ignoring Target: two instances registering the
                // same instance method count as one, and unregistering either removes both.
                if (invocationList[i].Method == handler.Method)
                {
                    sIrIUrFVgBu -= (GetDiscrepantHistoryHandler)invocationList[i];
                }
            }
        }

        /// <summary>
        /// Gets discrepant alarm items from the registered handler.
        /// </summary>
        private static Dictionary<string, List<AlarmEngItem>> InvokeGetDiscrepantAlarm(List<string> tags, DateTime startDate, DateTime endDate)
        {
            // The same local-copy pattern as the history query applies here; chained handlers
            // yield only the last result.
            GetDiscrepantAlarmHandler handler = DfKIURqsy7a;
            if (handler != null)
            {
                return handler.Invoke(tags, startDate, endDate);
            }

            return new Dictionary<string, List<AlarmEngItem>>();
        }

        /// <summary>
        /// Registers the discrepant alarm handler, replacing a previous registration of the same method.
        /// </summary>
        public static void RegisterOnGetDiscrepantAlarm(GetDiscrepantAlarmHandler handler)
        {
            if (DfKIURqsy7a != null)
            {
                UnregisterOnGetDiscrepantAlarm(handler);
            }

            DfKIURqsy7a += handler;
        }

        /// <summary>
        /// Unregisters the discrepant alarm handler.
        /// </summary>
        public static void UnregisterOnGetDiscrepantAlarm(GetDiscrepantAlarmHandler handler)
        {
            if (DfKIURqsy7a == null)
            {
                return;
            }

            Delegate[] invocationList = DfKIURqsy7a.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                if (invocationList[i].Method == handler.Method)
                {
                    DfKIURqsy7a -= (GetDiscrepantAlarmHandler)invocationList[i];
                }
            }
        }

        /// <summary>
        /// Gets discrepant event items from the registered handler.
        /// </summary>
        private static List<EventEngItem> InvokeGetDiscrepantEvent(List<string> tags, DateTime startDate, DateTime endDate)
        {
            // The event handler receives only the date range, and its result is a flat list rather
            // than a per-tag dictionary.
            GetDiscrepantEventHandler handler = J4yIUVCKmIN;
            if (handler != null)
            {
                return handler.Invoke(startDate, endDate);
            }

            return new List<EventEngItem>();
        }

        /// <summary>
        /// Registers the discrepant event handler, replacing a previous registration of the same method.
        /// </summary>
        public static void RegisterOnGetDiscrepantEvent(GetDiscrepantEventHandler handler)
        {
            if (J4yIUVCKmIN != null)
            {
                UnregisterOnGetDiscrepantEvent(handler);
            }

            J4yIUVCKmIN += handler;
        }

        /// <summary>
        /// Unregisters the discrepant event handler.
        /// </summary>
        public static void UnregisterOnGetDiscrepantEvent(GetDiscrepantEventHandler handler)
        {
            if (J4yIUVCKmIN == null)
            {
                return;
            }

            Delegate[] invocationList = J4yIUVCKmIN.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                if (invocationList[i].Method == handler.Method)
                {
                    J4yIUVCKmIN -= (GetDiscrepantEventHandler)invocationList[i];
                }
            }
        }

        /// <summary>
        /// Sets MasterServer info on RedundancyHelper
        /// </summary>
        public override Task<SetMasterServerReply> SetMasterServer(SetMasterServerRequest request, ServerCallContext context)
        {
            // A fresh ProjectInfo is built from the request on every call.
            ProjectInfo projInfo = new(request.Project.ProjectId,
                                        request.Project.ProjectName,
                                        request.Project.ProjectVersion);

            // The first call creates MasterInfo. Later calls update the existing object in place,
            // so code holding a reference to it sees the new project, IP and port.
            if (RedundancyHelper.MasterInfo == null)
            {
                RedundancyHelper.MasterInfo = new MasterInfo(projInfo, request.MasterIP, request.MasterPort);
            }
            else
            {
                RedundancyHelper.MasterInfo.ProjInfo = projInfo;
                RedundancyHelper.MasterInfo.MasterIP = request.MasterIP;
                RedundancyHelper.MasterInfo.MasterPort = request.MasterPort;
            }

            // X5hI7FAm9XV runs only after MasterInfo holds the values from this request.
            X5hI7FAm9XV();

            // The activation time tag is written only when the RedundancyActivated tag exists. If
            // it is missing, neither tag changes.
            var activatedSystemTag = TagManager.GetSystemTag("RedundancyActivated");
            if (activatedSystemTag != null)
            {
                activatedSystemTag.Value.Value = true;

                ITag activatedTimeTag = TagManager.GetSystemTag("RedundancyActivatedTime");
                if (activatedTimeTag != null)
                {
                    activatedTimeTag.Value.Value = DateTime.Now;
                }
            }

            return Task.FromResult(new SetMasterServerReply());
        }

        /// <summary>
        /// Stops redundancy server.
        /// </summary>
        public override Task<StopRedundancyServerReply> StopRedundancyServer(StopRedundancyServerRequest request, ServerCallContext context)
        {
            // Ticks zero, the minimum DateTime, is the value returned when the time tag is missing
            // or its text cannot be parsed. TryParse also sets this value on failure.
            DateTime dtTimeStopped = new(0);

            try
            {
                ITag activatedTimeTag = TagManager.GetSystemTag("ActivatedTime");

                if (activatedTimeTag != null)
                {
                    // The time is read back by parsing the tag value's string form with the
                    // current culture, before the tag is reset below.
                    DateTime.TryParse(activatedTimeTag.Value.Value.ToString(), out dtTimeStopped);
                }

                //Stop redundancy
                if (request.ClearRedundancy)
                {
                    // Master info is cleared only on request. The server is stopped in both cases.
                    ClearMasterInfo();
                }

                StopServer();
                if (activatedTimeTag != null)
                {
                    // The tag is reset to ticks zero after the stop, so a later call without a new
                    // activation reports the minimum time.
                    activatedTimeTag.Value.Value = new DateTime(0);
                }
            }
            catch { }

            // Timestamp.FromDateTime accepts only UTC DateTime values, hence the conversion.
            return Task.FromResult(new StopRedundancyServerReply
            {
                DateTimeStopped = Timestamp.FromDateTime(dtTimeStopped.ToUniversalTime()),
            });
        }

        /// <summary>
        /// Checks if master server has been configured.
        /// </summary>
        public override Task<HasMasterConfiguredReply> HasMasterConfigured(HasMasterConfiguredRequest request, ServerCallContext context)
        {
            // The map holds at most one entry: project ID text mapped to project version. An empty
            // map means no master is configured or it has no project info.
            Dictionary<string, int> masterConfig = new();
            if (RedundancyHelper.MasterInfo != null && RedundancyHelper.MasterInfo.ProjInfo != null)
            {
                masterConfig.Add(RedundancyHelper.MasterInfo.ProjInfo.ProjectID.ToString(), RedundancyHelper.MasterInfo.ProjInfo.ProjectVersion);
            }

            return Task.FromResult(new HasMasterConfiguredReply
            {
                MasterConfig = { masterConfig }
            });
        }

        /// <summary>
        /// Stops redundancy server.
        /// </summary>
        private void StopServer()
        {
            try
            {
                // Failures from RMgI7VTaJ7u are logged as FatalError and not rethrown, so
                // StopRedundancyServer still replies.
                RMgI7VTaJ7u();
            }
            catch (Exception exc)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.FatalError, RuntimeSource.ProtocolDriver, "MasterListenerService.Stop", exc);
            }
        }

        /// <summary>
        /// Clears master info.
        /// </summary>
        private void ClearMasterInfo()
        {
            try
            {
                if (RedundancyHelper.MasterInfo != null)
                {
                    // The lock is taken on the current MasterInfo object while the shared
                    // reference is set to null. Afterward HasMasterConfigured returns an empty map
                    // and SetMasterServer creates a new object.
                    lock (RedundancyHelper.MasterInfo)
                    {
                        RedundancyHelper.MasterInfo = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Sets project settings
        /// </summary>
        public override Task<SendProjectSettingsReply> SendProjectSettings(SendProjectSettingsRequest request, ServerCallContext context)
        {
            //File project
            byte[] data = request.File.ToByteArray();
            // FileMode.Create truncates an existing file, so the stored settings are replaced
            // entirely by the request bytes. An empty request file leaves an empty file.
            using (FileStream stream = new(ProjectSettingsHandler.ProjectSettingsPath, FileMode.Create, FileAccess.Write))
            {
                stream.Write(data, 0, data.Length);
            }

            // The settings are reloaded only after the using block has disposed the stream, so the
            // reload reads the complete written file.
            ProjectSettingsHandler.initProjectSettings(ProjectSettingsHandler.ProjectSettingsPath);

            // ktNI7wmJYks runs after the new settings are loaded.
            ktNI7wmJYks();

            return Task.FromResult(new SendProjectSettingsReply());
        }
        /// <summary>
        /// Gets project settings
        /// </summary>
        public override Task<GetProjectSettingsReply> GetProjectSettings(GetProjectSettingsRequest request, ServerCallContext context)
        {
            // A missing settings file yields an empty ByteString in the reply rather than an
            // error.
            byte[] fileBytes = new byte[0];
            if (File.Exists(ProjectSettingsHandler.ProjectSettingsPath))
            {
                fileBytes = File.ReadAllBytes(ProjectSettingsHandler.ProjectSettingsPath);
            }

            return Task.FromResult(new GetProjectSettingsReply()
            {
                File = ByteString.CopyFrom(fileBytes),
            });
        }
        /// <summary>
        /// Verifies if redundancy server is linux
        /// </summary>
        public override Task<IsRedundancyServerLinuxReply> IsRedundancyServerLinux(IsRedundancyServerLinuxRequest request, ServerCallContext context)
        {
            // The flag passed here is forwarded as is; the reply carries only the boolean result.
            bool isLinux = CrossPlataformHelper.IsRuntimeLinux(false);

            return Task.FromResult(new IsRedundancyServerLinuxReply()
            {
                Ret = isLinux
            });
        }
        /// <summary>
        /// Gets redundancy server status
        /// </summary>
        public override Task<ServerStatusReply> ServerStatus(ServerStatusRequest request, ServerCallContext context)
        {
            // The status enum is sent as its integer value, so both sides must agree on the enum
            // numbering.
            return Task.FromResult(new ServerStatusReply()
            {
                ServerStatus = (int)RedundancyHelper.ServerStatus
            });
        }
    }
}
