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
List<DbMember> x = GetUdtMembers(o.DataTypeName);
// A type with no members produces no definition at all, rather than an empty one.
if (x.Count == 0)
{
return null;
}
// The address falls back through the item address, then the parent address, then the parent name,
// whichever is non-null first.
string @as = (o.Address ?? o.ItemAddress) ?? o.ParentAddress ?? o.ParentName;
DriverTagDataTypeDefinition driverTagDataTypeDefinition = new DriverTagDataTypeDefinition
{
Name = o.DataTypeName,
InstanceName = @as,
Address = o.ItemAddress ?? @as,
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
foreach (DbMember item in x)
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
string text = JoinPath(@as, item.MemberName);
if (item.ArrayDimension > 0)
{
foreach (string item2 in EnumerateCoordinates(item))
{
// The member path stays relative (name plus coordinate), while the address is rooted at the
// instance.
AddLeaf(driverTagDataTypeDefinition.Leaves, item.MemberName + item2, text + item2, item.ElementUdtName, item.PlcType);
}
}
else
{
AddLeaf(driverTagDataTypeDefinition.Leaves, item.MemberName, text, item.ElementUdtName, item.PlcType);
}
}
LogTreeEvent("CreateXmlDataTypeDefinition done name=" + driverTagDataTypeDefinition.Name + " address=" + driverTagDataTypeDefinition.Address + " members=" + driverTagDataTypeDefinition.Members.Count + " leaves=" + driverTagDataTypeDefinition.Leaves.Count);
return driverTagDataTypeDefinition;
        }
        #endregion
        private List<ArrayInfo> ExpandChildTags(ArrayInfo o)
        {
List<ArrayInfo> collection = new List<ArrayInfo>();
if (o == null || string.IsNullOrWhiteSpace(o.DataTypeName))
{
return collection;
}
string text = (o.Address ?? o.ItemAddress) ?? o.ParentAddress ?? o.ParentName;
foreach (DbMember x in GetUdtMembers(o.DataTypeName))
{
string text2 = JoinPath(text, x.MemberName);
bool isStruct = TryGetUdtName(x, out string type);
ArrayInfo item = new ArrayInfo
{
ParentName = x.MemberName,
ItemAddress = text2,
Address = text2,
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
        private void AddDataTypeMembers(DriverTagDataTypeDefinition o, S7CommPlusDriver.PObject x, string @as, string bf, HashSet<uint> bg)
        {
if (o == null || x == null || x.VartypeList == null || x.VarnameList == null)
{
return;
}
// The same bg set is handed to every nested definition built below.
foreach (ChannelState item in GetOrderedMembers(x, $"{"DataTypeMembers"}:{@as}"))
{
PVartypeListElement item2 = (PVartypeListElement)item.Element;
string text = item.Name2;
string text2 = JoinPath(@as, text);
string text3 = JoinPath(bf, text);
string text4 = GetSoftDataTypeName(item2.Softdatatype);
string type2 = MapDataTypeName(item2.Softdatatype);
DriverTagDataTypeMember driverTagDataTypeMember = new DriverTagDataTypeMember
{
Name = text,
Type = type2,
PlcType = text4
};
// For arrays, the member is added only after all of its element leaves.
if (item2.OffsetInfoType != null && (item2.OffsetInfoType.Is1Dim() || item2.OffsetInfoType.IsMDim()))
{
SetArrayDimensions(driverTagDataTypeMember, item2);
// Each element gets its own nested expansion with its index suffix, so leaf addresses carry the
// element index. The definition on the member is built once, from the unindexed address.
if (item2.OffsetInfoType.HasRelation())
{
uint relationId = ((S7CommPlusDriver.IOffsetInfoType_Relation)item2.OffsetInfoType).GetRelationId();
DriverTagDataTypeDefinition driverTagDataTypeDefinition = CreateDataTypeDefinition(new ArrayInfo
{
ParentName = text,
Address = text2,
RelationId = relationId,
DataType = text4,
NodeType = "Struct"
}, bg);
// When no definition could be built, the type falls back to the relation id as eight hex digits,
// for example 0x12 gives "S7DT_00000012".
driverTagDataTypeMember.Type = ((driverTagDataTypeDefinition != null) ? driverTagDataTypeDefinition.Name : ("S7DT_" + relationId.ToString("X8")));
driverTagDataTypeMember.Definition = driverTagDataTypeDefinition;
foreach (string suffix in EnumerateIndexPaths(item2))
{
AddStructLeaves(relationId, text2 + suffix, text3 + suffix, o.Leaves, bg);
}
}
else
{
foreach (string relativePath in EnumerateIndexPaths(item2))
{
AddLeaf(o.Leaves, $"{text3}{relativePath}", $"{text2}{relativePath}", type2, text4);
}
}
o.Members.Add(driverTagDataTypeMember);
continue;
}
if (item2.OffsetInfoType != null && item2.OffsetInfoType.HasRelation())
{
uint relationId = ((S7CommPlusDriver.IOffsetInfoType_Relation)item2.OffsetInfoType).GetRelationId();
DriverTagDataTypeDefinition driverTagDataTypeDefinition = CreateDataTypeDefinition(new ArrayInfo
{
ParentName = text,
Address = text2,
RelationId = relationId,
DataType = text4,
NodeType = "Struct"
}, bg);
driverTagDataTypeMember.Type = ((driverTagDataTypeDefinition != null) ? driverTagDataTypeDefinition.Name : ("S7DT_" + relationId.ToString("X8")));
driverTagDataTypeMember.Definition = driverTagDataTypeDefinition;
o.Members.Add(driverTagDataTypeMember);
if (driverTagDataTypeDefinition != null)
{
// Nested leaf addresses are already absolute because the nested definition was built from text2.
// Only the member path is prefixed here.
foreach (DriverTagDataTypeLeaf leaf in driverTagDataTypeDefinition.Leaves)
{
AddLeaf(o.Leaves, JoinPath(text3, leaf.MemberPath), leaf.Address, leaf.Type, leaf.PlcType);
}
}
continue;
}
o.Members.Add(driverTagDataTypeMember);
AddLeaf(o.Leaves, text3, text2, type2, text4);
}
        }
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
        /// Leaves with an empty path or address are dropped silently. Quantity is always "1"
        /// because each leaf is a single scalar element.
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
// Dimension counts only the non-zero element counts, but the sizes below are copied by position,
// zeros included. For example, [4,3,0] gives Dimension 2, Size1 4, Size2 3 and Size3 0.
int num = 0;
foreach (uint num2 in arrayElementRange)
{
if (num2 > 0)
{
num++;
}
}
member.Dimension = num;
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
        /// Builds one "[i,j,...]" string per element. Output slot `depth` takes its bound and count
        /// from dimension rank-depth-1, so dimensions fill the slots in reverse and the first
        /// printed index varies slowest. For example, with lowerBounds [0,1] and counts [2,3], the
        /// output is [1,0],[1,1],[2,0],[2,1],[3,0],[3,1]. indices, lowerBounds and counts need at
        /// least rank entries, and any zero count yields no entries at all.
        /// </summary>
        private void CollectArrayIndices(List<string> results, int[] indices, int[] lowerBounds, uint[] counts, int depth, int rank)
        {
if (depth == rank)
{
results.Add("[" + string.Join(",", indices) + "]");
return;
}
int num = rank - depth - 1;
int num2 = lowerBounds[num];
uint num3 = counts[num];
for (uint num4 = 0u; num4 < num3; num4++)
{
indices[depth] = num2 + (int)num4;
CollectArrayIndices(results, indices, lowerBounds, counts, depth + 1, rank);
}
        }
    }
}
