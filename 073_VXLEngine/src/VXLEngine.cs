/*
 * Connects the VXL editor documents to server connections, groups and tag items, and keeps them in
 * step with the tag manager. Starting initializes the TCP/IP client suite and then loads every
 * document. For each document it reuses or connects one VXLServer per server address, adds the
 * document's group and its tags, and at the end subscribes every server it kept. Tag additions and
 * removals reported by the tag manager are only queued; Reloading applies them later. The
 * documents and servers dictionaries are shared by every lookup here, and Stopping unsubscribes,
 * clears both and uninitializes the suite.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using VXLEditor;
using ConfigSuite.ProjectSettings.LogLevel;

namespace VXLEngine
{
    public class VXLEngine : AbstractEngine
    {
        /// <summary>
        /// Builds a new VXL_Editor on every read. AddTag, RemoveTag and Document_PropertyChanged
        /// resolve compiled group names against this directory, while LoadDocuments uses each
        /// document's own Editor.DocDirectory.
        /// </summary>
        protected override string WatchedDirectory
        {
            get
            {
                return new VXL_Editor().DocDirectory;
            }
        }

        protected override bool EnableReloadOnTagChange => false;

        public override string EngineName { get => "VXL"; }

        public override bool ListensTagManagerChanges => true;

        public override IListenerRule ListenerRule => listenerRule;

        /// <summary>
        /// Kept in a field so the delegate handed to InitializeSuite stays referenced by the engine
        /// after Starting returns.
        /// </summary>
        public PhiTCPIPLogCallback m_pfLogCallback;

        /// <summary>
        /// Static, so it is shared by all engine instances; only LoadDocuments locks on it, once
        /// per document.
        /// </summary>
        private static object syncRoot;

        /// <summary>
        /// Keyed by ServerFullAddress. All documents with the same address share one connected
        /// server.
        /// </summary>
        private Dictionary<string, VXLServer> servers;

        /// <summary>
        /// Keyed by the upper-cased compiled group name. AddTag and RemoveTag also upper-case their
        /// key, so lookups ignore case.
        /// </summary>
        private Dictionary<string, VXLDocument> documents;

        /// <summary>
        /// Filled by TagManager_CollectionChanged, then drained and replaced by Reloading.
        /// </summary>
        private List<ITypeString> removedTags;

        private List<ITypeString> addedTags;

        private IListenerRule listenerRule;

        public VXLEngine()
            : base()
        {
            #region Initializations
            servers = new Dictionary<string, VXLServer>();
            documents = new Dictionary<string, VXLDocument>();
            removedTags = new List<ITypeString>();
            addedTags = new List<ITypeString>();
            #endregion
        }

        static VXLEngine()
        {
            syncRoot = new object();
        }

        #region Private methods
        private void LoadDocuments()
        {
            documents.Clear();
            servers.Clear();

            // Sorting by address places documents of the same server next to each other in the
            // loop.
            List<VXLEditor.VXLDocument> docs = new VXL_Editor().LoadAllDocuments().Cast<VXLEditor.VXLDocument>().OrderBy(d => d.ServerFullAddress).ToList();
            // Fetched once; every document scans the whole list, so the cost grows with documents
            // times tags.
            IList<ITypeString> tags = TagManager.RetrieveEngineTags(ListenerRule);

            foreach (VXLEditor.VXLDocument doc in docs)
            {
                lock (syncRoot)
                {
                    VXLServer server = null;

                    // The first document for an address creates and connects the server. If the
                    // connection fails, nothing is stored, so the document is skipped and the next
                    // document with that address tries a new connection.
                    if (!(servers.ContainsKey(doc.ServerFullAddress)))
                    {
                        server = new VXLServer(doc);

                        if (!server.Connect())
                        {
                            continue;
                        }

                        servers.Add(doc.ServerFullAddress, server);
                    }
                    else
                    {
                        server = servers[doc.ServerFullAddress];
                    }

                    // A failed group removes the whole server. Documents already loaded for that
                    // address stay in documents, but later server lookups for them find nothing,
                    // so AddTag, Document_PropertyChanged and ProcessTasks skip them.
                    if (!server.AddGroup(doc))
                    {
                        server.Disconnect();

                        servers.Remove(doc.ServerFullAddress);

                        continue;
                    }

                    string sCompiledGroupName;

                    sCompiledGroupName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);

                    // Dictionary.Add throws if two documents compile to the same upper-cased group
                    // name.
                    documents.Add(sCompiledGroupName.ToUpper(), doc);

                    for (int i = 0; i < tags.Count; i++)
                    {
                        ITag tag;

                        tag = tags[i] as ITag;

                        // Matches tags whose group compiles to this document's group, ignoring
                        // case. They pass bChanged false because the servers are subscribed as a
                        // whole after the loop.
                        if (sCompiledGroupName.Equals(Paths.ReturnCompiledGroupName(tag.CommUri.Group, doc.Editor.DocDirectory), StringComparison.CurrentCultureIgnoreCase))
                        {
                            AddTag(tag, tag.CommUri, false);
                        }
                    }

                    // A document without group items is hooked up for Action changes before the
                    // continue, so those changes still reach its group.
                    if (doc.GroupItems == null)
                    {
                        // A document without group items is still hooked up for Action changes
                        // before the continue.
                        doc.PropertyChanged += new PropertyChangedEventHandler(Document_PropertyChanged);
                        continue;
                    }

                    foreach (IGroupItem groupItem in doc.GroupItems)
                    {
                        AddTag(groupItem.Tag, groupItem.CommUri, false);
                    }

                    doc.PropertyChanged += new PropertyChangedEventHandler(Document_PropertyChanged);
                }
            }

            // Runs only after every document is loaded, so each server subscribes once, with all
            // its groups and items in place.
            foreach (VXLServer server in servers.Values)
            {
                server.Subscribe(this, true);
            }
        }

        /// <summary>
        /// Follows the chain compiled group name, document, server by address, group by the
        /// document's compiled name. It then creates an item carrying the document's current
        /// Action. Any missing link logs a warning with the tag name and adds nothing. When
        /// bChanged is true, as in Reloading, the new item subscribes right away, because its
        /// server was subscribed earlier.
        /// </summary>
        private void AddTag(ITag otag, ICommURI commUri, bool bChanged = false)
        {
            string sGroupName;
            VXLEditor.VXLDocument doc = null;
            VXLServer server = null;
            VXLGroup group = null;
            VXLItem item = null;

            sGroupName = Paths.ReturnCompiledGroupName(commUri.Group, WatchedDirectory);

            if (documents.ContainsKey(sGroupName.ToUpper()))
            {
                doc = documents[sGroupName.ToUpper()];
            }

            if (doc != null)
            {
                servers.TryGetValue(doc.ServerFullAddress, out server);

                if (server == null)
                {
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.VXL, StringTable.VXLEngine_InvalidAddress + otag.Name.ValueString);

                    return;
                }

                group = server.GetGroup(Paths.ReturnCompiledGroupName(doc.FullName, WatchedDirectory));

                if (group != null)
                {
                    item = new VXLItem(otag, commUri.Item);
                    item.Action = doc.Action;

                    server.AddItemGroup(group, item);
                    if (bChanged)
                    {
                        item.Subscribe(this, group, true);
                    }
                }
                else
                {
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.VXL, StringTable.VXLEngine_InvalidAddress + otag.Name.ValueString);

                    return;
                }
            }
            else
            {
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.VXL, StringTable.VXLEngine_InvalidAddress + otag.Name.ValueString);

                return;
            }
        }

        /// <summary>
        /// Uses the same lookup chain as AddTag, logging a warning and stopping at the first
        /// missing document, server or group. The item is taken from the group, then removed from
        /// the server and unsubscribed.
        /// </summary>
        private void RemoveTag(ITag otag, ICommURI commUri)
        {
            string sGroupName;
            VXLEditor.VXLDocument doc = null;
            VXLServer server = null;
            VXLGroup group = null;
            VXLItem item = null;

            sGroupName = Paths.ReturnCompiledGroupName(commUri.Group, WatchedDirectory);

            if (documents.ContainsKey(sGroupName.ToUpper()))
            {
                doc = documents[sGroupName.ToUpper()];
            }

            if (doc != null)
            {
                servers.TryGetValue(doc.ServerFullAddress, out server);
            }
            else
            {
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.VXL, StringTable.VXLEngine_InvalidAddress + otag.Name.ValueString);

                return;
            }

            if (server != null)
            {
                group = server.GetGroup(Paths.ReturnCompiledGroupName(doc.FullName, WatchedDirectory));
            }
            else
            {
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.VXL, StringTable.VXLEngine_InvalidAddress + otag.Name.ValueString);

                return;
            }

            if (group != null)
            {
                item = group.getItem(commUri.Item);

                server.RemoveItemGroup(group, item);
                item.Subscribe(this, group, false);
            }
            else
            {
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.VXL, StringTable.VXLEngine_InvalidAddress + otag.Name.ValueString);
            }
        }
        #endregion Private methods

        #region Protected methods
        /// <summary>
        /// The collection-changed handler is registered before LoadDocuments, so tag changes that
        /// arrive during loading are queued for the next reload. A non-zero InitializeSuite result
        /// is only logged as a warning, and loading goes on.
        /// </summary>
        protected override void Starting()
        {
            int iRes;

            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.VXL, string.Format(StringTable.StartingEngine, "VXL"));

            TagManager.RegisterCollectionChanged(ListenerRule, new System.Collections.Specialized.NotifyCollectionChangedEventHandler(TagManager_CollectionChanged));
            m_pfLogCallback = new PhiTCPIPLogCallback(PhiLog);
            iRes = PhiTCPIPClientHandler.InitializeSuite(m_pfLogCallback);
            if (iRes != 0)
            {
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.VXL, string.Format(StringTable.VXLEngine_InitializeError, iRes));
            }

            LoadDocuments();

            base.Starting();

            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.VXL, string.Format(StringTable.StartedEngine, "VXL"));
        }

        /// <summary>
        /// Removals are applied before additions, so a tag in both queues ends up removed and then
        /// added back. Entries that are not ITag are skipped. Each queue is replaced with a new
        /// list, not cleared.
        /// </summary>
        protected override void Reloading()
        {
            ITag tag;
            int pos;
            ITag tagToAdd;
            int posToAdd;

            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.VXL, string.Format(StringTable.ReloadingEngine, "VXL"));
            if (this.removedTags.Count > 0)
            {
                for (pos = 0; pos < this.removedTags.Count; pos++)
                {
                    tag = this.removedTags[pos] as ITag;

                    if (tag != null)
                    {
                        RemoveTag(tag, tag.CommUri);
                    }
                }

                this.removedTags = new List<ITypeString>();
            }

            if (this.addedTags.Count > 0)
            {
                for (posToAdd = 0; posToAdd < this.addedTags.Count; posToAdd++)
                {
                    tagToAdd = this.addedTags[posToAdd] as ITag;

                    if (tagToAdd != null)
                    {
                        AddTag(tagToAdd, tagToAdd.CommUri, true);
                    }
                }

                this.addedTags = new List<ITypeString>();
            }

            base.Reloading();

            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.VXL, string.Format(StringTable.ReloadedEngine, "VXL"));
        }

        /// <summary>
        /// Reacts only to the "Action" property. It forwards the new value to the document's group
        /// when both the server and the group still exist. Items created afterwards in AddTag read
        /// doc.Action directly.
        /// </summary>
        private void Document_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            VXLEditor.VXLDocument doc;
            VXLServer server = null;
            VXLGroup group = null;

            doc = sender as VXLEditor.VXLDocument;

            if (doc != null)
            {
                if (e.PropertyName.Equals("Action"))
                {
                    if (servers.ContainsKey(doc.ServerFullAddress))
                    {
                        server = servers[doc.ServerFullAddress];

                        group = server.GetGroup(Paths.ReturnCompiledGroupName(doc.FullName, WatchedDirectory));

                        if (group != null)
                        {
                            group.DocActionChanged(doc.Action);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Servers are unsubscribed while the dictionary still holds them. Only then are both maps
        /// cleared and the client suite uninitialized.
        /// </summary>
        protected override void Stopping()
        {
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.VXL, string.Format(StringTable.StoppingEngine, "VXL"));

            foreach (VXLServer server in servers.Values)
            {
                server.Subscribe(this, false);
            }

            this.documents.Clear();
            servers.Clear();

            PhiTCPIPClientHandler.Uninitialize();

            base.Stopping();

            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.VXL, string.Format(StringTable.StoppedEngine, "VXL"));
        }
        #endregion Protected methods

        #region Public methods
        /// <summary>
        /// Calls Process once per document, on that document's server. A server shared by three
        /// documents is therefore processed three times per pass. Documents whose address has no
        /// server are skipped.
        /// </summary>
        public override void ProcessTasks()
        {
            base.ProcessTasks();

            foreach (VXLEditor.VXLDocument doc in this.documents.Values)
            {
                if (this.servers.ContainsKey(doc.ServerFullAddress))
                {
                    this.servers[doc.ServerFullAddress].Process(doc);
                }
            }
        }

        /// <summary>
        /// Only event id 0 is handled; other ids are ignored silently. Events that came from this
        /// engine are dropped. Otherwise Info must be an object array holding the group at index 0
        /// and the item at index 1. Anything else is logged as an invalid event.
        /// </summary>
        public override void OnEvent(IEvent ev)
        {
            switch (ev.Id)
            {
                case 0:
                    if (ev.From != null && ev.From.Engine == this)
                    {
                        return;
                    }

                    object[] parameters;
                    VXLItem item;
                    VXLGroup group;

                    parameters = ev.Info as object[];

                    if (parameters != null)
                    {
                        group = parameters[0] as VXLGroup;
                        item = parameters[1] as VXLItem;

                        if (group != null && item != null)
                        {
                            group.TagChanged(item);

                            return;
                        }
                    }
                    RuntimeLogger.LogInvalidEvent(MessageSeverity.Error, RuntimeSource.VXL, ev);

                    return;
                default:
                    return;
            }
        }
        #endregion Public methods

        /// <summary>
        /// Marks the tag list as changed for every action. Only Remove and Add queue tags; other
        /// actions, such as Replace or Reset, queue nothing. The first element of OldItems or
        /// NewItems is itself the list of tags, and each of its tags is appended.
        /// </summary>
        private void TagManager_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            int pos;
            ITypeString tag;

            _tagListChanged = true;

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                for (pos = 0; pos < ((IList<ITypeString>)e.OldItems[0]).Count; pos++)
                {
                    tag = ((IList<ITypeString>)e.OldItems[0])[pos];

                    removedTags.Add(tag);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Add)
            {
                for (pos = 0; pos < ((IList<ITypeString>)e.NewItems[0]).Count; pos++)
                {
                    tag = ((IList<ITypeString>)e.NewItems[0])[pos];

                    addedTags.Add(tag);
                }
            }
        }

        /// <summary>
        /// Passed to the client suite through m_pfLogCallback. Every suite message is logged at
        /// debug severity.
        /// </summary>
        public void PhiLog(string sLog)
        {
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.VXL, sLog);
        }
    }
}
