/*
 * Runs database documents as a runtime engine: at start it loads every database document and keeps
 * each enabled one in a dictionary keyed by its upper-cased compiled group name. It then binds
 * database tags to query items named by the tag's CommUri. For documents whose action includes
 * writing, each bound tag gets an asynchronous event on its value, quality and timestamp, and
 * OnEvent pushes the changed item into its query. ProcessTasks processes each document whose
 * Expression is true, OnEvent loads or unloads a document's tags when its enable state flips, and
 * TagManager collection changes add or drop tags while running. Documents must be registered
 * before tags are bound, because tag lookups log an error or return early when the group is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.InteropServices;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DatabaseEditor;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace DatabaseEngine
{
    /// <summary>
    /// Derived Engine of type database.
    /// Instance created in the run-time.
    /// </summary>
    public class DBEngine : AbstractEngine
    {
        #region Private Fields

        /// <summary>
        /// Enabled documents keyed by upper-cased compiled group name, so group lookups ignore
        /// case; Stopping sets it to null and Starting re-creates it.
        /// </summary>
        private Dictionary<string, DBDocument> m_databaseDictionary;

        /// <summary>
        /// Tags passed through SubscribeTag, grouped by upper-cased compiled group name; OnEvent
        /// replays these when a document without GroupItems is enabled or disabled.
        /// </summary>
        private Dictionary<string, List<ITag>> m_SubscribedTags;

        /// <summary>
        /// Maps a tag to the item created for it in a write-capable document, so the
        /// collection-removal path can find and unload the item.
        /// </summary>
        private Dictionary<ITag, DBItem> m_tagDataBaseItemDictionary;

        /// <summary>
        /// One event per loaded item, with the item held in Info; Stopping casts every Info to
        /// DBItem, which holds because only LoadDataBaseTag adds entries.
        /// </summary>
        private List<IEvent> m_events;

        /// <summary>
        /// Drained in Reloading through Tag_AddTag, then replaced with an empty list.
        /// </summary>
        private List<ITypeString> m_addTags;

        /// <summary>
        /// Drained in Reloading through Tag_RemoveTag after the add list, then replaced with an
        /// empty list.
        /// </summary>
        private List<ITypeString> m_removeTags;

        /// <summary>
        /// Overwritten on every LoadDataBaseTag call with the event just created or found, so it
        /// only ever refers to the latest item handled.
        /// </summary>
        private IEvent m_globalEvent;

        /// <summary>
        /// Built lazily on first read of ListenerRule and reused afterwards.
        /// </summary>
        private IListenerRule m_listenerRule = null;

        #endregion Private Fields

        #region Private Methods

        /// <summary>
        /// Removes the database item of the tag from its query and unsubscribes the tag.
        /// </summary>
        /// <param name="tag">Tag to unload</param>
        private void Tag_AddTag(ITag tag, ICommURI commUri)
        {
            string group;

            // The group is resolved against WatchedDirectory, then upper-cased for every
            // dictionary lookup below.
            group = Paths.ReturnCompiledGroupName(commUri.Group, WatchedDirectory);

            if (string.IsNullOrEmpty(group))
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, StringTable.AddTag_InvalidGroup_Error + tag.Name.ValueString);
                return;
            }

            // Unlike the loading path, a group with no registered document is logged here as an
            // error rather than ignored.
            if (!m_databaseDictionary.ContainsKey(group.ToUpper()))
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, StringTable.AddTag_InvalidGroup_Error + tag.Name.ValueString);
                return;
            }

            DBDocument document;

            document = m_databaseDictionary[group.ToUpper()];

            string query;

            // The Item path is split on '/': an Item such as "Orders/Total" gives query "Orders"
            // and, below, key "Total".
            query = StringLine.GetElement(commUri.Item, 0, '/');

            if (!document.Queries.ContainsKey(query))
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, string.Format(StringTable.AddTag_InvalidQuery_Error, query, group));
                return;
            }

            DBQuery dBQuery;

            dBQuery = document.Queries[query];

            string key;

            key = StringLine.GetElement(commUri.Item, 1, '/');

            if (key.Length == 0)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, StringTable.AddTag_InvalidKey_Error);
                return;
            }

            // The match needs key, tag reference and query all equal, so an item built for another
            // tag with the same key is left alone.
            DBItem dBItem = dBQuery.Items.FirstOrDefault(i => i.Key == key && i.Tag == tag && i.Query == dBQuery);

            if (dBItem != null)
            {
                dBQuery.Items.Remove(dBItem);
            }

            // Only Write, ReadWrite and WriteRead documents ever had an event created, so other
            // actions stop after removing the item.
            if (document.Action != Actions.Write && document.Action != Actions.ReadWrite && document.Action != Actions.WriteRead) return;

            // Passing false makes LoadDataBaseTag look up and drop the event whose Info is this
            // item.
            LoadDataBaseTag(tag, dBItem, false);
        }

        /// <summary>
        /// Creates the database item of the tag in its query and subscribes the tag.
        /// </summary>
        /// <param name="tag">Tag to load</param>
        private void Tag_RemoveTag(ITag tag, ICommURI commUri)
        {

            string group;

            group = Paths.ReturnCompiledGroupName(commUri.Group, WatchedDirectory);

            if (String.IsNullOrEmpty(group))
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, StringTable.AddTag_InvalidGroup_Error + tag.Name.ValueString);
                return;
            }

            if (!m_databaseDictionary.ContainsKey(group.ToUpper()))
            {
                // A group without a registered document returns silently; SubscribeTag still
                // recorded the tag, so OnEvent can load it once the document is enabled.
                return;
            }

            DBDocument document;

            document = m_databaseDictionary[group.ToUpper()];

            string query;


            query = StringLine.GetElement(commUri.Item, 0, '/');

            if (!document.Queries.ContainsKey(query))
            {
                // An unknown query marks the tag's quality as 0 and updates the document's status
                // tag before logging.
                tag.Quality.Value = 0;
                document.UpdateStatusTag(2, 1);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, string.Format(StringTable.AddTag_InvalidQuery_Error, query, group));
                return;
            }

            DBQuery dBQuery;

            dBQuery = document.Queries[query];

            // The engine info key joins the tag's own CommUri server and group with an underscore,
            // e.g. "Database_Plant1".
            dBQuery.SetEngineInfo(this, tag.CommUri.Server + "_" + tag.CommUri.Group);

            // Set on every load, so the query sees a first update again after any new item joins
            // it.
            dBQuery.FirstUpdate = true;

            string key;

            key = StringLine.GetElement(commUri.Item, 1, '/');

            if (key.Length == 0)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, StringTable.AddTag_InvalidKey_Error);
                return;
            }

            DBItem dBItem;
            // The item is added to the query for every action; only write-capable documents go on
            // to get an event and a dictionary entry.
            dBItem = new DBItem(key, tag, dBQuery);

            dBQuery.Items.Add(dBItem);

            if (document.Action != Actions.Write && document.Action != Actions.ReadWrite && document.Action != Actions.WriteRead) return;

            // Passing true creates a fresh event for this item and subscribes the tag's value,
            // quality and timestamp to it.
            LoadDataBaseTag(tag, dBItem, true);

            if (m_tagDataBaseItemDictionary == null)
            {
                m_tagDataBaseItemDictionary = new Dictionary<ITag, DBItem>();
            }

            // A tag loaded again replaces its earlier entry instead of making Add throw on a
            // duplicate key.
            if (m_tagDataBaseItemDictionary.ContainsKey(tag))
            {
                m_tagDataBaseItemDictionary.Remove(tag);
            }

            m_tagDataBaseItemDictionary.Add(tag, dBItem);
        }

        /// <summary>
        /// Subscribes the tag to a new event for the item, or removes the event of the item.
        /// </summary>
        void LoadDataBaseTag(ITag tag, DBItem dBItem, bool firstLoad)
        {
            if (m_events == null)
            {
                m_events = new List<IEvent>();
            }

            if (firstLoad)
            {
                // The event is asynchronous and carries the item in Info, which is how OnEvent
                // finds the item to update.
                m_globalEvent = CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                m_globalEvent.Info = dBItem;

                tag.Value.Subscribe(m_globalEvent, true, false);
                tag.Quality.Subscribe(m_globalEvent, true, false);
                tag.Timestamp.Subscribe(m_globalEvent, true, false);

                m_events.Add(m_globalEvent);

                // Set is called once right after subscribing, before the event is stored in
                // m_globalEvent's place for later lookup.
                m_globalEvent.Set();
                return;
            }

            // The event is found by reference equality on Info, so only the exact item instance
            // passed in matches.
            m_globalEvent = m_events.FirstOrDefault(ev => ev.Info == (object)dBItem);

            if (m_globalEvent == null) return;

            // The unload branch passes false as the second argument where the load branch passes
            // true, undoing the three subscriptions.
            tag.Value.Subscribe(m_globalEvent, false, false);
            tag.Quality.Subscribe(m_globalEvent, false, false);
            tag.Timestamp.Subscribe(m_globalEvent, false, false);

            m_globalEvent.Clear();

            m_events.Remove(m_globalEvent);
        }

        /// <summary>
        /// Load Expressions and Subscribe to the DatabaseDocument.
        /// </summary>
        /// <param name="document">Databasecument</param>
        private bool document_Subscribe(DBDocument document)
        {
            if (document == null)
            {
                return false;
            }

            // Expressions are loaded before the enable check, and a disabled document returns
            // false without building or subscribing.
            document.LoadSaveExpression(this, true);

            if (!document.EvaluateEnable())
            {
                // A disabled document gets status (-2, 0), the same status OnEvent writes when a
                // document is disabled.
                document.UpdateStatusTag(-2, 0);
                return false;
            }

            bool mustSave = false;

            // A named connection is refreshed only when it exists in the project's database
            // connections.
            if (!string.IsNullOrEmpty(document.ConnectionItem))
            {
                if (ProjectSettingsHandler.DataBaseConnections.Keys.Contains(document.ConnectionItem))
                {
                    if (document.UpdateConnectionItem(false))
                        mustSave = true;
                }
            }

            if (document.IsRelativePath && !document.ConnectionStringIsCorrect)
            {
                if (document.UpdateConnectionString())
                    mustSave = true;
            }

            // Both connection updates are collected into one flag so the document is saved at most
            // once.
            if (mustSave)
            {
                document.Save();
            }

            // The document is built before it subscribes this engine, and only then registered
            // under its group.
            document.BuildDll(true);

            document.Subscribe(this, true);

            string group;

            group = Paths.ReturnCompiledGroupName(document.FullName, document.Editor.DocDirectory);

            if (m_databaseDictionary == null)
            {
                m_databaseDictionary = new Dictionary<string, DBDocument>();
            }

            // Dictionary.Add throws if a document with the same upper-cased group is already
            // registered, e.g. two groups differing only in case.
            m_databaseDictionary.Add(group.ToUpper(), document);

            return true;
        }

        /// <summary>
        /// Registers a database tag under its group and loads it.
        /// </summary>
        /// <param name="tag">Tag to register</param>
        private void SubscribeTag(ITag tag)
        {
            if (tag == null) return;

            // Only tags whose CommUri server is the Database server type are handled.
            if (tag.CommUri.Server != ServerType.Database.ToString()) return;

            string group = Paths.ReturnCompiledGroupName(tag.CommUri.Group, WatchedDirectory);

            if (m_SubscribedTags == null)
            {
                m_SubscribedTags = new Dictionary<string, List<ITag>>();
            }

            // The tag is appended without a duplicate check, so a tag subscribed twice appears
            // twice in its group list.
            if (m_SubscribedTags.ContainsKey(group.ToUpper()))
            {
                m_SubscribedTags[group.ToUpper()].Add(tag);
            }
            else
            {
                List<ITag> groupTags = new List<ITag>();
                groupTags.Add(tag);
                m_SubscribedTags.Add(group.ToUpper(), groupTags);
            }

            // Recording comes first, so even a tag whose load fails stays in m_SubscribedTags for
            // later replay.
            Tag_RemoveTag(tag, tag.CommUri);
        }

        private void Tag_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Each entry in OldItems and NewItems is itself cast to a list of tags, so one change
            // can carry many tags.
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    foreach (ITypeString itemTag in (IList<ITypeString>)item)
                    {
                        if (itemTag is not ITag theTag) continue;

                        // On removal only tags whose CommUri server equals the None server type
                        // are unloaded.
                        if (theTag.CommUri.Server != ServerType.None.ToString()) continue;

                        if (m_tagDataBaseItemDictionary == null) continue;

                        if (m_tagDataBaseItemDictionary.TryGetValue(theTag, out DBItem dbItem))
                        {
                            // The item leaves its query first, then its event is dropped; the
                            // m_tagDataBaseItemDictionary entry itself is kept.
                            dbItem.Query.Items.Remove(dbItem);

                            LoadDataBaseTag(theTag, dbItem, false);
                        }
                    }
                }
                return;
            }

            if (e.Action != NotifyCollectionChangedAction.Add)
            {
                return;
            }

            if (e.NewItems == null)
            {
                return;
            }

            foreach (var item in e.NewItems)
            {
                foreach (ITypeString itemTag in (IList<ITypeString>)item)
                {
                    if (itemTag is not ITag theTag) continue;

                    // On addition only Database-server tags are processed.
                    if (theTag.CommUri.Server != ServerType.Database.ToString()) continue;

                    string group = Paths.ReturnCompiledGroupName(theTag.CommUri.Group, WatchedDirectory);

                    if (string.IsNullOrEmpty(group)) continue;

                    // A tag whose group has no registered document makes the engine create that
                    // document from DatabasePath and the uncompiled group name.
                    if (!m_databaseDictionary.ContainsKey(group.ToUpper()))
                    {
                        DBEditor editor = new();
                        var groupStr = Paths.ReturnCompiledGroupName(theTag.CommUri.Group, WatchedDirectory, false);
                        var pathFull = Paths.FormPath(Paths.DatabasePath, groupStr);
                        DBDocument document = editor.CreateDocument(pathFull) as DBDocument;

                        // Only a created document whose subscription fails skips the tag;
                        // otherwise the tag is registered and loaded.
                        if (document != null && !document_Subscribe(document)) continue;
                    }

                    SubscribeTag(theTag);
                }
            }
        }


        #endregion Private Methods

        #region Public Properties

        /// <summary>
        /// Gets the engine name.
        /// </summary>
        /// <value>The name of the engine.</value>
        public override string EngineName => "Database";

        /// <summary>
        /// Check if the engine has to be reloaded on TagManager changes.
        /// </summary>
        public override bool ListensTagManagerChanges => true;

        /// <summary>
        /// Gets the directory to watch for changes.
        /// </summary>
        /// <value>
        /// The directory to watch.
        /// </value>
        protected override string WatchedDirectory
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    // On Linux the backslash is turned into a slash, giving "Driver/Database".
                    return @"Driver\Database".Replace("\\", "/");
                }

                return @"Driver\Database";
            }
        }

        protected override bool EnableReloadOnTagChange => false;

        /// <summary>
        /// Gets the listener rule.
        /// </summary>
        /// <value>
        /// The listener rule.
        /// </value>
        public override IListenerRule ListenerRule
        {
            get
            {
                // The rule binds this engine's name to the Database server type and is used both
                // to register for collection changes and to fetch existing tags.
                return m_listenerRule ??= new CommListenerRule(EngineName, ServerType.Database.ToString());
            }
        }

        #endregion Public Properties

        #region Public Constructors

        public DBEngine()
        {
            // Every collection starts non-null; Stopping sets several to null, and the other
            // methods re-create them on demand.
            m_databaseDictionary = new Dictionary<string, DBDocument>();
            m_SubscribedTags = new Dictionary<string, List<ITag>>();
            m_tagDataBaseItemDictionary = new Dictionary<ITag, DBItem>();
            m_events = new List<IEvent>();
            m_addTags = new List<ITypeString>();
            m_removeTags = new List<ITypeString>();
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Starts the engine.
        /// </summary>
        protected override void Starting()
        {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.StartingEngine, "Database"));

            // The change handler is registered before documents load, so tag additions during
            // start-up also reach Tag_CollectionChanged.
            TagManager.RegisterCollectionChanged(ListenerRule, Tag_CollectionChanged);

            // Stopping drops the dictionary; the tag lookups below need it even when no document is enabled.
            m_databaseDictionary ??= new Dictionary<string, DBDocument>();

            DBEditor dBEditor;
            dBEditor = new DBEditor();

            // Documents are registered before any tag is bound, because binding a tag to an
            // unregistered group returns without creating an item.
            foreach (var item in dBEditor.LoadAllDocuments())
            {
                DBDocument dBDocument;
                dBDocument = (DBDocument)item;

                if (!document_Subscribe(dBDocument)) continue;

                // GroupItems, when present, give tags and CommUris defined by the document itself,
                // each bound here.
                if (dBDocument.GroupItems == null) continue;

                foreach (var groupItem in dBDocument.GroupItems)
                {
                    Tag_RemoveTag(groupItem.Tag, groupItem.CommUri);
                }
            }

            IList<ITypeString> tags;
            // Tags already known to TagManager for this rule are bound after all documents are in
            // place.
            tags = TagManager.RetrieveEngineTags(ListenerRule);

            for (int i = 0; i < tags.Count; i++)
            {
                SubscribeTag(tags[i] as ITag);
            }

            // The base start runs only after all documents and tags are loaded.
            base.Starting();

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.StartedEngine, "Database"));
        }

        /// <summary>
        /// Restart engine.
        /// </summary>
        protected override void Reloading()
        {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.ReloadingEngine, "Database"));

            // Queued removals are unloaded before queued additions are loaded.
            if (m_addTags.Count > 0)
            {
                for (int i = 0; i < m_addTags.Count; i++)
                {
                    ITag addedTag = m_addTags[i] as ITag;

                    if (addedTag == null)
                    {
                        continue;
                    }

                    Tag_AddTag(addedTag, addedTag.CommUri);
                }

                m_addTags = new List<ITypeString>();
            }

            if (m_removeTags.Count > 0)
            {
                for (int j = 0; j < m_removeTags.Count; j++)
                {
                    ITag removedTag = m_removeTags[j] as ITag;

                    if (removedTag == null)
                    {
                        continue;
                    }

                    Tag_RemoveTag(removedTag, removedTag.CommUri);
                }

                m_removeTags = new List<ITypeString>();
            }

            base.Reloading();

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.ReloadedEngine, "Database"));
        }

        public override void ProcessTasks()
        {
            try
            {
                // The base runs first; a paused state only skips this engine when its name is in
                // the paused list.
                base.ProcessTasks();

                if (s_ePause != EnginePauseState.Running && s_pausedEngines.Contains(EngineName))
                {
                    return;
                }

                if (m_databaseDictionary != null)
                {
                    // Only documents whose Expression is true are processed; an exception from one
                    // document stops the rest of this pass and is only logged.
                    foreach (var document in m_databaseDictionary.Values)
                    {
                        if (!document.Expression) continue;

                        document.Process();
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, ex);
            }
        }

        /// <summary>
        /// Stops the engine.
        /// </summary>
        protected override void Stopping()
        {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.StoppingEngine, "Database"));

            if (m_databaseDictionary != null)
            {
                // Each document stops notifying this engine before its expression is cleared and
                // it is closed.
                foreach (var documentEntry in m_databaseDictionary)
                {
                    documentEntry.Value.Subscribe(this, false);

                    documentEntry.Value.ClearExpression();

                    documentEntry.Value.Close();
                }

                m_databaseDictionary.Clear();

                m_databaseDictionary = null;
            }

            if (m_events != null)
            {
                // Every stored event is unsubscribed from the value, quality and timestamp of its
                // item's tag before the list is dropped.
                for (int j = 0; j < m_events.Count; j++)
                {
                    IEvent eObj = m_events[j];
                    DBItem dBItem;
                    dBItem = (DBItem)eObj.Info;

                    dBItem.Tag.Value.Subscribe(eObj, false, false);
                    dBItem.Tag.Quality.Subscribe(eObj, false, false);
                    dBItem.Tag.Timestamp.Subscribe(eObj, false, false);
                }
                m_events.Clear();
                m_events = null;
            }

            if (m_tagDataBaseItemDictionary != null)
            {
                m_tagDataBaseItemDictionary.Clear();
                m_tagDataBaseItemDictionary = null;
            }

            // The base stop runs only after documents, events and item lookups are released.
            base.Stopping();
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.StoppedEngine, "Database"));
        }

        /// <summary>
        /// Event raised by the generic tag
        /// </summary>
        /// <param name="ev">Generic event</param>
        public override void OnEvent(IEvent ev)
        {
            if (ev.Info is DBItem)
            {
                // Events raised by this engine itself are ignored, so changes it writes do not
                // loop back into a query update.
                if (ev.From != null && ev.From.Engine == this)
                {
                    return;
                }

                DBItem dBItem;
                dBItem = (DBItem)ev.Info;

                // HasChanged is true only while Query.Update runs on this item and is reset right
                // after.
                dBItem.HasChanged = true;

                dBItem.Query.Update(dBItem);

                dBItem.HasChanged = false;

                return;
            }

            if (ev.Info is DBDocument)
            {
                DBDocument document;
                document = ev.Info as DBDocument;

                if (document == null)
                {
                    return;
                }

                // EnableChanged runs before EvaluateEnable decides whether the document is now
                // enabled or disabled.
                document.EnableChanged();

                string keyDocument;

                if (document.EvaluateEnable())
                {
                    document.Subscribe(this, true);

                    keyDocument = Paths.ReturnCompiledGroupName(document.FullName, document.Editor.DocDirectory);

                    // Add throws if the document's group is already registered.
                    m_databaseDictionary.Add(keyDocument.ToUpper(), document);

                    // GroupItems take precedence: when present, only they are loaded and
                    // m_SubscribedTags is not consulted.
                    if (document.GroupItems != null)
                    {
                        foreach (var groupItem in document.GroupItems)
                        {
                            Tag_RemoveTag(groupItem.Tag, groupItem.CommUri);
                        }
                        return;
                    }

                    if (m_SubscribedTags == null)
                    {
                        return;
                    }

                    if (!m_SubscribedTags.ContainsKey(keyDocument.ToUpper()))
                    {
                        return;
                    }

                    foreach (var subscribedTag in m_SubscribedTags[keyDocument.ToUpper()])
                    {
                        Tag_RemoveTag(subscribedTag, subscribedTag.CommUri);
                    }
                }
                else
                {
                    // Disabling mirrors enabling: unsubscribe, unload the same tag source, drop
                    // the registration, then close the connection.
                    document.Subscribe(this, false);
                    keyDocument = Paths.ReturnCompiledGroupName(document.FullName, document.Editor.DocDirectory);

                    if (document.GroupItems != null)
                    {
                        foreach (var groupItem in document.GroupItems)
                        {
                            Tag_AddTag(groupItem.Tag, groupItem.CommUri);
                        }
                    }
                    else if (m_SubscribedTags != null && m_SubscribedTags.ContainsKey(keyDocument.ToUpper()))
                    {
                        foreach (var subscribedTag in m_SubscribedTags[keyDocument.ToUpper()])
                        {
                            Tag_AddTag(subscribedTag, subscribedTag.CommUri);
                        }
                    }

                    if (m_databaseDictionary.ContainsKey(keyDocument.ToUpper()))
                    {
                        m_databaseDictionary.Remove(keyDocument.ToUpper());
                    }

                    // The status is set to (-2, 0) after the connection closes, matching a
                    // document found disabled at start.
                    document.CloseConnection(true);
                    document.UpdateStatusTag(-2, 0);
                }
            }
        }



        #endregion Protected Methods

    }
}
