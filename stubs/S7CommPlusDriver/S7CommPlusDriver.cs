// Stand-in for the S7CommPlusDriver library (Siemens S7-1200/1500 symbolic access): only the members the
// Siemens TIA driver (020) calls. No S7comm-plus/TLS traffic: each PLC is an in-memory device per host that keeps,
// per access sequence (ItemAddress), the variable's name, soft data type and last written value, so a second
// connection to the same host sees what the first one wrote. A PLC starts with the variables the symbols file beside
// this assembly (S7CommPlusDriver.symbols) gives for its host, one per line "host;name;type;access sequence[;value]"
// with the soft data type's short name (e.g. "127.0.0.1;DB1.Counter;INT;8A0E0001.A;7"); further variables come into
// being when they are first written (PlcTags.WriteTags). Browse and getPlcTagBySymbol list and find them by name. Reading an address the device does
// not hold fails the whole ReadTags call. The names make the PLC's structure: the first part names a data block, or an
// area (IArea, QArea, MArea: inputs, outputs, markers), each further part a member, a member with members below it a
// structure. Each data block and structure gets a type-info relation id when its first variable comes in (the areas
// have fixed ones); getTypeInfoByRelId describes it from the device (its members, a structure member related to its
// own id) and keeps it in the type-info cache, which HasTypeInfo asks. The device holds no UDTs or block XML.
// PlcTag.ToString() gives a four-character quality field ("Good" or "Bad ") followed by the value as text.
// Unreachable rule: an address whose host is not a loopback address (127.0.0.0/8, ::1 or "localhost"), or that
// names port 0: Connect returns an error code and LastErrorDetail says why.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using S7CommPlusDriver.ClientApi;
using SoftDataType = S7CommPlusDriver.S7CommPlusTagDescription.SoftDataType;

namespace S7CommPlusDriver
{
    /// <summary>A value carried in an object attribute.</summary>
    public abstract class PValue
    {
    }

    public class ValueWString : PValue
    {
        private readonly string value;

        public ValueWString(string value)
        {
            this.value = value;
        }

        public string GetValue() => value;
    }

    /// <summary>How a variable's data is laid out: a plain value, a one- or multi-dimensional array, or a relation to a type.</summary>
    public class IOffsetInfoType
    {
        public uint OptimizedAddress;
        public uint NonoptimizedAddress;

        public virtual bool Is1Dim() => false;
        public virtual bool IsMDim() => false;
        public virtual bool HasRelation() => false;
    }

    public class IOffsetInfoType_1Dim : IOffsetInfoType
    {
        internal uint ArrayElementCount;
        internal int ArrayLowerBounds;

        public override bool Is1Dim() => true;
        public uint GetArrayElementCount() => ArrayElementCount;
        public int GetArrayLowerBounds() => ArrayLowerBounds;
    }

    public class IOffsetInfoType_MDim : IOffsetInfoType
    {
        internal uint ArrayElementCount;
        internal int ArrayLowerBounds;
        internal uint[] MdimArrayElementCount = new uint[6];
        internal int[] MdimArrayLowerBounds = new int[6];

        public override bool IsMDim() => true;
        public uint GetArrayElementCount() => ArrayElementCount;
        public int GetArrayLowerBounds() => ArrayLowerBounds;
        public uint[] GetMdimArrayElementCount() => MdimArrayElementCount;
        public int[] GetMdimArrayLowerBounds() => MdimArrayLowerBounds;
    }

    public class IOffsetInfoType_Relation : IOffsetInfoType
    {
        internal uint RelationId;

        public override bool HasRelation() => true;
        public uint GetRelationId() => RelationId;
    }

    public class PVartypeListElement
    {
        public uint Softdatatype;
        public IOffsetInfoType OffsetInfoType;
        internal ushort AttributeFlags;
        internal byte BitoffsetinfoFlags;
        internal int AttributeSection;
        internal uint AttributeAddress;
        internal uint AttributeRelativeAddress;
        internal byte AttributeBitoffset;

