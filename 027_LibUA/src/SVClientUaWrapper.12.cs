/*
 * Holds the connection, security and subscription settings for an OPC UA client wrapper, turning
 * the constructor's text options into LibUA security enums and a user-token policy name. The
 * constructor tries ConnectToServer once. If that fails and reconnect was requested, it registers
 * the instance in a static list shared by every wrapper. The first such registration starts one
 * shared 5-second PeriodicTimer and calls RunAsync. The static list and timer are created under
 * RegisterLock, and other members keep status tags, document names and stored subscription
 * settings.
 */
using LibUA.Core;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Timers;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Engine;

namespace LibUA
{
	public partial class SVClientUaWrapper
	{
		private SVClientUa oClient;
		
		private StatusCode LastStatus;

		private ApplicationDescription[] Applications;
		private EndpointDescription[] Endpoints;
		private ApplicationDescription Application;
		private readonly string Host;
		private readonly int Port;
		private readonly string ServerName;
		private readonly int Timeout;
		private readonly List<string> Documents;
        private List<TagMonitoredItem> monitoredItems;
		private MessageSecurityMode SecurityMode = MessageSecurityMode.None;
		private LibUA.Core.SecurityPolicy Policy = LibUA.Core.SecurityPolicy.None;
		private string UserName;
		private string Password;
		private string UserTokenPolicy;
		private bool IsAnonymous;
		private int PublishingInterval = 1000;
		private uint MaxNotificationsPerPublish = 1000;
		private byte Priority;
		private int SamplingInterval = 500;
		private uint QueueSize = 1;
		private bool DiscardOldest;
		private Actions RequestedActions;
		
		private Dictionary<ITag, string> TagToDocument;
		public List<ITag> lTagsMonitored = new List<ITag>();
		private DriverStatus Status;
		private CancellationTokenSource CancelSource;
		private System.Timers.Timer PollTimer;
		private System.Threading.Timer ReconnectTimer;

		private List<System.Threading.Timer> Timers;

		public Dictionary<ITag, string> itemsToSubscribe;
		private List<string> ReadOnlyDocs = new List<string>();
		private List<uint> subscriptionIds = new List<uint>();
		private List<string> EncryptionAlgorithms = new List<string>() { "http://www.w3.org/2001/04/xmlenc#rsa-oaep", "http://www.w3.org/2001/04/xmlenc#rsa-1_5","http://opcfoundation.org/UA/security/rsa-oaep-sha2-256",
"http://opcfoundation.org/UA/security/rsa-pss-sha2-256"};
		/// <summary>
		/// Static members are shared across all wrappers: the list of instances awaiting reconnect
		/// and the single keep-alive timer, whose creation RegisterLock serializes.
		/// </summary>
		private static List<SVClientUaWrapper> Instances;
		private static PeriodicTimer KeepAliveTimer;
		private static readonly object RegisterLock = new object();
		private bool _loop;
		private IEngine Engine;
		private static SVClientUaWrapper Instance;

        public SVClientUaWrapper(string ip, int port, string serverName, int timeout, bool isAnonymous, string username, string password, string messageSecurity, string securityPolicy, bool tryReconnect, string docName, IEngine engine, DriverStatus driverStatus)
		{
			Host = ip;
			Port = port;
			ServerName = serverName;
			Timeout = timeout;

			//Subscription Tag
			Documents = new List<string>();
			Documents.Add(docName);

            // Matching is exact and case-sensitive, and any other value (for example "sign" or
            // null) falls back to None.
            if (messageSecurity == "None")
            {
                SecurityMode = MessageSecurityMode.None;
            }
            else if (messageSecurity == "Sign")
            {
                SecurityMode = MessageSecurityMode.Sign;
            }
            else if (messageSecurity == "SignEncrypt")
            {
                SecurityMode = MessageSecurityMode.SignAndEncrypt;
            }
            else
            {
                SecurityMode = MessageSecurityMode.None;
            }

            // The same exact matching applies here: "Aes128Sha256RsaOaep" maps to
            // Aes128_Sha256_RsaOaep, while an unrecognized name silently becomes None.
            if (securityPolicy == "None")
            {
                Policy = LibUA.Core.SecurityPolicy.None;
            }
            else if (securityPolicy == "Basic256")
            {
                Policy = LibUA.Core.SecurityPolicy.Basic256;
            }
			else if (securityPolicy == "Basic128Rsa15")
            {
                Policy = LibUA.Core.SecurityPolicy.Basic128Rsa15;
            }
            else if (securityPolicy == "Basic256Sha256")
            {
                Policy = LibUA.Core.SecurityPolicy.Basic256Sha256;
            }
			else if (securityPolicy == "Aes128Sha256RsaOaep")
            {
                Policy = LibUA.Core.SecurityPolicy.Aes128_Sha256_RsaOaep;
            }
			else if (securityPolicy == "Aes256Sha256RsaPss")
            {
                Policy = LibUA.Core.SecurityPolicy.Aes256_Sha256_RsaPss;
            }
            else
            {
                Policy = LibUA.Core.SecurityPolicy.None;
            }

            UserName = username;
            Password = password;
            IsAnonymous = isAnonymous;

			// The token policy follows the resolved Policy, not SecurityMode. Policy None forces
			// "anonymous" even when isAnonymous is false and a username is given. Basic128Rsa15
			// with isAnonymous false gives "username_basic128". Basic256Sha256 with isAnonymous
			// false gives "username_basic256", as does any other non-None policy.
			if (Policy == LibUA.Core.SecurityPolicy.None)
            {
                UserTokenPolicy = "anonymous";
            }
            else if (securityPolicy == "Basic128Rsa15")
            {
                UserTokenPolicy = isAnonymous ? "anonymous" : "username_basic128";
            }
			else
            {
                UserTokenPolicy = isAnonymous ? "anonymous" : "username_basic256";
            }

			RequestedActions = Actions.Normal;

			Engine = engine;

            // A null driverStatus gets a new DriverStatus, so Status is normally non-null after
            // construction.
            Status = driverStatus != null ? driverStatus.Copy() : new DriverStatus();

			// A successful first connection returns here, so no CancelSource is created and the
			// instance never joins the reconnect list. A failure with tryReconnect false also
			// leaves it unregistered.
			if (ConnectToServer())
				return;

			if (tryReconnect)
			{
				// This token source is passed as stateInfo to RegisterInstance, which hands it to
				// RunAsync.
				CancelSource = new CancellationTokenSource();

				RegisterInstance(CancelSource);
			}
		}

