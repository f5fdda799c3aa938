/*
 * Wraps an OPC UA client connection built from an endpoint address, port, server name, timeout,
 * credentials and textual security settings. The constructor turns the security names into library
 * enums and a user token policy string, then calls ConnectToServer. If that call fails and
 * reconnection is requested, the instance joins a static list of clients served by a single shared
 * five-second periodic timer. Status tags go to the wrapper's own driver status, subscription
 * tuning values are stored for later use, and document names are collected without duplicates.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using LibUA.Core;

namespace LibUA
{
    public partial class SVClientUaWrapper {
        /// <summary>
        /// SetEngine also pushes a new engine into this client whenever it already exists.
        /// </summary>
        private SVClientUa client;

        // --- Store last error codes ---
        private StatusCode lastBrowseStatusValue;
        /// <summary>
        /// The browse, browse-next and read status properties can only be set from inside the
        /// class; outside code can only read them.
        /// </summary>
        public StatusCode LastBrowseStatus {
            get => lastBrowseStatusValue;
            private set {
                lastBrowseStatusValue = value;
            }
        }

        private StatusCode lastBrowseNextStatusValue;
        public StatusCode LastBrowseNextStatus {
            get => lastBrowseNextStatusValue;
            private set {
                lastBrowseNextStatusValue = value;
            }
        }

        private StatusCode lastReadStatusValue;
        public StatusCode LastReadStatus {
            get => lastReadStatusValue;
            private set {
                lastReadStatusValue = value;
            }
        }

        // Stuff we need to read from the server
        private StatusCode clientStatus;
        private ApplicationDescription[] applicationsFound;
        private EndpointDescription[] endpointsFound;

        private ApplicationDescription selectedApplication;

        // Stuff we get from the configuration
        private readonly string endpointName;
        private readonly int serverPort;
        private readonly string serverName;
        private readonly int connectTimeout;

        // Stuff we get from the script
        private readonly List<string> docNames = new();

        private List<TagMonitoredItem> monitoredItems;
        private MessageSecurityMode messageSecurityMode = MessageSecurityMode.None;
        private SecurityPolicy securityPolicy = SecurityPolicy.None;

        // Driver Logic
        private string username;
        private string password;
        private string userTokenPolicy;
        private bool isAnonymousLogin;
        /// <summary>
        /// These defaults (1000 ms publishing, batch of 1000, 500 ms sampling, queue of 1) stay in
        /// effect until UpdateSubscriptionSettings replaces them.
        /// </summary>
        private int publishingInterval = 1000;
        private uint batchSize = 1000;
        private byte priority;
        private int samplingInterval = 500;
        private uint queueSize = 1;
        private bool discardOldest;
        private Actions currentAction = Actions.Plugin;
        private Dictionary<ITag, string> subscribedItems;
        public List<ITag> lTagsMonitored = new List<ITag>();
        private DriverStatus driverStatus;

        // Used to abort background threads
        private CancellationTokenSource cancellationSource;
        private System.Timers.Timer pollTimer;

        private Timer reconnectTimer;

        // Monitored Tags to add
        public Dictionary<ITag, string> itemsToSubscribe;

        private List<string> documentList = new List<string>();
        private List<uint> subscriptionIds = new List<uint>();

        // List of supported encryption algorithms
        private List<string> supportedEncryptionAlgorithms = new List<string>{
            "http://www.w3.org/2001/04/xmlenc#rsa-oaep",
            "http://www.w3.org/2001/04/xmlenc#rsa-1_5",
            "http://opcfoundation.org/UA/security/rsa-oaep-sha2-256",
            "http://opcfoundation.org/UA/security/rsa-pss-sha2-256"
        };

        // Used to recover connection
        private List<Timer> activeTimers;
        /// <summary>
        /// Shared by every instance. It is created lazily under keepAliveInitLock and locked itself
        /// whenever it is changed.
        /// </summary>
        private static List<SVClientUaWrapper> activeClients;
        /// <summary>
        /// Only one timer exists for the whole process; RegisterKeepAlive creates it on the first
        /// registration only.
        /// </summary>
        private static PeriodicTimer keepAliveTimer;
        private static readonly object keepAliveInitLock = new object();

        private int arrayIndexMode;

        private IEngine engine;

        private static SVClientUaWrapper instance;

        public SVClientUaWrapper(string ip, int port, string serverName, int timeout, bool isAnonymous, string username, string password, string messageSecurity, string securityPolicy, bool tryReconnect, string docName, IEngine engine, DriverStatus driverStatus, int arrayBrowseMode) {
            endpointName = ip;
            serverPort = port;
            this.serverName = serverName;
            connectTimeout = timeout;
            docNames.Add(docName);
            this.engine = engine;
            // A null argument becomes a new DriverStatus; otherwise the result of Copy is stored,
            // not the caller's object.
            this.driverStatus = driverStatus is not null ? driverStatus.Copy() : new DriverStatus();
            arrayIndexMode = arrayBrowseMode;
            // Any unrecognised mode string, including null, falls back to None. Note that the
            // input "SignEncrypt" maps to SignAndEncrypt.
            if (messageSecurity == "None") {
                messageSecurityMode = MessageSecurityMode.None;
            } else if (messageSecurity == "Sign") {
                messageSecurityMode = MessageSecurityMode.Sign;
            } else if (messageSecurity == "SignEncrypt") {
                messageSecurityMode = MessageSecurityMode.SignAndEncrypt;
            } else {
                messageSecurityMode = MessageSecurityMode.None;
            }

            // For every named policy except None, isAnonymous chooses "anonymous"; otherwise the
            // token is "username_basic128" for Basic128Rsa15 and "username_basic256" for the rest.
            // For example, ("Basic128Rsa15", false) gives "username_basic128". "None" and unknown
            // names always give "anonymous", whatever isAnonymous is.
            if (securityPolicy == "None") {
                this.securityPolicy = SecurityPolicy.None;
                userTokenPolicy = "anonymous";
            } else if (securityPolicy == "Aes256Sha256RsaPss") {
                this.securityPolicy = SecurityPolicy.Aes256_Sha256_RsaPss;
                userTokenPolicy = isAnonymous == true ? "anonymous" : "username_basic256";
            } else if (securityPolicy == "Aes128Sha256RsaOaep") {
                this.securityPolicy = SecurityPolicy.Aes128_Sha256_RsaOaep;
                userTokenPolicy = isAnonymous == true ? "anonymous" : "username_basic256";
            } else if (securityPolicy == "Basic128Rsa15") {
                this.securityPolicy = SecurityPolicy.Basic128Rsa15;
                userTokenPolicy = isAnonymous == true ? "anonymous" : "username_basic128";
            } else if (securityPolicy == "Basic256") {
                this.securityPolicy = SecurityPolicy.Basic256;
                userTokenPolicy = isAnonymous == true ? "anonymous" : "username_basic256";
            } else if (securityPolicy == "Basic256Sha256") {
                this.securityPolicy = SecurityPolicy.Basic256Sha256;
                userTokenPolicy = isAnonymous == true ? "anonymous" : "username_basic256";
            } else {
                this.securityPolicy = SecurityPolicy.None;
                userTokenPolicy = "anonymous";
            }

            // The credentials are assigned before the connection attempt below, since
            // ConnectToServer runs inside the constructor.
            this.username = username;
            this.password = password;
            isAnonymousLogin = isAnonymous;

            // Because of short-circuiting, a successful connect skips the tryReconnect check, so
            // no keep-alive registration is made. The cancellation source is created only on the
            // failure-with-retry path.
            if (!ConnectToServer() && tryReconnect) {
                cancellationSource = new CancellationTokenSource();
                RegisterKeepAlive(cancellationSource);
            }
        }

        /// <summary>
        /// The null-conditional call makes this a no-op if driverStatus is null; RemoveStatusTag
        /// behaves the same way.
        /// </summary>
        public void AddStatusTag(ITag tag, int type, IDriverAsDeviceDocument doc) {
            driverStatus?.AddStatusTag(tag, type, doc);
        }

        public void RemoveStatusTag(ITag tag, int type, IDriverAsDeviceDocument doc) {
            driverStatus?.RemoveStatusTag(tag, type, doc);
        }

        /// <summary>
        /// The engine is kept for connections made later, and it also replaces the engine of a
        /// client that already exists.
        /// </summary>
        public void SetEngine(IEngine engine) {
            this.engine = engine;
            if (client != null) {
                client.Engine = engine;
            }
        }

        /// <summary>
        /// maxNotificationPerPublish is stored as batchSize. This method only records the values
        /// and makes no call on the client.
        /// </summary>
        public void UpdateSubscriptionSettings(int publishingInterval, uint maxNotificationPerPublish, byte priority, int samplingInterval, uint queueSize, bool discardOldest) {
            this.publishingInterval = publishingInterval;
            batchSize = maxNotificationPerPublish;
            this.priority = priority;
            this.samplingInterval = samplingInterval;
            this.queueSize = queueSize;
            this.discardOldest = discardOldest;
        }

        /// <summary>
        /// A null list is replaced lazily. Callers get the same list instance, so any change they
        /// make to it shows up here.
        /// </summary>
        public List<string> DocsReadOnly {
            get {
                documentList ??= new List<string>();
                return documentList;
            }
        }

        /// <summary>
        /// Duplicate names are ignored, so the name given to the constructor is counted once even
        /// if it is added again.
        /// </summary>
        public void AddSubscription(string docName) {
            if (docNames == null) {
                return;
            }
            if (docNames.Contains(docName)) {
                return;
            }
            docNames.Add(docName);
        }

        /// <summary>
        /// Returns the number of distinct document names, including the one given to the
        /// constructor.
        /// </summary>
        public int GetNumberOfDocuments() {
            if (docNames == null) {
                return 0;
            }
            return docNames.Count;
        }

        /// <summary>
        /// Locks are always taken in the order keepAliveInitLock, then activeClients. The Contains
        /// check stops one client from being listed twice. Only the first caller creates the timer
        /// and calls RunAsync with its own e, which is the constructor's CancellationTokenSource;
        /// later callers only join the list.
        /// </summary>
        private void RegisterKeepAlive(object e) {
            lock (keepAliveInitLock) {
                activeClients ??= new List<SVClientUaWrapper>();
                lock (activeClients) {
                    if (!activeClients.Contains(this)) {
                        activeClients.Add(this);
                    }
                }
                if (keepAliveTimer == null) {
                    keepAliveTimer = new PeriodicTimer(System.TimeSpan.FromSeconds(5));
                    RunAsync(e);
                }
            }
        }
    }
}
