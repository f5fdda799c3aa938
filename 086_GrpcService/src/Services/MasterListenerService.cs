/*
 * Provides static event slots for redundancy and runtime lifecycle notifications, which other code
 * subscribes to through Register and Unregister pairs and which private raise methods fire.
 * Registration first removes any entry with the same method, then adds the handler. This keeps
 * re-registration from stacking duplicates. Runtime activation fires its event, then makes this
 * machine the master, rewrites the redundancy and machine system tags, and sets the server and
 * redundancy status. All event state is static and shared across instances.
 */
using System;
using System.IO;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace GrpcService.Services
{
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {
        internal static MasterListenerService Instance = null; 

        private static event ActivateRedundancyHandler OnActivateRedundancy;
        private static event DeactivateRedundancyHandler OnDeactivateRedundancy;
        private static event ActivateRuntimeHandler OnActivateRuntime; 
        private static event DeactivateRuntimeHandler OnDeactivateRuntime;
        private static event StandByHandler OnStandBy;
        private static event ProjectSavedHandler OnProjectSaved; 
        private static event StartSecondaryAloneHandler OnStartSecondaryAlone; 
        private static event GetDiscrepantHistoryHandler OnGetDiscrepantHistory; 
        private static event GetDiscrepantAlarmHandler OnGetDiscrepantAlarm; 
        private static event GetDiscrepantEventHandler OnGetDiscrepantEvent; 
        private static MemoryStream _projectStream;
        

        #region Custom Handlers

        /// <summary>
        /// Only when subscribers already exist does it strip a matching entry before adding, so the
        /// list ends with one copy of this handler.
        /// </summary>
        public static void RegisterOnActivateRedundancy(ActivateRedundancyHandler handler)
        {
            if (OnActivateRedundancy == null)
            {
                OnActivateRedundancy += handler;
            }
            else 
            {
                UnregisterOnActivateRedundancy(handler);
                OnActivateRedundancy += handler;
            }
        }

        public static void UnregisterOnActivateRedundancy(ActivateRedundancyHandler handler)
        {
            if (OnActivateRedundancy == null) 
                return;
            
            Delegate[] del = OnActivateRedundancy.GetInvocationList(); 
            for (int i = 0; i < del.Length; i++) 
            {
                // Matching here compares the method alone, while the removal below uses delegate
                // equality, which also compares the target instance.
                if (del[i].Method == handler.Method) 
                {
                    // Each matching entry triggers one removal, so duplicates already in the list
                    // are removed one per pass.
                    OnActivateRedundancy -= handler; 
                }
            }
        }

        /// <summary>
        /// Does the same as the activate pair, with the add placed after the optional removal.
        /// </summary>
        public static void RegisterOnDeactivateRedundancy(DeactivateRedundancyHandler handler)
        {
            if (OnDeactivateRedundancy != null) 
            { 
                UnregisterOnDeactivateRedundancy(handler); 
            } 
            OnDeactivateRedundancy += handler; 
        }

        public static void UnregisterOnDeactivateRedundancy(DeactivateRedundancyHandler handler)
        {
            if (OnDeactivateRedundancy == null) 
                return;

            Delegate[] del = OnDeactivateRedundancy.GetInvocationList(); 
            for (int i = 0; i < del.Length; i++) 
            { 
                if (del[i].Method == handler.Method) 
                { 
                    OnDeactivateRedundancy -= handler; 
                } 
            }
        }

        #endregion


        #region Events Methods

        private static void OnActivateRedundancyServer()
        {
            // An event with no subscribers is null, and invoking it would throw, so the raise is
            // skipped.
            if (OnActivateRedundancy != null)
                OnActivateRedundancy();
        }

        private static void OnDeactivateRedundancyServer()
        {
            if (OnDeactivateRedundancy != null)
                OnDeactivateRedundancy();
        }

        private static void OnActivateRuntimeServer()
        {
            // With no runtime subscriber, nothing is activated: it logs and returns before any tag
            // or status changes.
            if (OnActivateRuntime == null)
            {
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.System, "Runtime activation failed.");
                return;
            }

            OnActivateRuntime();

            // Once the handlers have run, this machine stops acting as the redundancy server and
            // records its own IP as the master.
            RedundancyHelper.IsRedundancyServer = false;
            RedundancyHelper.MasterInfo.MasterIP = NetworkHelper.LocalIPAddress;

            var methodActivated = TagManager.GetSystemTag("RedundancyActivated");
            // Every tag lookup can return null; a missing tag is skipped rather than failing the
            // activation.
            if (methodActivated != null)
            {
                methodActivated.Value.Value = false;
            }
            
            var redundancyActivatedTime = TagManager.GetSystemTag("RedundancyActivatedTime");
            if (redundancyActivatedTime != null)
            {
                // Zero ticks is the minimum DateTime, which marks that no redundancy activation
                // time is set.
                redundancyActivatedTime.Value.Value = new DateTime(0);
            }

            var activeIp = TagManager.GetSystemTag("ActiveMachine");
            if (activeIp != null)
            {
                // Written as the local IP and machine name joined by a slash.
                activeIp.Value.Value = string.Format("{0}/{1}", NetworkHelper.LocalIPAddress, Environment.MachineName);
            }

            var runtimeMachine = TagManager.GetSystemTag("MachineName");
            if (runtimeMachine != null)
            {
                runtimeMachine.Value.Value = string.Format("{0}", Environment.MachineName);
            }

            var runtimeNetwork = TagManager.GetSystemTag("MachineIP");
            if (runtimeNetwork != null)
            {
                runtimeNetwork.Value.Value = string.Format("{0}", NetworkHelper.LocalIPAddress);
            }

            var activatedTime = TagManager.GetSystemTag("ActivatedTime");
            if (activatedTime != null)
            {
                activatedTime.Value.Value = DateTime.Now;
            }

            // Status is set last, after the tags are written, and then the success message is
            // logged.
            RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Running;
            RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.Active); 
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.System, "Runtime activated with success.");
        }
        
        #endregion
     }
}
