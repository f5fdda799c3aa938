/*
 * Part of the tags client engine: it holds the engine's shared state (pending items and events,
 * the on-demand subscription map keyed by TagKey, feeder and cancellation fields) and builds
 * per-process names in the constructor. A static reload event is raised with null sender and
 * arguments, and registration first removes matching handlers so they aren't stacked.
 * RestartServers snapshots the on-demand map, stops and reruns the servers, then subscribes each
 * snapshotted tag again. UnsubscribePending walks that map, hands every event back to its tag
 * property, disposes it and clears the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GrpcProto.Protos.Tags;
using DataExchange.DataCommunication;
using ServiceCommonTypes.Tags;
using Grpc.Core;
using ConfigSuite;
using Grpc.Net.Client;
using ServiceCommonTypes.Crypto;
using Kernel.Tag;

namespace Kernel.Clients;

public partial class TagsClientEngine : Engine.AbstractEngine
{
    private static ChangedItemWithTypeServer[] arrayOfChangedItemsBufferPool;

    private static string[] typeOfItemStringsParams = ServiceCommonTypes.GlobalValues.TYPES_NO_INVERSE_TYPE_PARAM;

    private bool feederIsRunning;

    private Timer feederTimer;

    public const int MAX_RECEIVED_PROPS = 10240;

    public const int MAX_PROP_PACKET = 20480;

    public static readonly string APP_CLIENT_ENGINE_RELOAD = "APP_CLIENT_RELOAD";

    private List<object> pendingItems;

    private List<IEvent> pendingEvents;

    private Dictionary<TagKey, IEvent> onDemandHash;

    private Tag.TagEventType currentSessionType;

    private CancellationTokenSource feederCancellationTokenSource;

    private CancellationTokenSource chartReqWrkCancellationTokenSource;

    private CancellationTokenSource retrieveTagsCancellationToken;

    protected TagsClient TagsServer { get; set; }

    private FileServiceClients tagsResolverServer;

    /// <summary>
    /// Static, so this and feederStorage are shared by every engine instance in the process.
    /// </summary>
    private static long ActualCacheId;

    private static Dictionary<long, List<ChangedItem>> feederStorage;

    private bool isChangedSystemTime;

    private readonly string feeder_mutex_name;

    private readonly string get_chart_values_name;

    private readonly string retrieve_all_tags_name;

    private readonly string retrieve_tags_name_by_manager;

    private readonly string retrieve_dynamic_tags_names;

    private readonly string get_managers_name;

    private readonly string get_udts_name;

    private static TagsClientEngine _instance;

    private FileServiceClients TagsResolverServer
    {
        get
        {
            return tagsResolverServer;
        }
        set
        {
            tagsResolverServer = value;
        }
    }

    private bool IsTagsServerNull
    {
        get
        {
            return TagsServer == null;
        }
    }

    private static event EventHandler AppClientEngineReloaded;

    public static void OnAppClientEngineReloaded()
    {
        if (AppClientEngineReloaded != null)
        {
            AppClientEngineReloaded(null, null);
        }
    }

    /// <summary>
    /// Re-registering the same delegate leaves one copy: its existing entries are removed first,
    /// then it is added once.
    /// </summary>
    public static void RegisterOnAppClientEngineReloaded(EventHandler handler)
    {
        if (AppClientEngineReloaded == null)
        {
            AppClientEngineReloaded += handler;
            return;
        }
        UnregisterOnAppClientEngineReloaded(handler);
        AppClientEngineReloaded += handler;
    }

    /// <summary>
    /// Matches invocation entries by Method only, and calls -= once per match, so a delegate added
    /// twice is removed twice.
    /// </summary>
    public static void UnregisterOnAppClientEngineReloaded(EventHandler handler)
    {
        if (AppClientEngineReloaded != null)
        {
            Delegate[] invocationList = AppClientEngineReloaded.GetInvocationList();
            for (int num = 0; num < invocationList.Length; num++)
            {
                if (invocationList[num].Method == handler.Method)
                {
                    AppClientEngineReloaded -= handler;
                }
            }
        }
    }

    /// <summary>
    /// Each name gets the process GUID appended, giving names unique to this process.
    /// currentSessionType ends up as eventType; the earlier Asynchronous assignment is overwritten.
    /// </summary>
    public TagsClientEngine(Tag.TagEventType eventType = Tag.TagEventType.Asynchronous)
    {
        pendingItems = new List<object>();
        pendingEvents = new List<IEvent>();
        onDemandHash = new Dictionary<TagKey, IEvent>();
        currentSessionType = Tag.TagEventType.Asynchronous;
        feeder_mutex_name = "TagsClientEngine_FeederMutex" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
        get_chart_values_name = "TagsClientEngine_GetChartValuesName" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
        retrieve_all_tags_name = "TagsClientEngine_RetrieveAllTagsName" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
        retrieve_tags_name_by_manager = "TagsClientEngine_RetrieveTagsNameByManager" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
        retrieve_dynamic_tags_names = "TagsClientEngine_RetrieveDynamicTagsNames" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
        get_managers_name = "TagsClientEngine_GetManagers" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
        get_udts_name = "TagsClientEngine_GetUDTs" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
        currentSessionType = eventType;
    }

    public void RestartServers()
    {
        // Non-blocking: if another thread already holds the lock, this call returns at once and no
        // restart happens.
        if (!Monitor.TryEnter(this))
        {
            return;
        }
        try
        {
            // The copy lets the foreach run unaffected if the stop, run or subscribe calls change
            // onDemandHash; enumerating the live dictionary would throw on such a change.
            Dictionary<TagKey, IEvent> dictionary = new Dictionary<TagKey, IEvent>(onDemandHash);
            StopServers();
            RunServers();
            foreach (KeyValuePair<TagKey, IEvent> item in dictionary)
            {
                ITagProperty tagProperty = ViewerTagManager.GetTagProperty(item.Key, false);
                SubscribeProperty(tagProperty, inLocalThread: false);
            }
        }
        finally
        {
            Monitor.Exit(this);
        }
    }

    public void StopServers()
    {
        // The resolver client is closed and dropped only when ViewerTagManager isn't running;
        // otherwise it is kept across the restart.
        if (!ViewerTagManager.IsRunning && tagsResolverServer != null)
        {
            tagsResolverServer.Close();
            tagsResolverServer = null;
        }
        StopTagsServer();
    }

    private void UnsubscribePending()
    {
        // Keys are copied so entries can be handled while the dictionary is modified. The
        // ContainsKey check skips keys already removed during the loop.
        List<TagKey> list = onDemandHash.Keys.ToList();
        for (int num = 0; num < list.Count; num++)
        {
            if (!onDemandHash.ContainsKey(list[num]))
            {
                continue;
            }
            IEvent tagEvent = onDemandHash[list[num]];
            if (tagEvent == null)
            {
                continue;
            }
            ITagProperty tagProperty = null;
            // Info holds either the property itself or a TagKey that must be resolved through
            // ViewerTagManager.
            if (tagEvent.Info is ITagProperty)
            {
                tagProperty = (TagProperty)tagEvent.Info;
            }
            else if (tagEvent.Info is TagKey)
            {
                // Adding subscriptions is switched off only around this lookup, then set back to
                // true rather than to its earlier value.
                ViewerTagManager.CanAddSubscriptions = false;
                tagProperty = ViewerTagManager.GetTagProperty(tagEvent.Info as TagKey, false);
                ViewerTagManager.CanAddSubscriptions = true;
            }
            if (tagProperty != null)
            {
                tagProperty.Subscribe(tagEvent, false, false);
                tagProperty.NeedsSync = false;
            }
            // The event is disposed even when no tag property was found for it.
            tagEvent.Dispose();
            list[num] = null;
        }
        list.Clear();
        onDemandHash.Clear();
    }
}
