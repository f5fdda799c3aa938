// Stand-in for the LibUA OPC UA stack: the Client that 027/090 SVClientUa derives from and the
// SVClientUaWrapper drives (connect, secure channel, discovery, session, Read/Write/Browse/Call,
// subscriptions with data-change notifications). The network stack is not rebuilt:
// - Connect() succeeds only when Target is a loopback host ("localhost", 127.0.0.0/8, ::1, also as
//   "opc.tcp://host") and a server Master of this process was started on Port (see Server/Master.cs);
//   otherwise it returns StatusCode.BadConnectionRejected and the client stays disconnected.
// - Every service call is handed to that server's Application and its overridable handlers.
// - Notifications of the client's subscriptions arrive through NotifyDataChangeNotifications.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using LibUA.Core;
using LibUA.Server;

namespace LibUA
{
    public class Client
    {
        private Master master;
        private ServerSession session;

        public string Target { get; }
        public int Port { get; }
        public string Path { get; }

        public virtual X509Certificate2 ApplicationCertificate => null;

        public virtual RSA ApplicationPrivateKey => null;

        /// <summary>
        /// timeout and maxMessageSize are ignored in this stub, because nothing travels over a
        /// socket; LibUA applies them to its TCP connection and message chunks.
        /// </summary>
        public Client(string target, int port, string path, int timeout, int maxMessageSize = 1 << 18)
        {
            Target = target;
            Port = port;
            Path = path;
        }

        /// <summary>True while connected to a server that is still running.</summary>
        public bool IsConnected => master != null && master.IsRunning;

        private string EndpointUrl => "opc.tcp://" + Target + ":" + Port + (string.IsNullOrEmpty(Path) ? "" : "/" + Path);

        /// <summary>True for "localhost" and loopback addresses, given bare or as an opc.tcp URL.</summary>
        internal static bool IsLoopbackHost(string target)
        {
            if (string.IsNullOrWhiteSpace(target))
                return false;
            string host = target.Trim();
            if (host.Contains("://") && Uri.TryCreate(host, UriKind.Absolute, out Uri uri))
                host = uri.Host;
            host = host.Trim('[', ']');
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
                return true;
            return IPAddress.TryParse(host, out IPAddress address) && IPAddress.IsLoopback(address);
        }

        public StatusCode Connect()
        {
            Disconnect();
            Master found = IsLoopbackHost(Target) ? Master.Find(Port) : null;
            if (found == null)
                return StatusCode.BadConnectionRejected;
            master = found;
            return StatusCode.Good;
        }

        /// <summary>A channel without security is always open for discovery; a secured one needs an endpoint of the server with that mode and policy.</summary>
        public StatusCode OpenSecureChannel(MessageSecurityMode messageSecurityMode, SecurityPolicy securityPolicy, byte[] serverCert)
        {
            if (!IsConnected)
                return StatusCode.BadNotConnected;
            if (messageSecurityMode == MessageSecurityMode.None && securityPolicy == SecurityPolicy.None)
                return StatusCode.Good;
            // serverCert is never read and no keys are exchanged, so a secured channel here only
            // checks that the server offers a matching endpoint; LibUA performs the asymmetric
            // handshake with the server certificate.
            string policyUri = Types.SLSecurityPolicyUris[(int)securityPolicy];
            bool offered = (master.App.GetEndpointDescriptions(EndpointUrl) ?? new List<EndpointDescription>())
                .Any(e => e.SecurityMode == messageSecurityMode && e.SecurityPolicyUri == policyUri);
            return offered ? StatusCode.Good : StatusCode.BadSecurityPolicyRejected;
        }

        public StatusCode FindServers(out ApplicationDescription[] results, string[] localeIds)
        {
            results = null;
            if (!IsConnected)
                return StatusCode.BadNotConnected;
            ApplicationDescription description = master.App.GetApplicationDescription(EndpointUrl);
            results = description == null ? new ApplicationDescription[0] : new[] { description };
            return StatusCode.Good;
        }

        public StatusCode GetEndpoints(out EndpointDescription[] results, string[] localeIds)
        {
            results = null;
            if (!IsConnected)
                return StatusCode.BadNotConnected;
            results = (master.App.GetEndpointDescriptions(EndpointUrl) ?? new List<EndpointDescription>()).ToArray();
            return StatusCode.Good;
        }

        public StatusCode Disconnect()
        {
            CloseSession();
            master = null;
            return StatusCode.Good;
        }

        /// <summary>
        /// requestedSessionTimeout is dropped in this stub, so a session never expires on its own;
        /// LibUA sends the timeout to the server in the CreateSession request.
        /// </summary>
        public StatusCode CreateSession(ApplicationDescription appDesc, string sessionName, int requestedSessionTimeout)
        {
            if (!IsConnected)
                return StatusCode.BadNotConnected;
            CloseSession();
            session = master.App.OpenSession(this, appDesc, sessionName, out StatusCode status);
            return status;
        }

        /// <summary>identityToken is a UserIdentityAnonymousToken or UserIdentityUsernameToken; the server's SessionValidateClientUser decides.</summary>
        public StatusCode ActivateSession(object identityToken, string[] localeIds)
        {
            if (!IsConnected)
                return StatusCode.BadNotConnected;
            if (session == null || !master.App.HasSession(session))
                return StatusCode.BadSessionIdInvalid;
            if (!master.App.SessionValidateClientUser(session.State, identityToken))
                return StatusCode.BadIdentityTokenRejected;
            session.Activated = true;
            return StatusCode.Good;
        }

