// Stand-in for the LibUA OPC UA stack: NodeId (numeric and string identifiers), with the text
// form of the OPC UA specification ("ns=2;s=Name", "i=85") that the callers store and parse.
using System;
using System.Globalization;

namespace LibUA.Core
{
    /// <summary>
    /// Holds one identifier, numeric or string, in a namespace, and the string constructor turns a
    /// null id into an empty one. TryParse trims the text and accepts digits only, so "i=-1" gives
    /// null. ToString leaves out "ns=" for namespace 0, so "ns=0;i=85" parses to a value that
    /// prints "i=85". Equality compares namespace, kind and both identifiers ordinally, and ==
    /// allows null on either side.
    /// </summary>
    public class NodeId
    {
        public static readonly NodeId Zero = new NodeId(0, 0u);

        public ushort NamespaceIndex { get; }
        public NodeIdNetType IdType { get; }
        public uint NumericIdentifier { get; }
        public string StringIdentifier { get; }

        public NodeId(uint id) : this(0, id) { }

        public NodeId(UAConst id) : this(0, (uint)id) { }

        public NodeId(ushort namespaceIndex, uint id)
        {
            NamespaceIndex = namespaceIndex;
            IdType = NodeIdNetType.Numeric;
            NumericIdentifier = id;
        }

        public NodeId(ushort namespaceIndex, string id)
        {
            NamespaceIndex = namespaceIndex;
            IdType = NodeIdNetType.String;
            StringIdentifier = id ?? "";
        }

        /// <summary>Parses "ns=N;i=123", "ns=N;s=text", "i=123" or "s=text"; null when the text is none of these.</summary>
        public static NodeId TryParse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            string rest = text.Trim();
            ushort ns = 0;
            if (rest.StartsWith("ns=", StringComparison.Ordinal))
            {
                int semi = rest.IndexOf(';');
                if (semi < 0 || !ushort.TryParse(rest.Substring(3, semi - 3), NumberStyles.None, CultureInfo.InvariantCulture, out ns))
                    return null;
                rest = rest.Substring(semi + 1);
            }
            if (rest.StartsWith("i=", StringComparison.Ordinal))
            {
                if (!uint.TryParse(rest.Substring(2), NumberStyles.None, CultureInfo.InvariantCulture, out uint id))
                    return null;
                return new NodeId(ns, id);
            }
            if (rest.StartsWith("s=", StringComparison.Ordinal))
                return new NodeId(ns, rest.Substring(2));
            return null;
        }

        public override string ToString()
        {
            string id = IdType == NodeIdNetType.Numeric
                ? "i=" + NumericIdentifier.ToString(CultureInfo.InvariantCulture)
                : "s=" + StringIdentifier;
            return NamespaceIndex == 0 ? id : "ns=" + NamespaceIndex.ToString(CultureInfo.InvariantCulture) + ";" + id;
        }

        public override bool Equals(object obj)
        {
            return obj is NodeId other
                && other.NamespaceIndex == NamespaceIndex
                && other.IdType == IdType
                && other.NumericIdentifier == NumericIdentifier
                && string.Equals(other.StringIdentifier, StringIdentifier, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(NamespaceIndex, IdType, NumericIdentifier, StringIdentifier);
        }

        public static bool operator ==(NodeId a, NodeId b)
        {
            if (a is null)
                return b is null;
            return a.Equals(b);
        }

        public static bool operator !=(NodeId a, NodeId b)
        {
            return !(a == b);
        }
    }
}
