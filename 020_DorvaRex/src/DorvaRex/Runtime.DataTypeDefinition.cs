/*
 * Turns PLC data-type descriptions into driver tag definitions whose members are flattened into
 * leaves, each with an absolute address and a member path. BuildDataTypeDefinition and
 * ExpandChildTags read member lists looked up by data type name. AddDataTypeMembers instead walks
 * a PObject's variable type and name lists, and for members carrying a relation id it recurses
 * through CreateDataTypeDefinition, passing one visited set down the whole descent. Leaves from
 * nested definitions are copied into the parent with the member path prefixed and the address
 * kept. CollectArrayIndices builds the bracketed index suffixes for array elements.
 */
using S7CommPlusDriver;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SvDrivers
{
    public partial class Runtime
    {
        #region private-data
        /// <summary>
        /// Returns null when the input, its type name or its member list is missing or empty, so
        /// callers must handle a null definition.
        /// </summary>
        private DriverTagDataTypeDefinition BuildDataTypeDefinition(ArrayInfo o)
        {
if (o == null)
{
return null;
}
if (string.IsNullOrWhiteSpace(o.DataTypeName))
{
return null;
}
List<DbMember> members = GetUdtMembers(o.DataTypeName);
if (members.Count == 0)
{
return null;
}
// The instance address falls back from Address to ItemAddress, ParentAddress, then ParentName. The
// definition's Address prefers ItemAddress, so it can differ from InstanceName when both Address
// and ItemAddress are set.
string instanceAddress = (o.Address ?? o.ItemAddress) ?? o.ParentAddress ?? o.ParentName;
DriverTagDataTypeDefinition driverTagDataTypeDefinition = new DriverTagDataTypeDefinition
{
Name = o.DataTypeName,
InstanceName = instanceAddress,
Address = o.ItemAddress ?? instanceAddress,
RelationId = o.DataTypeName,
SourceDataTypeName = o.DataTypeName,
Dimension = o.Dimension,
Size1 = o.Size1,
Size2 = o.Size2,
Size3 = o.Size3,
LowerBound1 = o.FirstLowerBound,
LowerBound2 = o.LowerBound2,
LowerBound3 = o.LowerBound3
};
foreach (DbMember item in members)
{
DriverTagDataTypeMember driverTagDataTypeMember = new DriverTagDataTypeMember
{
Name = item.MemberName,
Type = item.ElementUdtName,
PlcType = item.PlcType,
Dimension = item.ArrayDimension,
Size1 = item.Size1,
Size2 = item.Size2,
Size3 = item.Size3
};
driverTagDataTypeDefinition.Members.Add(driverTagDataTypeMember);
string memberAddress = JoinPath(instanceAddress, item.MemberName);
// An array member gets one leaf per coordinate, and the coordinate string is appended unchanged to
// both the member name and the member address.
if (item.ArrayDimension > 0)
{
foreach (string coordinate in EnumerateCoordinates(item))
{
AddLeaf(driverTagDataTypeDefinition.Leaves, item.MemberName + coordinate, memberAddress + coordinate, item.ElementUdtName, item.PlcType);
}
}
else
{
AddLeaf(driverTagDataTypeDefinition.Leaves, item.MemberName, memberAddress, item.ElementUdtName, item.PlcType);
}
}
LogTreeEvent("CreateXmlDataTypeDefinition done name=" + driverTagDataTypeDefinition.Name + " address=" + driverTagDataTypeDefinition.Address + " members=" + driverTagDataTypeDefinition.Members.Count + " leaves=" + driverTagDataTypeDefinition.Leaves.Count);
return driverTagDataTypeDefinition;
        }
        #endregion
        /// <summary>
        /// Returns an empty list rather than null on missing input. Each member becomes a child
        /// node, and the node returned by RegisterNode is what gets stored.
        /// </summary>
        private List<ArrayInfo> ExpandChildTags(ArrayInfo o)
        {
List<ArrayInfo> collection = new List<ArrayInfo>();
if (o == null || string.IsNullOrWhiteSpace(o.DataTypeName))
{
return collection;
}
string baseAddress = (o.Address ?? o.ItemAddress) ?? o.ParentAddress ?? o.ParentName;
foreach (DbMember x in GetUdtMembers(o.DataTypeName))
{
string memberAddress = JoinPath(baseAddress, x.MemberName);
bool isStruct = TryGetUdtName(x, out string type);
// ParentAddress chains from the parent's ParentAddress, not from baseAddress. ByteSize is set only
// for one-dimensional arrays, with Size1 clamped at zero (Size1 of -1 gives 0). A struct array
// becomes "StructArray", a plain array "Array", and a plain scalar "Tag".
ArrayInfo item = new ArrayInfo
{
ParentName = x.MemberName,
ItemAddress = memberAddress,
Address = memberAddress,
ParentAddress = JoinPath(o.ParentAddress, x.MemberName),
DataType = isStruct ? "STRUCT" : x.PlcType,
UdtName = isStruct ? type : x.ElementUdtName,
SoftDataType = x.SoftDataType,
Dimension = x.ArrayDimension,
Size1 = x.Size1,
Size2 = x.Size2,
Size3 = x.Size3,
FirstLowerBound = x.LowerBound1,
LowerBound2 = x.LowerBound2,
LowerBound3 = x.LowerBound3,
FirstBound = x.LowerBound1,
ByteSize = (uint)((x.ArrayDimension == 1) ? Math.Max(x.Size1, 0) : 0),
NodeType = isStruct ? ((x.ArrayDimension > 0) ? "StructArray" : "Struct") : ((x.ArrayDimension > 0) ? "Array" : "Tag"),
DataTypeName = isStruct ? type : null,
HasChildren = isStruct || x.ArrayDimension > 0,
IsOptimized = !isStruct
};
collection.Add(RegisterNode(item));
}
return collection;
        }
        private void AddDataTypeMembers(DriverTagDataTypeDefinition o, S7CommPlusDriver.PObject typeObject, string address, string pathPrefix, HashSet<uint> visited)
        {
if (o == null || typeObject == null || typeObject.VartypeList == null || typeObject.VarnameList == null)
{
return;
}
// The same visited set is handed to every nested definition built below.
foreach (ChannelState item in GetOrderedMembers(typeObject, $"{"DataTypeMembers"}:{address}"))
{
// Each member is handled by exactly one of three branches: arrays, then relation-typed structs,
// then plain scalars.
PVartypeListElement element = (PVartypeListElement)item.Element;
string memberName = item.Name2;
string memberAddress = JoinPath(address, memberName);
string memberPath = JoinPath(pathPrefix, memberName);
string plcType = GetSoftDataTypeName(element.Softdatatype);
string dataType = MapDataTypeName(element.Softdatatype);
DriverTagDataTypeMember driverTagDataTypeMember = new DriverTagDataTypeMember
{
Name = memberName,
Type = dataType,
PlcType = plcType
};
// For an array of structs, every index gets its own set of struct leaves. A plain array gets one
// leaf per index path instead.
if (element.OffsetInfoType != null && (element.OffsetInfoType.Is1Dim() || element.OffsetInfoType.IsMDim()))
{
SetArrayDimensions(driverTagDataTypeMember, element);
if (element.OffsetInfoType.HasRelation())
{
uint relationId = ((S7CommPlusDriver.IOffsetInfoType_Relation)element.OffsetInfoType).GetRelationId();
DriverTagDataTypeDefinition driverTagDataTypeDefinition = CreateDataTypeDefinition(new ArrayInfo
{
ParentName = memberName,
Address = memberAddress,
RelationId = relationId,
DataType = plcType,
NodeType = "Struct"
}, visited);
// When no definition can be built, the type name falls back to eight uppercase hex digits of the
// relation id; for example, relation 0x1A2B gives "S7DT_00001A2B".
driverTagDataTypeMember.Type = ((driverTagDataTypeDefinition != null) ? driverTagDataTypeDefinition.Name : ("S7DT_" + relationId.ToString("X8")));
driverTagDataTypeMember.Definition = driverTagDataTypeDefinition;
foreach (string suffix in EnumerateIndexPaths(element))
{
AddStructLeaves(relationId, memberAddress + suffix, memberPath + suffix, o.Leaves, visited);
}
}
else
{
foreach (string relativePath in EnumerateIndexPaths(element))
{
AddLeaf(o.Leaves, $"{memberPath}{relativePath}", $"{memberAddress}{relativePath}", dataType, plcType);
}
}
o.Members.Add(driverTagDataTypeMember);
// Skips the later branches so an array member is added to Members only once.
continue;
}
if (element.OffsetInfoType != null && element.OffsetInfoType.HasRelation())
{
uint relationId = ((S7CommPlusDriver.IOffsetInfoType_Relation)element.OffsetInfoType).GetRelationId();
DriverTagDataTypeDefinition driverTagDataTypeDefinition = CreateDataTypeDefinition(new ArrayInfo
{
ParentName = memberName,
Address = memberAddress,
RelationId = relationId,
DataType = plcType,
NodeType = "Struct"
}, visited);
driverTagDataTypeMember.Type = ((driverTagDataTypeDefinition != null) ? driverTagDataTypeDefinition.Name : ("S7DT_" + relationId.ToString("X8")));
driverTagDataTypeMember.Definition = driverTagDataTypeDefinition;
o.Members.Add(driverTagDataTypeMember);
// A struct member whose definition could not be built stays listed in Members but contributes no
// leaves.
if (driverTagDataTypeDefinition != null)
{
// Nested leaf addresses are already absolute because the nested definition was built from memberAddress.
// Only the member path is prefixed here.
foreach (DriverTagDataTypeLeaf leaf in driverTagDataTypeDefinition.Leaves)
{
AddLeaf(o.Leaves, JoinPath(memberPath, leaf.MemberPath), leaf.Address, leaf.Type, leaf.PlcType);
}
}
continue;
}
o.Members.Add(driverTagDataTypeMember);
AddLeaf(o.Leaves, memberPath, memberAddress, dataType, plcType);
}
        }
        /// <summary>
        /// The nested definition is built at the indexed address, so its leaf addresses already
        /// point at that element. Only the member path needs the prefix. Nothing is added if the
        /// definition comes back null.
        /// </summary>
        private void AddStructLeaves(uint relationId, string address, string memberPath, List<DriverTagDataTypeLeaf> leaves, HashSet<uint> visited)
        {
DriverTagDataTypeDefinition nestedDefinition = CreateDataTypeDefinition(new ArrayInfo
{
Address = address,
RelationId = relationId,
NodeType = "Struct"
}, visited) as DriverTagDataTypeDefinition;
if (nestedDefinition == null)
{
return;
}
foreach (DriverTagDataTypeLeaf leaf in nestedDefinition.Leaves)
{
AddLeaf(leaves, JoinPath(memberPath, leaf.MemberPath), leaf.Address, leaf.Type, leaf.PlcType);
}
        }
        /// <summary>
        /// Entries without a path or an address are dropped silently. Every leaf gets a Quantity of
        /// "1", and TagType mirrors PlcType.
        /// </summary>
        private void AddLeaf(List<DriverTagDataTypeLeaf> leaves, string memberPath, string address, string type, string plcType)
        {
if (leaves == null || string.IsNullOrEmpty(memberPath) || string.IsNullOrEmpty(address))
{
return;
}
leaves.Add(new DriverTagDataTypeLeaf
{
MemberPath = memberPath,
Address = address,
Type = type,
PlcType = plcType,
TagType = plcType,
Quantity = "1"
});
        }
        /// <summary>
        /// For multi-dimensional arrays, Dimension counts only the nonzero entries, but Size1 to
        /// Size3 are copied by position regardless. For example, counts {4,2,0} give Dimension 2,
        /// Size1 4, Size2 2 and Size3 0.
        /// </summary>
        private void SetArrayDimensions(DriverTagDataTypeMember member, PVartypeListElement element)
        {
if (member == null || element == null || element.OffsetInfoType == null)
{
return;
}
if (element.OffsetInfoType.Is1Dim())
{
IOffsetInfoType_1Dim iOffsetInfoType_1Dim = (IOffsetInfoType_1Dim)element.OffsetInfoType;
member.Dimension = 1;
member.Size1 = (int)iOffsetInfoType_1Dim.GetArrayElementCount();
return;
}
if (!element.OffsetInfoType.IsMDim())
{
return;
}
uint[] arrayElementRange = ((IOffsetInfoType_MDim)element.OffsetInfoType).GetMdimArrayElementCount();
if (arrayElementRange == null)
{
return;
}
int dimension = 0;
foreach (uint elementCount in arrayElementRange)
{
if (elementCount > 0)
{
dimension++;
}
}
member.Dimension = dimension;
if (arrayElementRange.Length > 0)
{
member.Size1 = (int)arrayElementRange[0];
}
if (arrayElementRange.Length > 1)
{
member.Size2 = (int)arrayElementRange[1];
}
if (arrayElementRange.Length > 2)
{
member.Size3 = (int)arrayElementRange[2];
}
        }
        /// <summary>
        /// indices is filled from position 0 upward, but bounds and counts are read from the
        /// opposite end through rank - depth - 1. For example, rank 2, lowerBounds {0,1} and counts
        /// {2,3} yield "[1,0]","[1,1]","[2,0]","[2,1]","[3,0]","[3,1]". A zero count in any
        /// dimension yields no entries. indices must hold at least rank slots.
        /// </summary>
        private void CollectArrayIndices(List<string> results, int[] indices, int[] lowerBounds, uint[] counts, int depth, int rank)
        {
if (depth == rank)
{
results.Add("[" + string.Join(",", indices) + "]");
return;
}
int dimension = rank - depth - 1;
int lowerBound = lowerBounds[dimension];
uint count = counts[dimension];
for (uint offset = 0u; offset < count; offset++)
{
indices[depth] = lowerBound + (int)offset;
CollectArrayIndices(results, indices, lowerBounds, counts, depth + 1, rank);
}
        }
    }
}
