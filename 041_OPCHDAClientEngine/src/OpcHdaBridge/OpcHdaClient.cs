/*
 * Wraps an OpcHdaDllHelper instance and forwards connection, handle lookup, raw and processed
 * reads, insert/replace writes and aggregate lookups to it. Every read and write first checks that
 * the helper exists and reports a connection, and otherwise returns -1 with null or -1 out values
 * instead of calling it. SubscribeDataChanges connects, registers the data change callback and, on
 * its first call, starts a timer that runs OnReconnectTimer after one second and then every
 * fifteen seconds. That callback disconnects and subscribes again with the same callback and
 * target whenever the connection is found down. ReleaseResources stops the timer and disposes the
 * helper, after which the connection-checking members return -1 or false.
 */
using System;
using System.Reflection;
using System.Threading;
using OPCHDAClientEditor;
using ConfigSuite;
using Kernel.Helpers;
using Kernel.Messages;

namespace OpcHdaBridge
{
    /// <summary>
    /// Client for a historical data access server.
    /// </summary>
    internal class OpcHdaClient
    {
        /// <summary>
        /// Holds the System.Threading.Timer once SubscribeDataChanges has run, and is null again
        /// after ReleaseResources.
        /// </summary>
        private object reconnectTimer;
        private object machineName;
        private object serverName;
        /// <summary>
        /// Holds the OpcHdaDllHelper as an object, so each use casts it back. The instance is also
        /// the lock object shared by SubscribeDataChanges and ReleaseResources, and the field is
        /// set to null once it is disposed.
        /// </summary>
        private object helper;

        #region Constructor
        /// <summary>
        /// Constructor of the OpcHdaClient.
        /// </summary>
        public OpcHdaClient(string machineName, string serverName)
        {
            this.machineName = machineName;
            this.serverName = serverName;
            helper = new OpcHdaDllHelper();
        }
        #endregion

        /// <summary>
        /// Connects to the server and registers the data change callback.
        /// </summary>
        public void SubscribeDataChanges(MethodInfo callback, object target)
        {
            try
            {
                // Locks on the same helper instance that ReleaseResources locks, so connecting and
                // disposing do not run at the same time.
                lock (helper as OpcHdaDllHelper)
                {
                    if (helper == null)
                    {
                        return;
                    }

                    // The timer is created only on the first call, so later calls, including those
                    // made by the timer itself, do not add more timers.
                    if (reconnectTimer == null)
                    {
                        // The element order (callback at index 0, target at index 1) is what
                        // OnReconnectTimer reads back from its state argument.
                        object[] o = new object[]
                        {
                            callback, target
                        };
                        // The timer is started before Connect, so a failed first connection is
                        // still retried by the timer.
                        reconnectTimer = new System.Threading.Timer(new TimerCallback(OnReconnectTimer), o, 1000, 15000);
                    }

                    // Connect returns an empty or null string on success; any other text is
                    // treated as the failure reason.
                    string message = ((OpcHdaDllHelper)helper).Connect((string)serverName, (string)machineName);

                    // On failure the text is logged as a warning and the callback is not
                    // registered; the timer makes the next attempt.
                    if (!string.IsNullOrEmpty(message))
                    {
                        string error = string.Format(ConfigSuite.Internationalization.StringTable.OPCHDAEditor_BrowseItemError, message);
                        RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.OPCHDA, error);
                        return;
                    }

                    ((OpcHdaDllHelper)helper).RegisterDataChanged(callback, target);
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so callers cannot tell from this method
                // whether the subscription succeeded.
                RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.OPCHDA, e);
            }
        }

        /// <summary>
        /// Reads item handles for specified item IDs.
        /// </summary>
        public int LookupItemHandles(string[] itemIds, int[] clientHandles, out int[] serverHandles, out int[] errors)
        {
            // Without a connected helper, -1 is returned and both out arrays are null, so callers
            // must check the return value before using the arrays.
            if (helper == null || !((OpcHdaDllHelper)helper).IsConnected())
            {
                serverHandles = null;
                errors = null;
                return -1;
            }

            return ((OpcHdaDllHelper)helper).GetItemHandles(itemIds, clientHandles, out serverHandles, out errors);
        }

        /// <summary>
        /// Reads the history items using the OPC HDA 1.0 semantics.
        /// </summary>
        public int ReadRawValues(DateTime? startTime, DateTime? endTime, int maxValues, bool includeBounds, int[] serverHandles, out object[] values, out int[] errors)
        {
            if (helper != null && ((OpcHdaDllHelper)helper).IsConnected())
            {
                return ((OpcHdaDllHelper)helper).ReadRaw(startTime, endTime, maxValues, includeBounds, serverHandles, out values, out errors);
            }

            values = null;
            errors = null;
            return -1;
        }

        /// <summary>
        /// Reads the history items using the OPC HDA 2.0 semantics.
        /// </summary>
        public int ReadRawValuesByHandle(int transactionId, DateTime? startTime, DateTime? endTime, int maxValues, bool includeBounds, int[] serverHandles, out int cancelId, out int[] errors)
        {
            if (helper != null && ((OpcHdaDllHelper)helper).IsConnected())
            {
                // The 2.0 overload passes a transaction id and returns a cancel id, and hands back
                // no values array.
                return ((OpcHdaDllHelper)helper).ReadRaw(transactionId, startTime, endTime, maxValues, includeBounds, serverHandles, out cancelId, out errors);
            }

            // When not connected, -1 is returned both as the cancel id and as the result.
            cancelId = -1;
            errors = null;
            return -1;
        }

