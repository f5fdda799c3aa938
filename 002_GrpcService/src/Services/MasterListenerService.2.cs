/*
 * Lets other code subscribe callbacks to service events and raises them: runtime deactivation,
 * stand-by, project saved, synchronization started, settings loaded and secondary-alone start.
 * Each Register method edits a static delegate field, and a private raise method invokes that
 * field, doing nothing when it is null. Some registrations remove the handler before adding it so
 * that repeated registration keeps one copy, while others only append.
 */
using System.Runtime.CompilerServices;
using ConfigSuite;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.Helpers;
using GrpcService.Interfaces;
using Kernel;
using Kernel.Configuration;
using Kernel.Helpers;
using Kernel.Messages;

namespace GrpcService.Services
{
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {
        public static void RegisterOnDeactivateRuntime(DeactivateRuntimeHandler handler)
        {
            // When the list is not empty, a handler with the same method is removed first so that
            // the callback runs once per deactivation.
            if (lEmIUENKJXL == null)
            {
                lEmIUENKJXL += handler;
            }
            else
            {
                UnregisterOnDeactivateRuntime(handler);
                lEmIUENKJXL += handler;
            }
        }

        public static void UnregisterOnDeactivateRuntime(DeactivateRuntimeHandler handler)
        {
            if (lEmIUENKJXL == null)
                return;

            // Handlers are matched by Method alone, and the break allows at most one removal per
            // call; -= removes the last matching occurrence.
            var handlers = lEmIUENKJXL.GetInvocationList();

            for (var i = 0; i < handlers.Length; i++)
                if (handlers[i].Method == handler.Method)
                {
                    lEmIUENKJXL -= handler;
                    break;
                }
        }

        private static void DeactivateRuntime()
        {
            // With no subscriber, this return also skips setting the redundancy flags and writing
            // the log entry.
            if (lEmIUENKJXL == null)
                return;

            lEmIUENKJXL();
            // The flags are set only after every subscriber has returned, so an exception from a
            // subscriber leaves them unchanged.
            RedundancyHelper.IsRedundancyServer = true;
            RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Active;
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.ReconnectionStandBy, "Runtime deactivated with success.");
        }

        public static void RegisterOnStandBy(StandByHandler handler)
        {
            // This only appends, so registering the same handler twice makes it run twice each
            // time StandBy is raised.
            GmgIUbZQL7k += handler;
        }

        private static void StandBy()
        {
            if (GmgIUbZQL7k == null) return;
            GmgIUbZQL7k();
        }

        public static void RegisterOnProjectSaved(ProjectSavedHandler handler)
        {
            // This only appends, so a duplicate registration makes ProjectSaved call the handler
            // twice.
            V6cIU8tMvkY += handler;
        }

        private static void ProjectSaved()
        {
            if (V6cIU8tMvkY == null) return;
            V6cIU8tMvkY();
        }

        public static void RegisterOnProjectSynchronizationStarted(ProjectSynchronizationStartedHandler handler)
        {
            // Removing before adding keeps a single copy after repeated registration, and removing
            // an absent handler does nothing.
            xHQIUIMWV58 -= handler;
            xHQIUIMWV58 += handler;
        }

        public static void UnregisterOnProjectSynchronizationStarted(ProjectSynchronizationStartedHandler handler)
        {
            xHQIUIMWV58 -= handler;
        }

        private static void ProjectSynchronizationStarted()
        {
            // The local copy keeps the null check and the call on the same delegate even if
            // another thread unregisters in between.
            var handlers = xHQIUIMWV58;
            if (handlers != null)
                handlers();
        }

        public static void RegisterOnProjectSettingsLoaded(ProjectSettingsLoadedHandler handler)
        {
            GkpIUHMMBoZ -= handler;
            GkpIUHMMBoZ += handler;
        }

        public static void UnregisterOnProjectSettingsLoaded(ProjectSettingsLoadedHandler handler)
        {
            GkpIUHMMBoZ -= handler;
        }

        private static void ProjectSettingsLoaded()
        {
            var handlers = GkpIUHMMBoZ;
            if (handlers != null)
                handlers();
        }

        public static void RegisterStartSecondaryAloneHandler(StartSecondaryAloneHandler handler)
        {
            // This only appends, with no duplicate check, unlike the synchronization and settings
            // registrations.
            vMwIUF3sMLL += handler;
        }

        public static void UnRegisterStartSecondaryAloneHandler(StartSecondaryAloneHandler handler)
        {
            vMwIUF3sMLL -= handler;
        }

        private static void  StartSecondaryAloneEvent()
        {
            if (vMwIUF3sMLL != null)
                vMwIUF3sMLL();
        }
    }
}
