/*
 * Handles the run-time traffic of an OPC UA client wrapper: forced reads of tags, the list of
 * monitored tags, deleting one monitored item, a keep-alive read, status tag updates, logging and
 * finding a node's parent by browsing. ForceReadCallback takes its tags as a List<ITag> state
 * object. When the client is disconnected, it marks each tag NotConnected. Otherwise it takes a
 * non-blocking lock on the wrapper, builds a tag-to-item map and passes it to ReadAll. The
 * monitored tags are kept both in lTagsMonitored and in client.lTagsMonitored, and both are
 * changed under a lock on lTagsMonitored. Status writes go through the Status DriverStatus and are
 * skipped while it is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA.Core;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        #region METHODS

        private void ForceReadCallback(object state)
        {
            // When CheckClient reports false, nothing is read, marked or logged.
            if (!CheckClient())
                return;

            if (!client.IsConnected)
            {
                // A null state, or one that is not a List<ITag>, leaves every tag untouched.
                List<ITag> pendingTags = state as List<ITag>;
                if (pendingTags == null)
                    return;

                // The label joins Target and Path with a slash: Target "T" and Path "P" give
                // "T/P", and an empty Path gives "T" alone.
                string server = client.Target + (string.IsNullOrEmpty(client.Path) ? "" : "/" + client.Path);
                foreach (ITag tag in pendingTags)
                {
                    // Each tag gets its own quality change and its own warning line naming its
                    // item.
                    tag.Quality.Value = (int)EnumQuality.NotConnected;
                    string error = string.Format(StringTable.OPCUAClient_Read_Error, "Server is not connected", server,
                        tag.CommUri.Item);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.OPCUA_Client, error);
                }

                return;
            }

            // TryEnter does not wait, so only one force read runs at a time. An overlapping call
            // logs a warning and returns at once instead of queuing. Other code that locks this
            // instance also makes calls skip here.
            if (!Monitor.TryEnter(this))
            {
                if (client == null)
                    return;

                string server = client.Target + (string.IsNullOrEmpty(client.Path) ? "" : "/" + client.Path);
                string skipped = string.Format("Force read of '{0}' skipped because it does not finish last attempt", server);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.OPCUA_Client, skipped);
                return;
            }

            // The finally releases the monitor on every path after it was taken, including the
            // early return for a state that is not a list.
            try
            {
                List<ITag> tags = state as List<ITag>;
                if (tags == null)
                    return;

                // Keying by tag drops repeats, so the list [A, B, A] yields two entries and each
                // tag is read once.
                Dictionary<ITag, string> items = new Dictionary<ITag, string>();
                foreach (ITag tag in tags)
                {
                    if (items.ContainsKey(tag))
                        continue;
                    string item = tag.CommUri.Item;
                    items.Add(tag, item);
                }

                ReadAll(items);
            }
            catch (Exception ex)
            {
                // Errors from ReadAll are logged and not rethrown to the caller.
                string failed = string.Format("Force read failed: {0}", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OPCUA_Client, failed);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// add monitored items new ones to the flow
        /// </summary>
        /// <param name="tags"></param>
        public void AddTagsMonitored(List<ITag> tags)
        {
            // Without a client, neither list gets any tags.
            if (client != null)
            {
                try
                {
                    // Both lists change under the same lock so they stay in step. Any exception is
                    // swallowed, and tags added before it stay in both lists.
                    lock (lTagsMonitored)
                    {
                        foreach (ITag tag in tags)
                        {
                            // No duplicate check is made here; the removal methods loop until
                            // every copy of a tag is gone.
                            lTagsMonitored.Add(tag);
                            client.lTagsMonitored.Add(tag);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        public void RemoveTagMonitored(ITag tag)
        {
            // Unlike RemoveTagsMonitored, this runs without a client and still clears the
            // wrapper's own list.
            lock (lTagsMonitored)
            {
                //Remove the tag from this wrapper's list
                while (lTagsMonitored.Contains(tag))
                {
                    lTagsMonitored.Remove(tag);
                }

                //Remove the tag from the client's list
                while (client != null && client.lTagsMonitored.Contains(tag))
                {
                    client.lTagsMonitored.Remove(tag);
                }
            }
        }

        public void AddMonitoredItems(Dictionary<ITag, string> items, string docName)
        {
            // The count of tags already monitored excludes the new batch: 12 monitored tags and 3
            // new items give 9.
            var everything = lTagsMonitored.Count() - items.Count;
            CreateMonitoredBatch((uint)everything, items, docName);
        }

        public void DeleteMonitoredItems(ITag tag)
        {
            if (tag == null || MonitoredItems == null)
            {
                return;
            }

            // Only the first monitored item whose Tag equals the given tag is deleted, even when
            // several match.
            var monitoredItem =
                (from item in MonitoredItems
                where item.Tag.Equals(tag)
                select item).FirstOrDefault();
            if (monitoredItem == null)
            {
                return;
            }

            var subscriptionId = monitoredItem.SubscriptionId;
            var monitorIds = new uint[] { monitoredItem.MonitorIds };
            // The per-item result codes returned in results are not examined here.
            client.DeleteMonitoredItems(subscriptionId, monitorIds, out uint[] results);
        }

        public void RemoveTagsMonitored(List<ITag> tags)
        {
            // Without a client, neither list is changed.
            if (client == null)
                return;
            try
            {
                lock (lTagsMonitored)
                {
                    foreach (ITag tag in tags)
                    {
                        while (lTagsMonitored.Contains(tag))
                        {
                            lTagsMonitored.Remove(tag);
                        }

                        while (client.lTagsMonitored.Contains(tag))
                        {
                            client.lTagsMonitored.Remove(tag);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Establish timer that reads a sample from the server every 10 seconds to keep the connection active
        /// </summary>
        public void KeepAlive()
        {
            if (keepAliveTimer != null)
                return;
            // The first read comes after 10000 ms and repeats every 10000 ms. The null check above
            // keeps repeated calls to a single timer.
            keepAliveTimer = new Timer(KeepAliveCallback, null, 10000, 10000);
        }

        private void KeepAliveCallback(object state)
        {
            try
            {
                // The root folder's Value is read only to send traffic; the returned values are
                // ignored. Exceptions are swallowed, so a failing read does not escape the timer
                // callback.
                if (client != null && client.IsConnected)
                {
                    NodeId rootNode = new NodeId(UAConst.RootFolder);
                    client.Read(new[]
                    {
                        new ReadValueId(rootNode, NodeAttribute.Value, null, default(QualifiedName))
                    }, out DataValue[] values);
                }
            }
            catch
            {
            }
        }

        private void UpdateStatusTagByDocFullName(int status, int code, string docFullName)
        {
            // Status is read once into a local, so the null check and the call use the same
            // instance.
            DriverStatus driverStatus = Status;
            if (driverStatus == null)
                return;
            driverStatus.UpdateStatusTagByDocFullNameDocument(status, code, docFullName);
        }

        /// <summary>
        /// The result of a transaction with the server, as the document's status tag shows it (0 is good).
        /// </summary>
        private enum TransactionResult
        {
            Good = 0,
            Error = 1,
            SubscriptionError = 3,
            SubscriptionFailed = 4,
            NotConnected = 5
        }

        /// <summary>
        /// The side of a document a transaction belongs to, as DriverStatus numbers its status tags (1 is the read
        /// side, where subscriptions report).
        /// </summary>
        private enum MessageNature
        {
            InSubscription = 1
        }

        /// <summary>
        /// Writes the result of a transaction into the status tag of the document's side.
        /// </summary>
        private void UpdateCounters(TransactionResult result, MessageNature nature, string documentName)
        {
            // Both enums are passed as their numbers: Error on InSubscription gives status 1 and
            // code 1 for documentName.
            UpdateStatusTagByDocFullName((int)result, (int)nature, documentName);
        }

        private void UpdateStatusTag(int status, int code, IDriverAsDeviceDocument document = null)
        {
            DriverStatus driverStatus = Status;
            if (driverStatus == null)
                return;
            driverStatus.UpdateStatusTag(status, code, document);
        }

        public void LogMessage(
            LogLevel.MessageSeverity messageSeverity,
            string message)
        {
            // At run time every severity goes to RuntimeLogger. Otherwise only Error messages
            // reach Logger, and the rest are dropped.
            if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
            {
                RuntimeLogger.Log(messageSeverity, RuntimeSource.OPCUA_Client, message);
                return;
            }

            if (messageSeverity == LogLevel.MessageSeverity.Error)
            {
                Logger.Log(messageSeverity, message);
            }
        }

        public NodeId GetParentNode(NodeId methodId)
        {
            if (methodId == null)
                return null;
            if (client == null)
                return null;
            if (!client.IsConnected)
                return null;

            // The browse follows inverse references from the method node. NodeId.Zero as the
            // reference type means, in OPC UA, that references of every type come back.
            client.Browse(new[]
            {
                new BrowseDescription(methodId, BrowseDirection.Inverse, NodeId.Zero, false,
                    uint.MaxValue, BrowseResultMask.All)
            }, 1u, out BrowseResult[] results);

            if (results == null || results.Length == 0)
                return null;

            BrowseResult result = results[0];
            if (result.Refs == null || result.Refs.Length == 0)
                return null;

            // The first inverse reference is taken as the parent; which reference comes first
            // depends on the server's answer.
            return result.Refs[0].TargetId;
        }
        #endregion
    }
}