        /// <summary>
        /// Reads the history items using the OPC HDA 1.0 semantics.
        /// </summary>
        public int ReadProcessedValues(DateTime? startTime, DateTime? endTime, TimeSpan resampleInterval, int[] serverHandles, int[] aggregates, out object[] values, out int[] errors)
        {
            if (helper != null && ((OpcHdaDllHelper)helper).IsConnected())
            {
                return ((OpcHdaDllHelper)helper).ReadProcessed(startTime, endTime, resampleInterval, serverHandles, aggregates, out values, out errors);
            }

            values = null;
            errors = null;
            return -1;
        }

        /// <summary>
        /// Reads the history items using the OPC HDA 2.0 semantics.
        /// </summary>
        public int ReadProcessedValuesByHandle(int transactionId, DateTime? startTime, DateTime? endTime, TimeSpan resampleInterval, int[] serverHandles, int[] aggregates, out int cancelId, out int[] errors)
        {
            if (helper != null && ((OpcHdaDllHelper)helper).IsConnected())
            {
                return ((OpcHdaDllHelper)helper).ReadProcessed(transactionId, startTime, endTime, resampleInterval, serverHandles, aggregates, out cancelId, out errors);
            }

            cancelId = -1;
            errors = null;
            return -1;
        }

        /// <summary>
        /// Updates items using the OPC HDA 1.0 semantics.
        /// </summary>
        public int InsertReplaceValues(int[] serverHandles, DateTime[] timestamps, object[] values, int[] qualities, out int[] errors)
        {
            if (helper == null || !((OpcHdaDllHelper)helper).IsConnected())
            {
                errors = null;
                return -1;
            }

            return ((OpcHdaDllHelper)helper).InsertReplace(serverHandles, timestamps, values, qualities, out errors);
        }

        /// <summary>
        /// Updates items using the OPC HDA 2.0 semantics.
        /// </summary>
        public int InsertReplaceValuesWithStatus(int transactionId, int[] serverHandles, DateTime[] timestamps, object[] values, int[] qualities, out int cancelId, out int[] errors)
        {
            if (helper == null || !((OpcHdaDllHelper)helper).IsConnected())
            {
                cancelId = -1;
                errors = null;
                return -1;
            }

            return ((OpcHdaDllHelper)helper).InsertReplace(transactionId, serverHandles, timestamps, values, qualities, out cancelId, out errors);
        }

        /// <summary>
        /// Gets the index of a specified aggregate.
        /// </summary>
        public int GetAggregateIndex(string aggregateName)
        {
            // Unlike the read and write methods, this needs only the helper and does not check for
            // a connection.
            if (helper != null)
            {
                return ((OpcHdaDllHelper)helper).GetAggregatesIndex(aggregateName);
            }

            return -1;
        }

        /// <summary>
        /// Close the connection.
        /// </summary>
        public void DisconnectClient()
        {
            if (helper != null)
            {
                // The helper is disconnected and then unregistered only while it reports a
                // connection; otherwise nothing is done.
                if (((OpcHdaDllHelper)helper).IsConnected())
                {
                    ((OpcHdaDllHelper)helper).Disconnect();
                    ((OpcHdaDllHelper)helper).UnregisterDataChanged();
                }
            }
        }

        /// <summary>
        /// Connects and subscribes again when not connected.
        /// </summary>
        public void EnsureSubscribed(MethodInfo callback, object target)
        {
            // When already connected this does nothing, so an existing registration is left
            // unchanged.
            if (!((OpcHdaDllHelper)helper).IsConnected())
            {
                SubscribeDataChanges(callback, target);
            }
        }

        /// <summary>
        /// Indicates whether connected.
        /// </summary>
        public bool IsClientConnected()
        {
            if (helper != null)
            {
                return ((OpcHdaDllHelper)helper).IsConnected();
            }

            return false;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void ReleaseResources()
        {
            // The timer is disposed first so that no further reconnect attempts are scheduled
            // while the helper is being released.
            if (reconnectTimer != null)
            {
                ((Timer)reconnectTimer).Dispose();
                reconnectTimer = null;
            }

            machineName = null;
            serverName = null;

            // A local copy keeps the lock on the same instance even though the helper field is set
            // to null inside the lock.
            object released = helper;
            if (released != null)
            {
                lock (released)
                {
                    ((OpcHdaDllHelper)released).Dispose();
                    helper = null;
                }
            }
        }

        /// <summary>
        /// Timer callback.
        /// </summary>
        private void OnReconnectTimer(object state)
        {
            bool needsReconnect;

            try
            {
                // An exception thrown while checking the connection is treated the same as being
                // disconnected.
                needsReconnect = !IsClientConnected();
            }
            catch (Exception)
            {
                needsReconnect = true;
            }

            try
            {
                if (needsReconnect)
                {
                    // The old connection is torn down before subscribing again, and any error from
                    // doing so is ignored.
                    DisconnectClient();
                }
            }
            catch (Exception)
            {
            }

            if (needsReconnect)
            {
                // The state is the two-element array built in SubscribeDataChanges; the null and
                // length checks skip the resubscribe for any other state.
                object[] o = state as object[];

                try
                {
                    if (o != null && o.Length > 1)
                    {
                        // Because the timer already exists, this call only reconnects and
                        // registers again; it does not create a second timer.
                        SubscribeDataChanges(o[0] as MethodInfo, o[1]);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