        public bool GetAttributeFlagOptimizedAccess() => (AttributeFlags & 0x8000) != 0;
        public int GetAttributeSection() => AttributeSection;
        public uint GetAttributeAddress() => AttributeAddress;
        public uint GetAttributeRelativeAddress() => AttributeRelativeAddress;
        public byte GetAttributeBitoffset() => AttributeBitoffset;
        public bool GetBitoffsetinfoFlagClassic() => (BitoffsetinfoFlags & 0x80) != 0;
        public int GetBitoffsetinfoOptimizedBitoffset() => (BitoffsetinfoFlags >> 4) & 0x07;
        public int GetBitoffsetinfoNonoptimizedBitoffset() => BitoffsetinfoFlags & 0x07;
    }

    public class PVartypeList
    {
        public List<PVartypeListElement> Elements = new List<PVartypeListElement>();
    }

    public class PVarnameList
    {
        public List<string> Names = new List<string>();
    }

    /// <summary>A type description object: its member types and names, attributes and child objects.</summary>
    public class PObject
    {
        public uint RelationId;
        public uint ClassId;
        public uint AttributeId;
        public PVartypeList VartypeList;
        public PVarnameList VarnameList;
        public Dictionary<uint, PValue> Attributes = new Dictionary<uint, PValue>();
        public Dictionary<Tuple<uint, uint>, PObject> Objects = new Dictionary<Tuple<uint, uint>, PObject>();

        public List<PObject> GetObjects() => Objects.Values.ToList();
    }

    /// <summary>The soft data type numbers of the variables, by name (read by reflection).</summary>
    public static class S7CommPlusTagDescription
    {
        public static class SoftDataType
        {
            public const uint S7COMMP_SOFTDATATYPE_BOOL = 1;
            public const uint S7COMMP_SOFTDATATYPE_BYTE = 2;
            public const uint S7COMMP_SOFTDATATYPE_WORD = 4;
            public const uint S7COMMP_SOFTDATATYPE_INT = 5;
            public const uint S7COMMP_SOFTDATATYPE_DWORD = 6;
            public const uint S7COMMP_SOFTDATATYPE_DINT = 7;
            public const uint S7COMMP_SOFTDATATYPE_REAL = 8;
            public const uint S7COMMP_SOFTDATATYPE_DATE = 9;
            public const uint S7COMMP_SOFTDATATYPE_STRING = 19;
            public const uint S7COMMP_SOFTDATATYPE_LREAL = 48;
            public const uint S7COMMP_SOFTDATATYPE_USINT = 52;
            public const uint S7COMMP_SOFTDATATYPE_UINT = 53;
            public const uint S7COMMP_SOFTDATATYPE_UDINT = 54;
            public const uint S7COMMP_SOFTDATATYPE_SINT = 55;
        }
    }

    public class VarInfo
    {
        public string Name;
        public string AccessSequence;
        public uint Softdatatype;
        public uint OptAddress;
        public int OptBitoffset;
        public uint NonOptAddress;
        public int NonOptBitoffset;
    }

    public class S7CommPlusConnection
    {
        private const int ErrorConnectionFailed = -1;
        private const int ErrorNotConnected = -2;
        private const int ErrorObjectNotFound = -3;

        private readonly List<TypeInfoCacheEntry> typeInfoCache = new List<TypeInfoCacheEntry>();
        private readonly List<DatablockInfo> datablockCache = new List<DatablockInfo>();
        private Device device;
        private string host;

        public enum ProgrammingLanguage
        {
            Undef = 0
        }

        public enum BlockType
        {
            Undef = 0
        }

        public class CpuInfo
        {
            public string PlcName;
            public string ProjectName;
            public string CpuMlfb;
            public string CpuSerial;
            public string CpuFirmware;
            public string VersionTia;
            public string Version2;
        }

