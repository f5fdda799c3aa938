/*
 * Stopping logs, disposes the engine and then runs the base stop logic. StartClients reloads every
 * OPC UA client document, groups the enabled ones by channel name and starts one named worker
 * thread per new channel to set up subscriptions. The servers and documents dictionaries are
 * cleared and filled under locks. SubscribeTag keeps one tag event per local tag in tagEvents,
 * either re-subscribing a stored event or building a new one that carries the channel name and tag
 * address.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA;
using LibUA.Core;
using OPCUAClientEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Timers;
using System.Threading;

namespace OPCUAClientEngine
{
    public partial class OPCUAClientEngine : AbstractEngine
    {
        protected override void Stopping()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.OPCUA_Client, String.Format(StringTable.StoppingEngine, "OPC UA Client"));

            Dispose();
            base.Stopping();

            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.OPCUA_Client, String.Format(StringTable.StoppedEngine, "OPC UA Client"));
        }

        void StartClients()
        {
            lock (servers)
            {
                servers.Clear();
            }

            lock (documents)
            {
                documents.Clear();
            }

            // Collections are re-initialised only after the old server and document entries are
            // cleared.
            InitializeCollections();

            IList<IDocument> foundedDocuments = new OPCUAClientEditor.OPCUAEditor().LoadAllDocuments();
            List<string> works = new();
            Dictionary<string, List<OPCUADocument>> channels = new();

            foreach (OPCUADocument clientDocument in foundedDocuments)
            {
                RegisterStatusTags(clientDocument);
                clientDocument.LoadSaveExpression(this, true);

                // Disabled documents are given status -2 and skipped, so they join no channel
                // group and get no thread.
                if (!clientDocument.EvaluateEnable())
                {
                    UpdateStatus(clientDocument, -2, 0);
                    continue;
                }

                // Documents that share a channel name end up in one list, so a single thread
                // serves all of them.
                string channelName = clientDocument.GetChannelName(false);
                if (channels.ContainsKey(channelName))
                {
                    channels[channelName].Add(clientDocument);
                }
                else
                {
                    channels[channelName] = new List<OPCUADocument> { clientDocument };
                }
            }

            foreach (var item in channels)
            {
                DocumentGroupClosure a = new()
                {
                    Engine = this,
                    DocumentGroup = item
                };

                CheckCancellation();

                // A thread is started only for a channel that has no client wrapper yet and was
                // not already started in this pass.
                if (!clientWrappers.ContainsKey(item.Key) && !works.Contains(item.Key) && item.Value != null && item.Value.Count > 0)
                {
                    works.Add(item.Key);

                    threads.Add(new Thread(a.SetupSubscriptions));
                    threads.Last().Name = item.Key;
                    // The apartment state is set only when not running on Linux.
                    if (!RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                    {
                        threads.Last().SetApartmentState(ApartmentState.STA);
                    }
                    threads.Last().Start();
                    // Join(100) waits at most 100 ms, so channel setups are staggered but not
                    // serialized; a slow setup keeps running in the background.
                    threads.Last().Join(100);
                }

                // This loop runs once per channel and indexes every loaded document, disabled ones
                // included, by its upper-cased compiled group name; the ContainsKey check keeps
                // the first entry and makes later passes harmless.
                foreach (OPCUADocument document in foundedDocuments)
                {
                    string docGroup = Paths.ReturnCompiledGroupName(document.FullName, document.Editor.DocDirectory);
                    lock (documents)
                    {
                        if (!documents.ContainsKey(docGroup.ToUpper()))
                        {
                            documents.Add(docGroup.ToUpper(), document);
                        }
                    }
                }
            }
        }

        void SubscribeTag(ITag localTag, bool self, string tagAddress)
        {
            if (tagEvents == null)
                tagEvents = new Dictionary<ITag, ITagEvent>();
            ITagEvent ev;
            // With self false, no new event is built: only an event already stored for the tag is
            // subscribed again.
            if (!self)
            {
                if (tagEvents.TryGetValue(localTag, out ev))
                    localTag.Value.Subscribe(ev, self, false);
                return;
            }
            if (localTag == null)
                return;
            // Tags whose CommUri matches no loaded document get no event.
            OPCUADocument document = FindDocument(localTag.CommUri);
            if (document == null)
                return;
            string channelName = document.GetChannelName(false);
            ev = CreateEvent(Kernel.Engine.EngEventType.Simple, TagEventType.Asynchronous) as ITagEvent;
            ev.Id = 3;
            ev.Info = new string[] { channelName, tagAddress };
            localTag.Value.Subscribe(ev, self, false);
            // A previously stored event is subscribed again with self false and then replaced, so
            // tagEvents holds only the newest event for each tag.
            if (tagEvents.ContainsKey(localTag))
            {
                localTag.Value.Subscribe(tagEvents[localTag], false, false);
                tagEvents[localTag] = ev;
            }
            else
                tagEvents.Add(localTag, ev);
        }
    }
}
