using System;
using System.Buffers;
using System.Numerics;
using System.Threading;
using System.Threading.Tasks;
using LibUA;
using LibUA.Core;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Channels;
using ConfigSuite;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;

namespace LibUA
{
    public partial class SVClientUaWrapper 
    {
        #region Attributes
        private SVClientUa client;
        private StatusCode LastStatusCode;
        private ApplicationDescription[] Applications;
        private EndpointDescription[] Endpoints;
        private ApplicationDescription ServerDescription;
        private readonly string EndpointUrl;
        private readonly int Port;
        private readonly string ServerName;
        private readonly int Timeout;
        private readonly List<string> DocumentNames = new List<string>();
        private List<TagMonitoredItem> MonitoredItems;
        //Channel Settings
        private MessageSecurityMode securityMode = MessageSecurityMode.None;
        private SecurityPolicy Policy = SecurityPolicy.None;
        private string UserName;
        private string Password;
        private string UserTokenPolicy;
        private bool IsAnonymous;
        //Subscription settings
        private int PublishInterval = 1000;
        private uint BatchSize = 1000;
        private int samplingInterval = 500;
        private uint QueueSize = 1;
        private byte Priority;
        private bool DiscardOldest;
        /// <summary>
        /// The state machine starts in Error until a connection succeeds.
        /// </summary>
        private Actions CurrentAction = Actions.Error; //SM
        private Dictionary<ITag, string> SubscribedItems;
        public List<ITag> lTagsMonitored = new();
        private DriverStatus Status;
        private CancellationTokenSource CancellationSource;
        private System.Timers.Timer HeartbeatTimer;
        private Timer? keepAliveTimer;
        private List<Timer> ReadTimers;
        public Dictionary<ITag, string> itemsToSubscribe;
        private List<string> ReadOnlyDocuments = new List<string>();
        private List<uint> MonitoredItemIds = new List<uint>();
        private List<string> SecurityAlgorithmUris = new List<string>
        {
            "http://www.w3.org/2001/04/xmlenc#rsa-oaep",
            "http://www.w3.org/2001/04/xmlenc#rsa-1_5",
            "http://opcfoundation.org/UA/security/rsa-oaep-sha2-256",
            "http://opcfoundation.org/UA/security/rsa-pss-sha2-256"
        };
        /// <summary>
        /// This list is static and shared by all wrappers. It holds every instance waiting for a
        /// reconnect.
        /// </summary>
        private static List<SVClientUaWrapper> ActiveClients;
        private static PeriodicTimer KeepAliveTimer;
        private static readonly object KeepAliveInitLock = new object();
        private bool IgnoreArrayIndex=false;
        private IEngine Engine;
        private static SVClientUaWrapper Instance;
        #endregion Attributes

        #region Constructor

