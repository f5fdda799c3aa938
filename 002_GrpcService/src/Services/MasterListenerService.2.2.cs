/*
 * Switches the server between the active and standby redundancy roles. Callers register handlers
 * on static delegate fields, and ActivateRuntime, DeactivateRuntime and RaiseStandBy run those
 * handlers before updating RedundancyHelper state and the redundancy system tags. The activate and
 * deactivate register methods first remove entries with the same method, so registering the same
 * handler again replaces it rather than stacking it. Stand-by and project-saved handlers are added
 * without that check.
 */
using System;
using ConfigSuite.Languages;
using ConfigSuite.ProjectSettings;
using Google.Protobuf;
using GrpcProto.Protos;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using Project = Kernel.Configs.Project;

namespace GrpcService.Services
{
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {
        #region Event Handling

        #region OnActivate

        /// <summary>
        /// Acts only when at least one handler is registered. Otherwise the only effect is a
        /// "failed" log entry, and no state or tag changes.
        /// </summary>
        private static void ActivateRuntime()
        {
            // Activate
            if (activateRuntime != null)
            {
                // Handlers run before any state is changed, so if one throws, the exception leaves
                // RedundancyHelper and every tag as they were.
                activateRuntime();
                RedundancyHelper.IsRedundancyServer = false;
                RedundancyHelper.MasterInfo.MasterIP = NetworkHelper.LocalIPAddress;

                // Each system tag lookup may return null. A missing tag is skipped silently, and
                // the remaining tags are still written.
                var redundancy = TagManager.GetSystemTag(nameof(SystemTags.RedundancyActivated));
                if (redundancy != null)
                    redundancy.Value.Value = false;

                var activeMachine = TagManager.GetSystemTag(nameof(SystemTags.ActiveMachine));
                if (activeMachine != null)
                    activeMachine.Value.Value = $"{NetworkHelper.LocalIPAddress}/{Environment.MachineName}";

                var machineName = TagManager.GetSystemTag(nameof(SystemTags.MachineName));
                if (machineName != null)
                    machineName.Value.Value = $"{Environment.MachineName}";

                var activeMachineIP = TagManager.GetSystemTag(nameof(SystemTags.MachineIP));
                if (activeMachineIP != null)
                    activeMachineIP.Value.Value = $"{NetworkHelper.LocalIPAddress}";

                // On activation the redundancy timestamp is reset to DateTime.MinValue and
                // ActivatedTime gets the local time. DeactivateRuntime does the reverse.
                var activeSince = TagManager.GetSystemTag(nameof(SystemTags.RedundancyActivatedTime));
                if (activeSince != null)
                    activeSince.Value.Value = DateTime.MinValue;

                var activatedTime = TagManager.GetSystemTag(nameof(SystemTags.ActivatedTime));
                if (activatedTime != null)
                    activatedTime.Value.Value = DateTime.Now;

                RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Active;
                // Status is switched and logged only after all tags are written, so the log entry
                // follows the tag updates.
                RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.Active);
                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.StartupLog, "Runtime activated with success.");
            }
            else
                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.StartupLog, "Runtime activation failed.");
        }

        /// <summary>
        /// Removing before adding keeps a handler from being invoked twice when it is registered
        /// twice.
        /// </summary>
        public static void RegisterOnActivateRuntime(ActivateRuntimeHandler handler)
        {
            // First remove maybe old registered function
            UnregisterOnActivateRuntime(handler);

            // Register the new one
            AddActivateRuntimeListener(handler);
        }

        public static void UnregisterOnActivateRuntime(ActivateRuntimeHandler handler)
        {
            // GetInvocationList returns an array snapshot, so removing handlers inside the loop
            // does not disturb the iteration. Matching is by MethodInfo only, so an entry whose
            // method matches but whose target differs still triggers a removal call with the
            // passed handler.
            var functions = activateRuntime?.GetInvocationList();
            if (functions != null)
                foreach (var e in functions)
                    if (e.Method == handler.Method)
                        RemoveActivateRuntimeListener(handler);
        }

        #endregion OnActivate

        #region On Deactivate

        private static void AddDeactivateRuntime(DeactivateRuntimeHandler value)
        {
            deactivateRuntime += value;
        }

        private static void RemoveDeactivateRuntime(DeactivateRuntimeHandler value)
        {
            deactivateRuntime -= value;
        }

        private static void DeactivateRuntime()
        {
            // Unlike ActivateRuntime, nothing is logged when no handler is registered.
            if (deactivateRuntime != null)
            {
                deactivateRuntime();
                // Marks this machine as the redundancy server. IsRedundancyServer becomes true,
                // while activation sets it to false.
                RedundancyHelper.IsRedundancyServer = true;
                RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Standby;

                var redundancy = TagManager.GetSystemTag(nameof(SystemTags.RedundancyActivated));
                if (redundancy != null)
                    redundancy.Value.Value = true;

                // ActiveMachine and MachineIP are cleared to empty strings, but MachineName is
                // still set to this machine's name.
                var activeMachine = TagManager.GetSystemTag(nameof(SystemTags.ActiveMachine));
                if (activeMachine != null)
                    activeMachine.Value.Value = $"";

                    var activeMachineIP = TagManager.GetSystemTag(nameof(SystemTags.MachineIP));
                if (activeMachineIP != null)
                    activeMachineIP.Value.Value = $"";

                    var machineName = TagManager.GetSystemTag(nameof(SystemTags.MachineName));
                if(machineName != null)
                    machineName.Value.Value = $"{Environment.MachineName}";

                var activeSince = TagManager.GetSystemTag(nameof(SystemTags.RedundancyActivatedTime));

                if (activeSince != null)
                    activeSince.Value.Value = DateTime.Now;
                
                var activatedTime = TagManager.GetSystemTag(nameof(SystemTags.ActivatedTime));
                // new DateTime(0) is the same value as DateTime.MinValue, so ActivatedTime reads
                // as cleared.
                if (activatedTime != null)
                    activatedTime.Value.Value = new DateTime(0);

                RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Standby;
                RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.Standby);
                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.StartupLog, "Runtime deactivated with success.");
            }
        }

        public static void RegisterOnDeactivateRuntime(DeactivateRuntimeHandler handler)
        {
            // First remove maybe old registered function
            UnregisterOnDeactivateRuntime(handler);

            // Register the new one
            AddDeactivateRuntime(handler);
        }

        public static void UnregisterOnDeactivateRuntime(DeactivateRuntimeHandler handler)
        {
            // Same snapshot-and-match logic as UnregisterOnActivateRuntime. Here, -= removes the
            // last invocation entry equal to handler, including its target, and does nothing if
            // there is none.
            var functions = deactivateRuntime?.GetInvocationList();
            if (functions != null)
                foreach (var e in functions)
                    if (e.Method == handler.Method)
                        RemoveDeactivateRuntime(handler);
        }

        #endregion On Deactivate

        #region On StandBy

        private static void AddStandBy(StandByHandler value)
        {
            standBy += value;
        }

        private static void RemoveStandBy(StandByHandler value)
        {
            standBy -= value;
        }

        /// <summary>
        /// Only the server status changes here. IsRedundancyServer and the system tags are left
        /// untouched, unlike in DeactivateRuntime.
        /// </summary>
        private static void RaiseStandBy()
        {
            if (standBy != null)
            {
                standBy();
                RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Standby;
                RedundancyHelper.SetRedundancyServerStatusAndLog(
                    RedundancyHelper.StatusOfRedundancy.Standby);
            }
        }

        public static void RegisterOnStandBy(StandByHandler handler)
        {
            // No prior removal, so registering the same handler twice makes RaiseStandBy invoke it
            // twice.
            AddStandBy(handler);
        }

        #endregion On StandBy

        #region ProjectSaved

        private static void AddProjectSavedHandler(ProjectSavedHandler value)
        {
            // Delegate combination. Adding to a null field yields just this handler, and adding a
            // null value leaves the field unchanged.
            projectSavedHandler += value;
        }

        #endregion ProjectSaved

        #endregion
    }
}