        public class DatablockInfo
        {
            public string db_name;
            public uint db_number;
            public uint db_block_relid;
            public uint db_block_ti_relid;
        }

        public class UdtInfo
        {
            public string udt_name;
            public uint udt_block_relid;
            public uint udt_block_ti_relid;
            public string udt_title;
            public string udt_comment;
            public string udt_xml_block_name;
            public string udt_xml_block_type;
            public string udt_interface_description;
            public string[] udt_int_ref;
            public string[] udt_ext_ref;
            public string udt_xml_error;
        }

        /// <summary>A type description remembered by relation id, as exported and imported again.</summary>
        public class TypeInfoCacheEntry
        {
            internal uint RelationId;
            internal PObject TypeInfo;
        }

        public int m_LastError { get; private set; }

        public string LastErrorDetail { get; private set; } = string.Empty;

        internal Device Target => device;

        /// <summary>
        /// The password and username are ignored here, and timeoutMs only appears in the error
        /// text; the real library opens a network session to the PLC within that time and uses the
        /// password to log on to a protected CPU.
        /// </summary>
        public int Connect(string address, string password, string username, int timeoutMs)
        {
            host = address;
            if (!IsReachable(address))
            {
                return Fail(ErrorConnectionFailed, $"No answer from {address} within {timeoutMs} ms.");
            }
            device = Device.For(HostKey(address));
            m_LastError = 0;
            LastErrorDetail = string.Empty;
            return 0;
        }

        public int Disconnect()
        {
            // This drops only the reference and closes no session. The device, with the values
            // written to it, stays in the static per-host table, so the next Connect to the same
            // host finds it unchanged.
            device = null;
            return 0;
        }

        /// <summary>The in-memory device names itself by its address; the order and version fields stay empty.</summary>
        public int GetCpuInfos(ref CpuInfo cpuInfo)
        {
            if (device == null)
            {
                return Fail(ErrorNotConnected, "Not connected.");
            }
            cpuInfo = new CpuInfo { PlcName = host, ProjectName = string.Empty, CpuMlfb = string.Empty, CpuSerial = string.Empty, CpuFirmware = string.Empty, VersionTia = string.Empty, Version2 = string.Empty };
            return 0;
        }

        /// <summary>Lists the variables the device holds.</summary>
        public int Browse(out List<VarInfo> varInfoList)
        {
            varInfoList = new List<VarInfo>();
            if (device == null)
            {
                return Fail(ErrorNotConnected, "Not connected.");
            }
            varInfoList = device.Variables().Select(v => new VarInfo { Name = v.Name, AccessSequence = v.Address, Softdatatype = v.Softdatatype }).ToList();
            return 0;
        }

        /// <summary>Data blocks named by the first part of the variables' names ("DB1.x" gives DB1).</summary>
        public int GetListOfDatablocks(out List<DatablockInfo> datablockList)
        {
            datablockList = new List<DatablockInfo>();
            if (device == null)
            {
                return Fail(ErrorNotConnected, "Not connected.");
            }
            foreach (string block in device.Variables().Select(v => v.Name.Split('.')[0]).Where(b => !Device.Areas.ContainsKey(b)).Distinct())
            {
                string name = block.Trim('"');
                uint number = name.StartsWith("DB", StringComparison.OrdinalIgnoreCase) && uint.TryParse(name.Substring(2), out uint n) ? n : 0;
                datablockList.Add(new DatablockInfo { db_name = name, db_number = number, db_block_ti_relid = device.RelationId(block) });
            }
            return 0;
        }

        /// <summary>The in-memory device holds no user data types.</summary>
        public int GetListOfUdts(out List<UdtInfo> udtList)
        {
            udtList = new List<UdtInfo>();
            return device == null ? Fail(ErrorNotConnected, "Not connected.") : 0;
        }

