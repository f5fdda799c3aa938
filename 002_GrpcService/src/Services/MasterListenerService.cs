/*
 * Keeps static event handlers for redundancy and runtime transitions, each with its own register,
 * unregister and invoke method, and applies the local runtime-activation state after activation
 * handlers run. Registering first runs the matching unregister pass, so registering the same
 * handler again leaves it subscribed once. Invoking checks for subscribers before calling the
 * delegate. Activating the runtime runs its handlers, then marks this machine as the active
 * master, writes its identity and times into system tags, and records the paired redundancy
 * status.
 */
using DatabaseEditor.Item.BackUp;
using DriverEditor.Items;
using EventsEditor;
using Google.Protobuf.WellKnownTypes;
using GrpcProto.Protos;
using GrpcService.Services.DatabaseSynchronization;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Runtime;
using Kernel.Runtime.Util;
using Kernel.RuntimeProject;
using Kernel.Tag;
using Kernel.Tools;
using Kernel.Workspace;
using SVFunctionLibrary.Runtime;
using System;
using System.IO;
using System.IO.Compression;
using static ConfigSuite.ProjectSettings.LogLevel;
using static Kernel.Helpers.RedundancyHelper;

namespace GrpcService.Services
{
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {

        /// <summary>
        /// Static multicast delegates shared by every instance of the service; each pair of
        /// register and unregister methods below edits one of them.
        /// </summary>
        private static ActivateRedundancyHandler _onActivateRedundancy;  
        private static DeactivateRedundancyHandler _onDectivateRedundancy;

        private static ActivateRuntimeHandler _onActivateRuntime;
        private static DeactivateRuntimeHandler _onDectivateRuntime;

        private static StandByHandler _onStandBy;

        private static ProjectSavedHandler _onProjectSaved;
        private static ProjectSynchronizationStartedHandler _onProjectSynchronizationStarted;
        private static ProjectSettingsLoadedHandler _onProjetSettingsLoaded;
        private static StartSecondaryAloneHandler _onStartSecondaryAlone;

        /// <summary>
        /// Static handlers for discrepant history, alarm and event exchange files, kept alongside
        /// the redundancy handlers.
        /// </summary>
        static GetDiscrepantHistoryHandler getDiscrepantHistoryExchangeFiles;
        static GetDiscrepantAlarmHandler getDiscrepantAlarmExchangeFiles;
        static GetDiscrepantEventHandler getDiscrepantEventsExchangeFiles;

        /// <summary>
        /// Created once per process and shared by all calls, since the field is static.
        /// </summary>
        static MemoryStream zipStream = new MemoryStream();
        internal static MasterListenerService _instance;

        /// <summary>
        /// Clears earlier subscriptions of this handler's method before adding it, so the list does
        /// not grow on repeated registration.
        /// </summary>
        public static void RegisterOnActivateRedundancy(ActivateRedundancyHandler handler)
        {
            if (_onActivateRedundancy != null)
                UnregisterOnActivateRedundancy(handler);

            _onActivateRedundancy += handler;
        }

        /// <summary>
        /// Returns at once when nothing is subscribed, because calling GetInvocationList on a null
        /// delegate would throw.
        /// </summary>
        public static void UnregisterOnActivateRedundancy(ActivateRedundancyHandler handler)
        {
            if (_onActivateRedundancy == null) return;

            // The invocation list is a snapshot, so removing from the delegate inside the loop
            // does not change what is being iterated.
            foreach (var onUpdateHandler in _onActivateRedundancy.GetInvocationList())
            {
                if (onUpdateHandler.Method == handler.Method)
                    _onActivateRedundancy -= handler;
            }
        }

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        private static void InvokeOnActivateRedundancy()
        {
            if (_onActivateRedundancy == null) return;

            _onActivateRedundancy();
        }

        public static void RegisterOnDeactivateRedundancy(DeactivateRedundancyHandler handler)
        {
            if (_onDectivateRedundancy != null)
                UnregisterOnDeactivateRedundancy(handler);

            _onDectivateRedundancy += handler;
        }

        public static void UnregisterOnDeactivateRedundancy(DeactivateRedundancyHandler handler)
        {
            if (_onDectivateRedundancy == null) return;

            foreach (var onUpdateHandler in _onDectivateRedundancy.GetInvocationList())
            {
                if (onUpdateHandler.Method == handler.Method)
                    _onDectivateRedundancy -= handler;
            }
        }

        private static void InvokeOnDeactivateRedundancy()
        {
            if (_onDectivateRedundancy == null) return;

            _onDectivateRedundancy();
        }

        public static void RegisterOnActivateRuntime(ActivateRuntimeHandler handler)
        {
            if (_onActivateRuntime != null)
                UnregisterOnActivateRuntime(handler);

            _onActivateRuntime += handler;
        }

        public static void UnregisterOnActivateRuntime(ActivateRuntimeHandler handler)
        {
            if (_onActivateRuntime == null) return;

            foreach (var onUpdateHandler in _onActivateRuntime.GetInvocationList())
            {
                if (onUpdateHandler.Method == handler.Method)
                    _onActivateRuntime -= handler;
            }
        }

        /// <summary>
        /// Unlike the other invoke methods, this one also updates redundancy state and system tags,
        /// but only after the activation handlers have run.
        /// </summary>
        private static void InvokeOnActivateRuntime()
        {
            // With no handler the runtime cannot be activated, so the method logs and returns
            // without touching any tag or redundancy state.
            if (_onActivateRuntime == null) {

                RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.DataExchange, "Runtime activation failed.");

                return;
            }

            // If a handler throws, the exception leaves the method and none of the state below is
            // written.
            _onActivateRuntime();

            // This machine now acts as the runtime master rather than the redundancy server, and
            // its local IP becomes the master address.
            RedundancyHelper.IsRedundancyServer = false;

            RedundancyHelper.MasterInfo.MasterIP = NetworkHelper.LocalIPAddress;

            // Each system tag is written only if it exists; a missing tag is skipped without
            // error.
            var RedundancyActivated = TagManager.GetSystemTag("RedundancyActivated");
            if (RedundancyActivated != null)
                RedundancyActivated.Value.Value = false;

            // A DateTime of zero ticks is the minimum value, used here to clear the redundancy
            // activation time.
            var RedundancyActivatedTime = TagManager.GetSystemTag("RedundancyActivatedTime");
            if (RedundancyActivatedTime != null)
                RedundancyActivatedTime.Value.Value = new DateTime(0);

            // Written as the local IP and machine name joined by a slash.
            var activeMachine = TagManager.GetSystemTag("ActiveMachine");
            if (activeMachine != null)
                activeMachine.Value.Value = $"{NetworkHelper.LocalIPAddress}/{Environment.MachineName}";

            var machineName = TagManager.GetSystemTag("MachineName");
            if (machineName != null)
                machineName.Value.Value = $"{Environment.MachineName}";

            var machineIP = TagManager.GetSystemTag("MachineIP");
            if (machineIP != null)
                machineIP.Value.Value = $"{NetworkHelper.LocalIPAddress}";

            var ActivatedTime = TagManager.GetSystemTag("ActivatedTime");
            if (ActivatedTime != null)
                ActivatedTime.Value.Value = DateTime.Now;

            // Status is set to Active before the paired status is recorded and logged.
            RedundancyHelper.ServerStatus = StatusOfServer.Active;

            RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.RedundancyPaired);

            RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.DataExchange, "Runtime activated with success.");
        }
    }
}