        /// <summary>
        /// Constructor for ClientUaWrapper
        /// </summary>
        /// <param name="ip">Ip address of the server</param>
        /// <param name="port">port of the server</param>
        /// <param name="serverName">name of the server</param>
        /// <param name="timeout">the number of ms to wait to try to reconnect to server</param>
        /// <param name="isAnonymous">if the user is anonymous</param>
        /// <param name="username">the username</param>
        /// <param name="password">the password</param>
        /// <param name="messageSecurity">the message security mode for the connection.Can be None,Sign,SignEncrypt</param>
        /// <param name="securityPolicy">the security policy for the connection.Can be None,Basic256,Basic256Sha256</param>
        /// <param name="tryReconnect">if the server should try to reconnect or to sign an error</param>
        /// <param name="docName">the doc name with the whole ip address</param>
        /// <param name="driverStatus">the status DriverStatus if it was given</param>
        public SVClientUaWrapper(string ip, int port, string serverName, int timeout, bool isAnonymous, string username, string password,
            string messageSecurity, string securityPolicy, bool tryReconnect, string docName, IEngine engine,DriverStatus driverStatus, int arrayBrowseMode)
        {
            // Array browse mode 0 sends no index range (as the Windows copy does).
            this.IgnoreArrayIndex = arrayBrowseMode == 0;
            // The constructing document is registered first, so the count starts at one.
            DocumentNames.Add(docName);
            this.EndpointUrl = ip;
            this.Port = port;
            this.ServerName = serverName;
            this.Timeout = timeout;
            this.UserName = username;
            this.Password = password;
            this.IsAnonymous = isAnonymous;
            this.Engine = engine;
            // When no status is given, a new DriverStatus is created, so Status is never null
            // after construction.
            this.Status = driverStatus != null ? driverStatus.Copy() : new DriverStatus();
            #region set channel setting

            #region securityMode

            switch (messageSecurity)
            {
                case "None":
                    securityMode = MessageSecurityMode.None;
                    break;
                case "Sign":
                    securityMode = MessageSecurityMode.Sign;
                    break;
                case "SignEncrypt":
                    securityMode = MessageSecurityMode.SignAndEncrypt;
                    break;
                // Any unrecognised mode string falls back to None. For example, "SignAndEncrypt"
                // is not matched, because only "SignEncrypt" is accepted.
                default:
                    securityMode = MessageSecurityMode.None;
                    break;
            }
            #endregion securityMode

            #region securityPolicy

            switch (securityPolicy)
            {
                case "None":
                    this.Policy = SecurityPolicy.None;
                    // Policy None always uses the anonymous token policy, even when isAnonymous is
                    // false and credentials were given.
                    this.UserTokenPolicy = "anonymous";
                    break;
                case "Basic128Rsa15":
                    this.Policy = SecurityPolicy.Basic128Rsa15;
                    this.UserTokenPolicy = isAnonymous ? "anonymous" : "username_basic128";
                    break;
                case "Basic256":
                    this.Policy = SecurityPolicy.Basic256;
                    this.UserTokenPolicy = isAnonymous ? "anonymous" : "username_basic256";
                    break;
                case "Basic256Sha256":
                    this.Policy = SecurityPolicy.Basic256Sha256;
                    // Basic256Sha256 and both AES policies reuse the username_basic256 token
                    // policy. Only Basic128Rsa15 has its own.
                    this.UserTokenPolicy = isAnonymous ? "anonymous" : "username_basic256";
                    break;
                case "Aes128Sha256RsaOaep":
                    this.Policy = SecurityPolicy.Aes128_Sha256_RsaOaep;
                    this.UserTokenPolicy = isAnonymous ? "anonymous" : "username_basic256";
                    break;
                case "Aes256Sha256RsaPss":
                    this.Policy = SecurityPolicy.Aes256_Sha256_RsaPss;
                    this.UserTokenPolicy = isAnonymous ? "anonymous" : "username_basic256";
                    break;
                // Any unrecognised policy string falls back to None with an anonymous token, so no
                // exception is thrown for bad configuration.
                default:
                    this.Policy = SecurityPolicy.None;
                    this.UserTokenPolicy = "anonymous";
                    break;
            }
            #endregion securityPolicy

            #endregion


            // The shared reconnect loop gets involved here when this first connect fails and the
            // caller asked for retries (later, the connection watchdog hands it a lost connection).
            // Otherwise CancellationSource stays null and a failed connection is not retried from here.
            if (!ConnectAndActivateSession())
            {
                if (tryReconnect)
                {
                    CancellationSource = new CancellationTokenSource();

                    StartKeepAlive(CancellationSource);
                }
            }
            
        }

        #endregion Constructor

        #region Methods

        #region Call To EngineMsg

        public void AddStatusTag(ITag tag, int type, IDriverAsDeviceDocument doc)
        {
            var driverStatus = this.Status;
            // A missing status makes the call a silent no-op instead of throwing.
            if (driverStatus == null)
            {
                return;
            }

            driverStatus.AddStatusTag(tag, type, doc);
        }


        public void RemoveStatusTag(ITag tag, int type, IDriverAsDeviceDocument doc)
        {
            var driverStatus = this.Status;
            if (driverStatus == null)
            {
                return;
            }

            driverStatus.RemoveStatusTag(tag, type, doc);
        }

        #endregion Call To EngineMsg
       
        public void SetEngine(IEngine engine)
        {
            Engine = engine;
            // The client may not exist yet if the connect failed. The engine is still stored so it
            // can be used later.
            if (client != null)
            {
                client.Engine = engine;
            }
                
        }

        /// <summary>
        /// Update the Subscription Settings for all channels
        /// </summary>
        /// <param name="publishingInterval">the rate at which the server should send updates in milliseconds</param>
        /// <param name="maxNotificationPerPublish">the max number of notifications the server should send for a publish request</param>
        /// <param name="priority">the priority of messages sent by the server</param>
        /// <param name="samplingInterval">the rate at which the server should sample the variables for any changes in milliseconds</param>
        /// <param name="queueSize">the size of the queue to sample data sent by the server</param>
        /// <param name="discardOldest">if the discardOldest should be enabled</param>
        public void UpdateSubscriptionSettings(int publishingInterval, uint maxNotificationPerPublish,
            byte priority, int samplingInterval, uint queueSize, bool discardOldest)
        {
            // These values are only stored. Nothing here reapplies them to an existing
            // subscription.
            this.PublishInterval = publishingInterval;
            this.BatchSize = maxNotificationPerPublish;
            this.Priority = priority;
            this.samplingInterval = samplingInterval;
            this.QueueSize = queueSize;
            this.DiscardOldest = discardOldest;
        }
        public List<string> DocsReadOnly
        {
            get
            {
                // The list is recreated lazily, so callers always get a non-null list they can add
                // to.
                if (ReadOnlyDocuments == null) ReadOnlyDocuments = new List<string>();
                return ReadOnlyDocuments;
            }
        }
        public void AddSubscription(string docName)
        {
            // Duplicate document names are ignored, so each document is counted once by
            // GetNumberOfDocuments.
            if (DocumentNames == null || DocumentNames.Contains(docName)) return;
            DocumentNames.Add(docName);
        }