        /// <summary>Gives the type description the connection holds for the relation id, if any.</summary>
        public int RunExploreRequest(uint relationId, uint[] attributes, out List<PObject> objects, byte recursive, byte parents)
        {
            // The attributes, recursive and parents arguments are ignored here. The real call
            // sends an explore request to the PLC that these arguments shape; this one gives back
            // at most the single type description that the cache or the device holds for the
            // relation id.
            objects = new List<PObject>();
            if (device == null)
            {
                return Fail(ErrorNotConnected, "Not connected.");
            }
            PObject typeInfo = getTypeInfoByRelId(relationId);
            if (typeInfo != null)
            {
                objects.Add(typeInfo);
            }
            return 0;
        }

        /// <summary>The relation ids of the types the members of a held type description refer to.</summary>
        public List<uint> GetReferencedTypeInfoRelationIds(uint relationId)
        {
            PObject typeInfo = getTypeInfoByRelId(relationId);
            return typeInfo?.VartypeList == null ? new List<uint>()
                : typeInfo.VartypeList.Elements.Select(e => e.OffsetInfoType).OfType<IOffsetInfoType_Relation>().Select(r => r.GetRelationId()).Distinct().ToList();
        }

        public PlcTag getPlcTagBySymbol(string symbol)
        {
            Device.Variable variable = device?.Find(symbol);
            return variable == null ? null : PlcTags.TagFactory(variable.Name, new ItemAddress(variable.Address), variable.Softdatatype);
        }

        public bool TryGetPlcTagByXmlSymbol(string symbol, ref PlcTag plcTag, ref VarInfo varInfo)
        {
            Device.Variable variable = device?.Find(symbol);
            if (variable == null)
            {
                return false;
            }
            plcTag = PlcTags.TagFactory(variable.Name, new ItemAddress(variable.Address), variable.Softdatatype);
            varInfo = new VarInfo { Name = variable.Name, AccessSequence = variable.Address, Softdatatype = variable.Softdatatype };
            return true;
        }

        /// <summary>The type description from the cache, else from the device (then kept in the cache).</summary>
        public PObject getTypeInfoByRelId(uint relationId)
        {
            lock (typeInfoCache)
            {
                PObject typeInfo = typeInfoCache.FirstOrDefault(e => e.RelationId == relationId && e.TypeInfo != null)?.TypeInfo;
                if (typeInfo == null && (typeInfo = device?.TypeInfo(relationId)) != null)
                {
                    typeInfoCache.Add(new TypeInfoCacheEntry { RelationId = relationId, TypeInfo = typeInfo });
                }
                return typeInfo;
            }
        }

        public bool HasTypeInfo(uint relationId)
        {
            lock (typeInfoCache)
            {
                return typeInfoCache.Any(e => e.RelationId == relationId && e.TypeInfo != null);
            }
        }

        public List<TypeInfoCacheEntry> ExportTypeInfoCache()
        {
            lock (typeInfoCache)
            {
                return typeInfoCache.ToList();
            }
        }

        public void ImportTypeInfoCache(List<TypeInfoCacheEntry> entries)
        {
            lock (typeInfoCache)
            {
                foreach (TypeInfoCacheEntry entry in entries ?? new List<TypeInfoCacheEntry>())
                {
                    typeInfoCache.RemoveAll(e => e.RelationId == entry.RelationId);
                    typeInfoCache.Add(entry);
                }
            }
        }

        public void ImportDatablockInfoCache(List<DatablockInfo> datablocks)
        {
            lock (datablockCache)
            {
                datablockCache.Clear();
                datablockCache.AddRange(datablocks ?? new List<DatablockInfo>());
            }
        }

        /// <summary>The in-memory device keeps no block sources.</summary>
        public int GetBlockXml(uint relId, ref string blockName, ref ProgrammingLanguage lang, ref uint langTypeId, ref BlockType blockType,
            ref string blockBodyXml, ref Dictionary<uint, string> structureDataTypes, ref string interfaceXml, ref string[] interfaceParts,
            ref string propertyList, ref string[] attributeKeys, ref string[] attributeValues)
        {
            if (device == null)
            {
                return Fail(ErrorNotConnected, "Not connected.");
            }
            return Fail(ErrorObjectNotFound, $"Block 0x{relId:X8} is not held by the device.");
        }

