/*
 * Holds process-wide static events for redundancy, runtime, standby, project-save and discrepancy
 * notifications that other code can subscribe to. The register methods first remove an earlier
 * subscription of the same handler and then add it, so calling them again does not stack
 * duplicates. The private raise methods invoke the subscribers only when at least one exists.
 */
using Grpc.Core;
using GrpcProto.Protos;
using System;
using System.IO;

namespace GrpcService.Services
{
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {
        private static event ActivateRedundancyHandler activateRedundancy;
        
        private static event DeactivateRedundancyHandler deactivateRedundancy;
        
        private static event ActivateRuntimeHandler activateRuntime;
        
        private static event DeactivateRuntimeHandler deactivateRuntime;
        
        private static event StandByHandler standBy;
        
        private static event ProjectSavedHandler projectSavedHandler;
        
        private static event StartSecondaryAloneHandler startSecondaryAlone;
        
        private static event GetDiscrepantHistoryHandler discrepantHistory;
        
        private static event GetDiscrepantAlarmHandler discrepantAlarm;
        
        private static event GetDiscrepantEventHandler discrepantEvent;
        
        /// <summary>
        /// Static, so one stream is created per process and shared by every instance of the
        /// service.
        /// </summary>
        private static MemoryStream archiveStream = new();

        private static MasterListenerService instance;

        #region Raise event handlers
        /// <summary>
        /// The null check matters because invoking an event with no subscribers throws a
        /// NullReferenceException; handlers run synchronously in subscription order.
        /// </summary>
        private static void RaiseActivateRedundancy()
        {
            if (activateRedundancy != null)
                activateRedundancy.Invoke();
        }

        public static void RegisterOnActivateRedundancy(ActivateRedundancyHandler handler)
        {
            // Unregistering before adding lets repeated registration act as a replacement.
            if (activateRedundancy != null)
                UnregisterOnActivateRedundancy(handler);
            activateRedundancy += handler;
        }
        
        public static void UnregisterOnActivateRedundancy(ActivateRedundancyHandler handler)
        {
            if (activateRedundancy != null)
            {
                // GetInvocationList returns an array, so removing from the event inside the loop
                // does not disturb the iteration.
                Delegate[] clients = activateRedundancy.GetInvocationList();
                foreach (var t in clients)
                {
                    // Only the method is compared, not the target object.
                    if (t.Method == handler.Method)
                        activateRedundancy -= handler;
                }
            }
        }

        /// <summary>
        /// Same null-guarded pattern as RaiseActivateRedundancy, for the deactivate event.
        /// </summary>
        private static void RaiseDeactivateRedundancy()
        {
            if (deactivateRedundancy != null)
                deactivateRedundancy.Invoke();
        }

        public static void RegisterOnDeactivateRedundancy(DeactivateRedundancyHandler handler)
        {
            if (deactivateRedundancy != null)
                UnregisterOnDeactivateRedundancy(handler);
            deactivateRedundancy += handler;
        }
        
        public static void UnregisterOnDeactivateRedundancy(DeactivateRedundancyHandler handler)
        {
            if (deactivateRedundancy != null)
            {
                Delegate[] clients = deactivateRedundancy.GetInvocationList();
                foreach (var t in clients)
                {
                    if (t.Method == handler.Method)
                        deactivateRedundancy -= handler;
                }
            }
        }
        #endregion
    }
}
