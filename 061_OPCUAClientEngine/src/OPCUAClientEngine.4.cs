/*
 * Stops the OPC UA client engine and reloads its documents. On reload, documents are grouped by
 * their Target:Port endpoint, and one worker thread is started per group to connect it. Every
 * loaded document is then indexed by its upper-cased compiled group name. SubscribeTag attaches a
 * value-changed event to a tag, tagged with that tag's document endpoint id, and keeps at most one
 * such event per tag in tagEvents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ConfigSuite;
using Editors;
using Kernel;
using Kernel.Tag;
using Kernel.Engine;
using OPCUAClientEditor;
using System.Threading;
using LibUA;

namespace OPCUAClientEngine
{
    public partial class OPCUAClientEngine : AbstractEngine
    {
        /// <summary>
        /// Logs before and after shutdown, and lets the base class stop before Dispose releases
        /// this engine's resources.
        /// </summary>
        protected override void Stopping()
        {
			Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.info, Kernel.Messages.RuntimeSource.Engine, String.Format(ConfigSuite.Internationalization.StringTable.StoppingEngine, "OPC UA Client"));
            base.Stopping();
            Dispose();
            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.info, Kernel.Messages.RuntimeSource.Engine, String.Format(ConfigSuite.Internationalization.StringTable.StoppedEngine, "OPC UA Client"));
        }

        /// <summary>
        /// Empties servers and documents under their locks before InitializeCollections and the
        /// fresh load, so no entries from an earlier load remain.
        /// </summary>
        private void ReloadDocuments()
        {
            try
            {
                lock (servers)
                    servers.Clear();
            }
            finally { }
            try
            {
                lock (documents)
                    documents.Clear();
            }
            finally { }
            InitializeCollections();

            IList<Editors.IDocument> items = new OPCUAEditor().LoadAllDocuments();
            List<string> startedGroups = new();
            Dictionary<string, List<OPCUADocument>> groups = new Dictionary<string, List<OPCUADocument>>();

            foreach (Editors.AbstractDocument document in items)
            {
                OPCUADocument doc = document as OPCUADocument;
                RegisterDocumentStatus(doc);
                doc.LoadSaveExpression((Kernel.Engine.IEngine)this, true);

                // Only enabled documents join a connection group; disabled ones get status -2 and
                // no thread.
                if (doc.EvaluateEnable())
                {
                    // Documents sharing an endpoint, such as Target "host" and Port 4840 giving
                    // "host:4840", share one group and therefore one worker thread.
                    string id = doc.Target + ":" + doc.Port;
                    if (!groups.ContainsKey(id))
                        groups[id] = new List<OPCUADocument> { doc };
                    else
                        groups[id].Add(doc);
                }
                else
                    SetDocumentStatus(doc, -2, 0);
            }

            try
            {
                foreach (var item in groups)
                {
                    GroupClosure closure = new GroupClosure();
                    closure.Engine = this;
                    closure.Group = item;
                    ThrowIfStopRequested();
                    // A group is skipped when a client for its id already exists or a thread was
                    // started for it earlier in this reload.
                    if (clients.ContainsKey(item.Key) || startedGroups.Contains(item.Key))
                    {
                    }
                    else if (item.Value != null && item.Value.Count > 0)
                    {
                        startedGroups.Add(item.Key);
                        this.workerThreads.Add(new Thread(closure.ConnectGroup));
                        this.workerThreads.Last().Name = item.Key;
                        // The STA apartment state is requested only on platforms other than Linux.
                        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                            this.workerThreads.Last().SetApartmentState(ApartmentState.STA);
                        this.workerThreads.Last().Start();
                        // Join(100) waits at most 100 ms for the thread, then continues whether or
                        // not it has finished.
                        this.workerThreads.Last().Join(100);
                    }

                    string groupName = "";
                    // This runs once per group and covers all documents, disabled ones included;
                    // ContainsKey keeps the first document seen for each upper-cased name.
                    foreach (Editors.AbstractDocument doc in items)
                    {
                        OPCUADocument ocdoc = doc as OPCUADocument;
                        groupName = Kernel.Helpers.Paths.ReturnCompiledGroupName(ocdoc.FullName, ocdoc.Editor.DocDirectory);

                        try
                        {
                            lock (documents)
                            {
                                if (!documents.ContainsKey(groupName.ToUpper()))
                                    documents.Add(groupName.ToUpper(), ocdoc);
                            }
                        }
                        finally { }
                    }
                }
            }
            finally { }
        }

        /// <summary>
        /// With subscribe false, the stored event for the tag is unsubscribed if one exists, but it
        /// stays in tagEvents.
        /// </summary>
        private void SubscribeTag(ITag tag, bool subscribe, string info)
        {
            ITagEvent tagEvent = null;
            if (tagEvents == null)
                tagEvents = new Dictionary<ITag, ITagEvent>();

            if (subscribe)
            {
                if (tag == null)
                    return;
                // The subscription is silently dropped when no document matches the tag's CommUri.
                OPCUADocument doc = FindDocument(tag.CommUri);
                if (doc == null)
                    return;
                // Built the same way as in ReloadDocuments, so the event's first Info entry
                // matches that group's key.
                string id = doc.Target + ":" + doc.Port;
                tagEvent = CreateEvent(EngEventType.Tag, TagEventType.ValueChanged) as ITagEvent;
                tagEvent.Id = 3;
                tagEvent.Info = new string[] { id, info };
                tag.Value.Subscribe(tagEvent, subscribe, false);
                // When re-subscribing, the previous event is unsubscribed and replaced, so the tag
                // never keeps two active events from this engine.
                if (tagEvents.ContainsKey(tag))
                {
                    tag.Value.Subscribe(tagEvents[tag], false, false);
                    tagEvents[tag] = tagEvent;
                }
                else
                    tagEvents.Add(tag, tagEvent);
            }
            else if (tagEvents.TryGetValue(tag, out tagEvent))
                tag.Value.Subscribe(tagEvent, subscribe, false);
        }
    }
}
