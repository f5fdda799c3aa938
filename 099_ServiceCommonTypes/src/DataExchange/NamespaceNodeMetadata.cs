/*
 * Holds the data of one namespace node and has no logic of its own. Nodes nest through Children,
 * so the list that IDataExchangeBroker.BrowseNamespace returns can carry whole trees.
 */
using System;
using System.Collections.Generic;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// One node of a browsed namespace tree, with the metadata of its source.
    /// </summary>
    public class NamespaceNodeMetadata
    {
        public string Name { get; set; } = "";

        public string FullPath { get; set; } = "";

        /// <summary>
        /// Folder shares its value with Branch, and Tag shares its value with Leaf, Signal and
        /// DataPoint, so any of those names compares equal to its kind.
        /// </summary>
        public NamespaceNodeType NodeType { get; set; }

        public string DataType { get; set; } = "";

        public string SourceApplicationName { get; set; } = "";

        public string SourceMachineName { get; set; } = "";

        public string SourceTagName { get; set; } = "";

        public PublishAccess AccessMode { get; set; }

        public string Quality { get; set; } = "";

        /// <summary>
        /// This and the other nullable times (LastBirthUtc, LastDeathUtc, LastDataUtc) stay null
        /// until a time is set.
        /// </summary>
        public DateTime? LastTimestampUtc { get; set; }

        public bool HasValue { get; set; }

        /// <summary>
        /// Starts as an empty list, so a tag leaf with no children reads as empty rather than null
        /// unless a caller sets it.
        /// </summary>
        public List<NamespaceNodeMetadata> Children { get; set; } = new List<NamespaceNodeMetadata>();

        public string Description { get; set; } = "";

        public string EngineeringUnit { get; set; } = "";

        public string NamespaceProfile { get; set; } = "";

        public string Protocol { get; set; } = "";

        public string SourceAddress { get; set; } = "";

        public bool IsOnline { get; set; }

        public bool IsWritable { get; set; }

        public string SourceGroupId { get; set; } = "";

        public string SourceNodeId { get; set; } = "";

        public string SourceDeviceId { get; set; } = "";

        public string EndpointKey { get; set; } = "";

        public DateTime? LastBirthUtc { get; set; }

        public DateTime? LastDeathUtc { get; set; }

        public DateTime? LastDataUtc { get; set; }

        public bool IsRetained { get; set; }
    }
}
