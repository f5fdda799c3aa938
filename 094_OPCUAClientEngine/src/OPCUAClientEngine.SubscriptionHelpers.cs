/*
 * Builds one OPC UA client connection per document group. A group's driver status entry is found
 * or created and filled with status tags, and a single client wrapper is built from the first
 * document's connection and subscription settings. That wrapper replaces any earlier one stored
 * under the group key, and then the client's items and each document's items are subscribed.
 * ItemTask holds an engine, an item, a client and a path so that a parameterless Run can call
 * WriteItemValue. CallbackCache pairs a document with its engine.
 */
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using LibUA;
using OPCUAClientEditor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OPCUAClientEngine
{
    public partial class OPCUAClientEngine : AbstractEngine
    {
        private sealed partial class DocumentGroupClosure
        {
            public OPCUAClientEngine Engine;
            /// <summary>
            /// The key names the group and is used for both the status dictionary and the client
            /// dictionary, and the value lists the group's documents.
            /// </summary>
            public KeyValuePair<string, List<OPCUADocument>> DocumentGroup;

            internal void SetupSubscriptions()
            {
                try
                {
                    string groupName = DocumentGroup.Key;
                    List<OPCUADocument> groupDocuments = DocumentGroup.Value;
                    // An empty group makes First() throw; the catch below logs it, and that
                    // group gets no connection.
                    OPCUADocument OPCUADocFirst = DocumentGroup.Value.First();

                    // Creates inicial status for each group.
                    DriverStatus DriverStatus = null;
                    // Looking up before adding keeps a single status object per group name,
                    // because Add would throw on a key that already exists.
                    if (!this.Engine.driverStatuses.TryGetValue(groupName, out DriverStatus))
                    {
                        DriverStatus = new DriverStatus();
                        this.Engine.driverStatuses.Add(groupName, DriverStatus);
                    }

                    foreach (OPCUADocument OPCUADoc in DocumentGroup.Value)
                    {
                        DriverStatus existingStatus;
                        // The lookup uses the same key as the one above, so it finds the entry
                        // that was just found or added.
                        if (!this.Engine.driverStatuses.TryGetValue(groupName, out existingStatus))
                            continue;

                        // The codes 0, 1 and 2 mark which source each tag comes from: the general
                        // status list, the read dictionary or the write dictionary.
                        foreach (ITag item in existingStatus.Status)
                            DriverStatus.AddStatusTag(item, 0, OPCUADoc);

                        ITag itagStatusRead;
                        if (existingStatus.StatusReadDic != null && existingStatus.StatusReadDic.TryGetValue(OPCUADoc, out itagStatusRead))
                            DriverStatus.AddStatusTag(itagStatusRead, 1, OPCUADoc);

                        ITag itagStatusWrite;
                        if (existingStatus.StatusWriteDic != null && existingStatus.StatusWriteDic.TryGetValue(OPCUADoc, out itagStatusWrite))
                            DriverStatus.AddStatusTag(itagStatusWrite, 2, OPCUADoc);
                    }

                    // All connection, security and browse settings come only from the first
                    // document, so the other documents in the group share that server session.
                    LibUA.SVClientUaWrapper OpcC = new LibUA.SVClientUaWrapper(OPCUADocFirst.Target, OPCUADocFirst.Port, OPCUADocFirst.ServerName, 600, OPCUADocFirst.IsAnonymous, OPCUADocFirst.Username, OPCUADocFirst.Password, OPCUADocFirst.SecurityMode, OPCUADocFirst.SecurityPolicy, true, OPCUADocFirst.FullNameDocument, this.Engine, DriverStatus, OPCUADocFirst.ArrayBrowseMode);

                    OpcC.UpdateSubscriptionSettings(OPCUADocFirst.SubscriptionProperties.PublishingInterval, OPCUADocFirst.SubscriptionProperties.MaxNotificationPerPublish, OPCUADocFirst.SubscriptionProperties.Priority, OPCUADocFirst.SubscriptionProperties.SamplingInterval, OPCUADocFirst.SubscriptionProperties.QueueSize, OPCUADocFirst.SubscriptionProperties.DiscardOldest);

                    if (OPCUADocFirst.Action == Actions.Write)
                        OpcC.DocsReadOnly.Add(OPCUADocFirst.FullNameDocument);

                    // When the dictionary is null the new client is never stored, but its
                    // subscriptions are still made below.
                    if (this.Engine.clientWrappers != null)
                    {
                        lock (this.Engine.clientWrappers)
                        {
                            LibUA.SVClientUaWrapper oldClient;
                            if (this.Engine.clientWrappers.TryGetValue(groupName, out oldClient))
                            {
                                this.Engine.clientWrappers.Remove(groupName);
                                // The old wrapper is removed from the dictionary before it is
                                // disconnected, and this happens under the lock, so other code
                                // taking the same lock sees at most one client per group.
                                oldClient.Disconnect();
                            }
                            this.Engine.clientWrappers.Add(groupName, OpcC);
                        }
                    }

                    // The first document's name already went to the constructor, so only the
                    // remaining documents are added here.
                    foreach (OPCUADocument DocItem in groupDocuments.Skip(1))
                    {
                        OpcC.AddSubscription(DocItem.FullNameDocument);
                    }

                    // Client-level items are subscribed before any per-document items.
                    this.Engine.SubscribeClientItems(OpcC);

                    foreach (OPCUADocument DocItem in groupDocuments)
                    {
                        this.Engine.SubscribeDocumentItems(OpcC, DocItem);
                    }
                }
                catch (Exception ex)
                {
                    // A failure anywhere is logged and not rethrown, so a group may be left partly
                    // set up, for example with a status entry but no client.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.OPCUA_Client, ex);
                }
            }
        }

        private sealed class ItemTask
        {
            public OPCUAClientEngine Engine;
            public OPCUAItem Item;
            public LibUA.SVClientUaWrapper Client;
            public string ItemPath;

            internal void Run()
            {
                this.Engine.WriteItemValue(this.Client, this.Item, this.ItemPath);
            }
        }

        private sealed partial class CallbackCache
        {
            public OPCUADocument Document;
            public OPCUAClientEngine Engine;
        }
    }
}
