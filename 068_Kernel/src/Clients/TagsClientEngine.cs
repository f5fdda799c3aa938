/*
 * Manages this client's connection to a gRPC tags service, the tag subscriptions made through it
 * and an optional set of file service clients. RestartServers copies the current subscriptions,
 * runs StopServers and then RunServers, and resubscribes the copied tags once the new connection
 * is up. StopServers goes through FinalizeServers, which stops the check timer, empties the
 * subscription table, cancels the receiver token sources and unregisters the client callback
 * before dropping the gRPC client. A static reload event, shared by every instance, lets other
 * code be told when the engine reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using ServiceCommonTypes;
using ServiceCommonTypes.Tags;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        private List<object> receivedProps = new();
        /// <summary>
        /// Works out to 10240.
        /// </summary>
        public const int MAX_RECEIVED_PROPS = 10 * 1024;
        /// <summary>
        /// Works out to 20480.
        /// </summary>
        public const int MAX_PROP_PACKET = 20 * 1024;
        public static readonly string APP_CLIENT_ENGINE_RELOAD = "AppClientEngine_Reload";

        static ChangedItemWithTypeServer[] Differences = new ChangedItemWithTypeServer[0];
        static string[] PropsType = new string[0];

        bool isReceivingProps;
        System.Threading.Timer checkCommunicationTimer;
        int feederProcess;
        int watchdogProcess;
        readonly List<IEvent> tagEventsToProcess = new();
        /// <summary>
        /// Emptied by ClearAllSubscriptions during every stop, so RestartServers copies it first.
        /// </summary>
        Dictionary<TagKey, IEvent> subscribedTags = new();
        TagEventType tagEventType = TagEventType.Asynchronous;
        CancellationTokenSource eventsReceiverCancellationTokenSource;
        CancellationTokenSource callbackWaitCancellationTokenSource;
        CancellationTokenSource propsReceiverCancellationTokenSource;
        GrpcProto.Protos.Tags.TagsClient tagsServer = default;
        FileServiceClients fileServiceClients;
        static long changesPacketId;
        static Dictionary<long, List<ChangedItem>> changesByPacket;
        bool isReceivingEvents;

        protected GrpcProto.Protos.Tags.TagsClient TagsServer
        {
            get
            {
                return tagsServer;
            }
            set { tagsServer = value; }
        }

        FileServiceClients FileServices
        {
            get { return fileServiceClients; }
            set { fileServiceClients = value; }
        }

        bool IsTagsServerNull => tagsServer == null;
        /// <summary>
        /// Static, so handlers hear reloads raised from any instance.
        /// </summary>
        private static event EventHandler AppClientEngineReloaded;

        public static void OnAppClientEngineReloaded()
        {
            // With no handlers registered, raising does nothing; handlers get null for both sender
            // and args.
            if (AppClientEngineReloaded != null)
                AppClientEngineReloaded(null, null);
        }
        public static void RegisterOnAppClientEngineReloaded(EventHandler handler)
        {
            // Removing first means registering the same handler twice leaves only one copy in the
            // invocation list.
            UnregisterOnAppClientEngineReloaded(handler);

            AppClientEngineReloaded += handler;
        }
        public static void UnregisterOnAppClientEngineReloaded(EventHandler handler)
        {
            if (AppClientEngineReloaded != null)
            {
                Delegate[] lista = AppClientEngineReloaded.GetInvocationList();

                for (int i = 0; i < lista.Length; i++)
                {
                    // The match checks only the method, not the target, while the removal below
                    // uses normal delegate equality on the given handler.
                    if (lista[i].Method == handler.Method)
                    {
                        AppClientEngineReloaded -= handler;
                    }
                }
            }
        }

        string feederMutexName;
        string GetChartValuesMutexName;
        string RetrieveAllTagsNameMutexName;
        string RetrieveTagsNamesByMonitorName;
        string RetrieveDynamicTagsNamesMutexName;
        string getManagersMutexName;
        string getUDTS;

        public TagsClientEngine(TagEventType eventType = TagEventType.Asynchronous)
        {
            // Each name gets this process's GUID appended, so two processes running this code
            // build different names.
            feederMutexName = "TagsClientEngine_FeederMutex" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
            GetChartValuesMutexName = "TagsClientEngine_GetChartValuesName" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
            RetrieveAllTagsNameMutexName = "TagsClientEngine_RetrieveAllTagsName" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
            RetrieveTagsNamesByMonitorName = "TagsClientEngine_RetrieveTagsNameByManager" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
            RetrieveDynamicTagsNamesMutexName = "TagsClientEngine_RetrieveDynamicTagsNames" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
            getManagersMutexName = "TagsClientEngine_GetManagers" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
            getUDTS = "TagsClientEngine_GetUDTs" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;

            tagEventType = eventType;
        }

        /// <summary>
        /// Reinicia los servidores, los hace bajar y subir preservando las subscripciones que ya se habían hecho desde el cliente en el viewer.
        /// </summary>
        public void RestartServers()
        {
            //lock para sincronizar con DoWork
            //no hace falta sincronizar Subscribe. Alcanza con sincronizar los borrados.
            if (!Monitor.TryEnter(this))
                return;

            try
            {
                Dictionary<TagKey, IEvent> dic;

                if (subscribedTags != null)
                {
                    // The copy must be taken before StopServers, because ClearAllSubscriptions
                    // empties subscribedTags and nothing would be left to resubscribe.
                    dic = new Dictionary<TagKey, IEvent>(subscribedTags);
                }
                else
                {
                    dic = new Dictionary<TagKey, IEvent>();
                }

                this.StopServers();
                this.RunServers();

                if (dic.Count != 0)
                {
                    foreach (var k in dic)
                    {
                        if (k.Key != null)
                        {
                            // The property is looked up again from ViewerTagManager after the
                            // restart, and it is resubscribed only if CanResubscribe allows it.
                            var tp = ViewerTagManager.GetTagProperty(k.Key, false);

                            if (CanResubscribe(tp))
                            {
                                SubscribeProperty(tp, false);
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Detiene los servidores.
        /// </summary>
        public void StopServers()
        {
            // File clients are closed only when ViewerTagManager is not running, the same
            // condition under which RunServers creates them.
            if (!ViewerTagManager.IsRunning)
            {
                if (fileServiceClients != null)
                {
                    fileServiceClients.Close();
                    fileServiceClients = null;
                }
            }

            FinalizeServers();
        }

        private void ClearAllSubscriptions()
        {
            // Looping over a copy of the keys lets the table change during the loop; the
            // ContainsKey check skips keys that have already gone.
            var list = subscribedTags.Keys.ToList();

            ITagProperty tp = null;
            IEvent e = null;

            for (int i = 0; i < list.Count; i++)
            {
                if (!subscribedTags.ContainsKey(list[i]))
                    continue;

                e = subscribedTags[list[i]];

                if (e == null)
                    continue;

                tp = null;

                // The event's Info is either the property itself or a TagKey that has to be
                // resolved through ViewerTagManager; any other Info leaves tp null and only
                // disposes the event.
                if (e.Info is ITagProperty)
                {
                    tp = (TagProperty)e.Info;
                }
                else if (e.Info is TagKey)
                {
                    // The flag is turned off for the lookup and afterwards set to true, whatever
                    // its value was before.
                    Kernel.Tag.ViewerTagManager.CanAddSubscriptions = false;

                    if (e != null && e.Info is TagKey)
                    {
                        tp = Kernel.Tag.ViewerTagManager.GetTagProperty(e.Info as ServiceCommonTypes.Tags.TagKey, false);
                    }

                    Kernel.Tag.ViewerTagManager.CanAddSubscriptions = true;
                }

                if (tp != null)
                {
                    // The property gets the event back with both flags false and is marked as not
                    // needing sync, and then the event is disposed.
                    tp.Subscribe(e, false, false);
                    tp.NeedsSync = false;
                }

                e.Dispose();
                e = null;
                list[i] = null;
            }

            list.Clear();
            list = null;
            // Once the loop ends, the table is empty.
            subscribedTags.Clear();
        }

        private void FinalizeServers()
        {
            // The timer and the subscriptions are handled before the token sources are cancelled
            // and the callback is unregistered.
            this.StopCheckCommunicationTimer();
            ClearAllSubscriptions();

            if (propsReceiverCancellationTokenSource != null)
            {
                // Each source is cancelled, disposed and set to null, so calling this again skips
                // it and a new run can create fresh sources.
                propsReceiverCancellationTokenSource.Cancel();
                propsReceiverCancellationTokenSource.Dispose();
                propsReceiverCancellationTokenSource = null;
            }
            if (callbackWaitCancellationTokenSource != null)
            {
                callbackWaitCancellationTokenSource.Cancel();
                callbackWaitCancellationTokenSource.Dispose();
                callbackWaitCancellationTokenSource = null;
            }
            if (eventsReceiverCancellationTokenSource != null)
            {
                eventsReceiverCancellationTokenSource.Cancel();
                eventsReceiverCancellationTokenSource.Dispose();
                eventsReceiverCancellationTokenSource = null;
            }
            try
            {
                if (tagsServer != null)
                {
                    // This call can throw if the server cannot be reached. In that case the catch
                    // still drops the client, so connectToGRPCPropServer will build a new channel.
                    tagsServer.UnregisterClientCallback(new UnregisterClientCallbackRequest());
                    tagsServer = null;
                }
            }
            catch { /* server's not running. drop the client all the same */ tagsServer = null; }
        }

        /// <summary>
        /// Inicializa los servidores.
        /// </summary>
        public void RunServers()
        {
            // File service clients are created only when ViewerTagManager is not running and none
            // exist yet.
            RunServer();

            if (!ViewerTagManager.IsRunning)
            {
                if (fileServiceClients == null)
                {
                    fileServiceClients = new FileServiceClients();
                }
            }
        }

        private void connectToGRPCPropServer()
        {
            // The client is created lazily once and reused until FinalizeServers sets it back to
            // null.
            if (tagsServer == null)
            {
                var channel = GrpcCertificateHelper.CreateGrpcChannel(true);

                tagsServer = new GrpcProto.Protos.Tags.TagsClient(channel);
            }
        }

    }
}
