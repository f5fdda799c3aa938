// Stand-in for the LibUA OPC UA stack: the service data types (values, names, descriptions,
// requests and results) as the callers build and read them. Nothing is encoded on a wire: client
// and server of one process hand these objects to each other (see Client.cs).
using System;
using System.Linq;

namespace LibUA.Core
{
    /// <summary>
    /// Holds the service data types as plain objects whose constructors store their arguments
    /// without checks. EndpointDescription, CallMethodRequest, CallMethodResult,
    /// SimpleAttributeOperand and EventNotification replace a null array with an empty one, so
    /// readers of those arrays need no null test. DataValue keeps its status as a nullable number,
    /// which is null when no status was passed rather than Good. Its two constructors are told
    /// apart by the second argument: a StatusCode value picks the first, while a uint variable
    /// picks the second. LocalizedText built from a text alone gets an empty locale.
    /// </summary>
    public class QualifiedName
    {
        public string Name { get; }

        public QualifiedName(string name)
        {
            Name = name;
        }

        public override string ToString() => Name;
    }

    public class LocalizedText
    {
        public string Locale { get; set; }
        public string Text { get; set; }

        public LocalizedText(string text) : this(string.Empty, text) { }

        public LocalizedText(string locale, string text)
        {
            Locale = locale;
            Text = text;
        }

        public override string ToString() => Text;
    }

    public class DataValue
    {
        public object Value { get; set; }
        public uint? StatusCode { get; set; }
        public DateTime? SourceTimestamp { get; set; }
        public DateTime? ServerTimestamp { get; set; }

        public DataValue(object value = null, StatusCode? statusCode = null, DateTime? sourceTimestamp = null, DateTime? serverTimestamp = null)
        {
            Value = value;
            StatusCode = statusCode.HasValue ? (uint)statusCode.Value : null;
            SourceTimestamp = sourceTimestamp;
            ServerTimestamp = serverTimestamp;
        }

        public DataValue(object value, uint statusCode, DateTime? sourceTimestamp, DateTime? serverTimestamp = null)
        {
            Value = value;
            StatusCode = statusCode;
            SourceTimestamp = sourceTimestamp;
            ServerTimestamp = serverTimestamp;
        }

        /// <summary>The same status and timestamps with another value.</summary>
        internal DataValue WithValue(object value)
        {
            // The one-argument constructor leaves status and timestamps null, and the initializer
            // then copies all three from this value, so only Value differs between the two
            // objects.
            return new DataValue(value) { StatusCode = StatusCode, SourceTimestamp = SourceTimestamp, ServerTimestamp = ServerTimestamp };
        }
    }

    public class ApplicationDescription
    {
        public string ApplicationUri { get; }
        public string ProductUri { get; }
        public LocalizedText ApplicationName { get; }
        public ApplicationType Type { get; }
        public string GatewayServerUri { get; }
        public string DiscoveryProfileUri { get; }
        public string[] DiscoveryUrls { get; }

        public ApplicationDescription(string applicationUri, string productUri, LocalizedText applicationName, ApplicationType type,
            string gatewayServerUri, string discoveryProfileUri, string[] discoveryUrls)
        {
            ApplicationUri = applicationUri;
            ProductUri = productUri;
            ApplicationName = applicationName;
            Type = type;
            GatewayServerUri = gatewayServerUri;
            DiscoveryProfileUri = discoveryProfileUri;
            DiscoveryUrls = discoveryUrls;
        }
    }

    public class UserTokenPolicy
    {
        public string PolicyId { get; }
        public UserTokenType TokenType { get; }
        public string IssuedTokenType { get; }
        public string IssuerEndpointUrl { get; }
        public string SecurityPolicyUri { get; }

        public UserTokenPolicy(string policyId, UserTokenType tokenType, string issuedTokenType, string issuerEndpointUrl, string securityPolicyUri)
        {
            PolicyId = policyId;
            TokenType = tokenType;
            IssuedTokenType = issuedTokenType;
            IssuerEndpointUrl = issuerEndpointUrl;
            SecurityPolicyUri = securityPolicyUri;
        }
    }

    public class EndpointDescription
    {
        public string EndpointUrl { get; }
        public ApplicationDescription Server { get; }
        public byte[] ServerCertificate { get; }
        public MessageSecurityMode SecurityMode { get; }
        public string SecurityPolicyUri { get; }
        public UserTokenPolicy[] UserIdentityTokens { get; }
        public string TransportProfileUri { get; }
        public byte SecurityLevel { get; }

        public EndpointDescription(string endpointUrl, ApplicationDescription server, byte[] serverCertificate, MessageSecurityMode securityMode,
            string securityPolicyUri, UserTokenPolicy[] userIdentityTokens, string transportProfileUri, byte securityLevel)
        {
            EndpointUrl = endpointUrl;
            Server = server;
            ServerCertificate = serverCertificate;
            SecurityMode = securityMode;
            SecurityPolicyUri = securityPolicyUri;
            UserIdentityTokens = userIdentityTokens ?? new UserTokenPolicy[0];
            TransportProfileUri = transportProfileUri;
            SecurityLevel = securityLevel;
        }
    }

