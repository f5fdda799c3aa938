/*
 * Part of an OPC UA client wrapper that maps a configured security policy string, tears down the
 * connection and its timers, switches the quality of monitored tags between lost and restored
 * values, and forwards browse and read requests. Disconnect reports status before and after
 * teardown, stops every timer, marks all tags as lost, and closes the session only while the
 * client still reports a connection. Browse and BrowseNext go through CheckClient, which
 * reconnects when the client is missing or disconnected.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Linq;
using System.Timers;

using Kernel.Messages;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ActionBook.CommunicationActions;
using ConfigSuite.Internationalization;

using Kernel.Tag;
using Kernel.Protocol.LibUAC;

using LibUA;
using LibUA.Core;

using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace LibUA
{
	public partial class SVClientUaWrapper
	{
        /// <summary>
        /// Substring checks run from most to least specific: "Basic256Sha256" also contains
        /// "Basic256", so testing Basic256 first would map it to the wrong policy. Any string with
        /// no match falls back to None.
        /// </summary>
        private SecurityPolicy SelectSecurityPolicy(string sPolicyAsignedAtCnfg) {
            if (sPolicyAsignedAtCnfg.Contains("Basic256Sha256")) return SecurityPolicy.Basic256Sha256;
            if (sPolicyAsignedAtCnfg.Contains("Basic256")) return SecurityPolicy.Basic256;
            if (sPolicyAsignedAtCnfg.Contains("Basic128Rsa15")) return SecurityPolicy.Basic128Rsa15;
            return SecurityPolicy.None;
		}

        /// <summary>
        /// Every monitored tag gets quality 8 and one debug log line; the connection id only
        /// appears in the message text.
        /// </summary>
        private void OnConnectionLost(string sConnId) {
			if (lTagsMonitored == null) return;

			foreach (ITag tTag in lTagsMonitored)
			{
				string sMsg = string.Format(
						StringTable.OPCUaClient_LostConnection_Tag,
						sConnId, tTag.CommUri.Item, EnumQuality.LostConnection);

                tTag.Quality.Value = 8;
				RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.ProtocolDevice, sMsg);
			}
		}
        /// <summary>
        /// Only tags still at 8 are set back to 192, so tags with any other quality keep it.
        /// </summary>
        private void RestoreTagQualities(string sConnId) {
			if (lTagsMonitored == null) return;
			
			foreach (ITag tTag in lTagsMonitored)
			{
				if (tTag.Quality.ValueInt == 8) {
					tTag.Quality.Value = 192;
				}
			}
		}

        /// <summary>
        /// The finally block empties and drops the id list even if the server call throws, so a
        /// second call returns at once.
        /// </summary>
        private void DeleteSubscriptions() {
			if (this.subscriptionIds == null) return;

			try
			{
                this.client.DeleteSubscription(this.subscriptionIds.ToArray(), out uint[] lStatusCodes);
			}
			catch {
				RuntimeLogger.Log(MessageSeverity.Warning, 
					RuntimeSource.ProtocolDevice, 
					StringTable.OPCUaClient_FailedToUnsubscribe);
			}
			finally {
				if (this.subscriptionIds != null) this.subscriptionIds.Clear();
				this.subscriptionIds = null;
			}
		}
        public void Disconnect()
        {
			this.UpdateStatus(2, 0);
			Thread.Sleep(0);

			// Cancel comes before Dispose so any work still watching the token sees the
			// cancellation.
			if (this.CancelSource != null)
			{
				this.CancelSource.Cancel();
				this.CancelSource.Dispose();
				this.CancelSource = null;
			}

			if (this.PollTimer != null)
			{
				this.PollTimer.Stop();
				this.PollTimer = null;
			}

			if (this.ReconnectTimer != null)
			{
                // Change(-1, -1) stops further callbacks before the timer is disposed.
                this.ReconnectTimer.Change(-1, -1);
				this.ReconnectTimer.Dispose();
				this.ReconnectTimer = null;
			}
			// Tags are marked lost before the session closes.
			OnConnectionLost("All");

            this.DisposePollTimers();

			// When the client is already disconnected, subscriptions are not deleted and the id
			// list is kept.
			if (this.client != null && this.client.IsConnected)
			{
				this.DeleteSubscriptions();
				this.client.CloseSession();
				this.client.Disconnect();
			}

			this.UpdateStatus(-1, 0);
        }

        private void DisposePollTimers() {
			if (this.Timers == null) return;

			foreach (System.Threading.Timer t in Timers) {
				t.Dispose();
			}
			Timers.Clear();
			Timers = null;
			Thread.Sleep(0);
		}

		/// <summary>
		/// Static, so it clears the keep-alive timer and instance list shared by all wrappers.
		/// </summary>
		public static void DisposeTryReconnectTimer()
		{
			if (KeepAliveTimer != null)
			{
				KeepAliveTimer.Dispose();
				KeepAliveTimer = null;
			}

			if (Instances != null) Instances.Clear();
			Instances = null;
		}

		public bool IsConnected() => 
			this.client == null ? false : this.client.IsConnected;
		
		/// <summary>
		/// Good is reported only while connected; otherwise the last stored status is returned.
		/// </summary>
		public StatusCode GetStatusCode()
		{
			if (this.client == null) return this.LastStatus;
			if (this.client.IsConnected) return StatusCode.Good;
			return this.LastStatus;
		}

		/// <summary>
		/// Returns true whenever a client object exists, even if the connect attempt failed, so
		/// callers also check IsConnected.
		/// </summary>
		public bool CheckClient() {

			if (client == null || !client.IsConnected)
			{
				ConnectToServer();
			}

			return client != null;
		}

		#region Browse / Request Node Info

		public BrowseResult[] Browse(
            NodeId node,
            bool includeSubtypes,
            BrowseDirection direction)
		{
            BrowseResult[] resultInfos = null;

			if (!this.CheckClient() || !this.IsConnected()) return resultInfos;

            client.Browse(
                new BrowseDescription[] { 
                    new BrowseDescription(node, direction, NodeId.Zero, includeSubtypes, uint.MaxValue, BrowseResultMask.All) },
                2500,
                out resultInfos);
			return resultInfos;
		}

        public BrowseResult[] BrowseNext(IList<byte[]> contPoints, bool releaseContinuationPoints)
        {
            BrowseResult[] resultInfos = null;

			if (!this.CheckClient()) return resultInfos;
            if (this.IsConnected()) {
				client.BrowseNext(contPoints, releaseContinuationPoints, out resultInfos);
			}
			return resultInfos;
        }

        public DataValue[] Read(NodeId nodeId)
        {
            DataValue[] resultInfos;

			// A null node returns null without contacting the server.
			if (nodeId == null) return null;
            client.Read(new ReadValueId[] { new ReadValueId(nodeId, NodeAttribute.Value, null, default(QualifiedName)) }, out resultInfos);
            return resultInfos;
        }		
		
		#endregion
	}
}
