/*
 * Tracks per-key queues of pending work and tears down extern drivers and runtime state. The two
 * queue checks share PendingThreadQueues, and the head check also reads ChangeTimes, each under
 * its own lock. DisconnectAll walks externDlls and calls DisconnectExternDll for each entry, which
 * finds and calls the driver's Disconnect method through reflection. It then releases the tag
 * dictionaries and auto-save timers.
 */
using System;
using System.Collections;
using System.Reflection;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DriverEditor;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;

namespace DriverEngine
{
    /// <summary>
    /// DiverEngine responsable of teh extern drivers and services
    /// </summary>
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        ///     returns false only if the given id is at the head of the queue of the given object
        ///     and no change time is pending for that object
        /// </summary>
        private bool IsQueueHeadMismatch(int id, object key)
        {
            Queue queue;

            // ChangeTimes is checked and released before PendingThreadQueues is locked, so the two
            // locks are never held at once. Any pending change time answers true at once, whatever
            // the queue holds.
            lock (ChangeTimes)
            {
                if (ChangeTimes.ContainsKey(key))
                {
                    return true;
                }
            }

            lock (PendingThreadQueues)
            {
                // An unseen key gets an empty queue registered here, so this check also creates
                // the queue that later calls use.
                if (!PendingThreadQueues.TryGetValue(key, out queue))
                {
                    queue = new Queue();
                    PendingThreadQueues.Add(key, queue);
                }

                // The pattern match means a head that is not an int counts as a mismatch. For
                // example, a head of 7 and id 7 gives false, while a head of 7 and id 8 gives
                // true.
                if (queue.Count > 0 && queue.Peek() is int head && head == id)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True when the key has no queue or an empty one, and false when work is still waiting.
        /// </summary>
        private bool IsQueueEmpty(object key)
        {
            var retVal = true;

            lock (PendingThreadQueues)
            {
                if (PendingThreadQueues != null && PendingThreadQueues.TryGetValue(key, out var queue) && queue.Count > 0)
                {
                    retVal = false;
                }
            }

            return retVal;
        }

        private void DisconnectAll()
        {
            try
            {
                if (externDlls != null)
                {
                    // Every driver is disconnected before the dictionary is cleared and set to
                    // null, so DisconnectExternDll still sees each entry.
                    foreach (var item in externDlls)
                    {
                        DisconnectExternDll(item.Key, item.Value);
                    }

                    var dict12 = externDlls;

                    dict12?.Clear();
                    externDlls = null;
                }

                if (tagValues != null)
                {
                    tagValues.Clear();
                    tagValues = null;
                }

                if (previousTagValues != null)
                {
                    previousTagValues.Clear();
                    previousTagValues = null;
                }

                if (changedPaths != null)
                {
                    changedPaths.Clear();
                    changedPaths = null;
                }

                if (readOnlyItemsByDocument != null)
                {
                    readOnlyItemsByDocument.Clear();
                    readOnlyItemsByDocument = null;
                }

                // Unlike the dictionaries above, autoSaveTimers is cleared but not set to null
                // once its timers are disposed.
                if (autoSaveTimers != null)
                {
                    var enumerator = autoSaveTimers.GetEnumerator();

                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            var item = enumerator.Current;

                            item.Value.Dispose();
                        }
                    }
                    finally
                    {
                        enumerator.Dispose();
                    }

                    autoSaveTimers.Clear();
                }
            }
            catch
            {
            }
        }

        private void DisconnectExternDll(string dllName, DriverExternDll driverExternDll)
        {
            try
            {
                // Status 2 is set before the call. If no Disconnect method is found, the early
                // return below leaves it at 2.
                UpdateDriverStatus(dllName, 2, 0, null);

                MethodInfo disconnectMethod = driverExternDll.DisconnectMethod;

                if (disconnectMethod == null)
                {
                    // The reflected method is cached on the driver object, so later disconnects
                    // skip the lookup.
                    disconnectMethod = driverExternDll.RuntimeInstance.GetType().GetMethod("Disconnect");
                    driverExternDll.DisconnectMethod = disconnectMethod;
                }

                if (disconnectMethod == null)
                {
                    return;
                }

                // Disconnect is called with no arguments.
                object retVal = disconnectMethod.Invoke(driverExternDll.RuntimeInstance, null);

                // Success is judged by the text of the result. An int 0 or a string "0" counts as
                // success, while null, "1" or any other value is logged as an error.
                if (retVal != null && retVal.ToString() == "0")
                {
                    UpdateDriverStatus(dllName, -1, 0, null);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Driver,
                        string.Format(StringTable.DriverExternDll_Disconnected, dllName));
                }
                else
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver,
                        string.Format(StringTable.DriverExternDll_Disconnect_Error, dllName,
                            GetDriverErrorInfo(driverExternDll, retVal)));
                }
            }
            catch (Exception ex)
            {
                // Reflection and invoke failures land here and are logged with the exception
                // message. The status change made earlier is not undone.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver,
                    string.Format(StringTable.DriverExternDll_Disconnect_Error, dllName, ex.Message));
            }
        }
    }
}
