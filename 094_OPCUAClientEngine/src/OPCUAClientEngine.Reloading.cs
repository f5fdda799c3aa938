/*
 * Rebuilds the OPC UA client engine's live state during a reload, all under syncRoot. Servers are
 * first detached from this engine and open documents are closed. Pending tag removals are then
 * applied, each remaining tag is re-subscribed against its CommUri, and pending additions are
 * subscribed. After that, servers are re-attached, document groups are reactivated, and the client
 * wrappers are disconnected and dropped before StartClients runs. The removedTags and addedTags
 * collections act as queues that this pass drains.
 */
using Kernel.Engine;
using System;

namespace OPCUAClientEngine
{
    /// <summary>
    /// Class OPCUAClientEngine.
    /// </summary>
    public partial class OPCUAClientEngine : AbstractEngine
    {
        #region Protected Methods

        /// <summary>
        /// Reloadings the engine.
        /// </summary>
        protected override void Reloading()
        {
            lock (syncRoot)
            {
                // A reload requested while IsStartingOPCUA is set returns at once, without logging
                // or changing anything.
                if (IsStartingOPCUA)
                    return;

                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.OPCUA_Client, String.Format(ConfigSuite.Internationalization.StringTable.ReloadingEngine, "OPC UA Client"));

                // Calling Subscribe with false here and with true near the end brackets all the
                // tag changes below.
                lock (servers)
                {
                    foreach (OPCUAServer server in servers.Values)
                        server.Subscribe(this, false);
                }

                lock (documents)
                {
                    foreach (var document in documents.Values)
                        ((Editors.AbstractDocument)document).Close();
                }

                // A token source is created only when none exists, so an existing one is kept
                // across reloads.
                if (cancellationSource == null)
                    cancellationSource = new System.Threading.CancellationTokenSource();

                // Removed tags are unsubscribed and taken out of EngineTags before the refresh
                // loop, so they are not subscribed again. The queue is cleared even when it was
                // empty.
                lock (removedTags)
                {
                    if (removedTags.Count > 0)
                    {
                        foreach (var removedTag in removedTags)
                        {
                            lock (EngineTags)
                            {
                                UnsubscribeTag(removedTag);
                                EngineTags.Remove(removedTag);
                            }
                        }
                    }

                    removedTags.Clear();
                }

                lock (EngineTags)
                {
                    // Each non-null engine tag is unsubscribed and then subscribed again with its
                    // current CommUri, so a changed address takes effect. Null entries are
                    // skipped.
                    for (int index = 0; index < EngineTags.Count; index++)
                    {
                        var tag = EngineTags[index];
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
                        foreach (var addedTag in addedTags)
                        {
                            // An added tag joins EngineTags only when SubscribeTag returns true.
                            // Tags that fail are still dropped from the queue by the Clear below,
                            // so a later reload does not retry them.
                            if (SubscribeTag(addedTag, addedTag.CommUri))
                            {
                                lock (EngineTags)
                                {
                                    EngineTags.Add(addedTag);
                                }
                            }
                        }

                        addedTags.Clear();
                    }
                }

                foreach (OPCUAServer server in servers.Values)
                {
                    try
                    {
                        server.Subscribe(this, true);
                    }
                    catch (Exception)
                    {
                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.OPCUA_Client, String.Format(ConfigSuite.Internationalization.StringTable.OPCDA_ServerNotRegister, server.ServerName, "OPC Client"));
                    }
                }

                lock (documents)
                {
                    // Documents whose ServerUri is not a key in servers are skipped. For the rest,
                    // the group name is derived from the document's full path and
                    // WatchedDirectory, and the group is activated only when both the wrapper and
                    // its inner Group exist.
                    foreach (var opcUaFile in documents.Values)
                    {
                        if (!servers.ContainsKey(opcUaFile.ServerUri))
                            continue;

                        var groupName = Kernel.Helpers.Paths.ReturnCompiledGroupName(((Editors.AbstractDocument)opcUaFile).FullName, WatchedDirectory);
                        var group = servers[opcUaFile.ServerUri].GetGroup(groupName);

                        if (group != null && group.Group != null)
                            group.Group.Active = true;
                    }
                }

                // Every client wrapper is disconnected before the collection is cleared and the
                // field set to null, so the old connections are released before StartClients runs.
                foreach (var clientWrapper in clientWrappers)
                    clientWrapper.Value.Disconnect();

                clientWrappers.Clear();
                clientWrappers = null;

                StartClients();

                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.OPCUA_Client, String.Format(ConfigSuite.Internationalization.StringTable.ReloadedEngine, "OPC UA Client"));
            }
        }
        #endregion Protected Methods
    }
}
