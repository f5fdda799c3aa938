/*
 * Tracks per-owner message queues, tears down external driver DLLs and shared lookup state, and
 * handles read-completion callbacks. HasQueuedItem and QueueHasItems look up the owner's queue in
 * MessageQueues under a lock. ReleaseAll calls DisconnectDll for each entry in ExternDlls, then
 * clears the engine's collections. Read callbacks go to ApplyTagValues, and failures are logged
 * instead of propagated.
 */
using System;
using System.Collections;
using System.Reflection;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Returns true when the owner is in LastChangedByOwner, false when the owner's queue head
        /// is an int equal to value, and true otherwise; for example, a queue headed by 5 gives
        /// false for value 5 and true for value 6.
        /// </summary>
        private bool HasQueuedItem(int value, object owner)
        {
            bool result;
            Queue queue;
            // The queue is created on first lookup, so every owner checked here gets an entry in
            // MessageQueues even if nothing is ever enqueued for it.
            lock (MessageQueues)
            {
                if (!MessageQueues.TryGetValue(owner, out queue))
                {
                    queue = new Queue();
                    MessageQueues.Add(owner, queue);
                }
            }
            result = LastChangedByOwner.ContainsKey(owner);
            if (result)
            {
                return result;
            }
            if (queue.Count > 0)
            {
                object head = queue.Peek();
                // Only a boxed int at the head is compared; a head of any other type falls through
                // to true.
                if (head is int && (int)head == value)
                {
                    result = false;
                    return result;
                }
            }
            result = true;
            return result;
        }

        /// <summary>
        /// Returns false only when a queue exists for the owner and holds at least one item; an
        /// unknown owner or an empty queue yields true.
        /// </summary>
        private bool QueueHasItems(object owner)
        {
            bool result = true;
            lock (MessageQueues)
            {
                if (MessageQueues != null &&
                    MessageQueues.TryGetValue(owner, out var queue))
                {
                    if (queue.Count > 0)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        private void ReleaseAll()
        {
            // Any exception skips the remaining cleanup steps without being reported, because the
            // catch below swallows it.
            try
            {
                if (ExternDlls != null)
                {
                    foreach (var dll in ExternDlls)
                    {
                        DisconnectDll(dll.Key, dll.Value);
                    }
                    ExternDlls.Clear();
                    ExternDlls = null;
                }

                if (ConcurrentDlls != null)
                {
                    ConcurrentDlls.Clear();
                    ConcurrentDlls = null;
                }

                if (DivValues != null)
                {
                    DivValues.Clear();
                    DivValues = null;
                }

                if (AddValues != null)
                {
                    AddValues.Clear();
                    AddValues = null;
                }

                if (ConnectedDriverKeys != null)
                {
                    ConnectedDriverKeys.Clear();
                    ConnectedDriverKeys = null;
                }

                if (AutoReadItemsByDocument != null)
                {
                    AutoReadItemsByDocument.Clear();
                    AutoReadItemsByDocument = null;
                }

                // ScheduledTimers is cleared after each timer is disposed, but unlike the other
                // collections it is left non-null.
                if (ScheduledTimers != null)
                {
                    foreach (var timer in ScheduledTimers)
                    {
                        timer.Value.Dispose();
                    }
                    ScheduledTimers.Clear();
                }
            }
            catch
            { }
        }

        private void DisconnectDll(string driverKey, DriverExternDll dll)
        {
            object result = null;
            try
            {
                UpdateDriverStatusTag(driverKey, 2, 0, null);

                // The Disconnect method is found by reflection on the runtime instance the first
                // time and cached on the dll object, so later calls skip the lookup.
                MethodInfo method = dll.DisconnectMethod;
                if (method == null)
                {
                    method = dll.RuntimeInstance.GetType().GetMethod("Disconnect");
                    dll.DisconnectMethod = method;
                }
                if (method != null)
                {
                    result = method.Invoke(dll.RuntimeInstance, null);
                    // A result whose string form is "0" counts as success; null or any other value
                    // is logged as an error with the text from GetErrorText.
                    if (result != null && result.ToString() == "0")
                    {
                        UpdateDriverStatusTag(driverKey, -1, 0, null);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Informational, RuntimeSource.DriverRunning,
                            string.Format(StringTable.DriverExternDll_Disconnected, driverKey));
                    }
                    else
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.DriverRunning,
                            string.Format(StringTable.DriverExternDll_Disconnect_Error, driverKey,
                                GetErrorText(dll, result)));
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Exceptions from ApplyTagValues are logged with the "read" label rather than rethrown to
        /// the caller.
        /// </summary>
        public void Driver_ReadFinishEvent(object item)
        {
            try
            {
                ApplyTagValues(item);
            }
            catch (Exception ex)
            {
                LogCallbackException("read", item, ex);
            }
        }
    }
}
