/*
 * Brings an OPC UA connection in line with a document's enable state. SynchronizeDocument builds
 * an endpoint key from the document's target and port and locks on it, so documents that share an
 * endpoint are synced one at a time. engine.groupNames marks keys whose sync is in progress. When
 * the document is enabled, an existing connection in OPCUAconnections is reused and the document's
 * tags are added as monitored items; otherwise a new wrapper is built, stored and subscribed. When
 * it is disabled, the connection is closed if this is its last document, or else only this
 * document's items are removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Threading;
using Editors;
using Kernel.Engine;
using Kernel.Entites;
using Kernel.Helpers.Drivers;
using Kernel.Helpers.LuaSupport;
using Kernel.Tag;
using Kernel.Tag.Status;
using LibUA;
using LibUA.Core;
using OPCUAClientEditor;

namespace OPCUAClientEngine
{
    public partial class OPCUAClientEngine : AbstractEngine
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Reports results through driver status values: 0 when connected, -1 on failure or no
            /// connection, and -2 when disabled.
            /// </summary>
            internal void SynchronizeDocument()
            {
                // With no document there is nothing to sync, so the method returns without
                // touching any state.
                if (document == null) { return; }
                document.EnableChanged();

                // A target of "srv" and port 4840 give "srv:4840". The same key indexes both
                // groupNames and OPCUAconnections.
                string conn_string = document.Target + ":" + document.Port;
                // Interning turns equal key strings into one object, so this lock serializes syncs
                // across threads for every document on the same endpoint.
                lock (string.Intern(conn_string))
                {
                    if (document.EvaluateEnable())
                    {
                        // The in-progress list is created the first time it is needed.
                        if (engine.groupNames == null)
                        {
                            engine.groupNames = new List<string>();
                        }

                        int i = 0;
                        // Waits up to five one-second sleeps for another sync of this key to clear
                        // its marker. After that the check below decides.
                        while (engine.groupNames.Contains(conn_string) && i < 5)
                        {
                            System.Threading.Thread.Sleep(1000);
                            i++;
                        }

                        var groups = engine.groupNames;
                        lock (groups)
                        {
                            // If the key is still marked, this sync gives up. Returning inside the
                            // lock statements releases both locks.
                            if (engine.groupNames.Contains(conn_string)) { return; }
                            engine.groupNames.Add(conn_string);
                        }

                        if (engine.OPCUAconnections.ContainsKey(conn_string))
                        {
                            SVClientUaWrapper myconnection = engine.OPCUAconnections[conn_string];
                            try
                            {
                                // Status tags for this document are synced with true on the shared
                                // connection.
                                engine.SyncDriverStatusTags(myconnection, document.Name, true);
                                List<OPCUAItem> _tmp = null;
                                // Only a document with no item list is registered and given a
                                // subscription named after it, so a re-sync does not add a second
                                // subscription.
                                if (!engine.itemsByDocument.TryGetValue(document.Name, out _tmp))
                                {
                                    engine.RegisterDocument(document);
                                    myconnection.AddSubscription(document.Name);
                                }

                                // If registration left no item list, there is nothing to monitor.
                                // Because this return is inside the try, the finally still clears
                                // the marker.
                                if (!engine.itemsByDocument.TryGetValue(document.Name, out _tmp))
                                {
                                    return;
                                }
                                // The loop walks a copy, so changes to the shared list while
                                // callbacks resubscribe cannot break the enumeration.
                                List<OPCUAItem> copyListToFixItems = new List<OPCUAItem>(_tmp);

                                Dictionary<ITag, string> items = new Dictionary<ITag, string>();
                                foreach (OPCUAItem tItem in copyListToFixItems)
                                {
                                    //Trigger OPCUAItem to (re)subscribe Callbacks
                                    tItem.Subscribe(engine, document, true);
                                    // Have to be unique else the subscription crashes
                                    if (items.ContainsKey(tItem.Tag))
                                    {
                                        // When two items share a tag, the later item's name
                                        // replaces the earlier one, so exactly one entry per tag
                                        // reaches the connection.
                                        items[tItem.Tag] = tItem.ItemName;
                                    }
                                    else
                                    {
                                        items.Add(tItem.Tag, tItem.ItemName);
                                    }
                                }

                                // The tag list is handed over first, then the tag-to-name map used
                                // to create the monitored items.
                                myconnection.AddTagsMonitored(items.Keys.ToList());

                                myconnection.AddMonitoredItems(items);
                            }
                            catch
                            {
                            }
                            finally
                            {
                                // This runs even after a swallowed exception. It sets status 0 if
                                // the connection is up and -1 if not, then frees the key for
                                // waiting syncs.
                                engine.SetDriverTagValues(document.Name, myconnection.IsConnected() ? 0 : -1, 0);
                                lock (engine.groupNames)
                                {
                                    engine.groupNames.Remove(conn_string);
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                // The status lookup may find nothing. In that case the wrapper
                                // receives the default for DriverStatus.
                                engine.driverStatuses.TryGetValue(document.Name, out DriverStatus status);
                                SVClientUaWrapper myconnection = new SVClientUaWrapper(document.Target, document.Port, document.ServerName, 120, document.IsAnonymous, document.Username, document.Password, document.SecurityMode, document.SecurityPolicy, true, document.Name, engine, status);
                                // Enable is checked again after construction. If the document was
                                // disabled meanwhile, its status becomes -2 and the new connection
                                // is never stored. The finally still runs.
                                if (!document.EvaluateEnable())
                                {
                                    engine.SetDocumentStatus(document, -2, 0);
                                    return;
                                }
                                // Subscription settings are applied before the connection becomes
                                // visible in the shared map.
                                myconnection.UpdateSubscriptionSettings(
                                    document.SubscriptionProperties.PublishingInterval,
                                    document.SubscriptionProperties.MaxNotificationPerPublish,
                                    document.SubscriptionProperties.Priority,
                                    document.SubscriptionProperties.SamplingInterval,
                                    document.SubscriptionProperties.QueueSize,
                                    document.SubscriptionProperties.DiscardOldest);
                                var _dic = engine.OPCUAconnections;
                                lock (_dic)
                                {
                                    // Remove followed by Add replaces any entry that appeared
                                    // meanwhile, instead of throwing on a duplicate key.
                                    engine.OPCUAconnections.Remove(conn_string);
                                    engine.OPCUAconnections.Add(conn_string, myconnection);
                                }
                                engine.RegisterDocument(document);
                                engine.SubscribeClientItems(myconnection);
                            }
                            catch
                            {
                                // Any failure while creating the connection sets driver status -1.
                                // The finally below still clears the marker.
                                engine.SetDriverTagValues(document.Name, -1, 0);
                            }
                            finally
                            {
                                var groupList = engine.groupNames;
                                lock (groupList)
                                {
                                    engine.groupNames.Remove(conn_string);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A disabled document with no connection only gets status -2.
                        if (!engine.OPCUAconnections.ContainsKey(conn_string))
                        {
                            engine.SetDriverTagValues(document.Name, -2, 0);
                            return;
                        }

                        var _dic = engine.OPCUAconnections;
                        // The map stays locked for the whole teardown, so no other thread sees a
                        // half-removed connection.
                        lock (_dic)
                        {
                            SVClientUaWrapper myconnection = engine.OPCUAconnections[conn_string];
                            // For the last document on the connection, the connection is
                            // disconnected and dropped, so a later enable builds a new one.
                            if (myconnection.GetNumberOfDocuments() <= 1)
                            {
                                myconnection.Disconnect();
                                engine.OPCUAconnections.Remove(conn_string);
                                engine.SetDriverTagValues(document.Name, -2, 0);
                                return;
                            }

                            List<OPCUAItem> _tmp;
                            // With no registered items there is nothing to unmonitor, and the
                            // status is left unchanged.
                            if (!engine.itemsByDocument.TryGetValue(document.Name, out _tmp))
                            {
                                return;
                            }
                            engine.SetDriverTagValues(document.Name, -2, 0);
                            engine.SyncDriverStatusTags(myconnection, document.Name, false);

                            List<OPCUAItem> copyListToFixItems = new List<OPCUAItem>(_tmp);
                            // Each item has its own try, so one failure does not stop the rest.
                            // Callbacks are detached and the tag's monitored item is deleted,
                            // while the connection stays open for the other documents.
                            foreach (OPCUAItem tItem in copyListToFixItems)
                            {
                                try
                                {
                                    tItem.Subscribe(engine, document, false);
                                    tItem.UnsubscribeChild();
                                    myconnection.DeleteMonitoredItems(tItem.Tag);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
