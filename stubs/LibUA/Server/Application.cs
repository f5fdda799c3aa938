// Stand-in for the LibUA OPC UA stack: the server Application that 027/090 SVServerUa derives from.
// It keeps the address space (AddressSpaceTable, with the standard Root/Objects/Types/Views folders)
// and answers the services a Client of the same process sends it (see Client.cs): sessions go to
// the Session* overrides, Read (Value) to HandleReadRequestInternal, Write to HandleWriteRequest;
// Browse, TranslateBrowsePathsToNodeIds and subscriptions are served from the address space, and
// MonitorNotifyDataChange queues values that each subscription publishes at its interval.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using LibUA.Core;

namespace LibUA.Server
{
    public class Application
    {
        public class SessionCreationInfo
        {
            public EndPoint Endpoint { get; set; }
        }

        protected ConcurrentDictionary<NodeId, Node> AddressSpaceTable { get; } = new ConcurrentDictionary<NodeId, Node>();

        private readonly List<ServerSession> sessions = new List<ServerSession>();
        private int nextSessionNumber;
        private int nextSubscriptionId;

        public virtual X509Certificate2 ApplicationCertificate => null;

        public virtual RSA ApplicationPrivateKey => null;

        /// <summary>
        /// The address space built here holds only the Root, Objects, Types and Views folders and
        /// FolderType. LibUA's own Application fills its address space with the standard nodes,
        /// such as the Server object, so browsing or reading those nodes finds nothing in this
        /// stub.
        /// </summary>
        public Application()
        {
            var folderType = new TypeNode(new NodeId(UAConst.FolderType), "FolderType");
            AddressSpaceTable.TryAdd(folderType.Id, folderType);
            AddFolder(UAConst.RootFolder, "Root");
            AddFolder(UAConst.ObjectsFolder, "Objects");
            AddFolder(UAConst.TypesFolder, "Types");
            AddFolder(UAConst.ViewsFolder, "Views");
            foreach (UAConst child in new[] { UAConst.ObjectsFolder, UAConst.TypesFolder, UAConst.ViewsFolder })
            {
                AddressSpaceTable[new NodeId(UAConst.RootFolder)].References.Add(new ReferenceNode(new NodeId(UAConst.Organizes), new NodeId(child), false));
                AddressSpaceTable[new NodeId(child)].References.Add(new ReferenceNode(new NodeId(UAConst.Organizes), new NodeId(UAConst.RootFolder), true));
            }
        }

        private void AddFolder(UAConst id, string name)
        {
            var node = new NodeObject(new NodeId(id), new QualifiedName(name), new LocalizedText(name), new LocalizedText(name), 0, 0, 0);
            node.References.Add(new ReferenceNode(new NodeId(UAConst.HasTypeDefinition), new NodeId(UAConst.FolderType), false));
            AddressSpaceTable.TryAdd(node.Id, node);
        }

        #region Overridable handlers

        public virtual object SessionCreate(SessionCreationInfo sessionInfo)
        {
            return null;
        }

        public virtual bool SessionValidateClientApplication(object session, ApplicationDescription clientApplicationDescription, byte[] clientCertificate, string sessionName)
        {
            return true;
        }

        public virtual void SessionRelease(object session)
        {
        }

        /// <summary>Anonymous users are accepted; other tokens need an override.</summary>
        public virtual bool SessionValidateClientUser(object session, object userIdentityToken)
        {
            return userIdentityToken is UserIdentityAnonymousToken;
        }

        public virtual IList<EndpointDescription> GetEndpointDescriptions(string endpointUrlHint)
        {
            return new List<EndpointDescription>();
        }

        public virtual ApplicationDescription GetApplicationDescription(string endpointUrlHint)
        {
            return null;
        }

        /// <summary>Value attribute of a node. The base keeps no values: an override answers for its variables.</summary>
        protected virtual DataValue HandleReadRequestInternal(string clientId, NodeId id)
        {
            if (id == null || !AddressSpaceTable.TryGetValue(id, out Node node))
                return new DataValue(null, Core.StatusCode.BadNodeIdUnknown);
            if (node is NodeVariable)
                return new DataValue(null, Core.StatusCode.BadNotReadable);
            return new DataValue(null, Core.StatusCode.BadAttributeIdInvalid);
        }

        public virtual uint[] HandleWriteRequest(object session, string clientId, WriteValue[] writeValues)
        {
            return writeValues.Select(_ => (uint)Core.StatusCode.BadNotWritable).ToArray();
        }