    public class UserIdentityAnonymousToken
    {
        public string PolicyId { get; }

        public UserIdentityAnonymousToken(string policyId)
        {
            PolicyId = policyId;
        }
    }

    /// <summary>User name token. No channel encryption is rebuilt, so PasswordHash holds the bytes the client gave.</summary>
    public class UserIdentityUsernameToken
    {
        public string PolicyId { get; }
        public string Username { get; }
        public byte[] PasswordHash { get; }
        public string Algorithm { get; }

        public UserIdentityUsernameToken(string policyId, string username, byte[] passwordHash, string algorithm)
        {
            PolicyId = policyId;
            Username = username;
            PasswordHash = passwordHash;
            Algorithm = algorithm;
        }
    }

    public class ReadValueId
    {
        public NodeId NodeId { get; }
        public NodeAttribute AttributeId { get; }
        public string IndexRange { get; }
        public QualifiedName DataEncoding { get; }

        public ReadValueId(NodeId nodeId, NodeAttribute attributeId, string indexRange = null, QualifiedName dataEncoding = null)
        {
            NodeId = nodeId;
            AttributeId = attributeId;
            IndexRange = indexRange;
            DataEncoding = dataEncoding;
        }
    }

    public class WriteValue
    {
        public NodeId NodeId { get; }
        public NodeAttribute AttributeId { get; }
        public string IndexRange { get; }
        public DataValue Value { get; }

        public WriteValue(NodeId nodeId, NodeAttribute attributeId, string indexRange, DataValue value)
        {
            NodeId = nodeId;
            AttributeId = attributeId;
            IndexRange = indexRange;
            Value = value;
        }
    }

    public class BrowseDescription
    {
        public NodeId Id { get; }
        public BrowseDirection Direction { get; }
        public NodeId ReferenceType { get; }
        public bool IncludeSubtypes { get; }
        public uint NodeClassMask { get; }
        public BrowseResultMask ResultMask { get; }

        public BrowseDescription(NodeId id, BrowseDirection direction, NodeId referenceType, bool includeSubtypes, uint nodeClassMask, BrowseResultMask resultMask)
        {
            Id = id;
            Direction = direction;
            ReferenceType = referenceType;
            IncludeSubtypes = includeSubtypes;
            NodeClassMask = nodeClassMask;
            ResultMask = resultMask;
        }
    }

    public class ReferenceDescription
    {
        public NodeId ReferenceTypeId { get; }
        public bool IsForward { get; }
        public NodeId TargetId { get; }
        public QualifiedName BrowseName { get; }
        public LocalizedText DisplayName { get; }
        public NodeClass NodeClass { get; }
        public NodeId TypeDefinition { get; }

        public ReferenceDescription(NodeId referenceTypeId, bool isForward, NodeId targetId, QualifiedName browseName, LocalizedText displayName,
            NodeClass nodeClass, NodeId typeDefinition)
        {
            ReferenceTypeId = referenceTypeId;
            IsForward = isForward;
            TargetId = targetId;
            BrowseName = browseName;
            DisplayName = displayName;
            NodeClass = nodeClass;
            TypeDefinition = typeDefinition;
        }
    }

    public class BrowseResult
    {
        public uint StatusCode { get; }
        public byte[] ContinuationPoint { get; }
        public ReferenceDescription[] Refs { get; }

        public BrowseResult(uint statusCode, byte[] continuationPoint, ReferenceDescription[] refs)
        {
            StatusCode = statusCode;
            ContinuationPoint = continuationPoint;
            Refs = refs;
        }
    }

    public class RelativePathElement
    {
        public NodeId ReferenceTypeId { get; }
        public bool IsInverse { get; }
        public bool IncludeSubtypes { get; }
        public QualifiedName TargetName { get; }

        public RelativePathElement(NodeId referenceTypeId, bool isInverse, bool includeSubtypes, QualifiedName targetName)
        {
            ReferenceTypeId = referenceTypeId;
            IsInverse = isInverse;
            IncludeSubtypes = includeSubtypes;
            TargetName = targetName;
        }
    }

    public class BrowsePath
    {
        public NodeId StartingNode { get; }
        public RelativePathElement[] RelativePath { get; }

        public BrowsePath(NodeId startingNode, RelativePathElement[] relativePath)
        {
            StartingNode = startingNode;
            RelativePath = relativePath;
        }
    }

    public class BrowsePathTarget
    {
        public NodeId Target { get; }
        public uint RemainingPathIndex { get; }

        public BrowsePathTarget(NodeId target, uint remainingPathIndex)
        {
            Target = target;
            RemainingPathIndex = remainingPathIndex;
        }
    }

