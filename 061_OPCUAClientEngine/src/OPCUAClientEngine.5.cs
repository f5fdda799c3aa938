using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using OPCUAClientEditor;

namespace OPCUAClientEngine
{
    /// <summary>
    /// OPC UA Client Engine Manager
    /// </summary>
    public partial class OPCUAClientEngine : AbstractEngine
    {
        /// <summary>
        /// Engine listens TagManager changes.
        /// </summary>
        /// <returns></returns>
        public override bool ListensTagManagerChanges
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Adds or removes the status tags of a driver.
        /// </summary>
        /// <param name="document">The client wrapper.</param>
        /// <param name="key">The driver key.</param>
        /// <param name="add">if set to true the status tags are added, otherwise they are removed.</param>
        private void SyncDriverStatusTags(LibUA.SVClientUaWrapper document, string key, Boolean add)
        {
            DriverStatus ds;
            if (document == null) // Nothing to do
                return;
            if (driverStatuses == null)
                return;
            // A key with no recorded status leaves the client unchanged.
            if (driverStatuses.TryGetValue(key, out ds))
            {
                // ALL
                foreach (var t2 in ds.Status.ToList())
                {
                    if (add)
                        document.AddStatusTag(t2, 0);
                    else
                        document.RemoveStatusTag(t2, 0);
                }
                // READ
                foreach (var t2 in ds.StatusRead.ToList())
                {
                    if (add)
                        document.AddStatusTag(t2, 1);
                    else
                        document.RemoveStatusTag(t2, 1);
                }
                // WRITE
                foreach (var t2 in ds.StatusWrite.ToList())
                {
                    if (add)
                        document.AddStatusTag(t2, 2);
                    else
                        document.RemoveStatusTag(t2, 2);
                }
            }
        }

        /// <summary>
        /// Add the document to the list of opened documents.
        /// </summary>
        /// <param name="document">The document.</param>
        private void RegisterDocument(OPCUADocument document)
        {
            String compiledName;
            IList<ITypeString> li;
            if (document == null)
                return;
            // Adding the document
            lock (documents)
            {
                // The key is upper-cased, so names differing only in case map to one entry, and a
                // document already registered under that key is kept rather than replaced.
                compiledName = Paths.ReturnCompiledGroupName(document.FullName, document.Editor.DocDirectory);
                if (!documents.ContainsKey(compiledName.ToUpper()))
                {
                    documents.Add(compiledName.ToUpper(), document);
                }
            }
            // Adding the tags
            li = TagManager.RetrieveEngineTags(ListenerRule);
            for (var i = 0; i < li.Count; i++)
            {
                var t = li[i] as ITag;
                if (t == null)
                    continue;
                if (t.CommUri.Server != ServerType.OPCUAClientServer.ToString())
                    break;
                // Tag groups are resolved against WatchedDirectory, while the document name was
                // resolved against its editor's DocDirectory; both must yield the same compiled
                // name for the tag to match.
                if (compiledName != Paths.ReturnCompiledGroupName(t.CommUri.Group, WatchedDirectory))
                    continue;
                // Tags that fail to subscribe are skipped and never enter collectedTags.
                if (!SubscribeTag(t, t.CommUri))
                    continue;
                lock (collectedTags)
                {
                    collectedTags.Add(t);
                }
            }
        }

        /// <summary>
        /// Writes the item value through the client.
        /// </summary>
        /// <param name="client">The client wrapper.</param>
        /// <param name="item">The item to write.</param>
        private void WriteItem(LibUA.SVClientUaWrapper client, OPCUAItem item)
        {
            // A null client or item makes the write a no-op.
            if (client == null)
                return;
            if (item == null)
                return;
            client.Write(item.ItemName, item.Tag, item.CurrentIndex);
        }

        /// <summary>
        /// Called when an event has been raised from the engine.
        /// </summary>
        /// <param name="ev">The event argument.</param>
        /// <returns></returns>
        public override bool SetEvent(IEvent ev)
        {
            var te = ev as ITagEvent;
            if (te == null)
                return base.SetEvent(ev);
            // Tag import events go to the base handling instead of OnEvent; every other tag event
            // is handled here and reported as consumed.
            if (te.TagEventType == TagEventType.TagsImport)
                return base.SetEvent(ev);
            OnEvent(te);
            return true;
        }

        /// <summary>
        /// The directory to watch for Engine changes.
        /// </summary>
        /// <returns></returns>
        protected override string WatchedDirectory
        {
            get
            {
                // On Linux the same relative path is returned with forward slashes as separators.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                    return @"Driver\OPC UA Client".Replace(@"\", @"/");
                return @"Driver\OPC UA Client";
            }
        }

        public override string EngineName
        {
            get
            {
                return "OPC UA Client";
            }
        }

        protected override bool EnableReloadOnTagChange
        {
            get
            {
                // Tag changes do not trigger an engine reload.
                return false;
            }
        }

        /// <summary>
        /// Gets the listener rule associated with this engine which determines what tags are relevant.
        /// </summary>
        /// <value>
        /// The listener rule.
        /// </value>
        public override IListenerRule ListenerRule
        {
            get
            {
                // The rule is built on first access and the same instance is returned afterwards.
                if (listenerRule == null)
                {
                    listenerRule = new CommListenerRule(EngineName, ServerType.OPCUAClientServer.ToString());
                }
                return listenerRule;
            }
        }
    }
}
