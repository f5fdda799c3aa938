/*
 * Runs OPC HDA client documents: it loads each document, shares one OpcHdaClient bridge per server
 * key ("server", or "server:remotePC" when a remote PC is set), gives each document a transaction
 * ID, and subscribes to each document's trigger tag. When a trigger fires, OnEvent gathers the
 * engine tags whose communication group matches the document and either reads history into them
 * through Read or writes their current values through WriteTag. A request's client handle packs
 * the transaction ID into the high 16 bits and the item index into the low 16 bits. Asynchronous
 * results come back through DataChangedHandler, which unpacks the handle, finds the tag in
 * m_clientHandles and hands the values to SetTagValues. SetTagValues fills scalar tags or vectors,
 * grows dynamic vectors and raises UpdateMTVDynamicEvent when one grew.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Threading;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Editors;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using OPCHDAClientEditor;
using OpcHdaBridge;
using OPCHDAClientEditor.OPCHDAKernel;

namespace OPCHDAClientEngine
{
    public class OPCHDAEngine : AbstractEngine
    {
        #region Members

        /// <summary>
        /// Keyed by document Path; holds the event object subscribed to that document's trigger, so
        /// the same object can be handed back when unsubscribing.
        /// </summary>
        private Dictionary<string, ITagEvent> m_triggers;
        /// <summary>
        /// Static, so handlers are shared by every engine instance; raised by OnUpdateMTVDynamic
        /// after SetTagValues has grown a dynamic vector.
        /// </summary>
        public static event UpdateMTVDynamicHandler UpdateMTVDynamicEvent;

        /// <summary>
        /// One client per server key, shared by every document that resolves to the same key; a
        /// client is created only for the first document with that key.
        /// </summary>
        private Dictionary<string, OpcHdaClient> m_bridges;
        /// <summary>
        /// Keyed by the compiled group name from Paths.ReturnCompiledGroupName; OnEvent, Read and
        /// WriteTag all look documents up by this name.
        /// </summary>
        private Dictionary<string, OPCHDADocument> m_documents;
        /// <summary>
        /// Same keys as m_documents; the value becomes the high 16 bits of every client handle, so
        /// it has to fit in 16 bits for DataChangedHandler to recover it.
        /// </summary>
        private Dictionary<string, int> m_transactionIDs;
        /// <summary>
        /// Pending reads: transaction ID to (item handle to tag); DataChangedHandler removes each
        /// entry as its result arrives and drops a transaction once it is empty.
        /// </summary>
        private Dictionary<int, Dictionary<int, ITypeString>> m_clientHandles;
        /// <summary>
        /// Pending writes, filled by OnEvent and emptied there again once every write of the
        /// transaction has been sent.
        /// </summary>
        private Dictionary<int, Dictionary<int, ITypeString>> m_serverHandles;

        /// <summary>
        /// Cleared at the start of every OnEvent and set by DataChangedHandler once m_clientHandles
        /// is empty; while set, Read and DataChangedHandler skip their work.
        /// </summary>
        private bool m_receivingCallback;
        private IListenerRule m_rule;

        #endregion

        /// <summary>
        /// Starts with empty maps; documents and bridges are only loaded when Starting calls
        /// ReloadDocuments.
        /// </summary>
        public OPCHDAEngine()
        {
            m_triggers = new Dictionary<string, ITagEvent>();
            m_bridges = new Dictionary<string, OpcHdaClient>();
            m_documents = new Dictionary<string, OPCHDAClientEditor.OPCHDADocument>();
            m_transactionIDs = new Dictionary<string, int>();
            m_clientHandles = new Dictionary<int, Dictionary<int, ITypeString>>();
            m_serverHandles = new Dictionary<int, Dictionary<int, ITypeString>>();

        }

        /// <summary>
        /// Replaces the document, bridge and transaction maps with new instances; trigger and
        /// handle maps are left as they are.
        /// </summary>
        private void cleanlists()
        {
            m_documents = new Dictionary<string, OPCHDADocument>();
            m_bridges = new Dictionary<string, OpcHdaClient>();
            m_transactionIDs = new Dictionary<string, int>();
        }

        /// <summary>
        /// Full load used at start. Documents get transaction IDs in load order: with documents A,
        /// B and C they get 0, 1 and 2. A server "Srv" with remote PC "PC1" gets the bridge key
        /// "Srv:PC1".
        /// </summary>
        private void ReloadDocuments()
        {
            cleanlists();

            lock (m_bridges) m_bridges.Clear();
            lock (m_documents) m_documents.Clear();
            m_transactionIDs.Clear();

            IList<IDocument> documents = new OPCHDAEditor().LoadAllDocuments();

            int transactionID = 0;
            // The foreach casts every loaded IDocument to OPCHDADocument, so any other document
            // type throws InvalidCastException here.
            foreach (OPCHDADocument doc in documents)
            {
                // The document is built and subscribed before it is registered in the maps below.
                doc.BuildDll(true);
                doc.Subscribe(this, true);

                string server = doc.contract.OPCHDASerialization.Server;

                //if remotePC is not null, add it to identify server.
                if (doc.contract.OPCHDASerialization.RemotePC.Length > 0) 
                    server = server + ":" + doc.contract.OPCHDASerialization.RemotePC;

                if (!m_bridges.ContainsKey(server))
                {
                    lock (m_bridges)
                    {
                        // The client is built from the document's own server and remote PC values,
                        // while the map key is built from the serialized properties above.
                        OpcHdaClient f = new OpcHdaClient(doc.GetServer(), doc.GetRemotePC());
                        m_bridges.Add(server, f);
                        // Hooks the new client to DataChangedHandler so asynchronous read results
                        // find their way back to this engine.
                        RegisterDataChangedHandler(f);
                    }
                }

                string tagname = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
                // Dictionary.Add throws ArgumentException if two documents resolve to the same
                // compiled group name.
                m_transactionIDs.Add(tagname, transactionID);
                lock (m_documents) m_documents.Add(tagname, doc);
                transactionID++;
            }
        }

        /// <summary>
        /// Looks up DataChangedHandler by name through reflection and passes the MethodInfo with
        /// this instance to the client. GetMethod(string) finds only public members and throws
        /// AmbiguousMatchException on overloads, so DataChangedHandler must stay public, keep its
        /// name and have no overloads. Read and WriteTag also call this for a client that reports
        /// it is not connected, and then check the connection again.
        /// </summary>
        private void RegisterDataChangedHandler(OpcHdaClient client)
        {
            if (client == null)
                return;

            System.Reflection.MethodInfo dataChangedHandler;
            dataChangedHandler = GetType().GetMethod("DataChangedHandler");

            client.SubscribeDataChanges(dataChangedHandler, this);

        }
        
        /// <summary>
        /// Relative directory handed to the base engine, which watches it for document changes.
        /// </summary>
        protected override string WatchedDirectory
        {
            get
            {
                return @"Driver\OPC HDA Client";
            }
        }

        /// <summary>
        /// Order matters: tag collection changes are registered first, documents are loaded next,
        /// and only then are triggers subscribed, because SubscribeTriggers walks m_documents.
        /// </summary>
        protected override void Starting() {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPCHDA, string.Format(StringTable.StartingEngine, "OPC HDA Client"));
            TagManager.RegisterCollectionChanged(ListenerRule, BridgesCollectionChanged);
            ReloadDocuments();
            SubscribeTriggers(true);
            base.Starting();
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPCHDA, 
                string.Format(StringTable.StartedEngine, "OPC HDA Client"));
        }

        /// <summary>
        /// Incremental reload under the documents lock: documents no longer configured are
        /// unsubscribed and removed, documents already known are kept as they are, new ones are
        /// built, subscribed and added, and all transaction IDs are then numbered again.
        /// </summary>
        protected override void Reloading()
        {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPCHDA, string.Format(StringTable.ReloadingEngine, EngineName));

            lock (m_documents)
            {
                IList<IDocument> documents = new OPCHDAEditor().LoadAllDocuments();
                List<string> tags = new List<string>();

                // Documents that are no longer configured
                foreach (OPCHDADocument doc in m_documents.Values)
                {
                    // A loaded document counts as still configured when a new document has the
                    // same FullName.
                    if (documents.FirstOrDefault(x => x.FullName == doc.FullName) != null)
                        continue;

                    // Removals are only collected here; the dictionary cannot change while it is
                    // being enumerated.
                    string tagname = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
                    doc.Subscribe(this, false);
                    tags.Add(tagname);
                }

                foreach (IDocument doc in documents)
                {
                    OPCHDADocument d = (OPCHDADocument)doc;
                    string tagname = Paths.ReturnCompiledGroupName(d.FullName, d.Editor.DocDirectory);

                    // Existing documents keep their document object and their bridge.
                    if (m_documents.ContainsKey(tagname))
                        continue;

                    d.BuildDll(true);
                    d.Subscribe(this, true);

                    string server = d.contract.OPCHDASerialization.Server;

                    //if remotePC is not null, add it to identify server.
                    if (d.contract.OPCHDASerialization.RemotePC.Length > 0)
                        server = server + ":" + d.contract.OPCHDASerialization.RemotePC;

                    if (!m_bridges.ContainsKey(server))
                    {
                        lock (m_bridges)
                        {
                            OpcHdaClient b = new OpcHdaClient(d.GetServer(), d.GetRemotePC());
                            m_bridges.Add(server, b);
                            RegisterDataChangedHandler(b);
                        }
                    }

                    // Placeholder ID; the loop below gives every document its final number.
                    m_transactionIDs.Add(tagname, 0);
                    m_documents.Add(tagname, d);
                }

                // Removal happens only after the foreach above, since changing a Dictionary during
                // enumeration throws InvalidOperationException.
                foreach (string tagname in tags)
                {
                    m_transactionIDs.Remove(tagname);
                    m_documents.Remove(tagname);
                }

                // Numbers documents 0, 1, 2… in key enumeration order; with keys A, C and D left
                // after B was removed they become 0, 1 and 2. Writing a value through the indexer
                // leaves the key order unchanged, so ElementAt stays consistent inside the loop.
                int transactionID = 0;
                for (int i = 0; i < m_transactionIDs.Keys.Count; i++)
                {
                    string key = m_transactionIDs.Keys.ElementAt(i);
                    m_transactionIDs[key] = transactionID;
                    transactionID++;
                }
            }

            base.Reloading();
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPCHDA, string.Format(StringTable.ReloadedEngine, EngineName));
        }

        /// <summary>
        /// Teardown: bridges are disconnected and released first, then triggers are unsubscribed
        /// and documents closed under the documents lock.
        /// </summary>
        protected override void Stopping()
        {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPCHDA, string.Format(StringTable.StoppingEngine, EngineName));

            // Undoes the registration made in Starting, using the same rule and handler.
            TagManager.UnregisterCollectionChanged(ListenerRule, BridgesCollectionChanged);

            lock (m_bridges)
            {
                foreach (var item in m_bridges.Values)
                {
                    item.DisconnectClient();
                    item.ReleaseResources();
                }
                m_bridges.Clear();
            }
            // The map is left null here; ReloadDocuments makes a new one on the next start through
            // cleanlists.
            m_bridges = null;

            lock (m_documents)
            {
                // Triggers are unsubscribed while the documents are still open, since
                // SubscribeTrigger reads each document's properties.
                SubscribeTriggers(false);
                foreach (var doc in m_documents.Values)
                {
                    doc.Subscribe(this, false);
                    doc.ClearExpression();
                    doc.Close();
                }

                m_documents.Clear();
            }

            base.Stopping();
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPCHDA, string.Format(StringTable.StoppedEngine, EngineName));
        }


        public override void ProcessTasks()
        {
            base.ProcessTasks();
        }


        /// <summary>
        /// Handles two events. TriggerChanged comes from the events built in SubscribeTrigger,
        /// whose Info is {engine, document}; it numbers the matching tags and sends reads or
        /// writes. ItemAddedRemoved carries a document in Info and only calls EnableChanged on it.
        /// </summary>
        public override void OnEvent(IEvent ev)
        {
            // Lets Read issue requests again for this trigger, even after an earlier batch of
            // callbacks has finished.
            m_receivingCallback = false;

            EngineEventTypes eventType = (EngineEventTypes)ev.Id;
            if (eventType == EngineEventTypes.TriggerChanged)
            {
                object[] args = ev.Info as object[];
                OPCHDAEngine engine = args[0] as OPCHDAEngine;
                OPCHDAClientEditor.OPCHDADocument doc = args[1] as OPCHDAClientEditor.OPCHDADocument;

                // A document whose Expression is false ignores its trigger.
                if (!doc.Expression)
                    return;

                OPCHDAProperties properties = doc.contract.OPCHDASerialization;
                // The exact text "Read" selects reading; any other Action value takes the write
                // path.
                bool isRead = properties.Action == "Read";

                // Only events created by this engine instance are handled.
                if (engine == null || engine != this)
                    return;

                // Changes raised by this engine itself are ignored.
                if (ev.From != null && ev.From.Engine == this)
                    return;

                // Case-insensitive match of the configured trigger name against the changed tag's
                // atomic name.
                if (properties.Trigger.ToUpper() != ((ev as ITagEvent).Tag as ITag).AtomicName.ToUpper())
                    return;

                IList<ITypeString> tags = TagManager.RetrieveEngineTags(ListenerRule);
                string docName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
                int transactionID = m_transactionIDs[docName];
                // Counts only the tags that match, so a transaction's handles run 0..n-1 in the
                // order of RetrieveEngineTags. For transaction 2 and handle 3 the client handle
                // becomes (2 << 16) + 3 = 131075.
                int handle = 0;

                if (tags != null)
                {
                    for (int i = 0; i < tags.Count; i++)
                    {
                        ITypeString item = tags[i];

                        if (item is ITag)
                        {
                            ITag tag = item as ITag;
                            // A tag matches when element 9 of its '-'-separated Comm string equals
                            // either its AtomicName or the part of its name after the last '/';
                            // for "Area/Pump1" that part is "Pump1".
                            string tagItem = StringLine.GetElement(tag.Comm.ValueString, 9, '-');
                            string atomicName = tag.Name.ValueString.Remove(0, tag.Name.ValueString.LastIndexOf('/') + 1);
                            string group = tag.CommUri.Group;
                            // Reduces the group to its last path segment, so "Folder\Doc1" gives
                            // "Doc1". The check looks for a backslash or a double slash, so a
                            // group with a single '/' is compared whole.
                            if (group.Contains("\\") || group.Contains("//"))
                            {
                                string[] parts = group.Split(new char[] { '\\', '/' });
                                group = parts[parts.Length - 1];
                            }

                            if (tag.CommUri.Server != ServerType.OpcHDA.ToString())
                                continue;
                            if (group != doc.FullNameDocument)
                                continue;
                            if (!tagItem.Equals(tag.AtomicName, StringComparison.CurrentCultureIgnoreCase) &&
                                !tagItem.Equals(atomicName, StringComparison.CurrentCultureIgnoreCase))
                                continue;
                        }
                        else if (item is DynamicVector)
                        {
                            DynamicVector vector = item as DynamicVector;
                            // Dynamic vectors match on server type and group only; no item-name
                            // check is made for them.
                            string group = vector.CommUri.Group;
                            if (group.Contains("\\") || group.Contains("//"))
                            {
                                string[] parts = group.Split(new char[] { '\\', '/' });
                                group = parts[parts.Length - 1];
                            }

                            if (vector.CommUri.Server != ServerType.OpcHDA.ToString())
                                continue;
                            if (group != doc.FullNameDocument)
                                continue;
                        }
                        else
                            continue;

                        // Reads fill m_clientHandles and writes fill m_serverHandles, both keyed
                        // by the document's transaction ID.
                        Dictionary<int, Dictionary<int, ITypeString>> handles = isRead ? m_clientHandles : m_serverHandles;
                        if (!handles.ContainsKey(transactionID))
                            handles.Add(transactionID, new Dictionary<int, ITypeString>());
                        // The indexer replaces an entry already stored under the same handle
                        // instead of throwing.
                        handles[transactionID][handle] = item;
                        handle++;
                    }
                }

                if (isRead)
                {
                    // Issues a read for every entry held for this transaction, including entries
                    // left from earlier triggers whose results have not arrived.
                    foreach (KeyValuePair<int, ITypeString> pair in m_clientHandles[transactionID])
                        Read(docName, pair.Key, pair.Value);
                }
                else
                {
                    Dictionary<int, ITypeString> writes = m_serverHandles[transactionID];
                    // Each write is taken, sent and removed in turn, and the transaction entry is
                    // then dropped, so write requests never build up between triggers.
                    while (writes.Count > 0)
                    {
                        KeyValuePair<int, ITypeString> first = writes.ElementAt(0);
                        WriteTag(docName, first.Key, first.Value);
                        writes.Remove(first.Key);
                    }
                    m_serverHandles.Remove(transactionID);
                }
                return;
            }
            else if (eventType == EngineEventTypes.ItemAddedRemoved)
            {
                // Anything that is not a document here is logged as an invalid event.
                OPCHDAClientEditor.OPCHDADocument doc = ev.Info as OPCHDAClientEditor.OPCHDADocument;
                if (doc != null)
                {
                    doc.EnableChanged();
                    return;
                }
                RuntimeLogger.LogInvalidEvent(MessageSeverity.Warning, RuntimeSource.OPCHDA, ev);
            }
        }

        /// <summary>
        /// Subscribes or unsubscribes the trigger tag of a document
        /// </summary>
        private void SubscribeTrigger(OPCHDADocument doc, bool subscribe)
        {
            // Recreated when null, so this can run before the constructor's map is available or
            // after it was cleared.
            if (m_triggers == null)
                m_triggers = new Dictionary<string, ITagEvent>();

            OPCHDAProperties properties = doc.contract.OPCHDASerialization;
            string triggerName = properties.Trigger;
            // A leading '@' is stripped and added back for the enumerator, so triggers work with
            // or without it; GetTag below still receives the trigger name exactly as configured.
            if (triggerName.StartsWith("@"))
                triggerName = triggerName.Substring(1);

            GeneralTagEnumerator e = new GeneralTagEnumerator(string.Concat("@", triggerName), null);
            if (e.MoveNext())
            {
                TagManager mymgr = TagManager.GetManagerFromTagName(e.Current.MainTag);
                // With no tag manager for the trigger, nothing is subscribed or unsubscribed.
                if (mymgr == null)
                {
                    e.Dispose();
                    return;
                }

                ITag trigger = mymgr.GetTag(properties.Trigger, false);
                if (subscribe)
                {
                    // The event's Info of {this, doc} is what OnEvent reads back to find the
                    // engine and the document.
                    ITagEvent ev = CreateEvent(default(EngEventType), TagEventType.Asynchronous) as ITagEvent;
                    ev.Id = (int)EngineEventTypes.TriggerChanged;
                    ev.Tag = trigger;
                    ev.Info = new object[] { this, doc };

                    // One event per document Path; subscribing again replaces the stored event
                    // object.
                    if (!m_triggers.ContainsKey(doc.Path))
                        m_triggers.Add(doc.Path, null);
                    m_triggers[doc.Path] = ev;

                    trigger.Value.Subscribe(m_triggers[doc.Path], subscribe, false);
                }
                else
                {
                    // Unsubscribing passes the stored event, or null when this document has none.
                    ITagEvent ev = null;
                    if (m_triggers.ContainsKey(doc.Path))
                    {
                        ev = m_triggers[doc.Path];
                        m_triggers.Remove(doc.Path);
                    }
                    trigger.Value.Subscribe(ev, subscribe, false);
                }
            }
            e.Dispose();
        }

        /// <summary>
        /// Walks m_documents, so it must run after the documents are loaded and before they are
        /// cleared.
        /// </summary>
        private void SubscribeTriggers(bool subscribe)
        {
            foreach (OPCHDADocument doc in m_documents.Values)
                SubscribeTrigger(doc, subscribe);
        }

        /// <summary>
        /// Function that read tag values and settype to the tag itself
        /// </summary>
        /// <param name="docName">Name of the document that holds the tag</param>
        /// <param name="itemIndex">Index of the item inside the document</param>
        /// <param name="_tag">vector of the tag that get the value</param>
        private void Read(string docName, int itemIndex, ITypeString _tag)
        {
            // Set by DataChangedHandler once every pending read has been answered; OnEvent clears
            // it again.
            if (m_receivingCallback)
                return;

            if (!(_tag is ITag) && !(_tag is DynamicVector))
                return;

            OPCHDADocument doc = m_documents[docName];

            // The tag's or vector's communication string is parsed into an HdaURI that carries the
            // target tag, the item, time modes, type and value count.
            string comm = (_tag is ITag) ? ((ITag)_tag).Comm.ValueString : ((DynamicVector)_tag).Comm;
            IHdaURI hdaURI = new HdaURI(comm);

            var hda = hdaURI.InitialTag;
            int index = -1;
            // A trailing index, with the last '[' after the last '.', is taken off the target
            // name. For "Vec[3]" the split gives "Vec", "3" and "", so the element at Length - 2
            // is "3": index becomes 3 and hda becomes "Vec". Text that does not parse makes
            // TryParse set index to 0.
            if (hda.Contains("[") && hda.LastIndexOf('[') > hda.LastIndexOf('.'))
            {
                var indexd = hda.Split(new char[] { '[', ']' });
                int position = indexd.Length - 2;
                if (position >= 0)
                    int.TryParse(indexd[position], out index);
                hda = hda.Remove(hda.LastIndexOf('['));
            }

            // The first '-'-separated element of ItemHda is the item name sent to the server.
            var tagItem = StringLine.GetElement(hdaURI.ItemHda, 0, '-');
            string prefix = '@'.ToString();

            #region Switch (Time Modes for DA HDA)

            // Start time by IndexStartDate: 1 reads a DateTime from the named tag and keeps the
            // current time if that tag cannot be found; 2 stores the current time into the URI;
            // any other value uses the URI's configured StartTime.
            DateTime startTime = DateTime.Now;
            if (hdaURI.IndexStartDate == 1)
            {
                string startTagName = hdaURI.StartDateTagName;
                if (startTagName.StartsWith(prefix))
                    startTagName = startTagName.Substring(1);

                GeneralTagEnumerator e = new GeneralTagEnumerator(string.Concat("@", startTagName), null);
                if (e.MoveNext())
                {
                    TagManager mymgr = TagManager.GetManagerFromTagName(e.Current.MainTag);
                    if (mymgr != null)
                        startTime = mymgr.GetTag(startTagName, false).Value.ValueDateTime;
                }
                e.Dispose();
            }
            else
            {
                if (hdaURI.IndexStartDate == 2)
                    hdaURI.StartTime = DateTime.Now;
                startTime = hdaURI.StartTime;
            }

            // The end time uses the same modes as the start time. In the non-tag modes an EndTime
            // earlier than the URI's StartTime is replaced by the current time.
            DateTime endTime = DateTime.Now;
            if (hdaURI.IndexEndDate == 1)
            {
                string endTagName = hdaURI.EndDateTagName;
                if (endTagName.StartsWith(prefix))
                    endTagName = endTagName.Substring(1);

                GeneralTagEnumerator e = new GeneralTagEnumerator(string.Concat("@", endTagName), null);
                if (e.MoveNext())
                {
                    TagManager mymgr = TagManager.GetManagerFromTagName(e.Current.MainTag);
                    if (mymgr != null)
                        endTime = mymgr.GetTag(endTagName, false).Value.ValueDateTime;
                }
                e.Dispose();
            }
            else
            {
                if (hdaURI.IndexEndDate == 2)
                    hdaURI.EndTime = DateTime.Now;
                if (hdaURI.EndTime < hdaURI.StartTime)
                    hdaURI.EndTime = DateTime.Now;
                endTime = hdaURI.EndTime;
            }

            // For non-Raw reads the range is put in order so the start comes first; Raw reads keep
            // the order they were given.
            if (startTime > endTime && hdaURI.ItemType != "Raw")
            {
                DateTime c = endTime;
                endTime = startTime;
                startTime = c;
            }

            #endregion

            var dType = hdaURI.ItemType;
            int numVal = 0;
            TimeSpan timeForValues = default(TimeSpan);
            // Raw reads ask for NumberOfValues samples. Processed reads split the range into
            // NumberOfValues intervals: one hour with 60 values gives 60 s. Convert.ToInt32 rounds
            // to even, so 1.5 s becomes 2 s. A NumberOfValues of 0 throws DivideByZeroException
            // here, outside the try below.
            if (dType == "Raw")
            {
                // numVal stays 0 for processed reads, so the synchronous path below never grows a
                // dynamic vector for them.
                numVal = Convert.ToInt32(hdaURI.NumberOfValues);
            }
            else
            {
                TimeSpan span = endTime - startTime;
                TimeSpan interval = TimeSpan.FromTicks(span.Ticks / hdaURI.NumberOfValues);
                double seconds = interval.TotalSeconds;
                timeForValues = new TimeSpan(0, 0, 0, Convert.ToInt32(seconds));
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.OPCHDA, string.Format(StringTable.HDA_ResampleMessage, seconds.ToString()));
            }

            bool bounds = hdaURI.Bounds;
            // Case-insensitive comparison with the name of eSync.Synchronous.
            bool synchronous = hdaURI.Sync.ToUpper() == eSync.Synchronous.ToString().ToUpper();
            string[] items = new string[1] { tagItem };
            // Same handle packing as in OnEvent, so an asynchronous result can be traced back to
            // this document and item.
            int[] clientHandles = new int[] { (m_transactionIDs[docName] << 16) + itemIndex };
            int[] serverHandles = null;
            int[] errors = null;

            #region Switch (Get Values for Tag using DA HDA)

            try
            {
                string server = doc.contract.OPCHDASerialization.Server;

                //if remotePC is not null, add it to identify server.
                if (doc.contract.OPCHDASerialization.RemotePC.Length > 0)
                    server = server + ":" + doc.contract.OPCHDASerialization.RemotePC;

                // The bridge key is rebuilt as in ReloadDocuments; with no bridge under that key
                // the read is dropped silently.
                if (!m_bridges.ContainsKey(server))
                    return;

                OpcHdaClient bridge = m_bridges[server];
                // A client that reports no connection is registered again and then checked once
                // more.
                bool connected = bridge.IsClientConnected();
                if (!connected)
                {
                    RegisterDataChangedHandler(bridge);
                    connected = bridge.IsClientConnected();
                }

                int sErr = 0;
                if (connected)
                {
                    // Server handles are looked up only when connected; a non-zero result is
                    // logged and ends the read.
                    sErr = bridge.LookupItemHandles(items, clientHandles, out serverHandles, out errors);
                    if (sErr != 0)
                    {
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCHDA, StringTable.OPCHDAEngine_GetItemHandles_Error + sErr.ToString());
                        return;
                    }
                }

                object[] values = null;
                // Synchronous or disconnected reads fill the tags at once. Disconnected, values
                // stays null and resample is false, so SetTagValues marks the tags NotConnected.
                if (!connected || synchronous)
                {
                    if (connected)
                    {
                        if (dType == "Raw")
                            sErr = bridge.ReadRawValues(startTime, endTime, numVal, bounds, serverHandles, out values, out errors);
                        else
                            sErr = bridge.ReadProcessedValues(startTime, endTime, timeForValues, serverHandles,
                                new int[] { bridge.GetAggregateIndex(dType) }, out values, out errors);

                        // Errors are logged, but whatever values were returned are still passed
                        // on.
                        if (sErr != 0)
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCHDA, StringTable.OPCHDAEngine_Read_Error + sErr.ToString());
                        else if (errors != null && errors.Length != 0 && errors[0] != 0)
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCHDA, StringTable.OPCHDAEngine_Read_Error + sErr.ToString());
                    }

                    SetTagValues(hda, connected, values, dType, numVal, index);
                }
                else
                {
                    int cancelID;
                    // Asynchronous reads are tagged with the packed client handle, and their
                    // results arrive later through DataChangedHandler.
                    if (dType == "Raw")
                        sErr = bridge.ReadRawValuesByHandle(clientHandles[0], startTime, endTime, numVal, bounds, serverHandles, out cancelID, out errors);
                    else
                        sErr = bridge.ReadProcessedValuesByHandle(clientHandles[0], startTime, endTime, timeForValues, serverHandles,
                            new int[] { bridge.GetAggregateIndex(dType) }, out cancelID, out errors);

                    if (sErr != 0)
                    {
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCHDA, StringTable.OPCHDAEngine_Read_Error + sErr.ToString());
                        return;
                    }

                    if (errors != null && errors.Length != 0 && errors[0] != 0)
                    {
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCHDA, StringTable.OPCHDAEngine_Read_Error + sErr.ToString());
                        // On an item error the callback is run directly with no values, so the
                        // pending entry is removed and the tags are marked Bad.
                        DataChangedHandler(clientHandles[0], null);
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged as a warning and the pending handle entry stays in place.
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.OPCHDA, StringTable.OpcHDA_Error_Read + e.Message);
            }
            #endregion
        }

        /// <summary>
        /// Callback for asynchronous reads, found through reflection in RegisterDataChangedHandler.
        /// The handle is unpacked: 131075 gives document 2 and handle 3. An unknown transaction or
        /// handle makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public void DataChangedHandler(int transactionID, object[] hdaValues)
        {
            if (!m_receivingCallback)
            {
                int documentID = transactionID >> 16;
                int valueHandle = transactionID & 0xffff;
                int idx = -1;

                Dictionary<int, ITypeString> tagList = m_clientHandles[documentID];
                ITypeString tag = tagList[valueHandle];
                // The entry is consumed; when a transaction's last entry is gone the whole
                // transaction is dropped.
                tagList.Remove(valueHandle);
                if (tagList.Count == 0)
                    m_clientHandles.Remove(documentID);

                if (tag is ITag || tag is DynamicVector)
                {
                    string hda;
                    if (tag is ITag)
                    {
                        hda = ((ITag)tag).Comm.ValueString;
                    }
                    else
                    {
                        hda = ((DynamicVector)tag).Comm;
                    }
                    // The target name and index are parsed the same way as in Read. The value
                    // count comes from the URI for every read type, so here a dynamic vector can
                    // grow for processed reads as well.
                    HdaURI hdaURIaux = new HdaURI(hda);
                    hda = hdaURIaux.InitialTag;
                    string dType = hdaURIaux.ItemType;
                    int nValues = hdaURIaux.NumberOfValues;

                    // the element before last is used as a dynamic index
                    if (hda.Contains("[") && hda.LastIndexOf('[') > hda.LastIndexOf('.'))
                    {
                        string[] Initiallhda = hda.Split(new char[] { '[', ']' });
                        int position = Initiallhda.Length - 2;
                        if (position >= 0)
                            int.TryParse(Initiallhda[position], out idx);
                        hda = hda.Remove(hda.LastIndexOf('['));
                    }

                    // resample is true here, so missing values mark tags Bad instead of
                    // NotConnected.
                    SetTagValues(hda, true, hdaValues, dType, nValues, idx);
                }
            }

            // Once no reads are pending, the flag is set and further reads and callbacks are
            // skipped until the next OnEvent.
            if (m_clientHandles.Count == 0)
                m_receivingCallback = true;
        }

        /// <summary>
        /// Funtion that Sets the value readed from DCOM to the tag
        /// </summary>
        /// <param name="hda">Hda to forward</param>
        /// <param name="resample">True if do interpolation</param>
        /// <param name="values">Values obtained from the server</param>
        /// <param name="dType">Type of the read (RAW or default)</param>
        /// <param name="nValues">Number of the values to read</param>
        /// <param name="index">First vector index to fill</param>
        private void SetTagValues(string hda, bool resample, object[] values, string dType, int nValues, int index)
        {
            // The '@' is stripped only to find the tag manager; the tag itself is looked up by the
            // full name as passed in.
            var name = hda;
            if (name.StartsWith('@'))
                name = name.Substring(1);

            GeneralTagEnumerator e = new GeneralTagEnumerator(string.Concat("@", name), null);
            TagManager mymgr = null;
            if (e.MoveNext())
                mymgr = TagManager.GetManagerFromTagName(e.Current.MainTag);
            if (mymgr == null)
            {
                e.Dispose();
                return;
            }

            object r = mymgr.GetTagByFullName(hda);

            ITag tag = r as ITag;
            if (tag != null)
            {
                // A scalar tag takes the first value; without one it becomes Bad if connected, or
                // NotConnected otherwise.
                if (SetTagValue(tag, values, 0))
                    return;

                if (resample)
                {
                    tag.Quality.Value = (int)EnumQuality.Bad;
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.OPCHDA, StringTable.OPCHDAEngine_ReadValueNull);
                }
                else
                {
                    tag.Quality.Value = (int)EnumQuality.NotConnected;
                }
                return;
            }

            if (!(r is AbstractVector))
                return;

            AbstractVector vector = r as AbstractVector;
            bool resized = false;
            DynamicVector aux = vector as DynamicVector;
            if (aux != null)
            {
                bool bMutex;
                // A named Mutex keyed by the vector's AtomicName guards resizing; if the mutex
                // already existed this thread does not own it and waits for it first. The vector
                // is then grown to nValues elements: Size1 3 with nValues 5 means two Add calls.
                aux.mutex = new Mutex(true, vector.AtomicName, out bMutex);
                if (!bMutex)
                    aux.mutex.WaitOne();

                int size = ((Vector1Dim)aux).Size1.ValueInt;
                while (size < nValues)
                {
                    resized = true;
                    aux.Add(false, true);
                    size++;
                }
                aux.mutex.ReleaseMutex();
            }

            // Filling starts at index, or at 0 when index is not positive; SetIndex(start - 1)
            // makes the first MoveNext land on start. With index 2, elements 2, 3, 4… get values
            // 0, 1, 2…, and elements past the last value get Bad or NotConnected.
            int start = index > 0 ? index : 0;
            vector.SetIndex(start - 1);
            int counter = start;
            while (vector.MoveNext())
            {
                ITag item = vector.Current as ITag;
                if (item != null)
                {
                    if (!SetTagValue(item, values, counter - start))
                    {
                        if (resample)
                        {
                            item.Quality.Value = (int)EnumQuality.Bad;
                            RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.OPCHDA, StringTable.OPCHDAEngine_ReadValueNull);
                        }
                        else
                        {
                            item.Quality.Value = (int)EnumQuality.NotConnected;
                        }
                    }
                }
                counter++;
            }

            // Listeners are told only when a dynamic vector actually grew.
            if (vector is DynamicVector && resized)
                OnUpdateMTVDynamic(hda);
        }

        /// <summary>
        /// Expects results[0] to be an object[] whose [0] is an object[] of values, and takes the
        /// value at index. Returns false when any level is missing or empty, the index is out of
        /// range or the value is null, and leaves the tag unchanged then.
        /// </summary>
        private bool SetTagValue(ITag tag, object[] results, int index)
        {
            object[] _tmparray, _tmpvaluearray;
            if ((results != null) && (results.Length != 0))
            {
                _tmparray = results[0] as object[];
                if ((_tmparray != null) && (_tmparray.Length != 0))
                {
                    _tmpvaluearray = _tmparray[0] as object[];
                    if ((_tmpvaluearray != null) && (_tmpvaluearray.Length > index) && (_tmpvaluearray[index] != null))
                    {
                        tag.Value.ValueComm = _tmpvaluearray[index];
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the current value of a tag into the historical server
        /// </summary>
        private void WriteTag(string docName, int itemIndex, ITypeString _tag)
        {
            // Sends the current value, timestamp and quality of one tag to the history server as a
            // single sample.
            if (!(_tag is ITag) && !(_tag is DynamicVector))
                return;

            OPCHDADocument doc = m_documents[docName];

            string comm = (_tag is ITag) ? ((ITag)_tag).Comm.ValueString : ((DynamicVector)_tag).Comm;
            HdaURI hdaURI = new HdaURI(comm);
            // InitialTag is used as it stands, without the trailing index handling done in Read.
            string hda = hdaURI.InitialTag;
            string tagItem = StringLine.GetElement(hdaURI.ItemHda, 0, '-');
            // Case-insensitive comparison with "SYNCHRONOUS" as a literal string.
            bool synchronous = hdaURI.Sync.ToUpper() == "SYNCHRONOUS";

            string[] items = new string[1] { tagItem };
            int[] clientHandles = new int[] { (m_transactionIDs[docName] << 16) + itemIndex };
            int[] serverHandles = null;
            int[] errors = null;

            string name = hda;
            if (name.StartsWith("@"))
                name = name.Substring(1);

            GeneralTagEnumerator e = new GeneralTagEnumerator(string.Concat("@", name), null);
            if (!e.MoveNext())
            {
                e.Dispose();
                return;
            }

            TagManager mymgr = TagManager.GetManagerFromTagName(e.Current.MainTag);
            if (mymgr == null)
                return;

            ITag source = mymgr.GetTag(hda, false);
            if (source == null)
                return;

            // One sample per write: the source tag's timestamp, value and quality at this moment.
            DateTime[] timestamps = new DateTime[] { source.Timestamp.ValueDateTime };
            object[] values = new object[] { source.Value.Value };
            int[] qualities = new int[] { source.Quality.ValueInt };

            try
            {
                string server = doc.contract.OPCHDASerialization.Server;

                // if remotePC is not empty add it to identify server
                if (doc.contract.OPCHDASerialization.RemotePC.Length > 0)
                    server = server + ":" + doc.contract.OPCHDASerialization.RemotePC;

                if (!m_bridges.ContainsKey(server))
                    return;

                OpcHdaClient bridge = m_bridges[server];
                bool connected = bridge.IsClientConnected();
                if (!connected)
                {
                    RegisterDataChangedHandler(bridge);
                    connected = bridge.IsClientConnected();
                }

                int srvErr = 0;
                if (connected)
                    srvErr = bridge.LookupItemHandles(items, clientHandles, out serverHandles, out errors);

                // A missing connection or a failed handle lookup is logged and the client is
                // disconnected before returning.
                if (!connected || srvErr != 0)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCHDA, StringTable.OPCHDAEngine_GetItemHandles_Error + srvErr.ToString());
                    bridge.DisconnectClient();
                    return;
                }

                // The synchronous insert reports only the overall result; the asynchronous one
                // also checks the first item error, using the packed client handle.
                if (synchronous)
                {
                    srvErr = bridge.InsertReplaceValues(serverHandles, timestamps, values, qualities, out errors);
                    if (srvErr != 0)
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCHDA, StringTable.OPCHDAEngine_Read_Error + srvErr.ToString());
                }
                else
                {
                    int cancelID;
                    srvErr = bridge.InsertReplaceValuesWithStatus(clientHandles[0], serverHandles, timestamps, values, qualities, out cancelID, out errors);
                    if (srvErr != 0)
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCHDA, StringTable.OPCHDAEngine_Read_Error + srvErr.ToString());
                    else if (errors != null && errors.Length != 0 && errors[0] != 0)
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCHDA, StringTable.OPCHDAEngine_Read_Error + errors[0].ToString());
                }
            }
            catch (Exception)
            {
                // Insert failures are logged as a warning and are not rethrown.
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.OPCHDA, StringTable.OpcHDA_Error_InsertReplace);
            }
        }

        #region Changed events

        /// <summary>
        /// Only raises the base engine's flag; since EnableReloadOnTagChange is false, a tag change
        /// does not reload the documents directly.
        /// </summary>
        private void BridgesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _tagListChanged = true;
        }

        #endregion

        #region IEngine

        public override string EngineName
        {
            get { return "OPC HDA Client"; }
        }

        /// <summary>
        /// True so the base engine passes tag manager changes on to this engine.
        /// </summary>
        public override bool ListensTagManagerChanges
        {
            get { return true; }
        }

        /// <summary>
        /// Removes any handler with the same method first, so the same method is never registered
        /// twice.
        /// </summary>
        public static void RegisterOnUpdateMTVDynamic(UpdateMTVDynamicHandler handler) {
            if (UpdateMTVDynamicEvent != null)
                UnregisterOnUpdateMTVDynamic(handler);
            UpdateMTVDynamicEvent += handler;
        }
        /// <summary>
        /// Removes every delegate whose Method equals the handler's, whatever its target instance;
        /// handlers on different objects that share a method are all removed.
        /// </summary>
        public static void UnregisterOnUpdateMTVDynamic(UpdateMTVDynamicHandler handler)
        {
            if (UpdateMTVDynamicEvent == null)
                return;

            Delegate[] handlers = UpdateMTVDynamicEvent.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                if (handlers[i].Method == handler.Method)
                    UpdateMTVDynamicEvent -= (UpdateMTVDynamicHandler)handlers[i];
            }
        }
        public void OnUpdateMTVDynamic(string tagName) {
            // The event is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate.
            UpdateMTVDynamicHandler current = UpdateMTVDynamicEvent;
            if (current != null) { 
                current ( tagName );
            }                
        }
        /// <summary>
        /// False, so tag changes only set the flag in BridgesCollectionChanged and do not trigger a
        /// reload.
        /// </summary>
        protected override bool EnableReloadOnTagChange
        {
            get
            {
                return false;
            }
        }

        public override IListenerRule ListenerRule
        {
            get
            {
                // Created once and reused, so registering and unregistering collection changes and
                // RetrieveEngineTags all see the same rule instance.
                if (m_rule == null)
                {
                    m_rule = new CommListenerRule(EngineName, ServerType.OpcHDA.ToString());
                }
                return m_rule;
            }
        }

        #endregion
    }
}
