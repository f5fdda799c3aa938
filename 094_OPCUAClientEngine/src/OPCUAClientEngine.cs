/*
 * Tracks which tags join or leave the OPC UA client engine's tag set and loads the driver
 * documents those tags refer to. Starting recreates the per-run collections, subscribes
 * OnTagCollectionChanged to tag-collection changes for the engine's listener rule, and launches
 * OnShutdown as a background task linked to a cancellation source. Each change notification sets
 * the shared _tagListChanged flag and queues tags in removedTags or addedTags. Before an added tag
 * is queued, its group's document is read from the driver folder when FindDocument returns null
 * for the tag's address.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using LibUA;
using ConfigSuite.Internationalization;
using OPCUAClientEditor;
using Kernel.Tag;
using Editors;
using System.Collections.Specialized;
using System.Threading;
using System.IO;

namespace OPCUAClientEngine
{
    /// <summary>
    /// Clase que implementa el comportamiento del driver
    /// </summary>
    public partial class OPCUAClientEngine:AbstractEngine
    {
        private IListenerRule listenerRule;

        private List<ITag> removedTags;

        private List<ITag> addedTags;

        private Dictionary<string, OPCUAServer> servers;

        /// <summary>
        /// Keyed by the upper-cased compiled group name, as filled in OnTagCollectionChanged.
        /// </summary>
        private Dictionary<string, OPCUADocument> documents;

        private Dictionary<string, SVClientUaWrapper> clientWrappers;

        private List<Thread> threads;

        private List<ITag> EngineTags;

        private List<string> pendingKeys;

        private Dictionary<string, DriverStatus> driverStatuses;

        private Dictionary<ITag, ITagEvent> tagEvents;

        private CancellationTokenSource cancellationSource;

        /// <summary>
        /// Locked for the whole of each change notification, so batches are handled one at a time.
        /// </summary>
        private object syncRoot;

        private Dictionary<string, List<OPCUAItem>> itemsByDocument;

        private Dictionary<string, Dictionary<int, List<OPCUAItem>>> ItemsByNodeAndId;

        private static OPCUAClientEngine Instance;

        #region Binding
        /// <summary>
        /// Creates only the collections that are still null, so existing contents survive a
        /// repeated call. It leaves threads, pendingKeys, tagEvents, itemsByDocument and
        /// ItemsByNodeAndId untouched.
        /// </summary>
        private void InitializeCollections()
        {
            if (removedTags == null)
                removedTags = new List<ITag>();

            if (addedTags == null)
                addedTags = new List<ITag>();

            if (servers == null)
                servers = new Dictionary<string, OPCUAServer>();

            if (documents == null)
                documents = new Dictionary<string, OPCUADocument>();

            if (clientWrappers == null)
                clientWrappers = new Dictionary<string, SVClientUaWrapper>();

            if (EngineTags == null)
                EngineTags = new List<ITag>();

            if (driverStatuses == null)
                driverStatuses = new Dictionary<string, DriverStatus>();

        }
        #endregion

        #region Overrides
        /// <summary>
        /// Método a sobreescribir llamado luego de que se inicializan las propiedades. 
        /// </summary>
        protected override void Starting()
        {
            //Logs
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.OPCUA_Client, String.Format(StringTable.StartingEngine, "OPC UA Client"));

            // Unlike InitializeCollections, this replaces every collection unconditionally, so
            // anything left from an earlier run is dropped.
            removedTags = new List<ITag>();

            addedTags = new List<ITag>();

            servers = new Dictionary<string, OPCUAServer>();

            documents = new Dictionary<string, OPCUADocument>();

            clientWrappers = new Dictionary<string, SVClientUaWrapper>();

            EngineTags = new List<ITag>();

            driverStatuses = new Dictionary<string, DriverStatus>();

            // The handler is subscribed only after the collections exist, because it locks
            // removedTags and addedTags, and locking a null reference throws.
            TagManager.RegisterCollectionChanged(this.ListenerRule, new NotifyCollectionChangedEventHandler(OnTagCollectionChanged));

            cancellationSource = new CancellationTokenSource();

            // A token passed to Task.Run only keeps the task from starting if it is cancelled
            // first. Once OnShutdown is running, cancellation has effect only if that method
            // checks the source itself.
            Task.Run(new Action(this.OnShutdown), cancellationSource.Token);


            // The base class runs last, after the collections and the subscription are already in
            // place.
            base.Starting();
        }

        private void OnTagCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            lock (syncRoot)
            {
                // The flag is set for every action, including Replace, Move and Reset, which queue
                // nothing.
                _tagListChanged = true;

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    lock (removedTags)
                    {
                        // Each remove notification carries the whole batch of removed entries as
                        // one list in OldItems[0], so only that first element is walked; entries
                        // that are not ITag are skipped.
                        for (int j = 0; j < ((IList<ITypeString>)e.OldItems[0]).Count; j++)
                        {
                            ITag item = ((IList<ITypeString>)e.OldItems[0])[j] as ITag;

                            if (item != null)
                                removedTags.Add(item);
                        }
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    lock (addedTags)
                    {
                        // Added tags arrive in the same single-list layout as removals, inside
                        // NewItems[0].
                        for (int i = 0; i < ((IList<ITypeString>)e.NewItems[0]).Count; i++)
                        {
                            ITag tag = ((IList<ITypeString>)e.NewItems[0])[i] as ITag;

                            if (tag == null)
                            {
                                continue;
                            }

                            if (documents != null)
                            {
                                // A document is loaded from disk only when no document is found
                                // for this tag's address.
                                if (FindDocument(tag.CommUri) == null)
                                {
                                    OPCUAClientEditor.OPCUAEditor editor = new OPCUAClientEditor.OPCUAEditor();

                                    // For example, a tag whose group is Line1 resolves to a file
                                    // named Line1, followed by a dot and the editor's extension,
                                    // inside the driver folder.
                                    string fullPath = Path.Combine(Paths.DriverPath, $"{tag.CommUri.Group}.{editor.Extention}");

                                    if (File.Exists(fullPath))
                                    {
                                        OPCUADocument document = editor.CreateDocument(fullPath) as OPCUADocument;

                                        if (document != null)
                                        {
                                            string fileGroupName = Paths.ReturnCompiledGroupName(document.FullName, document.Editor.DocDirectory);

                                            lock (documents)
                                            {
                                                // Because the key is upper-cased, group names that
                                                // differ only by case share one entry. The first
                                                // document loaded for a group keeps that entry.
                                                if (!documents.ContainsKey(fileGroupName.ToUpper()))
                                                {
                                                    documents.Add(fileGroupName.ToUpper(), document);
                                                }
                                            }
                                        }

                                    }
                                }
                            }

                            // The tag is queued even when the document file is missing or fails to
                            // load.
                            addedTags.Add(tag);

                        }
                    }
                }
            }
        }
        #endregion
    }
}
