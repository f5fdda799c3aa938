/*
 * Tears down the OPC UA connection, updates tag quality when the link drops or returns, maps
 * security policy strings, and wraps Browse, BrowseNext and Read. Disconnect releases resources in
 * a fixed order: status update, subscription deletion, session close, cancellation, poll timer,
 * retry timers, reconnect timer, final status. Browse and BrowseNext reconnect on demand through
 * CheckClient and store their last status codes.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Json;
using Kernel.Messages;
using Kernel.Runtime;
using Kernel.Tag;
using LibUA.Core;
using LibUA.Crypto;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace LibUA;

public partial class SVClientUaWrapper
{
	/// <summary>
	/// Substring ordinal match, so order matters: a string containing Basic256Sha256 also contains
	/// Basic256 and must be tested first. Anything unmatched, including an empty string, yields
	/// None.
	/// </summary>
	private SecurityPolicy ParseSecurityPolicy(string securityPolicyStr)
	{
		if (securityPolicyStr.Contains("Basic256Sha256", StringComparison.Ordinal))
		{
			return SecurityPolicy.Basic256Sha256;
		}
		if (securityPolicyStr.Contains("Basic128Rsa15", StringComparison.Ordinal))
		{
			return SecurityPolicy.Basic128Rsa15;
		}
		if (securityPolicyStr.Contains("Basic256", StringComparison.Ordinal))
		{
			return SecurityPolicy.Basic256;
		}
		return SecurityPolicy.None;
	}

	private void MarkTagsLostConnection(string? messageSource)
	{
		if (lTagsMonitored == null)
		{
			return;
		}

		foreach (var itagMonitored in lTagsMonitored)
		{
			// Every monitored tag is forced to Bad and gets its own error log entry.
			itagMonitored.Quality.Value = (int)EnumQuality.Bad;
			var msg = string.Format(StringTable.OPCUaClient_LostConnection_Tag, messageSource,
				itagMonitored.CommUri.Item, EnumQuality.Bad);
			RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.DataConnector, msg);
		}
	}

	private void RestoreTagQuality(string? messageSource)
	{
		if (lTagsMonitored == null)
		{
			return;
		}

		foreach (var itagMonitored in lTagsMonitored)
		{
			// Only tags currently Bad go back to Good; any other quality is left untouched.
			if (itagMonitored.Quality.ValueInt == (int)EnumQuality.Bad)
			{
				itagMonitored.Quality.Value = (int)EnumQuality.Good;
			}
		}
	}

	private void DeleteSubscriptions()
	{
		if (subscriptionIds == null)
		{
			return;
		}

		// A failed delete is logged at L1 and swallowed; the id list is still cleared and nulled,
		// so a repeated call returns early.
		try
		{
			client.DeleteSubscription(subscriptionIds.ToArray(), out _);
		}
		catch
		{
			RuntimeLogger.Log(MessageSeverity.L1, RuntimeSource.DataConnector,
				StringTable.OPCUaClient_FailedToUnsubscribe);
		}

		subscriptionIds.Clear();
		subscriptionIds = null;
	}

	public void Disconnect()
	{
		try
		{
			// Reports 2 before teardown and -1 after it; an exception anywhere in between is
			// logged and the final -1 update is skipped.
			UpdateDriverStatus(2, 0, null);

			if (client != null)
			{
				// Subscriptions are deleted before CloseSession, while the client can still send
				// the request.
				if (IsConnected())
				{
					DeleteSubscriptions();
					try
					{
						client.CloseSession();
						client.Disconnect();
					}
					catch (Exception ex)
					{
						RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.DataConnector, ex.Message);
					}
				}
			}

			if (cancellationSource != null)
			{
				// Cancel precedes Dispose so pending work observes cancellation; nulling lets a
				// second Disconnect skip this block.
				cancellationSource.Cancel();
				cancellationSource.Dispose();
				cancellationSource = null;
			}

			if (pollTimer != null)
			{
				pollTimer.Stop();
				pollTimer = null;
			}

			DisposeRetryTimers();

			if (reconnectTimer != null)
			{
				reconnectTimer.Dispose();
				reconnectTimer = null;
			}

			UpdateDriverStatus(-1, 0, null);
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.DataConnector, ex.Message);
		}
	}

	private void DisposeRetryTimers()
	{
		if (activeTimers == null)
		{
			return;
		}

		foreach (var timer in activeTimers)
		{
			timer.Dispose();
		}
		activeTimers.Clear();
		activeTimers = null;
	}

	/// <summary>
	/// Static, so it clears the shared client list and keep-alive timer for every instance at once.
	/// </summary>
	public static void DisposeTryReconnectTimer()
	{
		activeClients?.Clear();
		activeClients = null;
		keepAliveTimer?.Dispose();
		keepAliveTimer = null;
	}
	public bool IsConnected()
	{
		return client != null && client.IsConnected;
	}

	public StatusCode GetStatusCode()
	{

		// A null or disconnected client reports the last stored clientStatus; only a live
		// connection reports Good.
		if (client == null)
		{
			return clientStatus;
		}

		return !client.IsConnected ? clientStatus : StatusCode.Good;
	}

	public bool CheckClient()
	{
		if (client == null || !client.IsConnected)
		{
			// Returns true whenever a client object exists, even if ConnectToServer did not manage
			// to connect.
			ConnectToServer();
		}

		return client != null;
	}

	public BrowseResult[]? Browse(NodeId node, bool includeSubtypes, BrowseDirection direction)
	{
		BrowseResult[]? results = null;
		if (!CheckClient())
		{
			LastBrowseStatus = clientStatus;
			return results;
		}
		if (client != null)
		{
			// One request for the node: any reference type below NodeId.Zero, all node classes,
			// all result fields, up to 2500 references per node; the rest come back as
			// continuation points for BrowseNext.
			LastBrowseStatus = client.Browse(new BrowseDescription[] { new(node, direction, NodeId.Zero, includeSubtypes, 0xFFFFFFFF, BrowseResultMask.All) }, 2500u, out results);
		}

		return results;
	}

	public BrowseResult[]? BrowseNext(IList<byte[]> contPoints, bool releaseContinuationPoints)
	{
		BrowseResult[]? results = null;
		if (!CheckClient())
		{
			LastBrowseNextStatus = clientStatus;
			return results;
		}
		if (client != null)
		{
			LastBrowseNextStatus = client.BrowseNext(contPoints, releaseContinuationPoints, out results);
		}

		return results;
	}

	public DataValue[]? Read(NodeId? nodeId)
	{

		DataValue[]? results = null;
		if (nodeId == null)
		{
			return results;
		}

		// No reconnect attempt here; a null nodeId returns null and leaves LastReadStatus
		// unchanged.
		LastReadStatus = client!.Read(new ReadValueId
		[] { new(nodeId, NodeAttribute.Value, null, default) }
			, out results);
		return results;
	}
}