        public virtual uint HandleHistoryReadRequest(object session, object readDetails, HistoryReadValueId id,
            ContinuationPointHistory continuationPoint, List<DataValue> results, ref int? offsetContinueFit)
        {
            return (uint)Core.StatusCode.BadHistoryOperationUnsupported;
        }

        public virtual uint HandleHistoryEventReadRequest(object session, object readDetails, HistoryReadValueId id,
            ContinuationPointHistory continuationPoint, List<object[]> results)
        {
            return (uint)Core.StatusCode.BadHistoryOperationUnsupported;
        }

        #endregion

        /// <summary>A new value of a node: queued for every monitored item on it, published by its subscription.</summary>
        public void MonitorNotifyDataChange(NodeId id, DataValue value)
        {
            foreach (ServerSession session in Sessions())
                foreach (ServerSubscription subscription in session.SubscriptionList())
                    subscription.Offer(id, value);
        }

        #region Services for an in-process Client

        /// <summary>
        /// LibUA opens a session over a TCP secure channel and checks the client's signature under
        /// the chosen security policy. This stub opens the session directly for a Client in the
        /// same process, and no signature or nonce is checked at any point.
        /// </summary>
        internal ServerSession OpenSession(Client client, ApplicationDescription clientDescription, string sessionName, out Core.StatusCode status)
        {
            int number = Interlocked.Increment(ref nextSessionNumber);
            var session = new ServerSession(this, client, client.Target + ":" + client.Port + "#" + number);
            // LibUA passes the remote endpoint of the client's connection here. This stub always
            // passes loopback with port 0, so an override cannot use the endpoint to tell clients
            // apart.
            session.State = SessionCreate(new SessionCreationInfo { Endpoint = new IPEndPoint(IPAddress.Loopback, 0) });
            byte[] certificate = client.ApplicationCertificate?.RawData;
            if (!SessionValidateClientApplication(session.State, clientDescription, certificate, sessionName))
            {
                SessionRelease(session.State);
                status = Core.StatusCode.BadSecurityChecksFailed;
                return null;
            }
            lock (sessions)
                sessions.Add(session);
            status = Core.StatusCode.Good;
            return session;
        }

        internal void CloseSession(ServerSession session)
        {
            bool removed;
            lock (sessions)
                removed = sessions.Remove(session);
            if (!removed)
                return;
            session.DeleteAllSubscriptions();
            SessionRelease(session.State);
        }

        internal void CloseAllSessions()
        {
            foreach (ServerSession session in Sessions())
                CloseSession(session);
        }

        internal bool HasSession(ServerSession session)
        {
            lock (sessions)
                return sessions.Contains(session);
        }

        private ServerSession[] Sessions()
        {
            lock (sessions)
                return sessions.ToArray();
        }

        internal DataValue[] Read(ServerSession session, ReadValueId[] ids)
        {
            return ids.Select(id => ReadAttribute(session.ClientId, id)).ToArray();
        }

        private DataValue ReadAttribute(string clientId, ReadValueId id)
        {
            if (id.AttributeId == NodeAttribute.Value)
                return ApplyIndexRange(HandleReadRequestInternal(clientId, id.NodeId), id.IndexRange);
            if (id.NodeId == null || !AddressSpaceTable.TryGetValue(id.NodeId, out Node node))
                return new DataValue(null, Core.StatusCode.BadNodeIdUnknown);
            var variable = node as NodeVariable;
            object value;
            switch (id.AttributeId)
            {
                case NodeAttribute.NodeId: value = node.Id; break;
                case NodeAttribute.NodeClass: value = (int)node.NodeClass; break;
                case NodeAttribute.BrowseName: value = node.BrowseName; break;
                case NodeAttribute.DisplayName: value = node.DisplayName; break;
                case NodeAttribute.Description: value = node.Description; break;
                case NodeAttribute.WriteMask: value = node.WriteMask; break;
                case NodeAttribute.UserWriteMask: value = node.UserWriteMask; break;
                case NodeAttribute.EventNotifier when node is NodeObject obj: value = obj.EventNotifier; break;
                case NodeAttribute.DataType when variable != null: value = variable.DataType; break;
                case NodeAttribute.ValueRank when variable != null: value = (int)variable.ValueRank; break;
                case NodeAttribute.AccessLevel when variable != null: value = (byte)variable.AccessLevel; break;
                case NodeAttribute.UserAccessLevel when variable != null: value = (byte)variable.UserAccessLevel; break;
                case NodeAttribute.MinimumSamplingInterval when variable != null: value = variable.MinimumResamplingInterval; break;
                case NodeAttribute.Historizing when variable != null: value = variable.IsHistorizing; break;
                default: return new DataValue(null, Core.StatusCode.BadAttributeIdInvalid);
            }
            return new DataValue(value, Core.StatusCode.Good);
        }

