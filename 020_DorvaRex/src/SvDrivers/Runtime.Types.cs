using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using S7CommPlusDriver;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Severities passed to SendLogEvent: the engine logs 1 as an error and 4 at debug level.
        /// </summary>
        private static class LogLevels
        {
            public const int Error = 1;
            public const int Information = 4;
        }

        /// <summary>
        /// One node of the browse tree, registered under Id. ParentName is the node's own name; DataTypeName is the
        /// UDT a structure node is expanded from. Array nodes keep their bounds in Dimension/Size*/LowerBound*, and
        /// ByteSize holds their element count.
        /// </summary>
        private sealed class ArrayInfo
        {
            public string Id;
            public string ParentName;
            public string ItemAddress;
            public string Address;
            public string ParentAddress;
            public string NodeType;
            public string DataType;
            public string UdtName;
            public string DataTypeName;
            public uint RelationId;
            public uint BlockRelId;
            public uint SoftDataType;
            public bool HasChildren;
            public bool IsOptimized;
            public int Dimension;
            public int Size1;
            public int Size2;
            public int Size3;
            public int FirstLowerBound;
            public int LowerBound2;
            public int LowerBound3;
            public int FirstBound;
            public uint ByteSize;
            public bool IsMultiDimensional;
            public int[] MdimLowerBounds;
            public uint[] MdimElementCounts;
            public object Instance;
        }

        /// <summary>
        /// One member of a DB or UDT interface (block XML, or the symbol cache): its name, PLC and SV types, the UDT
        /// it refers to, its place in the interface and its array bounds.
        /// </summary>
        private sealed class DbMember
        {
            public string MemberName;
            public string PlcType;
            public string ElementUdtName;
            public string DeclaredType;
            public string UdtTypeName;
            public string StructName;
            public string Title;
            public uint SoftDataType;
            public uint UdtRelId;
            public uint LocalId;
            public uint Offset;
            public int BitOffset;
            public int StandardOffset;
            public int ArrayDimension;
            public int Size1;
            public int Size2;
            public int Size3;
            public int LowerBound1;
            public int LowerBound2;
            public int LowerBound3;
        }

        /// <summary>
        /// One variable of a type description: its position in the type and name lists, its name and its
        /// PVartypeListElement.
        /// </summary>
        private sealed class ChannelState
        {
            public int Index;
            public string Name2;
            public object Element;
        }

        /// <summary>
        /// The symbol cache file (TlsPoints*.json): format and version, the endpoint it was read from, the CPU, and
        /// the data blocks, variables, UDTs, UDT members and type-info cache of the symbol tree.
        /// </summary>
        private sealed class CacheDocument
        {
            private string format;
            private int version;
            private string generatedUtc;
            private string loadedUtc;
            private string ip;
            private string hostKey;
            private string protocol;
            private bool coreMetadataComplete;
            private bool treeMetadataComplete;
            private CpuInfoEntry cpu;
            private List<DataBlockEntry> datablocks;
            private List<FieldDescriptor> variables;
            private List<ModuleInfo> udts;
            private List<ConfigSection> members;
            private List<S7CommPlusConnection.TypeInfoCacheEntry> typeInfoCache;

            public string GetFormat() => format;
            public void SetFormat(string value) => format = value;
            public int GetVersion() => version;
            public void SetVersion(int value) => version = value;
            public void SetGeneratedUtc(string value) => generatedUtc = value;
            public void SetLoadedUtc(string value) => loadedUtc = value;
            public void SetIp(string value) => ip = value;

            /// <summary>
            /// The address as stored for comparison: the sanitized host key.
            /// </summary>
            public string GetIpAddress() => hostKey;
            public void SetHostKey(string value) => hostKey = value;
            public string GetProtocol() => protocol;
            public void SetProtocol(string value) => protocol = value;
            public bool GetCoreMetadataComplete() => coreMetadataComplete;
            public void SetPolling(bool value) => coreMetadataComplete = value;
            public bool GetTreeMetadataComplete() => treeMetadataComplete;
            public void SetTreeMetadataComplete(bool value) => treeMetadataComplete = value;
            public void SetCpu(CpuInfoEntry value) => cpu = value;
            public List<DataBlockEntry> GetDatablocks() => datablocks;
            public void SetDataBlocks(List<DataBlockEntry> value) => datablocks = value;
            public List<FieldDescriptor> GetVariables() => variables;
            public void SetVariables(List<FieldDescriptor> value) => variables = value;
            public List<ModuleInfo> GetUdts() => udts;
            public void SetUdts(List<ModuleInfo> value) => udts = value;
            public List<ConfigSection> GetMembers() => members;
            public void SetTypeMembers(List<ConfigSection> value) => members = value;
            public List<S7CommPlusConnection.TypeInfoCacheEntry> GetTypeInfoCache() => typeInfoCache;
            public void SetTypeInfoCache(List<S7CommPlusConnection.TypeInfoCacheEntry> value) => typeInfoCache = value;
        }

        /// <summary>
        /// The CPU the symbol cache was read from.
        /// </summary>
        private sealed class CpuInfoEntry
        {
            private string plcName;
            private string projectName;
            private string versionTia;
            private string version2;
            private string mlfb;
            private string serial;
            private string firmware;

            public void SetPlcName(string value) => plcName = value;
            public void SetProjectName(string value) => projectName = value;
            public void SetVersionTia(string value) => versionTia = value;
            public void SetVersion2(string value) => version2 = value;
            public void SetMlfb(string value) => mlfb = value;
            public void SetSerial(string value) => serial = value;
            public void SetFirmware(string value) => firmware = value;
        }

        private sealed partial class DataBlockEntry
        {
            private string name;
            private uint latchedValue;
            private uint counter;
            private uint reloadValue;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public uint GetLatchedValue()
            {
                return latchedValue;
            }
        }

        private sealed partial class CaptureScope
        {
            public Runtime Owner;
            public string ExpectedName;
        }

        /// <summary>
        /// Formats the parts of one type description at one depth for DescribeRelationObject.
        /// </summary>
        private sealed class DescribeContext
        {
            public Runtime Owner;
            public int Depth;

            internal string FormatAttribute(KeyValuePair<uint, PValue> attribute) => Owner.FormatEntry(attribute);
            internal string FormatAttributeValue(KeyValuePair<uint, PValue> attribute) => Owner.FormatValueLine(attribute.Key, attribute.Value);
            internal string FormatVartype(PVartypeListElement element) => Owner.DescribeVartypeElement(element);
            internal string FormatChild(PObject child) => Owner.DescribeRelationObject(child, Depth + 1);
        }

        /// <summary>
        /// The filters, keys and selectors the LINQ queries of the runtime use, with the delegates some of them keep.
        /// </summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<string, bool> NonBlankPartPredicate;
            public static Func<string, string> PartIdentity;
            public static Func<XElement, string> ElementNameSelector;
            public static Func<IGrouping<string, XElement>, int> GroupCountSelector;
            public static Func<IGrouping<string, XElement>, string> GroupKeySelector;

            internal bool IsNonBlankPart(string part) => !string.IsNullOrWhiteSpace(part);
            internal string GetPart(string part) => part;
            internal int GetStringLength(string value) => value.Length;
            internal string GetLocalName(XElement element) => element.Name.LocalName;
            internal int CountGroupItems(IGrouping<string, XElement> group) => group.Count();
            internal string GetGroupKey(IGrouping<string, XElement> group) => group.Key;
            internal char SanitizeChar(char c) => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c;

            internal bool HasDatablockName(S7CommPlusConnection.DatablockInfo block) => block != null && !string.IsNullOrWhiteSpace(block.db_name);
            internal string GetDatablockName(S7CommPlusConnection.DatablockInfo block) => block.db_name;
            internal bool HasNamedVar(VarInfo variable) => variable != null && !string.IsNullOrWhiteSpace(variable.Name);
            internal bool HasUdt(S7CommPlusConnection.UdtInfo udt) => udt != null && !string.IsNullOrWhiteSpace(udt.udt_name);

            // Cached UDT members are grouped by the parent relation id each section carries in its count.
            internal bool HasItem(ConfigSection section) => section != null;
            internal uint GetItemKey(ConfigSection section) => section.GetCount();
            internal uint GetUintGroupKey(IGrouping<uint, ConfigSection> group) => group.Key;

            // Interface members come in the order of their standard offset (StdO), then their local id (LID).
            internal bool HasMemberName(DbMember member) => member != null && !string.IsNullOrWhiteSpace(member.MemberName);
            internal int GetMemberOrdinal(DbMember member) => member.StandardOffset;
            internal uint GetMemberOffset(DbMember member) => member.LocalId;
            internal string BuildMemberDescriptor(DbMember member) => member.MemberName + ":" + member.PlcType + "@" + member.StandardOffset;
            internal int GetMemberLevel(ChannelState member) => member.Index;
        }
    }
}
