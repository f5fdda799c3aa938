/*
 * Keeps a channel's shared OPC UA client wrapper in step with whether one document is enabled.
 * When the document is disabled, it either disconnects and removes the whole wrapper if this is
 * its last document, or removes only this document's monitored items. When the document is
 * enabled, it first claims the channel in pendingKeys, waiting briefly for another caller holding
 * it. It then either adds the document's items to the existing wrapper or builds and stores a new
 * wrapper and subscribes its items. The shared Engine state is clientWrappers, itemsByDocument,
 * pendingKeys and driverStatuses. The disabled paths report -2, failures report -1, and a
 * connected existing wrapper reports 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Kernel.Tag;
using Editors;
using Kernel.Engine;
using Kernel.Helpers.Drivers;
using LibUA;

namespace OPCUAClientEngine
{
    /// <summary>
    /// Classe que implementa o engine de comunicação utilizando o protocolo padrão OPCUA.
    /// </summary>
    public partial class OPCUAClientEngine : AbstractEngine
    {
        private sealed partial class CallbackCache
        {
            /// <summary>
            /// Sincroniza a conexão do canal com o estado de habilitação do documento
            /// </summary>
            internal void SyncDocumentConnection()
            {
                // Without a document there is nothing to sync, so no status is updated.
                if (Document == null)
                    return;

                Document.EnableChanged();
                string channel = Document.GetChannelName(false);

                // Every path for one channel runs inside this lock on the interned channel name, so
                // enabling and disabling on a channel take turns.
                lock (string.Intern(channel))
                {
                    if (!Document.EvaluateEnable())
                    {
                        // The document is disabled and the channel has no wrapper, so only the -2
                        // status is reported.
                        if (!Engine.clientWrappers.ContainsKey(channel))
                        {
                            Engine.UpdateDriverStatus(channel, null, -2, 0);
                            return;
                        }

                        lock (Engine.clientWrappers)
                        {
                            // Obter conexão
                            SVClientUaWrapper driver = Engine.clientWrappers[channel];
                            // A count of one or fewer means no other document uses this wrapper,
                            // so the whole connection is closed and dropped from clientWrappers.
                            if (driver.GetNumberOfDocuments() <= 1)
                            {
                                driver.Disconnect();
                                Engine.clientWrappers.Remove(channel);
                                Engine.UpdateDriverStatus(channel, null, -2, 0);
                                return;
                            }

                            List<OPCUAItem> filtered;
                            // If the document never registered items, nothing is removed, and
                            // neither the status tags nor the driver status are updated.
                            if (!Engine.itemsByDocument.TryGetValue(((Editors.AbstractDocument)Document).FullNameDocument, out filtered))
                                return;

                            // The channel is marked -2 only when no other enabled document remains
                            // on the driver, so other documents keep the channel's status.
                            if (!Engine.HasEnabledDocument(driver))
                                Engine.UpdateDriverStatus(channel, null, -2, 0);

                            Engine.UpdateStatusTags(driver, Document, false);

                            // Remover itens do documento desabilitado
                            foreach (OPCUAItem old in new List<OPCUAItem>(filtered))
                            {
                                // Each item has its own try with errors swallowed, so one failing
                                // item does not stop the rest from being removed.
                                try
                                {
                                    old.Subscribe(Engine, Document, false);
                                    old.UnsubscribeChild();
                                    driver.DeleteMonitoredItems(old.Tag);
                                }
                                catch { }
                            }
                        }
                        return;
                    }

                    if (Engine.pendingKeys == null)
                        Engine.pendingKeys = new List<string>();

                    int tries = 0;
                    // The loop waits up to five one-second sleeps, about 5 seconds, while another
                    // caller holds the channel. This check is not locked, so the locked check
                    // below makes the final decision.
                    while (Engine.pendingKeys.Contains(channel) && tries < 5)
                    {
                        Thread.Sleep(1000);
                        tries++;
                    }

                    lock (Engine.pendingKeys)
                    {
                        if (Engine.pendingKeys.Contains(channel))
                            return;

                        // Once the key is added, every later path, including the early returns
                        // inside the try blocks, removes it in a finally.
                        Engine.pendingKeys.Add(channel);
                    }

                    if (Engine.clientWrappers.ContainsKey(channel))
                    {
                        // Obter conexão
                        SVClientUaWrapper driver = Engine.clientWrappers[channel];
                        bool failed = false;
                        try
                        {
                            Engine.UpdateStatusTags(driver, Document, true);

                            List<OPCUAItem> items = null;
                            // For a document seen for the first time, it is registered and given
                            // its own subscription on the driver.
                            if (!Engine.itemsByDocument.TryGetValue(((Editors.AbstractDocument)Document).FullNameDocument, out items))
                            {
                                Engine.RegisterDocument(Document);
                                driver.AddSubscription(((Editors.AbstractDocument)Document).FullNameDocument);
                            }

                            // The lookup is repeated after registering. If there are still no
                            // items, the method returns and the finally still sets the status and
                            // frees the key.
                            if (!Engine.itemsByDocument.TryGetValue(((Editors.AbstractDocument)Document).FullNameDocument, out items))
                                return;

                            List<OPCUAItem> local = new List<OPCUAItem>(items);
                            // Keyed by tag, so duplicate tags collapse and the last item name
                            // wins. For example, items x and y on tag A leave the single entry
                            // A→y.
                            Dictionary<ITag, string> tagList = new Dictionary<ITag, string>();
                            // Atualizar tags
                            foreach (OPCUAItem item1 in local)
                            {
                                item1.Subscribe(Engine, Document, true);

                                if (tagList.ContainsKey(item1.Tag))
                                    tagList[item1.Tag] = item1.ItemName;
                                else
                                    tagList.Add(item1.Tag, item1.ItemName);
                            }

                            // This also runs after the call above for a new document, so the
                            // subscription is requested once more before the tags are added to it.
                            driver.AddSubscription(((Editors.AbstractDocument)Document).FullNameDocument);
                            driver.AddTagsMonitored(tagList.Keys.ToList());
                            driver.AddMonitoredItems(tagList, ((Editors.AbstractDocument)Document).FullNameDocument);
                        }
                        catch
                        {
                            failed = true;
                        }
                        finally
                        {
                            // Runs even after a failure: status is 0 when connected without a
                            // failure and -1 otherwise, and the channel is then freed for waiting callers.
                            Engine.UpdateDriverStatus(channel, null, driver.IsConnected() && !failed ? 0 : -1, 0);
                            lock (Engine.pendingKeys)
                            {
                                Engine.pendingKeys.Remove(channel);
                            }
                        }
                        return;
                    }

                    try
                    {
                        // Obter dados da conexão
                        DriverStatus endpoint;
                        // This is the previous status for the channel, if any. Otherwise it is
                        // left at its default and passed as is to the new wrapper.
                        Engine.driverStatuses.TryGetValue(channel, out endpoint);

                        SVClientUaWrapper driver = new SVClientUaWrapper(Document.Target, Document.Port, Document.ServerName, 120, Document.IsAnonymous, Document.Username, Document.Password, Document.SecurityMode, Document.SecurityPolicy, true, ((Editors.AbstractDocument)Document).FullNameDocument, Engine, endpoint, Document.ArrayBrowseMode);

                        // Enablement is checked again after construction. If the document was
                        // disabled meanwhile, -2 is reported and the new wrapper is never stored.
                        if (!Document.EvaluateEnable())
                        {
                            Engine.UpdateStatus(Document, -2, 0);
                            return;
                        }

                        driver.UpdateSubscriptionSettings(Document.SubscriptionProperties.PublishingInterval, Document.SubscriptionProperties.MaxNotificationPerPublish, Document.SubscriptionProperties.Priority, Document.SubscriptionProperties.SamplingInterval, Document.SubscriptionProperties.QueueSize, Document.SubscriptionProperties.DiscardOldest);

                        lock (Engine.clientWrappers)
                        {
                            // This replaces any wrapper stored for the channel since the earlier
                            // check, so the channel holds exactly one wrapper.
                            if (Engine.clientWrappers.ContainsKey(channel))
                                Engine.clientWrappers.Remove(channel);

                            Engine.clientWrappers.Add(channel, driver);
                        }

                        // The document is registered before the wrapper subscribes its items.
                        Engine.RegisterDocument(Document);
                        Engine.SubscribeClientItems(driver);
                    }
                    catch
                    {
                        // Any failure while building or storing the wrapper is reported as -1 for
                        // the channel.
                        Engine.UpdateDriverStatus(channel, null, -1, 0);
                    }
                    finally
                    {
                        lock (Engine.pendingKeys)
                        {
                            Engine.pendingKeys.Remove(channel);
                        }
                    }
                }
            }
        }
    }
}
