/*
 * Builds and registers OPC UA client connections for the engine. GroupClosure.ConnectGroup takes a
 * group of documents that share a key and merges each document's status tags into one group
 * status. It then creates one client from the first document's settings, stores it in the engine's
 * shared wrapper map and subscribes the client's items and every document's items. ItemSubscriber
 * holds an engine, client and item so that Run can hand them to WriteItem later. DelegateCache
 * pairs a document with its engine.
 */
namespace OPCUAClientEngine
{
    using System.Collections.Generic;
    using System.Linq;
    using Kernel;
    using Kernel.Engine;
    using Kernel.Helpers;
	using Kernel.Helpers.Drivers;
	using Kernel.Tag;
    using OPCUAClientEditor;
    using Editors;
    using LibUA;

    public partial class OPCUAClientEngine : AbstractEngine
    {
        private sealed partial class GroupClosure
        {
            /// <summary>
            /// Merges the status tags of the group's documents into one driver status under the
            /// group key, then connects, registers and subscribes one client. Any exception,
            /// including First on an empty group, is logged and leaves the group unconnected.
            /// </summary>
            internal void ConnectGroup()
            {
                try
                {
                    string key = this.Group.Key;
                    List<OPCUADocument> documents = this.Group.Value;
                    // Only the first document supplies the connection and subscription settings,
                    // so differing targets or credentials on later documents in the group are not
                    // used here.
                    OPCUADocument firstDoc = this.Group.Value.First();

                    DriverStatus driverStatus = null;
                    // An existing status under the group key is reused, so calling this again adds
                    // tags to the same status object rather than starting a new one.
                    if (!this.Engine.driverStatuses.TryGetValue(key, out driverStatus))
                    {
                        driverStatus = new DriverStatus();

                        this.Engine.driverStatuses.Add(key, driverStatus);
                    }

                    foreach (OPCUADocument doc in this.Group.Value)
                    {
                        // A document with no status entry under its own name adds no tags to the
                        // group status.
                        if (!this.Engine.driverStatuses.TryGetValue(doc.Name, out DriverStatus docStatus))
                        {
                            continue;
                        }
                        foreach (ITag tag in docStatus.Status)
                        {
                            driverStatus.AddStatusTag(tag, StatusType.Status);
                        }
                        foreach (ITag tag in docStatus.StatusRead)
                        {
                            driverStatus.AddStatusTag(tag, StatusType.Read);
                        }
                        foreach (ITag tag in docStatus.StatusWrite)
                        {
                            driverStatus.AddStatusTag(tag, StatusType.Write);
                        }
                    }

                    // The merged group status is passed in, so the client reports into the
                    // group-level status rather than any single document's status.
                    SVClientUaWrapper client = new SVClientUaWrapper(firstDoc.Target, firstDoc.Port, firstDoc.ServerName, 600, firstDoc.IsAnonymous, firstDoc.Username, firstDoc.Password, firstDoc.SecurityMode, firstDoc.SecurityPolicy, true, firstDoc.Name, this.Engine, driverStatus);
                    client.UpdateSubscriptionSettings(firstDoc.SubscriptionProperties.PublishingInterval, firstDoc.SubscriptionProperties.MaxNotificationPerPublish, firstDoc.SubscriptionProperties.Priority, firstDoc.SubscriptionProperties.SamplingInterval, firstDoc.SubscriptionProperties.QueueSize, firstDoc.SubscriptionProperties.DiscardOldest);

                    // Only the first document's Action is checked, so only its name can enter
                    // DocsReadOnly here.
                    if (firstDoc.Action == Actions.Read)
                    {
                        client.DocsReadOnly.Add(firstDoc.Name);
                    }

                    // When the map is null the client is not stored, but the subscription steps
                    // below still run.
                    if (this.Engine.clientWrappers != null)
                    {
                        lock (this.Engine.clientWrappers)
                        {
                            // The lock serializes access to the shared map; an existing entry
                            // under the key is removed and replaced, so the map ends up holding
                            // the newest client.
                            if (!this.Engine.clientWrappers.ContainsKey(key))
                            {
                                this.Engine.clientWrappers.Add(key, client);
                            }
                            else
                            {
                                this.Engine.clientWrappers.Remove(key);
                                this.Engine.clientWrappers.Add(key, client);
                            }
                        }
                    }

                    // The first document is skipped because its name was already given to the
                    // constructor. For example, with documents A, B and C, only B and C are added
                    // here.
                    foreach (OPCUADocument doc in documents.Skip(1))
                    {
                        client.AddSubscription(doc.Name);
                    }

                    // Client-level items are subscribed before any document items. The loop below
                    // then covers every document, including the first.
                    this.Engine.SubscribeClientItems(client);

                    foreach (OPCUADocument doc in documents)
                    {
                        this.Engine.SubscribeDocumentItems(client, doc);
                    }
                }
                catch (System.Exception ex)
                {
                    // The exception is logged and not rethrown, so the caller carries on and the
                    // group may be only partly set up.
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.OPCUA_Client, ex);
                }
            }
        }

        /// <summary>
        /// The fields must be set before Run is called. Run takes no arguments, so an instance can
        /// be used as a parameterless callback.
        /// </summary>
        private sealed class ItemSubscriber
        {
            public OPCUAClientEngine Engine;

            public OPCUAItem Item;

            public SVClientUaWrapper Client;

            internal void Run()
            {
                this.Engine.WriteItem(this.Client, this.Item);
            }
        }

        private sealed partial class DelegateCache
        {
            public OPCUADocument Document;

            public OPCUAClientEngine Engine;
        }
    }
}
