/*
 * Part of a client engine class that talks to a remote tags service over gRPC. Reload and
 * SetValueToTagProperties share the named mutex APP_CLIENT_ENGINE_RELOAD, so each waits for the
 * other, and for any other holder of that name. During a reload, xfQqYxZnON stops ProcessTasks
 * from starting servers. ProcessEvents moves events received from other engines out of
 * _receivedEvents into k9aqZ8xyuH and then runs them. Each remote call is skipped when
 * IsClientUnavailable reports true, and is given a deadline 60 seconds from the call.
 */
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System.Collections.Generic;
using System.Threading;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        /// <summary>
        /// Rebuilds the engine's state after a configuration reload. Servers, AxjqX3PbU1 and
        /// persistent tags are torn down and reloaded only while ViewerTagManager is not running.
        /// OnAppClientEngineReloaded is raised in every case that reaches it.
        /// </summary>
        protected void Reload()
        {
            Logger.DebugLog(4, "Reload In");
            bool createdNew = false;
            // With initiallyOwned true, the calling thread owns the mutex at once only when this
            // call creates it. If the name already exists, ownership is not granted here, so the
            // WaitOne below blocks until the current holder releases it.
            using var mutex = new Mutex(true, APP_CLIENT_ENGINE_RELOAD, out createdNew);
            if (!createdNew)
            {
                mutex.WaitOne();
            }

            // While this flag is set, ProcessTasks skips RunServers and SendPendingProperties, so
            // the periodic task cannot restart servers mid-reload. It is cleared once
            // RunServers succeeds or the reload fails.
            xfQqYxZnON = true;
            try
            {
                if (!ViewerTagManager.IsRunning)
                {
                    StopServers();

                    // AxjqX3PbU1 is cleared under its own lock, so other threads that lock it
                    // never see a half-cleared collection.
                    lock (AxjqX3PbU1)
                    {
                        AxjqX3PbU1.Clear();
                    }

                    // Runs after StopServers, so the persistent tags are reloaded while no servers
                    // are running against them.
                    TagManager.ReloadPersistent("", false, null);
                }

                OnAppClientEngineReloaded();

                if (!ViewerTagManager.IsRunning)
                {
                    RunServers();
                }

                xfQqYxZnON = false;
            }
            catch (System.Exception exc)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, exc, "TagsClientEngine.Reload");
                xfQqYxZnON = false;
            }
            finally
            {
                // Runs on success and on failure, so another Reload or SetValueToTagProperties
                // waiting on the same name is never left blocked by this call.
                mutex.ReleaseMutex();
            }
            Logger.DebugLog(4, "Reload Out");
        }

        /// <summary>
        /// Sends one property map for the element at index of the named vector. It holds the reload
        /// mutex for the whole call, so it never overlaps a Reload. A timeout is logged; any other
        /// exception is swallowed without logging.
        /// </summary>
        public void SetValueToTagProperties(string vectorName, int index, Dictionary<string, object> properties)
        {
            var createdNew = false;
            using var mutex = new Mutex(true, APP_CLIENT_ENGINE_RELOAD, out createdNew);
            if (!createdNew)
            {
                mutex.WaitOne();
            }

            try
            {
                if (!IsClientUnavailable())
                {
                    var request = new SetValuesToTagPropertiesRequest();
                    request.VectorName = vectorName;
                    request.Index = index;
                    request.Properties.Add(ProtobufConverter.ConvertToMapField(properties));
                    V6tqqqBjpt.SetValuesToTagProperties(request, deadline: System.DateTime.UtcNow.AddMilliseconds(60000));
                }
            }
            catch (RpcException exc) when (exc.StatusCode == StatusCode.DeadlineExceeded)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, exc, "TagsClientEngine.SetValueToTagProperties");
            }
            catch
            {
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// The base class starts first, and servers are started after it. Stopping below runs in
        /// the reverse order.
        /// </summary>
        protected override void Starting()
        {
            base.Starting();
            RunServers();
        }

        protected override void Stopping()
        {
            StopServers();
            base.Stopping();
        }

        /// <summary>
        /// Called periodically. While a reload is in progress, both steps are skipped for that
        /// pass. Any exception is logged so that the next pass still runs.
        /// </summary>
        public override void ProcessTasks()
        {
            try
            {
                if (!xfQqYxZnON)
                {
                    RunServers();
                    SendPendingProperties();
                }
            }
            catch (System.Exception exc)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, exc, "TagsClientEngine.ProcessTasks");
            }
        }

        /// <summary>
        /// Returns at once if the engine is paused and this engine's name is in the paused set.
        /// </summary>
        public override void ProcessEvents()
        {
            if (s_ePause != EnginePauseState.Running && s_pausedEngines.Contains(EngineName))
                return;

            // The count is read outside the lock, but the first node is taken and removed inside
            // it, so producers can keep adding while this loop drains the list.
            while (_receivedEvents.Count > 0)
            {
                try
                {
                    IEvent? ie = null;
                    lock (_receivedEvents)
                    {
                        ie = _receivedEvents.First.Value;
                        _receivedEvents.RemoveFirst();
                    }

                    if (ie == null)
                        continue;

                    // Clear runs on every dequeued event, including the ones dropped by the check
                    // just after it.
                    ie.Clear();

                    // Events raised by this engine are dropped so that it does not process its own
                    // output again.
                    if (ie.From != null && ie.From.Engine == this)
                        continue;

                    var evs = k9aqZ8xyuH;
                    lock (evs)
                    {
                        k9aqZ8xyuH.Add(ie);
                    }
                }
                catch (System.Exception exc)
                {
                    // A failure on one event is logged, and the loop moves on to the next event.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, new Messages.MessageData(exc, EngineName));
                }
            }

            RunPendingEvents();
        }

        /// <summary>
        /// Sends a property map with no vector or index. Every failure is logged and nothing is
        /// returned, so callers cannot tell whether the change was applied.
        /// </summary>
        public void ChangeTagProperty(Dictionary<string, object> properties)
        {
            try
            {
                if (!IsClientUnavailable())
                {
                    Tags.TagsClient client = V6tqqqBjpt;
                    var request = new ChangeTagPropertyExRequest();
                    request.Properties.Add(ProtobufConverter.ConvertToMapField(properties));
                    client.ChangeTagPropertyEx(request, deadline: System.DateTime.UtcNow.AddMilliseconds(60000));
                }
            }
            catch (RpcException exc) when (exc.StatusCode == StatusCode.DeadlineExceeded)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, exc, "TagsClientEngine.ChangeTagPropertie");
            }
            catch (System.Exception exc)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, exc, "TagsClientEngine.ChangeTagPropertie");
            }
        }

        /// <summary>
        /// Returns the index the service assigned to the new tag. It returns -1 when the client is
        /// unavailable, the deadline passes, or any other exception occurs, so -1 is the only
        /// failure signal.
        /// </summary>
        public int AddTagToDynamicVector(string vectorName, Dictionary<string, object>? properties = null,
            bool canPauseUnpause = true, bool canSaveManager = true)
        {
            int result = -1;
            try
            {
                if (!IsClientUnavailable())
                {
                    Tags.TagsClient client = V6tqqqBjpt;
                    var request = new AddTagToDynamicVectorRequest();
                    request.VectorName = vectorName;
                    request.Properties.Add(ProtobufConverter.ConvertToMapField(properties));
                    request.CanPauseUnpause = canPauseUnpause;
                    request.CanSaveManager = canSaveManager;

                    result = client.AddTagToDynamicVector(request, deadline: System.DateTime.UtcNow.AddMilliseconds(60000)).Index;
                }
            }
            catch (RpcException exc) when (exc.StatusCode == StatusCode.DeadlineExceeded)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, exc, "TagsClientEngine.AddTagToDynamicVector");
                result = -1;
            }
            catch
            {
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Sends the manager name and the udt flag. Every exception is logged and swallowed.
        /// </summary>
        public void RemoveManager(string name, bool udt)
        {
            try
            {
                if (!IsClientUnavailable())
                {
                    Tags.TagsClient client = V6tqqqBjpt;
                    var request = new RemoveManagerRequest();
                    request.Name = name;
                    request.Udt = udt;
                    client.RemoveManager(request, deadline: System.DateTime.UtcNow.AddMilliseconds(60000));
                }
            }
            catch (System.Exception exc)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, exc, "TagsClientEngine.RemoveManager");
            }
        }

        /// <summary>
        /// Fetches rows in pages and stitches them together. It returns null when the client is
        /// unavailable, when the first page converts to null, or on any exception.
        /// </summary>
        public MultiTagViewerRowConfig[]? GetMTVRowConfiguration(string dataSource, string[] columnsPaths)
        {
            MultiTagViewerRowConfig[]? result = null;
            try
            {
                MultiTagViewerConfig mTVConfig = null;

                if (!IsClientUnavailable())
                {
                    MultiTagViewerConfig config = null;

                    int last = 0;

                    // Example: the service reports TotalRows 250 and the first page holds 100 rows
                    // with LastIndex 100. The next request then sends LastIndex 100. Pages of 100
                    // and 50 rows bring the total to 250, and the loop stops.
                    do
                    {
                        Tags.TagsClient client = V6tqqqBjpt;
                        var request = new GetMTVRowConfigurationRequest();
                        request.DataSource = dataSource;
                        request.ColumnsPaths.Add(columnsPaths);
                        request.LastIndex = last;
                        config = ProtobufConverter.ConvertMultiTagViewerConfig(client.GetMTVRowConfiguration(
                            request, deadline: System.DateTime.UtcNow.AddMilliseconds(60000)).Config);

                        // A null page ends the loop. If earlier pages already filled mTVConfig,
                        // the code below still returns those partial rows instead of null.
                        if (config == null)
                        {
                            result = null;
                            break;
                        }

                        // The first page supplies TotalRows, which decides when the loop stops.
                        // Later pages only move LastIndex forward and add their rows.
                        if (mTVConfig == null)
                        {
                            mTVConfig = config;
                        }
                        else
                        {
                            mTVConfig.LastIndex = config.LastIndex;
                            mTVConfig.RowsConfig = mTVConfig.RowsConfig.Add(config.RowsConfig);
                        }

                        last = mTVConfig.LastIndex;
                    }
                    while (mTVConfig != null && mTVConfig.RowsConfig.Length < mTVConfig.TotalRows);
                }

                if (mTVConfig != null)
                {
                    result = mTVConfig.RowsConfig;
                }
            }
            catch (System.Exception exc)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, exc, "TagsClientEngine.GetMTVRowConfiguration");
                result = null;
            }
            return result;
        }
    }
}
