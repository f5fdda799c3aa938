using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Messages;

namespace GrpcService.Services
{
    /// <summary>
    /// Class <c>MasterListenerService</c> It's a class that implements the MasterListenerBase class
    /// </summary>
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {
        /// <summary>
        /// Register a function to be called be called from Kernel, after activating runtime
        /// </summary>
        /// <param name="handler">Handler function with no arguments</param>

        public static void RegisterOnActivateRuntime(ActivateRuntimeHandler handler)
        {
            // Removing any earlier registration of the same method first keeps each handler from
            // being added twice, so one activation never runs it twice.
            if (OnActivateRuntime != null)
                UnregisterOnActivateRuntime(handler);

            OnActivateRuntime += handler;
        }

        /// <summary>
        /// Unregister a function to be called be called from Kernel, after activating runtime
        /// </summary>
        /// <param name="handler">Handler function with no arguments</param>

        public static void UnregisterOnActivateRuntime(ActivateRuntimeHandler handler)
        {
            if (OnActivateRuntime != null)
            {
                // Handlers are matched by Method only, so a handler for the same method on another
                // target instance also counts as a match; the delegate removal itself follows
                // normal delegate equality.
                Delegate[] clientList = OnActivateRuntime.GetInvocationList();
                for (int i = 0; i < clientList.Length; i++)
                    if (clientList[i].Method == handler.Method)
                        OnActivateRuntime -= handler;
            }
        }

        private static void RaiseDeactivateRuntime()
        {
            // With no deactivate handlers registered, the server keeps its current redundancy role
            // and status, and no log entry is written.
            if (OnDeactivateRuntime != null)
            {
                // The redundancy flags are set only after every deactivate handler has returned;
                // if a handler throws, the server is not marked as standby and nothing is logged.
                OnDeactivateRuntime();
                RedundancyHelper.IsRedundancyServer = true;
                RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.StandBy;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.Redundancy, "Runtime deactivated with success.");
            }
        }

        /// <summary>
        /// Register a function to be called be called from Kernel, after deactivating runtime
        /// </summary>
        /// <param name="handler">Handler function with no arguments</param>

        public static void RegisterOnDeactivateRuntime(DeactivateRuntimeHandler handler)
        {
            // As with activation, this stops the same method from being registered twice for
            // deactivation.
            if (OnDeactivateRuntime != null)
                UnregisterOnDeactivateRuntime(handler);

            OnDeactivateRuntime += handler;
        }

        /// <summary>
        /// Unregister a function to be called be called from Kernel, after deactivating runtime
        /// </summary>
        /// <param name="handler">Handler function with no arguments</param>

        public static void UnregisterOnDeactivateRuntime(DeactivateRuntimeHandler handler)
        {
            if (OnDeactivateRuntime != null)
            {
                Delegate[] clientList = OnDeactivateRuntime.GetInvocationList();
                for (int i = 0; i < clientList.Length; i++)
                    if (clientList[i].Method == handler.Method)
                        OnDeactivateRuntime -= handler;
            }
        }

        private static void RaiseStandBy()
        {
            if (OnStandBy != null)
                OnStandBy();
        }

        /// <summary>
        /// Register a function to be called be called from Kernel, when runtime is still activated
        /// </summary>
        /// <param name="handler">Handler function with no arguments</param>

        public static void RegisterOnStandBy(StandByHandler handler)
        {
            // There is no duplicate check here, so registering the same handler twice makes it run
            // twice on each standby.
            OnStandBy += handler;
        }

        private static void RaiseProjectSaved()
        {
            if (OnProjectSaved != null)
                OnProjectSaved();
        }

        /// <summary>
        /// Register a function to be called be called from Kernel, after project save event
        /// </summary>
        /// <param name="handler">Handler function with no arguments</param>

        public static void RegisterOnProjectSaved(ProjectSavedHandler handler)
        {
            // Duplicate registrations are kept, so a handler added twice runs twice for each save.
            OnProjectSaved += handler;
        }

        private static void RaiseStartSecondaryAlone()
        {
            if (OnStartSecondaryAlone != null)
                OnStartSecondaryAlone();
        }

        /// <summary>
        /// Register a function to be called be called from Kernel, Start Secondary alone
        /// </summary>
        /// <param name="handler">Handler function with no arguments</param>

        public static void RegisterStartSecondaryAloneHandler(StartSecondaryAloneHandler handler)
        {
            OnStartSecondaryAlone += handler;
        }

        /// <summary>
        /// Unregister a function to be called be called from Kernel, Start Secondary alone
        /// </summary>
        /// <param name="handler">Handler function with no arguments</param>
        public static void UnRegisterStartSecondaryAloneHandler(StartSecondaryAloneHandler handler)
        {
            // Removing a handler that was never registered changes nothing; if it was added twice,
            // one call removes only one copy.
            OnStartSecondaryAlone -= handler;
        }
    }
}
