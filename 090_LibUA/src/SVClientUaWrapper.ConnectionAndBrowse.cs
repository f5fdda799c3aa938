/*
 * Wraps an OPC UA client session for connection checks, teardown, browsing and value reads, and
 * flags the monitored tags when the link drops or comes back. Disconnect drives the teardown: it
 * deletes subscriptions, closes the session, cancels the token source, and stops the heartbeat,
 * read and keep-alive timers. Each field is nulled after release, so a repeated call skips it.
 * Browse and BrowseNext go through CheckClient, which reconnects on demand, while both Read
 * overloads call the client directly. MarkMonitoredTagsLost and UpdateTagQualities share
 * lTagsMonitored: the first sets every tag to NotConnected and logs it, and the second restores
 * only tags still at NotConnected to Good.
 */
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace LibUA;

using System.Threading;
using LibUA.Core;

public partial class SVClientUaWrapper
{
    /// <summary>
    /// The checks are substring tests, so their order matters: a URI containing "Basic256Sha256"
    /// also contains "Basic256" and would map to Basic256 if that test came first. A URI matching
    /// none of the three falls through to None.
    /// </summary>
    private SecurityPolicy GetSecurityPolicy(string policyUri)
    {
        if (policyUri.Contains("Basic256Sha256"))
        {
            return LibUA.Core.SecurityPolicy.Basic256Sha256;
        }

        if (policyUri.Contains("Basic256"))
        {
            return LibUA.Core.SecurityPolicy.Basic256;
        }

        if (policyUri.Contains("Basic128Rsa15"))
        {
            return LibUA.Core.SecurityPolicy.Basic128Rsa15;
        }

        return SecurityPolicy.None;
    }


