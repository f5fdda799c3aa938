/*
 * Serves the redundancy side of a master listener, where a backup process gets history, alarm and
 * event discrepancy data and master configuration over gRPC. Each discrepancy query goes through
 * one static delegate field: Register installs a handler, Unregister removes it, and the private
 * Invoke method calls it or returns an empty collection. The gRPC overrides read and write the
 * shared RedundancyHelper.MasterInfo and a few system tags. SetMasterServer records the master and
 * marks redundancy active, and StopRedundancyServer reports the activated time, can clear the
 * master and deactivates the runtime.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Grpc.Core;
using GrpcProto.Protos;
using Google.Protobuf.WellKnownTypes;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.History;
using Kernel.ProjectInfo;
using Kernel.Security;
using Kernel.Tag;

namespace GrpcService.Services
{
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {
        #region GetDiscrepantHistory

        private static Dictionary<string, List<HistoryItem>> InvokeGetDiscrepantHistory(List<string> tags, DateTime startDate, DateTime endDate)
        {
            // Copying the field to a local first means a handler removed by another thread between
            // the null check and the call cannot cause a null dereference.
            GetDiscrepantHistoryHandler handler = OnGetDiscrepantHistory;
            if (handler != null)
            {
                // If several delegates were ever attached, only the return value of the last one
                // in the invocation list reaches the caller.
                return handler(tags, startDate, endDate);
            }

            // With no handler registered the caller gets an empty dictionary, never null.
            return new Dictionary<string, List<HistoryItem>>();
        }

        public static void RegisterOnGetDiscrepantHistory(GetDiscrepantHistoryHandler handler)
        {
            if (OnGetDiscrepantHistory == null)
            {
                OnGetDiscrepantHistory += handler;
            }
            else
            {
                // Removing any delegate with the same method before adding keeps a repeated
                // registration from stacking a second copy of that handler.
                UnregisterOnGetDiscrepantHistory(handler);
                OnGetDiscrepantHistory += handler;
            }
        }

        public static void UnregisterOnGetDiscrepantHistory(GetDiscrepantHistoryHandler handler)
        {
            if (OnGetDiscrepantHistory == null)
                return;
            // The invocation list is a snapshot, so removing entries from the field inside the
            // loop does not disturb the iteration.
            var delegates = OnGetDiscrepantHistory.GetInvocationList();
            for (var i = 0; i < delegates.Length; i++)
                if (delegates[i].Method == handler.Method)
                {
                    OnGetDiscrepantHistory -= (GetDiscrepantHistoryHandler)delegates[i];
                }
        }

        #endregion

        #region GetAlarmDiscreps

        private static Dictionary<string, List<AlarmEngItem>> InvokeGetDiscrepantAlarm(List<string> tags, DateTime startDate, DateTime endDate)
        {
            GetDiscrepantAlarmHandler handler = OnGetDiscrepantAlarm;
            if (handler != null)
            {
                // Same single-handler, empty-fallback pattern as the history query, here returning
                // alarm items keyed by string.
                return handler(tags, startDate, endDate);
            }

            return new Dictionary<string, List<AlarmEngItem>>();
        }

        public static void RegisterOnGetDiscrepantAlarm(GetDiscrepantAlarmHandler handler)
        {
            if (OnGetDiscrepantAlarm == null)
            {
                OnGetDiscrepantAlarm += handler;
            }
            else
            {
                UnregisterOnGetDiscrepantAlarm(handler);
                OnGetDiscrepantAlarm += handler;
            }
        }

        public static void UnregisterOnGetDiscrepantAlarm(GetDiscrepantAlarmHandler handler)
        {
            if (OnGetDiscrepantAlarm == null)
                return;
            var delegates = OnGetDiscrepantAlarm.GetInvocationList();
            for (var i = 0; i < delegates.Length; i++)
                if (delegates[i].Method == handler.Method)
                {
                    OnGetDiscrepantAlarm -= (GetDiscrepantAlarmHandler)delegates[i];
                }
        }
        
        #endregion

        #region GetEventDiscreps

        private static List<EventEngItem> InvokeGetDiscrepantEvent(List<string> tags, DateTime startDate, DateTime endDate)
        {
            GetDiscrepantEventHandler handler = OnGetDiscrepantEvent;
            if (handler != null)
            {
                // The event handler type takes only the date range, so the tags argument is not
                // passed on.
                return handler(startDate, endDate);
            }

            return new List<EventEngItem>();
        }

        public static void RegisterOnGetDiscrepantEvent(GetDiscrepantEventHandler handler)
        {
            if (OnGetDiscrepantEvent == null)
            {
                OnGetDiscrepantEvent += handler;
            }
            else
	    {
                UnregisterOnGetDiscrepantEvent(handler);
                OnGetDiscrepantEvent += handler;
            }
        }

        public static void UnregisterOnGetDiscrepantEvent(GetDiscrepantEventHandler handler)
        {
            if (OnGetDiscrepantEvent == null)
                return;
            var delegates = OnGetDiscrepantEvent.GetInvocationList();
            for (var i = 0; i < delegates.Length; i++)
                if (delegates[i].Method == handler.Method)
                {
                    OnGetDiscrepantEvent -= (GetDiscrepantEventHandler)delegates[i];
                }
        }
        
        #endregion

        public override Task<SetMasterServerReply> SetMasterServer(SetMasterServerRequest request, ServerCallContext context)
        {
            // Built before the master info is touched so that both branches below store the same
            // project values.
            var projInfo = new ProjectInfo(request.Project.ProjectId, request.Project.ProjectName,
                request.Project.ProjectVersion);

            // Update master info
            if (RedundancyHelper.MasterInfo == null)
            {
                RedundancyHelper.MasterInfo =
                    new MasterInfo(projInfo, request.MasterIP, request.MasterPort);
            }
            else
            {
                // Updating the existing object in place keeps any reference other code holds to it
                // current, where replacing it would not.
                RedundancyHelper.MasterInfo.ProjInfo = projInfo;
                RedundancyHelper.MasterInfo.MasterIP = request.MasterIP;
                RedundancyHelper.MasterInfo.MasterPort = request.MasterPort;
            }

            OnActivateRedundancyServer();

            // Update redundancy flags
            var rTag = TagManager.GetSystemTag("RedundancyActivated");
            // RedundancyActivatedTime is only stamped when RedundancyActivated exists; if the
            // first tag is missing, neither is written.
            if (rTag != null)
            {
                rTag.Value.Value = true;

                var rsTag = TagManager.GetSystemTag("RedundancyActivatedTime");
                if (rsTag != null)
                {
                    rsTag.Value.Value = DateTime.Now;
                }
            }

            // The reply carries no fields, so the caller only learns that the call completed.
            return Task.FromResult(
                new SetMasterServerReply()
            );
        }

        public override Task<StopRedundancyServerReply> StopRedundancyServer(StopRedundancyServerRequest request,
            ServerCallContext context)
        {
            // Ticks zero is DateTime.MinValue, which is what the caller receives if no activated
            // time can be read.
            var sDate = new DateTime(0);

            // Any exception is swallowed so that the caller always gets a reply carrying the
            // activated time read so far.
            try
            {
                // Get activated time
                var aTag = TagManager.GetSystemTag("ActivatedTime");
                // The activated time is read before StopSessions and before the tag is reset
                // below, otherwise the reply would always carry the cleared value.
                if (aTag != null)
                {
                    // TryParse goes through the value's string form; on a parse failure it sets
                    // sDate back to DateTime.MinValue rather than throwing.
                    DateTime.TryParse(aTag.Value.Value.ToString(), out sDate);
                }

                // Redundancy has been deactivated on master, stop all redundant activities
                if (request.ClearRedundancy)
                {
                    // Only a request with ClearRedundancy set forgets the master; otherwise the
                    // master info stays for a later activation.
                    ClearMasterInfo();
                }

                // Deactivate this process, stop all redundant activities
                StopSessions();

                // Clear activated time
                if (aTag != null)
                    aTag.Value.Value = new DateTime(0);
            }
            catch
            {
                // Swallow
            }

            // Return stopped date time
            return Task.FromResult(
                new StopRedundancyServerReply()
                {
                    DateTimeStopped = sDate.ToUniversalTime().ToTimestamp()
                });
        }

        /// <summary>
        /// Returns if a master is actually configured on the server. Used by clients to check if
        /// they need to switch to the backup sever or not.
        /// </summary>
        public override Task<HasMasterConfiguredReply> HasMasterConfigured(HasMasterConfiguredRequest request, ServerCallContext context)
        {
            // Collections are more cumbersome than normal lists...
            var projectsInCOnfig = new Dictionary<string, int>();
            
            // If master is actually configured
            if (RedundancyHelper.MasterInfo != null && RedundancyHelper.MasterInfo.ProjInfo != null)
            {
                // Add configured project
                projectsInCOnfig.Add(RedundancyHelper.MasterInfo.ProjInfo.ProjectID.ToString(),
                    RedundancyHelper.MasterInfo.ProjInfo.ProjectVersion);
            }

            // When no master or project is configured, the map is empty. Otherwise it holds one
            // entry: the project ID as a string, mapped to its version.
            return Task.FromResult(
                new HasMasterConfiguredReply()
                {
                    MasterConfig = {projectsInCOnfig},
                }
            );
        }

        /// <summary>
        /// Clears master info (as the Windows twin of this part does).
        /// </summary>
        private void ClearMasterInfo()
        {
            try
            {
                if (RedundancyHelper.MasterInfo != null)
                {
                    // The lock is taken on the current MasterInfo object, which is then replaced
                    // by null, so it only excludes code that locks that same instance.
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
        /// Stop sessions - activated by redundant master when it is disabling itself.
        /// </summary>
        private void StopSessions()
        {
            try
            {
                // Exceptions from the deactivation event are logged here and not rethrown, so
                // StopRedundancyServer still resets the activated time afterwards.
                RaiseDeactivateRuntime();
            }
            catch (Exception ex)
            {
                // The failure is logged at Info severity under the GrpcService source, with
                // "MasterListenerService.Stop" as its context.
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info,
                    Kernel.Messages.RuntimeSource.GrpcService,
                    "MasterListenerService.Stop", ex);
            }
        }
    }
}