        public StatusCode CloseSession()
        {
            if (session != null)
            {
                session.App.CloseSession(session);
                session = null;
            }
            return StatusCode.Good;
        }

        /// <summary>Good when an activated session on a running server can serve a request.</summary>
        private StatusCode Ready()
        {
            if (!IsConnected)
                return StatusCode.BadNotConnected;
            if (session == null || !master.App.HasSession(session))
                return StatusCode.BadSessionIdInvalid;
            return session.Activated ? StatusCode.Good : StatusCode.BadSessionNotActivated;
        }

        public StatusCode Read(ReadValueId[] attrs, out DataValue[] results)
        {
            results = null;
            StatusCode status = Ready();
            if (status == StatusCode.Good)
                results = master.App.Read(session, attrs ?? new ReadValueId[0]);
            return status;
        }

        public StatusCode Write(WriteValue[] writeValues, out uint[] results)
        {
            results = null;
            StatusCode status = Ready();
            if (status == StatusCode.Good)
                results = master.App.Write(session, writeValues ?? new WriteValue[0]);
            return status;
        }

        public StatusCode Browse(BrowseDescription[] requests, uint requestedMaxReferencesPerNode, out BrowseResult[] results)
        {
            results = null;
            StatusCode status = Ready();
            if (status == StatusCode.Good)
            {
                session.BrowseLimit = requestedMaxReferencesPerNode;
                results = master.App.Browse(session, requests ?? new BrowseDescription[0], requestedMaxReferencesPerNode);
            }
            return status;
        }

        public StatusCode BrowseNext(IList<byte[]> contPoints, bool releaseContinuationPoints, out BrowseResult[] results)
        {
            results = null;
            StatusCode status = Ready();
            if (status == StatusCode.Good)
                results = (contPoints ?? new List<byte[]>()).Select(cp => session.Next(cp, releaseContinuationPoints, session.BrowseLimit)).ToArray();
            return status;
        }

        public StatusCode TranslateBrowsePathsToNodeIds(BrowsePath[] pathsToTranslate, out BrowsePathResult[] results)
        {
            results = null;
            StatusCode status = Ready();
            if (status == StatusCode.Good)
                results = master.App.TranslateBrowsePaths(pathsToTranslate ?? new BrowsePath[0]);
            return status;
        }

        public StatusCode Call(CallMethodRequest[] requests, out CallMethodResult[] results)
        {
            results = null;
            StatusCode status = Ready();
            if (status == StatusCode.Good)
                results = master.App.Call(requests ?? new CallMethodRequest[0]);
            return status;
        }

        public StatusCode CreateSubscription(double requestedPublishingInterval, uint maxNotificationsPerPublish, bool publishingEnabled, byte priority, out uint subscriptionId)
        {
            subscriptionId = 0;
            StatusCode status = Ready();
            if (status == StatusCode.Good)
                subscriptionId = session.AddSubscription((int)requestedPublishingInterval, maxNotificationsPerPublish);
            return status;
        }

        public StatusCode DeleteSubscription(uint[] subscriptionIds, out uint[] results)
        {
            results = null;
            StatusCode status = Ready();
            if (status == StatusCode.Good)
                results = (subscriptionIds ?? new uint[0]).Select(id => (uint)session.DeleteSubscription(id)).ToArray();
            return status;
        }

        /// <summary>
        /// timestampsToReturn is ignored in this stub; LibUA passes it to the server with the
        /// monitored item requests.
        /// </summary>
        public StatusCode CreateMonitoredItems(uint subscriptionId, TimestampsToReturn timestampsToReturn, MonitoredItemCreateRequest[] requests, out MonitoredItemCreateResult[] results)
        {
            results = null;
            StatusCode status = Ready();
            if (status != StatusCode.Good)
                return status;
            ServerSubscription subscription = session.GetSubscription(subscriptionId);
            if (subscription == null)
                return StatusCode.BadSubscriptionIdInvalid;
            results = (requests ?? new MonitoredItemCreateRequest[0]).Select(subscription.Add).ToArray();
            return StatusCode.Good;
        }

        public StatusCode DeleteMonitoredItems(uint subscriptionId, uint[] monitoredItemIds, out uint[] results)
        {
            results = null;
            StatusCode status = Ready();
            if (status != StatusCode.Good)
                return status;
            ServerSubscription subscription = session.GetSubscription(subscriptionId);
            if (subscription == null)
                return StatusCode.BadSubscriptionIdInvalid;
            results = (monitoredItemIds ?? new uint[0]).Select(id => (uint)subscription.Remove(id)).ToArray();
            return StatusCode.Good;
        }

        /// <summary>Values of monitored items, published by the server; clientHandles are the handles given in MonitoringParameters.</summary>
        public virtual void NotifyDataChangeNotifications(uint subscrId, uint[] clientHandles, DataValue[] notifications)
        {
        }

        public virtual void NotifyEventNotifications(uint subscrId, uint[] clientHandles, object[][] notifications)
        {
        }
    }
}