		/// <summary>
		///	Add a tag in tag list of driver status
		/// </summary>
		/// <param name="tag">tag</param>
		/// <param name="type">type of status tag</param>
		public void AddStatusTag(ITag tag, int type)
		{
			// Status may be null, and then the tag is ignored rather than throwing.
			if (Status != null)
				Status.AddStatusTag(tag, type);
		}

		/// <summary>
		///	Remove a tag in tag list of driver status
		/// </summary>
		/// <param name="tag">tag</param>
		/// <param name="type">type of status tag</param>
		public void RemoveStatusTag(ITag tag, int type)
		{
			if (Status is null)
				return;

			Status.RemoveStatusTag(tag, type);
		}

		/// <summary>
		///	Set the Iengine
		/// </summary>
		/// <param name="engine"></param>
		public void SetEngine(IEngine engine)
		{
			Engine = engine;

			// Before a client exists only the wrapper field changes, and the stored Engine is the
			// value available later.
			if (oClient != null)
				oClient.Engine = engine;
		}

		/// <summary>
		/// Update Subscription Settings of a driver instance
		/// </summary>
		/// <param name="publishingInterval">Interval of each cycle of subscription</param>
		/// <param name="maxNotificationPerPublish">Max notification of each cycle</param>
		/// <param name="priority">Priority of sucbscription</param>
		/// <param name="samplingInterval">Sampling interval</param>
		/// <param name="queueSize">Queue size of subscription</param>
		/// <param name="discardOldest">Discard oldest</param>
		public void UpdateSubscriptionSettings(int publishingInterval, uint maxNotificationPerPublish, byte priority, int samplingInterval, uint queueSize, bool discardOldest)
		{
			// These values are only stored in fields. Nothing in this method pushes them to a
			// subscription that already exists.
			PublishingInterval = publishingInterval; MaxNotificationsPerPublish = maxNotificationPerPublish; Priority = priority;
			SamplingInterval = samplingInterval; QueueSize = queueSize; DiscardOldest = discardOldest;
		}

		/// <summary>
		/// Get the read-only docs
		/// </summary>
		/// <returns>List with docs</returns>
		public List<string> DocsReadOnly
		{
			get
			{
				// The list is recreated if it was set to null, so callers always receive a usable
				// list.
				if (ReadOnlyDocs == null)
					ReadOnlyDocs = new List<string>();

				return ReadOnlyDocs;
			}
		}

		/// <summary>
		/// Add a doc to subscription
		/// </summary>
		/// <param name="docName"></param>
		public void AddSubscription(string docName)
		{
			// Duplicates are not checked, so adding the same name twice counts twice in
			// GetNumberOfDocuments.
			Documents.Add(docName);
		}

		/// <summary>
		/// Gets the number of docs inside of driver
		/// </summary>
		/// <returns>Number docs inside of driver</returns>
		public int GetNumberOfDocuments()
		{
			// Guards against a null list and reports zero instead of throwing.
			if (Documents is null)
				return 0;

			return Documents.Count;
		}

		/// <summary>
		/// Registers this instance and starts the shared periodic timer
		/// </summary>
		/// <param name="stateInfo"></param>
		private void RegisterInstance(Object stateInfo)
		{
			// Instances failing at the same time create the shared list and timer once.
			lock (RegisterLock)
			{
				if (Instances == null)
					Instances = new List<SVClientUaWrapper>();

				List<SVClientUaWrapper> instances2 = Instances;

				// The list object is also locked during the add, and the Contains check keeps a
				// repeated registration of the same wrapper from adding it twice.
				lock (instances2)
				{
					if (!Instances.Contains(this)) { Instances.Add(this); }
				}

				// Only the first registration creates the timer and starts RunAsync. Later ones
				// just join the list, so RunAsync receives the stateInfo of that first registrant
				// only.
				if (KeepAliveTimer != null)
					return;

				// One tick every 5 seconds, shared by all registered instances.
				KeepAliveTimer = new PeriodicTimer(TimeSpan.FromSeconds(5));

				RunAsync(stateInfo);
			}
		}
	}
}