        /// <summary>An index range of one index ("3") picks that element of an array value.</summary>
        private static DataValue ApplyIndexRange(DataValue value, string indexRange)
        {
            if (value == null || string.IsNullOrEmpty(indexRange) || !(value.Value is Array array))
                return value;
            if (!int.TryParse(indexRange, out int index) || index < 0 || index >= array.Length)
                return new DataValue(null, Core.StatusCode.BadNoMatch, value.SourceTimestamp, value.ServerTimestamp);
            return value.WithValue(array.GetValue(index));
        }

        internal uint[] Write(ServerSession session, WriteValue[] values)
        {
            return HandleWriteRequest(session.State, session.ClientId, values);
        }

        internal BrowseResult[] Browse(ServerSession session, BrowseDescription[] requests, uint maxReferencesPerNode)
        {
            return requests.Select(request => session.Page(BrowseAll(request), maxReferencesPerNode)).ToArray();
        }

        private List<ReferenceDescription> BrowseAll(BrowseDescription request)
        {
            if (request.Id == null || !AddressSpaceTable.TryGetValue(request.Id, out Node node))
                return null;
            var list = new List<ReferenceDescription>();
            foreach (ReferenceNode reference in node.References.ToArray())
            {
                if (request.Direction == BrowseDirection.Forward && reference.IsInverse)
                    continue;
                if (request.Direction == BrowseDirection.Inverse && !reference.IsInverse)
                    continue;
                if (request.ReferenceType != null && request.ReferenceType != NodeId.Zero && request.ReferenceType != reference.ReferenceType)
                    continue;
                AddressSpaceTable.TryGetValue(reference.Target, out Node target);
                NodeClass nodeClass = target?.NodeClass ?? NodeClass.Unspecified;
                if (request.NodeClassMask != 0 && target != null && (request.NodeClassMask & (uint)nodeClass) == 0)
                    continue;
                NodeId typeDefinition = target?.References
                    .FirstOrDefault(r => !r.IsInverse && r.ReferenceType == new NodeId(UAConst.HasTypeDefinition))?.Target;
                list.Add(new ReferenceDescription(reference.ReferenceType, !reference.IsInverse, reference.Target,
                    target?.BrowseName, target?.DisplayName, nodeClass, typeDefinition));
            }
            return list;
        }

        internal BrowsePathResult[] TranslateBrowsePaths(BrowsePath[] paths)
        {
            return paths.Select(TranslateBrowsePath).ToArray();
        }

        private BrowsePathResult TranslateBrowsePath(BrowsePath path)
        {
            if (path.StartingNode == null || !AddressSpaceTable.ContainsKey(path.StartingNode))
                return new BrowsePathResult(Core.StatusCode.BadNodeIdUnknown, new BrowsePathTarget[0]);
            var current = new List<NodeId> { path.StartingNode };
            foreach (RelativePathElement element in path.RelativePath ?? new RelativePathElement[0])
            {
                var next = new List<NodeId>();
                foreach (NodeId id in current)
                {
                    if (!AddressSpaceTable.TryGetValue(id, out Node node))
                        continue;
                    foreach (ReferenceNode reference in node.References.ToArray())
                    {
                        if (reference.IsInverse != element.IsInverse)
                            continue;
                        if (element.ReferenceTypeId != null && element.ReferenceTypeId != NodeId.Zero && element.ReferenceTypeId != reference.ReferenceType)
                            continue;
                        if (AddressSpaceTable.TryGetValue(reference.Target, out Node target)
                            && target.BrowseName?.Name == element.TargetName?.Name)
                            next.Add(target.Id);
                    }
                }
                current = next;
            }
            if (current.Count == 0)
                return new BrowsePathResult(Core.StatusCode.BadNoMatch, new BrowsePathTarget[0]);
            return new BrowsePathResult(Core.StatusCode.Good, current.Select(id => new BrowsePathTarget(id, uint.MaxValue)).ToArray());
        }

        /// <summary>No method of the address space can be called.</summary>
        internal CallMethodResult[] Call(CallMethodRequest[] requests)
        {
            return requests.Select(_ => new CallMethodResult(Core.StatusCode.BadMethodInvalid, null)).ToArray();
        }