        internal int Fail(int code, string detail)
        {
            m_LastError = code;
            LastErrorDetail = detail;
            return code;
        }

        /// <summary>"localhost" and 127.0.0.1 name the same device.</summary>
        internal static string HostKey(string address)
        {
            string key = address.Trim();
            return key.StartsWith("localhost", StringComparison.OrdinalIgnoreCase) ? "127.0.0.1" + key.Substring(9) : key;
        }

        private static bool IsReachable(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                return false;
            }
            string host = address.Trim();
            int colon = host.LastIndexOf(':');
            if (colon > 0 && host.IndexOf(':') == colon)
            {
                if (!int.TryParse(host.Substring(colon + 1), out int port) || port == 0)
                {
                    return false;
                }
                host = host.Substring(0, colon);
            }
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return IPAddress.TryParse(host.Trim('[', ']'), out IPAddress ip) && IPAddress.IsLoopback(ip);
        }
    }

    /// <summary>One PLC of the in-memory device: access sequence to variable.</summary>
    internal sealed class Device
    {
        private static readonly ConcurrentDictionary<string, Device> devices = new ConcurrentDictionary<string, Device>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Variable> variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The areas by the name their variables start with, and the type-info relation ids the driver asks for them.</summary>
        internal static readonly Dictionary<string, uint> Areas = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase)
        {
            { "IArea", 0x90010000u }, { "QArea", 0x90020000u }, { "MArea", 0x90030000u }
        };

        /// <summary>The type-info relation ids of the areas, data blocks and structures, by path ("DB1", "DB1.Motor").</summary>
        private readonly Dictionary<string, uint> structures = new Dictionary<string, uint>(Areas, StringComparer.OrdinalIgnoreCase);

        internal sealed class Variable
        {
            internal string Name;
            internal string Address;
            internal uint Softdatatype;
            internal object Value;
        }

        internal static Device For(string host) => devices.GetOrAdd(host, Load);

        /// <summary>A PLC with the variables the symbols file gives for its host.</summary>
        private static Device Load(string host)
        {
            var device = new Device();
            string path = Path.Combine(Path.GetDirectoryName(typeof(Device).Assembly.Location) ?? string.Empty, "S7CommPlusDriver.symbols");
            if (!File.Exists(path))
            {
                return device;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split(';');
                if (fields.Length < 4 || !string.Equals(S7CommPlusConnection.HostKey(fields[0]), host, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                object type = typeof(SoftDataType).GetField("S7COMMP_SOFTDATATYPE_" + fields[2].Trim().ToUpperInvariant())?.GetValue(null);
                PlcTag tag = type == null ? null : PlcTags.TagFactory(fields[1].Trim(), new ItemAddress(fields[3]), (uint)type);
                if (tag == null)
                {
                    continue;
                }
                if (fields.Length > 4)
                {
                    tag.Raw = fields[4].Trim();
                }
                device.Write(tag.Name, tag.Address.AccessSequence, tag.Datatype, tag.Raw);
            }
            return device;
        }

        internal List<Variable> Variables()
        {
            lock (variables)
            {
                return variables.Values.ToList();
            }
        }

        internal Variable Find(string name)
        {
            lock (variables)
            {
                return variables.Values.FirstOrDefault(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        internal bool TryRead(string address, out object value)
        {
            lock (variables)
            {
                value = null;
                if (!variables.TryGetValue(address, out Variable variable))
                {
                    return false;
                }
                value = variable.Value;
                return true;
            }
        }

        internal void Write(string name, string address, uint softdatatype, object value)
        {
            lock (variables)
            {
                variables[address] = new Variable { Name = name, Address = address, Softdatatype = softdatatype, Value = value };
                string[] parts = name.Split('.');
                for (int i = 1; i < parts.Length; i++)
                {
                    structures.TryAdd(string.Join(".", parts, 0, i), 0x92000000u + (uint)structures.Count);
                }
            }
        }

        internal uint RelationId(string path)
        {
            lock (variables)
            {
                return structures.TryGetValue(path, out uint relationId) ? relationId : 0;
            }
        }

        /// <summary>The members of the structure with this relation id, in the order they came in; null for an unknown id.</summary>
        internal PObject TypeInfo(uint relationId)
        {
            lock (variables)
            {
                string path = structures.FirstOrDefault(s => s.Value == relationId).Key;
                if (path == null)
                {
                    return null;
                }
                var typeInfo = new PObject { RelationId = relationId, VartypeList = new PVartypeList(), VarnameList = new PVarnameList() };
                foreach (Variable variable in variables.Values.Where(v => v.Name.StartsWith(path + ".", StringComparison.OrdinalIgnoreCase)))
                {
                    string member = variable.Name.Substring(path.Length + 1).Split('.')[0];
                    if (typeInfo.VarnameList.Names.Contains(member, StringComparer.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    bool isStructure = structures.TryGetValue(path + "." + member, out uint memberId);
                    typeInfo.VarnameList.Names.Add(member);
                    typeInfo.VartypeList.Elements.Add(new PVartypeListElement
                    {
                        Softdatatype = isStructure ? 0 : variable.Softdatatype,
                        OffsetInfoType = isStructure ? new IOffsetInfoType_Relation { RelationId = memberId } : null
                    });
                }
                return typeInfo;
            }
        }
    }
}

namespace S7CommPlusDriver.ClientApi
{
    /// <summary>An access sequence: hexadecimal ids separated by dots (area, then the path into it).</summary>
    public class ItemAddress
    {
        public ItemAddress(string accessSequence)
        {
            AccessSequence = (accessSequence ?? string.Empty).Trim();
        }

        internal string AccessSequence { get; }

        public string GetAccessString() => AccessSequence;

        public override string ToString() => AccessSequence;
    }

    public abstract class PlcTag
    {
        protected PlcTag(string name, ItemAddress address, uint softdatatype)
        {
            Name = name;
            Address = address;
            Datatype = softdatatype;
        }

        public string Name { get; }
        public ItemAddress Address { get; }
        public uint Datatype { get; }

        /// <summary>True once read from, or written to, the device.</summary>
        internal bool Good { get; set; }

        internal abstract object Raw { get; set; }

        public override string ToString()
        {
            string text = Raw is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : Raw?.ToString() ?? string.Empty;
            return (Good ? "Good" : "Bad ") + text;
        }
    }

    public abstract class PlcTag<T> : PlcTag
    {
        protected PlcTag(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype)
        {
        }

        public T Value { get; set; }

        internal override object Raw
        {
            get => Value;
            set => Value = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public class PlcTagBool : PlcTag<bool> { public PlcTagBool(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }
    public class PlcTagByte : PlcTag<byte> { public PlcTagByte(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }
    public class PlcTagWord : PlcTag<ushort> { public PlcTagWord(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }
    public class PlcTagDWord : PlcTag<uint> { public PlcTagDWord(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }
    public class PlcTagSInt : PlcTag<sbyte> { public PlcTagSInt(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }
    public class PlcTagUSInt : PlcTag<byte> { public PlcTagUSInt(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }
    public class PlcTagInt : PlcTag<short> { public PlcTagInt(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }
    public class PlcTagUInt : PlcTag<ushort> { public PlcTagUInt(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }
    public class PlcTagDInt : PlcTag<int> { public PlcTagDInt(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }
    public class PlcTagUDInt : PlcTag<uint> { public PlcTagUDInt(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }
    public class PlcTagReal : PlcTag<float> { public PlcTagReal(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }
    public class PlcTagLReal : PlcTag<double> { public PlcTagLReal(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }
    public class PlcTagDate : PlcTag<DateTime> { public PlcTagDate(string name, ItemAddress address, uint softdatatype) : base(name, address, softdatatype) { } }

    public class PlcTagString : PlcTag<string>
    {
        public PlcTagString(string name, ItemAddress address, uint softdatatype, int maxLength) : base(name, address, softdatatype)
        {
            MaxLength = maxLength;
        }

        internal int MaxLength { get; }
    }

    public static class PlcTags
    {
        /// <summary>Makes the tag class for a soft data type (the numbers of the S7 soft data types the driver uses).</summary>
        public static PlcTag TagFactory(string name, ItemAddress address, uint softdatatype)
        {
            // This stub gives a tag class for only fourteen soft data types, and any other number
            // returns null, including the 64-bit integer, time and wide-string types that the real
            // library also builds tags for.
            switch (softdatatype)
            {
                case SoftDataType.S7COMMP_SOFTDATATYPE_BOOL: return new PlcTagBool(name, address, softdatatype);
                case SoftDataType.S7COMMP_SOFTDATATYPE_BYTE: return new PlcTagByte(name, address, softdatatype);
                case SoftDataType.S7COMMP_SOFTDATATYPE_WORD: return new PlcTagWord(name, address, softdatatype);
                case SoftDataType.S7COMMP_SOFTDATATYPE_INT: return new PlcTagInt(name, address, softdatatype);
                case SoftDataType.S7COMMP_SOFTDATATYPE_DWORD: return new PlcTagDWord(name, address, softdatatype);
                case SoftDataType.S7COMMP_SOFTDATATYPE_DINT: return new PlcTagDInt(name, address, softdatatype);
                case SoftDataType.S7COMMP_SOFTDATATYPE_REAL: return new PlcTagReal(name, address, softdatatype);
                case SoftDataType.S7COMMP_SOFTDATATYPE_DATE: return new PlcTagDate(name, address, softdatatype);
                case SoftDataType.S7COMMP_SOFTDATATYPE_STRING: return new PlcTagString(name, address, softdatatype, 254);
                case SoftDataType.S7COMMP_SOFTDATATYPE_LREAL: return new PlcTagLReal(name, address, softdatatype);
                case SoftDataType.S7COMMP_SOFTDATATYPE_USINT: return new PlcTagUSInt(name, address, softdatatype);
                case SoftDataType.S7COMMP_SOFTDATATYPE_UINT: return new PlcTagUInt(name, address, softdatatype);
                case SoftDataType.S7COMMP_SOFTDATATYPE_UDINT: return new PlcTagUDInt(name, address, softdatatype);
                case SoftDataType.S7COMMP_SOFTDATATYPE_SINT: return new PlcTagSInt(name, address, softdatatype);
                default: return null;
            }
        }

        /// <summary>Fills each tag's value from the device; 0, or an error code when the device holds one of the addresses not.</summary>
        public static int ReadTags(S7CommPlusConnection connection, List<PlcTag> tags)
        {
            Device device = connection?.Target;
            if (device == null)
            {
                return connection == null ? -2 : connection.Fail(-2, "Not connected.");
            }
            foreach (PlcTag tag in tags)
            {
                if (!device.TryRead(tag.Address.AccessSequence, out object value))
                {
                    tag.Good = false;
                    return connection.Fail(-3, $"The device holds no variable at {tag.Address}.");
                }
                tag.Raw = value;
                tag.Good = true;
            }
            return 0;
        }

        public static int WriteTags(S7CommPlusConnection connection, List<PlcTag> tags)
        {
            Device device = connection?.Target;
            if (device == null)
            {
                return connection == null ? -2 : connection.Fail(-2, "Not connected.");
            }
            foreach (PlcTag tag in tags)
            {
                device.Write(tag.Name, tag.Address.AccessSequence, tag.Datatype, tag.Raw);
                tag.Good = true;
            }
            return 0;
        }
    }
}