    private void MarkMonitoredTagsLost(string connectionName)
    {
        if (lTagsMonitored == null)
        {
            return;
        }

        foreach (ITag lTag in lTagsMonitored)
        {
            lTag.Quality.Value = (int)EnumQuality.NotConnected;
            // One warning is logged per tag, built from the connection name, the tag's item and
            // the NotConnected quality.
            string text = string.Format(StringTable.OPCUaClient_LostConnection_Tag, connectionName, lTag.CommUri.Item, EnumQuality.NotConnected);
            RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.OPCUA_Client, text);
        }
    }

    private void UpdateTagQualities(string connectionName)
    {
        if (lTagsMonitored == null)
        {
            return;
        }
        foreach (ITag lTag in lTagsMonitored)
        {
            // Tags holding any other quality are left as they are, so only the ones marked by
            // MarkMonitoredTagsLost are switched back to Good.
            if (lTag.Quality.ValueInt == (int)EnumQuality.NotConnected)
            {
                lTag.Quality.Value = (int)EnumQuality.Good;
            }
        }
    }

    private void DeleteSubscriptions()
    {
        if (MonitoredItemIds == null)
        {
            return;
        }
        try
        {
            // All stored ids go out in a single request, and the per-id results are not inspected.
            client.DeleteSubscription(MonitoredItemIds.ToArray(), out var results);
        }
        catch
        {
            RuntimeLogger.Log(
                (MessageSeverity.Error),
                RuntimeSource.OPCUA_Client,
                (StringTable.OPCUaClient_FailedToUnsubscribe)
            );
        }
        finally
        {
            // This runs even when the request throws, so the list is always dropped and a later
            // call returns early at the null check.
            MonitoredItemIds.Clear();
            MonitoredItemIds = null;
        }
    }

    public void Disconnect()
    {
        try
        {
            // Connection state is set before teardown and again to -1 at the end; a failing session
            // close or disconnect is logged and the cleanup goes on; any other exception in between
            // skips the final state and is logged by the catch.
            UpdateStatusTag(2, 0, null);
            if (client != null)
            {
                if (client.IsConnected)
                {
                    DeleteSubscriptions();
                    try
                    {
                        client.CloseSession();
                        client.Disconnect();
                    }
                    catch (System.Exception ex)
                    {
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCUA_Client, ex.Message);
                    }
                }
            }

            if (CancellationSource != null)
            {
                CancellationSource.Cancel();
                // The field is cleared, so a later Disconnect does not cancel a disposed source.
                CancellationSource.Dispose();
                CancellationSource = null;
            }

            if (HeartbeatTimer != null)
            {
                HeartbeatTimer.Stop();
                HeartbeatTimer = null;
            }

            DisposeTimers();
            if (keepAliveTimer != null)
            {
                keepAliveTimer.Dispose();
                keepAliveTimer = null;
            }

            UpdateStatusTag(-1, 0, null);
        }
        catch (System.Exception ex)
        {
            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCUA_Client, ex.Message);
        }
    }

    private void DisposeTimers()
    {
        if (ReadTimers == null)
        {
            return;
        }
        foreach (Timer item in ReadTimers)
        {
            item.Dispose();
        }
        ReadTimers.Clear();
        ReadTimers = null;
    }

    /// <summary>
    /// This is static and works on the shared KeepAliveTimer and ActiveClients fields, not on the
    /// instance keepAliveTimer that Disconnect releases. Afterwards both fields are null.
    /// </summary>
    public static void DisposeTryReconnectTimer()
    {
        if (KeepAliveTimer != null)
        {
            KeepAliveTimer.Dispose();
            KeepAliveTimer = null;
        }

        if (ActiveClients == null)
        {
            return;
        }
        ActiveClients.Clear();
        ActiveClients = null;
    }

    public bool IsConnected()
    {
        if (client != null)
        {
            return client.IsConnected;
        }
        return false;
    }

    public StatusCode GetStatusCode()
    {
        // Reports Good while connected, and otherwise the last stored status code.
        if (client != null && client.IsConnected)
        {
            return StatusCode.Good;
        }
        return LastStatusCode;
    }

    public bool CheckClient()
    {
        if (client != null && client.IsConnected)
        {
            return true;
        }

        ConnectAndActivateSession();
        // This is true whenever a client object exists after the reconnect attempt, even if it is
        // not connected, so callers such as Browse check IsConnected again.
        return client != null;
    }

    public BrowseResult[] Browse(NodeId node, bool includeSubtypes, BrowseDirection direction)
    {
        BrowseResult[] array = null;
        if (!CheckClient())
        {
            return array;
        }
        if (client == null || !client.IsConnected)
        {
            return array;
        }
        // Replies are capped at 2500 references per node; anything beyond that comes back with a
        // continuation point for BrowseNext. The description uses a null reference type and an
        // all-classes mask, so every reference in the given direction is returned.
        uint maxReferencesPerNode = 2500u;
        BrowseDescription[] descriptions = new BrowseDescription[1]
            { new BrowseDescription(node, direction, NodeId.Zero, includeSubtypes, uint.MaxValue, BrowseResultMask.All) };
        client.Browse(descriptions, maxReferencesPerNode, out array);
        return array;
    }

    public BrowseResult[] BrowseNext(IList<byte[]> contPoints, bool releaseContinuationPoints)
    {
        BrowseResult[] results = null;
        if (!CheckClient())
        {
            return results;
        }

        if (client != null && client.IsConnected)
        {
            // Per OPC UA, passing true frees the server's continuation points instead of fetching
            // the next batch.
            client.BrowseNext(contPoints, releaseContinuationPoints, out results);
        }

        return results;
    }

    public DataValue[] Read(NodeId nodeId)
    {
        DataValue[] array = null;
        // Only a null nodeId is guarded; the Value attribute of that single node is read, giving
        // one DataValue.
        if (nodeId == null)
        {
            return array;
        }

        client.Read(new ReadValueId[1]
        {
            new ReadValueId(nodeId, NodeAttribute.Value, null, default(QualifiedName))
        }, out array);
        return array;
    }

    public DataValue[] Read(List<NodeId> nodes)
    {
        DataValue[] results = null;
        if (nodes == null)
        {
            return results;
        }

        {
            List<ReadValueId> list = new List<ReadValueId>();
            // One request entry is built per node in list order, so results line up with nodes by
            // index. An empty list sends an empty request.
            foreach (NodeId node in nodes)
            {
                ReadValueId item = new ReadValueId(node, NodeAttribute.Value, null, default(QualifiedName));
                list.Add(item);
            }

            client.Read(list.ToArray(), out results);
            return results;
        }
    }
}
