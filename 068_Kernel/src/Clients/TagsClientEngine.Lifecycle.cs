/*
 * Connects the tag engine to a remote tags service over gRPC and keeps local tag properties in
 * step with it. Reload and SetValueToTagProperties share one named mutex, so neither runs while
 * the other holds it. The isRestarting flag set by Reload stops ProcessTasks from restarting
 * servers or sending properties partway through a reload. ProcessEvents drains incoming events
 * into tagEventsToProcess and then sends property changes. The remaining public methods each wrap
 * one service call with a 60-second deadline and turn failures into a log entry or a fallback
 * value instead of an exception.
 */
using ConfigSuite.ProjectSettings;
using Google.Protobuf;
using GrpcProto;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using static GrpcProto.Protos.Tags;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        /// <summary>
        /// Writes each changed item's value into the matching local tag property, but only for keys
        /// that have a subscription in subscribedTags. It disposes every non-null item with a key,
        /// then clears the caller's list, so the list must not be reused after this call.
        /// </summary>
        private void ApplyChangedItems(List<ChangedItem> changedItems)
        {
            for (int i = 0; i < changedItems.Count; i++)
            {
                ChangedItem changedItem = changedItems[i];
                if (changedItem != null && !string.IsNullOrEmpty(changedItem.Key))
                {
                    ITagProperty tagProperty = null;
                    // With the viewer tag manager running, the property is looked up directly by
                    // key and PropertyIndex. Otherwise the key is split and the tag is resolved
                    // through a GeneralTagEnumerator.
                    if (ViewerTagManager.IsRunning)
                    {
                        tagProperty = ViewerTagManager.GetTagProperty(changedItem.Key, (int)changedItem.PropertyIndex, false);
                    }
                    else
                    {
                        // The key is read as "name;index", so "Motor1;3" gives tag name Motor1 and
                        // property index 3. If the index part does not parse, TryParse leaves
                        // propertyIndex at 0.
                        string tagName = changedItem.Key.Split(';')[0];
                        byte.TryParse(changedItem.Key.Split(';')[1], out var propertyIndex);
                        // Removing every "@" and adding one in front gives a single leading
                        // marker, so "@@Tank" and "Tank" both become "@Tank".
                        GeneralTagEnumerator GeneralTagEnumerator = new GeneralTagEnumerator("@" + tagName.Replace("@", ""), null);

                        if (GeneralTagEnumerator.MoveNext())
                        {
                            // Only a tag string that resolved without error is looked up.
                            // Otherwise tagProperty stays null and the item is skipped below.
                            if (GeneralTagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                            {
                                ITypeString foundTag = GeneralTagEnumerator.FindTag(GeneralTagEnumerator.Current);
                                if (foundTag is ITag)
                                {
                                    tagProperty = ((ITag)foundTag).GetProperty(propertyIndex);
                                }
                                else if (foundTag is DynamicVector)
                                {
                                    // For a dynamic vector, its Size1 property is used whatever
                                    // index the key carried.
                                    tagProperty = ((DynamicVector)foundTag).Size1;
                                }
                            }
                        }

                        // The enumerator is disposed on every branch, including when MoveNext or
                        // the error check fails.
                        GeneralTagEnumerator.Dispose();
                        GeneralTagEnumerator = null;
                    }

                    TagKey tagKey = new TagKey(changedItem);
                    if (tagProperty != null && subscribedTags.ContainsKey(tagKey))
                    {
                        IEvent subscribedEvent = subscribedTags[tagKey];
                        // The stored subscription event is attached before the value is assigned,
                        // so the assignment happens with that event already subscribed.
                        tagProperty.Subscribe(subscribedEvent, true, false);
                        tagProperty.Value = changedItem.Value;
                    }
                    tagKey = null;

                    changedItem.Dispose();
                    changedItem = null;

                    changedItems[i] = null;
                }
            }

            changedItems.Clear();
            changedItems = null;
        }
        /// <summary>
        /// In viewer mode it calls OnAppClientEngineReloaded before and after reloading persistent
        /// tags. Otherwise it stops the servers first and restarts them afterwards. Either way,
        /// queued received properties are dropped in between.
        /// </summary>
        protected void Reload()
        {
            Logger.DebugLog(4, "Reload In");

            bool createdNew;
            // If the named mutex already exists, initial ownership is not granted (createdNew is
            // false), so WaitOne blocks until the current holder releases it.
            Mutex mutex = new Mutex(true, APP_CLIENT_ENGINE_RELOAD, out createdNew);
            if (!createdNew)
            {
                mutex.WaitOne();
            }

            // While set, ProcessTasks skips RunServers and SendPendingProperties. It is cleared
            // when the reload ends, whether or not every step completes.
            isRestarting = true;

            try
            {
                if (Kernel.Tag.ViewerTagManager.IsRunning)
                {
                    OnAppClientEngineReloaded();
                }
                else
                {
                    StopServers();
                }

                // receivedProps is cleared under its own lock because other code paths lock on it
                // too.
                lock (receivedProps)
                {
                    receivedProps.Clear();
                }

                Kernel.Tag.TagManager.ReloadPersistent();

                if (ViewerTagManager.IsRunning)
                {
                    OnAppClientEngineReloaded();
                }
                else
                {
                    RunServers();
                }

                isRestarting = false;
            }
            catch (Exception ex)
            {
                // Any failure is logged and isRestarting is cleared, so ProcessTasks resumes even
                // after a partial reload. The mutex is still released in finally.
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.Reload");
                isRestarting = false;
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Dispose();
            }

            Logger.DebugLog(4, "Reload Out");
        }
        /// <summary>
        /// Takes the same reload mutex as Reload, so it cannot run while a reload is in progress.
        /// Deadline overruns are logged, while any other exception is silently discarded.
        /// </summary>
        public void SetValueToTagProperties(string vectorName, int index, Dictionary<string, object> properties)
        {
            bool createdNew = true;
            Mutex mutex = new Mutex(true, APP_CLIENT_ENGINE_RELOAD, out createdNew);
            if (!createdNew)
            {
                mutex.WaitOne();
            }

            try
            {
                if (!IsTagsServerNull)
                {
                    // The call is skipped when there is no server, and a timeout after 60 seconds
                    // surfaces as DeadlineExceeded.
                    tagsServer.SetValuesToTagProperties(new SetValuesToTagPropertiesRequest
                    {
                        VectorName = vectorName,
                        Index = index,
                        Properties = { ProtobufConverter.ConvertToMapField(properties) }
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                }
            }
            catch (Grpc.Core.RpcException ex) when (ex.StatusCode == Grpc.Core.StatusCode.DeadlineExceeded)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.SetValueToTagProperties");

            }
            catch (Exception)
            {

            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Dispose();
            }
        }
        /// <summary>
        /// The base start logic runs before the servers are started. Stopping below reverses this,
        /// stopping the servers before the base stop logic.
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
        /// RunServers is called on every tick, not only at start, whenever no reload is in
        /// progress. Exceptions are logged so that one bad tick does not escape the engine loop.
        /// </summary>
        public override void ProcessTasks()
        {
            try
            {
                if (!isRestarting)
                {
                    RunServers();

                    SendPendingProperties();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.ProcessTasks");
            }
        }
        public override void ProcessEvents()
        {
            // The queue is left untouched only when the engine is paused and this engine is in the
            // paused set.
            if (s_ePause != EnginePauseState.Running && s_pausedEngines.Contains(EngineName))
            {
                return;
            }

            // Count is read outside the lock, while each removal happens inside it, one event per
            // lock.
            while (_receivedEvents.Count > 0)
            {
                try
                {
                    IEvent receivedEvent = null;
                    LinkedList<IEvent> linkedList = _receivedEvents;
                    lock (linkedList)
                    {
                        receivedEvent = _receivedEvents.First.Value;
                        _receivedEvents.RemoveFirst();
                    }

                    if (receivedEvent != null)
                    {
                        // Every dequeued event is cleared, including those that are then dropped.
                        receivedEvent.Clear();

                        // Events raised by this engine itself are not queued for processing.
                        // Events without a source, or from another engine, are queued.
                        if (receivedEvent.From == null || receivedEvent.From.Engine != this)
                        {
                            List<IEvent> collectedEvents = tagEventsToProcess;
                            lock (collectedEvents)
                            {
                                tagEventsToProcess.Add(receivedEvent);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one event is logged and the loop moves on to the next event.
                    RuntimeLogger.Log(MessageSeverity.Error, new MessageData(ex, EngineName));
                }
            }
            // Runs after the queue is drained, even if the queue was empty.
            SendPropertyChanges();
        }
        /// <summary>
        /// Both the timeout case and any other exception are logged, so the caller never sees a
        /// failure.
        /// </summary>
        public void ChangeTagProperty(Dictionary<string, object> properties)
        {
            try
            {
                if (!IsTagsServerNull)
                {
                    tagsServer.ChangeTagPropertyEx(new ChangeTagPropertyExRequest
                    {
                        Properties = { ProtobufConverter.ConvertToMapField(properties) }
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                }
            }
            catch (Grpc.Core.RpcException ex) when (ex.StatusCode == Grpc.Core.StatusCode.DeadlineExceeded)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.ChangeTagPropertie");

            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.ChangeTagPropertie");
            }
        }
        /// <summary>
        /// Returns the index reported by the service. It returns -1 when there is no server, when
        /// the 60-second deadline passes, or on any other exception, and only the timeout case is
        /// logged.
        /// </summary>
        public int AddTagToDynamicVector(string vectorName, Dictionary<string, object> properties = null, bool canPauseUnpause = true, bool canSaveManager = true)
        {
            try
            {
                if (IsTagsServerNull)
                    return -1;

                return tagsServer.AddTagToDynamicVector(new AddTagToDynamicVectorRequest()
                {
                    VectorName = vectorName, 
                    Properties = { ProtobufConverter.ConvertToMapField(properties) },
                    CanPauseUnpause = canPauseUnpause,
                    CanSaveManager = canSaveManager
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Index;
            }
            catch (Grpc.Core.RpcException ex) when (ex.StatusCode == Grpc.Core.StatusCode.DeadlineExceeded)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.AddTagToDynamicVector");
                return -1;

            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// No-op without a server, and any failure, including a timeout, is logged and not
        /// rethrown.
        /// </summary>
        public void RemoveManager(string name, bool udt)
        {
            try
            {
                if (IsTagsServerNull)
                    return;

                tagsServer.RemoveManager(new RemoveManagerRequest()
                {
                    Name = name,
                    Udt = udt
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.RemoveManager");
            }
        }
        /// <summary>
        /// Fetches the row configuration in pages, starting from LastIndex 0 and then continuing
        /// from each page's LastIndex. It returns null when there is no server or when any call
        /// throws.
        /// </summary>
        public MultiTagViewerRowConfig[] GetMTVRowConfiguration(string dataSource, string[] columnsPaths)
        {
            MultiTagViewerRowConfig[] rows = null;

            if (!IsTagsServerNull)
            {
                try
                {
                    MultiTagViewerConfig multiTagViewerConfig = ProtobufConverter.ConvertMultiTagViewerConfig((tagsServer.GetMTVRowConfiguration(new GetMTVRowConfigurationRequest
                    {
                        DataSource = dataSource,
                        ColumnsPaths = { columnsPaths },
                        LastIndex = 0,
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000))).Config);

                    if (multiTagViewerConfig != null)
                    {
                        // Paging continues while no rows have arrived and TotalRows is 0, or while
                        // fewer rows are held than TotalRows. For example, 100 rows held with
                        // TotalRows 250 requests another page.
                        while ((multiTagViewerConfig.RowsConfig == null && multiTagViewerConfig.TotalRows == 0) ||
                            (multiTagViewerConfig.RowsConfig != null && multiTagViewerConfig.RowsConfig.Length == 0 && multiTagViewerConfig.TotalRows == 0) ||
                            (multiTagViewerConfig.RowsConfig.Length < multiTagViewerConfig.TotalRows))
                        {
                            MultiTagViewerConfig nextConfig = ProtobufConverter.ConvertMultiTagViewerConfig((tagsServer.GetMTVRowConfiguration(new GetMTVRowConfigurationRequest
                            {
                                DataSource = dataSource,
                                ColumnsPaths = { columnsPaths },
                                LastIndex = multiTagViewerConfig.LastIndex,
                            }, deadline: DateTime.UtcNow.AddMilliseconds(60000))).Config);

                            // A null or empty page ends the paging.
                            if (nextConfig == null || nextConfig.RowsConfig == null || nextConfig.RowsConfig.Length == 0)
                            {
                                break;
                            }
                            if (nextConfig != null)
                            {
                                // The result of Add with the new page replaces RowsConfig, and
                                // LastIndex moves on so the next request continues after this
                                // page.
                                multiTagViewerConfig.RowsConfig = multiTagViewerConfig.RowsConfig.Add(nextConfig.RowsConfig);
                                multiTagViewerConfig.LastIndex = nextConfig.LastIndex;
                            }
                        }

                        rows = multiTagViewerConfig.RowsConfig;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.GetMTVRowConfiguration");
                    rows = null;

                }
            }

            return rows;
        }
        /// <summary>
        /// Returns emptyStrings during shutdown and on any failure, otherwise the service's column
        /// fields.
        /// </summary>
        public string[] GetMTVColumnsFields(string dataSource, string[] columnsPaths)
        {
            string[] fields = null;

            try
            {
                if (IsTagsServerNull)
                    return emptyStrings;

                // The repeated MtvColumns field of the reply is copied into a new array.
                fields = tagsServer.GetMTVColumnsFields(new GetMTVColumnsFieldsRequest
                {
                    DataSource = dataSource,
                    ColumnsPaths = { columnsPaths }
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).MtvColumns.ToArray();
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.MTVColumnFields");
                fields = emptyStrings;
            }

            return fields;
        }
    }
}
