/*
 * Tracks the OPC UA client engine's tag set while it runs. Starting creates fresh collections,
 * subscribes OnTagListChanged to tag-list changes, and launches ShutdownEngine on a background
 * task. The handler sets _tagListChanged and queues added or removed tags. For an added tag whose
 * driver document is not yet known, it loads that document from the driver folder. All of this
 * runs under _writeTaskLockObj, so it is serialized with other code that takes the same lock.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Editors;
using Kernel;
using Kernel.Consts;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using OPCUAClientEditor;
using LibUA;

namespace OPCUAClientEngine
{
    public partial class OPCUAClientEngine : AbstractEngine
    {

        private IListenerRule listenerRule;
        /// <summary>
        /// Filled by OnTagListChanged and locked on itself while being filled.
        /// </summary>
        private List<ITag> removedTags;
        private List<ITag> addedTags;
        private Dictionary<string, OPCUAServer> servers;
        /// <summary>
        /// Keyed by the upper-cased compiled group name, so group names that differ only in case
        /// share one entry.
        /// </summary>
        private Dictionary<string, OPCUADocument> documents;
        private Dictionary<string, SVClientUaWrapper> _clientOPCUAs;
        private List<Thread> workerThreads;
        private List<ITag> collectedTags;
        private List<string> groupNames;

        private Dictionary<string, DriverStatus> driverStatuses;
        private Dictionary<ITag, ITagEvent> tagEvents;
        private CancellationTokenSource cancellationSource;
        private object _writeTaskLockObj = new object();
        private Dictionary<string, List<OPCUAItem>> itemsByDocument = new Dictionary<string, List<OPCUAItem>>();
        private Dictionary<string, Dictionary<int, List<OPCUAItem>>> nestedItems = new Dictionary<string, Dictionary<int, List<OPCUAItem>>>();

        internal static OPCUAClientEngine Instance;

        /// <summary>
        /// Creates only the seven collections that are still null and keeps any existing contents,
        /// unlike Starting, which replaces them.
        /// </summary>
        private void InitializeCollections()
        {
            if (removedTags == null) removedTags = new List<ITag>();
            if (addedTags == null) addedTags = new List<ITag>();
            if (servers == null) servers = new Dictionary<string, OPCUAServer>();
            if (documents == null) documents = new Dictionary<string, OPCUADocument>();
            if (_clientOPCUAs == null) _clientOPCUAs = new Dictionary<string, SVClientUaWrapper>();
            if (collectedTags == null) collectedTags = new List<ITag>();
            if (driverStatuses == null) driverStatuses = new Dictionary<string, DriverStatus>();
        }

        protected override void Starting()
        {
            RuntimeLogger.Log(MessageSeverity.INFO, RuntimeSource.KERNEL, string.Format(StringTable.StartingEngine, "OPC UA Client")); 

            // Replaced unconditionally, so tags or documents queued before a restart are
            // discarded.
            removedTags = new List<ITag>();
            addedTags = new List<ITag>();
            servers = new Dictionary<string, OPCUAServer>();
            documents = new Dictionary<string, OPCUADocument>();
            _clientOPCUAs = new Dictionary<string, SVClientUaWrapper>();
            collectedTags = new List<ITag>();
            driverStatuses = new Dictionary<string, DriverStatus>();

            // The collections are created before subscribing, so the handler never runs against
            // collections that are missing for this start.
            TagManager.RegisterCollectionChanged(ListenerRule, OnTagListChanged);

            cancellationSource = new CancellationTokenSource();
            // The token only stops the task if it is cancelled before the delegate starts; it does
            // not interrupt a ShutdownEngine that is already running.
            Task.Run(() => ShutdownEngine(), cancellationSource.Token);

            base.Starting();
        }


        private void OnTagListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The outer lock serializes whole notifications, while the inner locks guard each list
            // against readers that lock only that list.
            lock (_writeTaskLockObj)
            {
                _tagListChanged = true;

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    lock (removedTags)
                    {
                        // Each notification carries its batch as a single list in the first slot
                        // of OldItems; entries that are not ITag are skipped.
                        var oldItems = (IList<ITypeString>)e.OldItems[0];
                        for (var i = 0; i < oldItems.Count; i++)
                        {
                            var item = oldItems[i] as ITag;
                            if (item != null) removedTags.Add(item);
                        }
                    }
                } 
                else if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    lock (addedTags)
                    {
                        var newItems = (IList<ITypeString>)e.NewItems[0];
                        for (var i = 0; i < newItems.Count; i++)
                        {
                            var item = newItems[i] as ITag;

                            if (item == null)
                            {
                                continue;
                            }

                            // A document is loaded only when none matches the tag's CommUri; for
                            // example, group "Line1" looks for Line1 plus the editor extension
                            // under Paths.DriverPath.
                            if (documents != null && FindDocument(item.CommUri) == null)
                            {
                                var editor = new OPCUAEditor();
                                var path = Path.Combine(Paths.DriverPath, item.CommUri.Group + "." + editor.Extention);

                                if (File.Exists(path))
                                {
                                    var OPCUAdoc = editor.CreateDocument(path) as OPCUADocument;

                                    if (OPCUAdoc != null)
                                    {
                                        var opcuaUri = Paths.ReturnCompiledGroupName(OPCUAdoc.FullName, OPCUAdoc.Editor.DocDirectory);

                                        lock (documents)
                                        {
                                            // The key is checked under lock so that two tags from
                                            // the same group cannot add a duplicate key.
                                            if (!documents.ContainsKey(opcuaUri.ToUpper()))
                                            {
                                                documents.Add(opcuaUri.ToUpper(), OPCUAdoc);
                                            }
                                        }
                                    }
                                }
                            }

                            // The tag is queued even if its document file was missing or did not
                            // load as an OPCUADocument.
                            addedTags.Add(item);
                        }
                    }
                }
            }
        }
    }
}