        public int GetNumberOfDocuments()
        {
            if (DocumentNames == null) return 0;
            return DocumentNames.Count;
        }

        /// <summary>
        /// Register this client for reconnection and start the shared reconnect loop if it is not running yet
        /// </summary>
        /// <param name="cancellation">cancellation token</param>
        private void StartKeepAlive(object cancellation)
        {
            // Wrappers failing at the same time create the shared list and timer once.
            lock (KeepAliveInitLock)
            {
                if (ActiveClients == null)
                {
                    ActiveClients = new List<SVClientUaWrapper>();
                }

                var clients = ActiveClients;
                lock (clients)
                {
                    if (!ActiveClients.Contains(this))
                    {
                        ActiveClients.Add(this);
                    }
                }

                if (KeepAliveTimer == null)
                {
                    // This is one static timer for every instance. The first wrapper that needs it
                    // creates it and starts the loop. Later wrappers only add themselves to
                    // ActiveClients and are picked up on the next five-second tick.
                    KeepAliveTimer = new PeriodicTimer(TimeSpan.FromSeconds(5));
                    // The task is not awaited, so the constructor returns while the loop keeps running
                    // in the background.
                    KeepAliveAsync(cancellation);
                }
            }
        }
        

        /// <summary>
        /// Try to Reconnect to the server until it's done
        /// </summary>
        /// <param name="cancellation">cancellation token</param>
        private async Task KeepAliveAsync(object? cancellation)
        {
            // A null argument ends the loop at once and nothing is retried. The constructor and the
            // connection watchdog always pass a CancellationTokenSource.
            if (cancellation == null) return;
            CancellationTokenSource cTS = (CancellationTokenSource)cancellation;
            // The loop ticks every five seconds until DisposeTryReconnectTimer disposes the timer
            // (the engine stops).
            while (true)
            {
                if (ActiveClients == null)
                {
                    ActiveClients = new List<SVClientUaWrapper>();
                }

                // This repeats the registration done in StartKeepAlive, only while this wrapper is
                // not connected: a connected one on the list would be subscribed again each tick.
                lock (ActiveClients)
                {
                    if (!ActiveClients.Contains(this) && !IsConnected())
                    {
                        ActiveClients.Add(this);
                    }
                }

                // The timer is recreated if it was cleared, so the loop keeps its five-second
                // period.
                if (KeepAliveTimer is null)
                {
                    KeepAliveTimer = new PeriodicTimer(TimeSpan.FromSeconds(5));
                }

                if (!await KeepAliveTimer.WaitForNextTickAsync())
                    return;
                if (ActiveClients == null)
                {
                    continue;
                }

                // A copy: a wrapper that reconnects leaves ActiveClients during the pass.
                var copy = ActiveClients.ToArray();
                foreach (var wrapper in copy)
                {
                    try
                    {
                        MonitorConnection(wrapper);
                    }
                    catch (Exception exception)
                    {
                        // A failure for one wrapper marks only that wrapper as Error. The loop
                        // then continues with the others.
                        wrapper.CurrentAction = Actions.Error;
                    }
                }
            }
        }
        #endregion Methods
        /// <summary>
        /// One pass of the keep-alive loop for a wrapper: tries one reconnect; once connected,
        /// leaves the pending list and subscribes the waiting items with those subscribed before
        /// the connection was lost (a new session holds no subscriptions).
        /// </summary>
        private static void MonitorConnection(object client)
        {
            bool status = ((SVClientUaWrapper)client).IsConnected();
            if (!status)
            {
                ((SVClientUaWrapper)client).CheckClient();
                status = ((SVClientUaWrapper)client).IsConnected();
            }
            // Still not connected: the next tick tries again.
            if (!status) return;
            bool lockTaken = false;
            try
            {
                // Other threads share ActiveClients, so removal happens under its lock.
                Monitor.Enter(ActiveClients, ref lockTaken);
                ActiveClients.Remove((SVClientUaWrapper)client);
            }
            finally
            {
                // Releases only if Enter actually took the lock.
                if (lockTaken) Monitor.Exit(ActiveClients);
            }
            SVClientUaWrapper wrapper = (SVClientUaWrapper)client;
            wrapper.client.lTagsMonitored = wrapper.lTagsMonitored;
            if (wrapper.itemsToSubscribe == null)
                wrapper.itemsToSubscribe = new Dictionary<ITag, string>();
            foreach (var item in wrapper.SubscribedItems ?? new Dictionary<ITag, string>())
                wrapper.itemsToSubscribe[item.Key] = item.Value;
            wrapper.SubscribedItems = null;
            wrapper.Subscribe(wrapper.itemsToSubscribe, null);
        }
        public string GetServerUri()
        {
            return EndpointUrl + ":" + Port.ToString();
        }
        public List<string> GetDocName()
        {
            return DocumentNames;
        }
    }
}