    public class BrowsePathResult
    {
        public StatusCode StatusCode { get; }
        public BrowsePathTarget[] Targets { get; }

        public BrowsePathResult(StatusCode statusCode, BrowsePathTarget[] targets)
        {
            StatusCode = statusCode;
            Targets = targets;
        }
    }

    public class MonitoringParameters
    {
        public uint ClientHandle { get; }
        public double SamplingInterval { get; }
        public object Filter { get; }
        public uint QueueSize { get; }
        public bool DiscardOldest { get; }

        public MonitoringParameters(uint clientHandle, double samplingInterval, object filter, uint queueSize, bool discardOldest)
        {
            ClientHandle = clientHandle;
            SamplingInterval = samplingInterval;
            Filter = filter;
            QueueSize = queueSize;
            DiscardOldest = discardOldest;
        }
    }

    public class MonitoredItemCreateRequest
    {
        public ReadValueId ItemToMonitor { get; }
        public MonitoringMode Mode { get; }
        public MonitoringParameters RequestedParameters { get; }

        public MonitoredItemCreateRequest(ReadValueId itemToMonitor, MonitoringMode mode, MonitoringParameters requestedParameters)
        {
            ItemToMonitor = itemToMonitor;
            Mode = mode;
            RequestedParameters = requestedParameters;
        }
    }

    public class MonitoredItemCreateResult
    {
        public StatusCode StatusCode { get; }
        public uint MonitoredItemId { get; }
        public double RevisedSamplingInterval { get; }
        public uint RevisedQueueSize { get; }

        public MonitoredItemCreateResult(StatusCode statusCode, uint monitoredItemId, double revisedSamplingInterval, uint revisedQueueSize)
        {
            StatusCode = statusCode;
            MonitoredItemId = monitoredItemId;
            RevisedSamplingInterval = revisedSamplingInterval;
            RevisedQueueSize = revisedQueueSize;
        }
    }

    public class CallMethodRequest
    {
        public NodeId ObjectId { get; }
        public NodeId MethodId { get; }
        public object[] InputArguments { get; }

        public CallMethodRequest(NodeId objectId, NodeId methodId, object[] inputArguments)
        {
            ObjectId = objectId;
            MethodId = methodId;
            InputArguments = inputArguments ?? new object[0];
        }
    }

    public class CallMethodResult
    {
        public StatusCode StatusCode { get; }
        public object[] Outputs { get; }

        public CallMethodResult(StatusCode statusCode, object[] outputs)
        {
            StatusCode = statusCode;
            Outputs = outputs ?? new object[0];
        }
    }

    /// <summary>Method argument description, the payload of the InputArguments/OutputArguments values.</summary>
    public class Argument
    {
        public string Name { get; set; }
        public NodeId DataType { get; set; }
        public LocalizedText Description { get; set; }
    }

    /// <summary>A structure value. In process the payload is kept decoded, so there is no byte string to decode.</summary>
    public class ExtensionObject
    {
        public object Payload { get; set; }

        public bool TryDecodeByteString()
        {
            return Payload != null;
        }
    }

    public class HistoryReadValueId
    {
        public NodeId NodeId { get; set; }
    }

    public class ReadRawModifiedDetails
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }

    public class ReadEventDetails
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public SimpleAttributeOperand[] SelectClauses { get; set; }
    }

    public class SimpleAttributeOperand
    {
        public NodeId TypeDefinitionId { get; }
        public QualifiedName[] BrowsePath { get; }
        public NodeAttribute AttributeId { get; }
        public string IndexRange { get; }

        public SimpleAttributeOperand(QualifiedName[] browsePath)
            : this(NodeId.Zero, browsePath, NodeAttribute.Value, null) { }

        public SimpleAttributeOperand(NodeId typeDefinitionId, QualifiedName[] browsePath, NodeAttribute attributeId, string indexRange)
        {
            TypeDefinitionId = typeDefinitionId;
            BrowsePath = browsePath ?? new QualifiedName[0];
            AttributeId = attributeId;
            IndexRange = indexRange;
        }

        /// <summary>True when both operands name the same browse path.</summary>
        internal bool SamePath(SimpleAttributeOperand other)
        {
            // Compares only the browse names, in order and ordinally, ignoring type definition,
            // attribute and index range. So [Severity] matches [Severity] under any type, while
            // [A, B] and [B, A] do not match. Null names in the same places match each other.
            return other != null
                && BrowsePath.Select(q => q?.Name).SequenceEqual(other.BrowsePath.Select(q => q?.Name));
        }
    }

    public class EventNotification
    {
        public class Field
        {
            public SimpleAttributeOperand Operand { get; set; }
            public object Value { get; set; }
        }

        public Field[] Fields { get; }

        public EventNotification(Field[] fields)
        {
            Fields = fields ?? new Field[0];
        }
    }
}