        internal uint NewSubscriptionId()
        {
            return (uint)Interlocked.Increment(ref nextSubscriptionId);
        }

        internal DataValue ReadForMonitoring(ServerSession session, ReadValueId item)
        {
            return ReadAttribute(session.ClientId, item);
        }

        #endregion
    }

    /// <summary>An object type of the standard address space (FolderType), target of HasTypeDefinition.</summary>
    internal class TypeNode : Node
    {
        public override NodeClass NodeClass => NodeClass.ObjectType;

        public TypeNode(NodeId id, string name)
            : base(id, new QualifiedName(name), new LocalizedText(name), new LocalizedText(name), 0, 0) { }
    }

    /// <summary>A client's session on an Application, with its subscriptions and browse continuation points.</summary>
    internal class ServerSession
    {
        private readonly Dictionary<uint, ServerSubscription> subscriptions = new Dictionary<uint, ServerSubscription>();
        private readonly Dictionary<string, List<ReferenceDescription>> continuations = new Dictionary<string, List<ReferenceDescription>>();

        public Application App { get; }
        public Client Client { get; }
        public string ClientId { get; }
        public object State { get; set; }
        public bool Activated { get; set; }
        public uint BrowseLimit { get; set; }

        public ServerSession(Application app, Client client, string clientId)
        {
            App = app;
            Client = client;
            ClientId = clientId;
        }

        public ServerSubscription[] SubscriptionList()
        {
            lock (subscriptions)
                return subscriptions.Values.ToArray();
        }

        public uint AddSubscription(int publishingInterval, uint maxNotificationsPerPublish)
        {
            uint id = App.NewSubscriptionId();
            var subscription = new ServerSubscription(this, id, publishingInterval, maxNotificationsPerPublish);
            lock (subscriptions)
                subscriptions[id] = subscription;
            return id;
        }

        public ServerSubscription GetSubscription(uint id)
        {
            lock (subscriptions)
                return subscriptions.TryGetValue(id, out ServerSubscription s) ? s : null;
        }

        public Core.StatusCode DeleteSubscription(uint id)
        {
            ServerSubscription subscription;
            lock (subscriptions)
            {
                if (!subscriptions.Remove(id, out subscription))
                    return Core.StatusCode.BadSubscriptionIdInvalid;
            }
            subscription.Dispose();
            return Core.StatusCode.Good;
        }

        public void DeleteAllSubscriptions()
        {
            foreach (ServerSubscription subscription in SubscriptionList())
                DeleteSubscription(subscription.Id);
        }

        /// <summary>Cuts a browse result to maxReferences; the rest waits behind a continuation point.</summary>
        public BrowseResult Page(List<ReferenceDescription> references, uint maxReferences)
        {
            if (references == null)
                return new BrowseResult((uint)Core.StatusCode.BadNodeIdUnknown, null, new ReferenceDescription[0]);
            if (maxReferences == 0 || references.Count <= maxReferences)
                return new BrowseResult((uint)Core.StatusCode.Good, null, references.ToArray());
            string key = Guid.NewGuid().ToString("N");
            lock (continuations)
                continuations[key] = references.Skip((int)maxReferences).ToList();
            byte[] point = System.Text.Encoding.ASCII.GetBytes(key);
            return new BrowseResult((uint)Core.StatusCode.Good, point, references.Take((int)maxReferences).ToArray());
        }

        public BrowseResult Next(byte[] continuationPoint, bool release, uint maxReferences)
        {
            string key = continuationPoint == null ? "" : System.Text.Encoding.ASCII.GetString(continuationPoint);
            List<ReferenceDescription> rest;
            lock (continuations)
            {
                if (!continuations.Remove(key, out rest))
                    return new BrowseResult((uint)Core.StatusCode.BadContinuationPointInvalid, null, new ReferenceDescription[0]);
            }
            if (release)
                return new BrowseResult((uint)Core.StatusCode.Good, null, new ReferenceDescription[0]);
            return Page(rest, maxReferences);
        }
    }

    /// <summary>A subscription: its monitored items keep the values queued since the last publish.</summary>
    internal class ServerSubscription : IDisposable
    {
        private class Item
        {
            public uint Id;
            public MonitoredItemCreateRequest Request;
            public readonly Queue<DataValue> Queue = new Queue<DataValue>();
            public DataValue Last;
        }

