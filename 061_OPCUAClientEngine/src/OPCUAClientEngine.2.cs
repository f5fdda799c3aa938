/*
 * Rebuilds the OPC UA client engine's runtime state under a reload lock. It detaches the engine
 * from every server and closes each document. It then applies pending tag removals and additions
 * to the collected tag list and resubscribes the tags that remain. After that it re-registers with
 * the servers and activates the groups that belong to documents. Finally it disconnects and drops
 * the client map before reloading documents. The servers, documents and each tag list are guarded
 * by their own locks, and the order of these steps matters.
 */
namespace OPCUAClientEngine
{
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using Editors;
    using Kernel.Engine;
    using Kernel.Helpers;
    using Kernel.Messages;
    using Kernel.Tag;
    using OPCUAClientEditor;
    using System;
    using System.Threading;

    /// <summary>
    /// It implements standard engines as <see cref="AbstractEngine"/> with datasets related to an OPC UA (Unified Architecture) System.
    /// </summary>
    public partial class OPCUAClientEngine : AbstractEngine
    {
        /// <summary>
        /// It reloads engine's documents and related elements.
        /// </summary>
        protected override void Reloading()
        {
            lock (reloadLock)
            {
                // A reload requested while the OPC UA start is in progress returns at once,
                // without logging or touching any state.
                if (IsStartingOPCUA)
                {
                    return;
                }

                RuntimeLogger.Log(LogLevel.MessageSeverity.MEDIUM, RuntimeSource.PROJECT, string.Format(StringTable.ReloadingEngine, "OPC UA Client"));

                lock (servers)
                {
                    foreach (OPCUAServer server in servers.Values)
                    {
                        // Passing false detaches this engine from each server. The matching call
                        // with true comes only after the tag lists have been rebuilt.
                        server.Subscribe(this, false);
                    }
                }

                lock (documents)
                {
                    foreach (OPCUADocument document in documents.Values)
                    {
                        ((AbstractDocument)document).Close();
                    }
                }

                // An existing token source is kept; a new one is created only when none exists.
                if (cancellationSource == null)
                {
                    cancellationSource = new CancellationTokenSource();
                }

                lock (removedTags)
                {
                    if (removedTags.Count > 0)
                    {
                        foreach (ITag tag in removedTags)
                        {
                            // Each removed tag is unsubscribed and taken out of the collected
                            // list. The collected-tags lock is nested inside the removed-tags lock
                            // here.
                            lock (collectedTags)
                            {
                                UnsubscribeTag(tag);
                                collectedTags.Remove(tag);
                            }
                        }
                    }

                    removedTags.Clear();
                }

                lock (collectedTags)
                {
                    // Each collected tag is unsubscribed and then subscribed again with its
                    // current CommUri, so a changed URI takes effect. Entries that are not ITag
                    // are skipped. The subscribe result is ignored, so a tag stays in the list
                    // even if resubscribing fails.
                    for (int index = 0; index < collectedTags.Count; index++)
                    {
                        ITag tag = collectedTags[index] as ITag;
                        if (tag != null)
                        {
                            UnsubscribeTag(tag);
                            SubscribeTag(tag, tag.CommUri);
                        }
                    }
                }

                lock (addedTags)
                {
                    if (addedTags.Count > 0)
                    {
                        foreach (ITag tag in addedTags)
                        {
                            // Only tags whose subscription succeeds join the collected list. Tags
                            // that fail are still cleared from the added list, so they are
                            // dropped.
                            if (SubscribeTag(tag, tag.CommUri))
                            {
                                lock (collectedTags)
                                {
                                    collectedTags.Add(tag);
                                }
                            }
                        }

                        addedTags.Clear();
                    }
                }

                // If re-registering with a server throws, a warning naming the server is logged
                // and the loop goes on to the next server.
                foreach (OPCUAServer server in servers.Values)
                {
                    try
                    {
                        server.Subscribe(this, true);
                    }
                    catch (Exception)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.PROJECT, string.Format(StringTable.OPCDA_ServerNotRegister, server.ServerName, "OPC Client"));
                    }
                }

                lock (documents)
                {
                    foreach (OPCUADocument document in documents.Values)
                    {
                        // Documents whose ServerUri is not a known server are skipped. The group
                        // name comes from the document's full path and WatchedDirectory, and a
                        // group is activated only if its underlying Group object exists.
                        if (servers.ContainsKey(document.ServerUri))
                        {
                            string groupName = Paths.ReturnCompiledGroupName(((AbstractDocument)document).FullName, WatchedDirectory);
                            OPCUAGroup group = servers[document.ServerUri].GetGroup(groupName);
                            if (group != null && group.Group is not null)
                            {
                                group.Group.Active = true;
                            }
                        }
                    }
                }

                foreach (var client in clients)
                {
                    client.Value.Disconnect();
                }

                // The map is emptied and then set to null, so no client object remains when
                // ReloadDocuments runs.
                clients.Clear();
                clients = null;

                ReloadDocuments();
                RuntimeLogger.Log(LogLevel.MessageSeverity.MEDIUM, RuntimeSource.PROJECT, string.Format(StringTable.ReloadedEngine, "OPC UA Client"));
            }
        }
    }
}
