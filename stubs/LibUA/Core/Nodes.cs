// Stand-in for the LibUA OPC UA stack: the address-space nodes a server Application keeps in its
// AddressSpaceTable (objects, variables and their references), as 027/090 SVServerUa builds them.
using System.Collections.Generic;

namespace LibUA.Core
{
    /// <summary>
    /// The node classes keep the values passed to their constructors without checks, and the
    /// subclass fixes NodeClass as Object or Variable. Each node gets its own References list,
    /// which starts empty and can be appended to after construction.
    /// </summary>
    public class ReferenceNode
    {
        public NodeId ReferenceType { get; }
        public NodeId Target { get; }
        public bool IsInverse { get; }

        public ReferenceNode(NodeId referenceType, NodeId target, bool isInverse)
        {
            ReferenceType = referenceType;
            Target = target;
            IsInverse = isInverse;
        }
    }

    public abstract class Node
    {
        public NodeId Id { get; }
        public QualifiedName BrowseName { get; }
        public LocalizedText DisplayName { get; }
        public LocalizedText Description { get; }
        public uint WriteMask { get; }
        public uint UserWriteMask { get; }
        public List<ReferenceNode> References { get; } = new List<ReferenceNode>();

        public abstract NodeClass NodeClass { get; }

        protected Node(NodeId id, QualifiedName browseName, LocalizedText displayName, LocalizedText description, uint writeMask, uint userWriteMask)
        {
            Id = id;
            BrowseName = browseName;
            DisplayName = displayName;
            Description = description;
            WriteMask = writeMask;
            UserWriteMask = userWriteMask;
        }
    }

    public class NodeObject : Node
    {
        public byte EventNotifier { get; }

        public override NodeClass NodeClass => NodeClass.Object;

        public NodeObject(NodeId id, QualifiedName browseName, LocalizedText displayName, LocalizedText description,
            uint writeMask, uint userWriteMask, byte eventNotifier)
            : base(id, browseName, displayName, description, writeMask, userWriteMask)
        {
            EventNotifier = eventNotifier;
        }
    }

    public class NodeVariable : Node
    {
        public AccessLevel AccessLevel { get; }
        public AccessLevel UserAccessLevel { get; }
        public double MinimumResamplingInterval { get; }
        public bool IsHistorizing { get; }
        public NodeId DataType { get; }
        public ValueRank ValueRank { get; }

        public override NodeClass NodeClass => NodeClass.Variable;

        public NodeVariable(NodeId id, QualifiedName browseName, LocalizedText displayName, LocalizedText description,
            uint writeMask, uint userWriteMask, AccessLevel accessLevel, AccessLevel userAccessLevel,
            double minimumResamplingInterval, bool isHistorizing, NodeId dataType, ValueRank valueRank)
            : base(id, browseName, displayName, description, writeMask, userWriteMask)
        {
            AccessLevel = accessLevel;
            UserAccessLevel = userAccessLevel;
            MinimumResamplingInterval = minimumResamplingInterval;
            IsHistorizing = isHistorizing;
            DataType = dataType;
            ValueRank = valueRank;
        }
    }
}