        private readonly ServerSession session;
        private readonly uint maxNotificationsPerPublish;
        private readonly Dictionary<uint, Item> items = new Dictionary<uint, Item>();
        private readonly Timer timer;
        private uint nextItemId;
        private int publishing;

        public uint Id { get; }

        public ServerSubscription(ServerSession session, uint id, int publishingInterval, uint maxNotificationsPerPublish)
        {
            this.session = session;
            Id = id;
            this.maxNotificationsPerPublish = maxNotificationsPerPublish;
            int interval = Math.Max(publishingInterval, 10);
            // LibUA sends notifications only in answer to the client's Publish requests over the
            // connection. This stub pushes them from a timer straight into the in-process Client
            // instead, and any interval below 10 ms is raised to 10 ms.
            timer = new Timer(_ => Publish(), null, interval, interval);
        }

        public MonitoredItemCreateResult Add(MonitoredItemCreateRequest request)
        {
            if (request?.ItemToMonitor?.NodeId == null)
                return new MonitoredItemCreateResult(Core.StatusCode.BadNodeIdUnknown, 0, 0, 0);
            DataValue first = session.App.ReadForMonitoring(session, request.ItemToMonitor);
            if (first.StatusCode == (uint)Core.StatusCode.BadNodeIdUnknown)
                return new MonitoredItemCreateResult(Core.StatusCode.BadNodeIdUnknown, 0, 0, 0);
            var item = new Item { Request = request };
            lock (items)
            {
                item.Id = ++nextItemId;
                items[item.Id] = item;
                if (request.Mode == MonitoringMode.Reporting)
                    Enqueue(item, first);
            }
            MonitoringParameters p = request.RequestedParameters;
            return new MonitoredItemCreateResult(Core.StatusCode.Good, item.Id, p?.SamplingInterval ?? 0, Math.Max(p?.QueueSize ?? 1, 1));
        }

        public Core.StatusCode Remove(uint itemId)
        {
            lock (items)
                return items.Remove(itemId) ? Core.StatusCode.Good : Core.StatusCode.BadMonitoredItemIdInvalid;
        }

        /// <summary>Queues a changed value (value or status differs from the last one) for every item on that node.</summary>
        public void Offer(NodeId id, DataValue value)
        {
            lock (items)
            {
                foreach (Item item in items.Values)
                {
                    ReadValueId target = item.Request.ItemToMonitor;
                    if (target.AttributeId != NodeAttribute.Value || target.NodeId != id || item.Request.Mode != MonitoringMode.Reporting)
                        continue;
                    DataValue picked = value;
                    if (!string.IsNullOrEmpty(target.IndexRange) && value?.Value is Array array
                        && int.TryParse(target.IndexRange, out int index) && index >= 0 && index < array.Length)
                        picked = value.WithValue(array.GetValue(index));
                    Enqueue(item, picked);
                }
            }
        }

        private static void Enqueue(Item item, DataValue value)
        {
            if (item.Last != null && item.Last.StatusCode == value.StatusCode
                && StructuralComparisons.StructuralEqualityComparer.Equals(item.Last.Value, value.Value))
                return;
            item.Last = value;
            MonitoringParameters p = item.Request.RequestedParameters;
            uint size = Math.Max(p?.QueueSize ?? 1, 1);
            while (item.Queue.Count >= size)
            {
                if (p == null || p.DiscardOldest)
                    item.Queue.Dequeue();
                else
                    return;
            }
            item.Queue.Enqueue(value);
        }

        /// <summary>Hands the queued values to the client, at most maxNotificationsPerPublish at a time.</summary>
        private void Publish()
        {
            if (Interlocked.Exchange(ref publishing, 1) == 1)
                return;
            try
            {
                var handles = new List<uint>();
                var values = new List<DataValue>();
                lock (items)
                {
                    foreach (Item item in items.Values)
                    {
                        while (item.Queue.Count > 0 && (maxNotificationsPerPublish == 0 || values.Count < maxNotificationsPerPublish))
                        {
                            handles.Add(item.Request.RequestedParameters?.ClientHandle ?? item.Id);
                            values.Add(item.Queue.Dequeue());
                        }
                    }
                }
                if (values.Count > 0 && session.App.HasSession(session))
                    session.Client.NotifyDataChangeNotifications(Id, handles.ToArray(), values.ToArray());
            }
            catch
            {
                // A failing client callback must not stop the publishing timer.
            }
            finally
            {
                Interlocked.Exchange(ref publishing, 0);
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
