/*
 * Builds the child nodes of a browse tree from a PObject's parallel type and name lists.
 * BuildTreeNodes pairs each type element with its name and sorts each pair into an array, relation
 * struct, UDT struct or plain tag node, registering each node as it goes. For DB parents with a
 * nonzero BlockRelId, AddDbXmlOverlay then adds members from the DB member list that the native
 * lists lacked. It keeps each such member only if a probe address loads through
 * TryLoadTagBySymbol, and it follows nested UDTs recursively down to a scalar leaf to build that
 * probe.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using S7CommPlusDriver;


namespace SvDrivers {
	public partial class Runtime {
		/// <summary>
		/// Returns entries in native list order and logs the first and last ten as index:name. With
		/// 25 entries, Skip(15) logs indices 15–24. With 5 entries, Math.Max keeps Skip at 0, so
		/// both halves show the same five.
		/// </summary>
		private List<ChannelState> LogAreaOrder(PObject obj, string context)
		{
			List<ChannelState> entries = BuildVarEntries(obj);
			LogTreeEvent("Siemens-TIA-TLS native area order context=" + context + " count=" + entries.Count + " first=" + string.Join(", ", entries.Take(10).Select((ChannelState entry) => entry.Index + ":" + entry.Name2)) + " last=" + string.Join(", ", entries.Skip(Math.Max(0, entries.Count - 10)).Select((ChannelState entry) => entry.Index + ":" + entry.Name2)));
			return entries;
		}

		private List<ChannelState> BuildVarEntries(PObject obj)
		{
			List<ChannelState> entries = new List<ChannelState>();
			if (obj == null || obj.VartypeList == null || obj.VarnameList == null) {
				return entries;
			}
			// The two lists are paired by position, so the shorter one sets the count. For
			// example, 12 types and 10 names yield 10 entries, and the unmatched types are
			// dropped.
			int count = Math.Min(obj.VartypeList.Elements.Count, obj.VarnameList.Names.Count);
			for (int i = 0; i < count; i++) {
				entries.Add(new ChannelState {
					Index = i,
					Name2 = obj.VarnameList.Names[i],
					Element = obj.VartypeList.Elements[i]
				});
			}
			return entries;
		}

		/// <summary>
		/// A null element maps to int.MaxValue instead of throwing.
		/// </summary>
		private int GetSectionIndex(PVartypeListElement element)
		{
			if (element == null) {
				return int.MaxValue;
			}
			return element.GetAttributeSection();
		}

		/// <summary>
		/// Without offset info, the optimized-access flag chooses between the relative and the
		/// absolute address. With offset info, the optimized address is returned whatever the flag
		/// says, which is where this differs from GetAccessAddress.
		/// </summary>
		private uint GetElementAddress(PVartypeListElement element)
		{
			if (element == null) {
				return uint.MaxValue;
			}
			if (element.OffsetInfoType == null) {
				return element.GetAttributeFlagOptimizedAccess() ? element.GetAttributeRelativeAddress() : element.GetAttributeAddress();
			}
			return element.OffsetInfoType.OptimizedAddress;
		}

		/// <summary>
		/// Applies the optimized-access flag in both branches, so a non-optimized element with
		/// offset info gets NonoptimizedAddress.
		/// </summary>
		private uint GetAccessAddress(PVartypeListElement element)
		{
			if (element == null) {
				return uint.MaxValue;
			}
			if (element.OffsetInfoType == null) {
				if (!element.GetAttributeFlagOptimizedAccess()) {
					return element.GetAttributeAddress();
				}
				return element.GetAttributeRelativeAddress();
			}
			if (!element.GetAttributeFlagOptimizedAccess()) {
				return element.OffsetInfoType.NonoptimizedAddress;
			}
			return element.OffsetInfoType.OptimizedAddress;
		}

		/// <summary>
		/// Soft data type 1 reads the bit-offset info, where the classic flag selects the
		/// non-optimized offset. Type 40 is forced to 0, and every other type uses the attribute
		/// bit offset.
		/// </summary>
		private int GetBitOffset(PVartypeListElement element)
		{
			if (element == null) {
				return int.MaxValue;
			}
			uint softDataType = element.Softdatatype;
			if (softDataType == 1) {
				if (!element.GetBitoffsetinfoFlagClassic()) {
					return element.GetBitoffsetinfoOptimizedBitoffset();
				}
				return element.GetBitoffsetinfoNonoptimizedBitoffset();
			}
			if (softDataType == 40) {
				return 0;
			}
			return element.GetAttributeBitoffset();
		}

		private List<ArrayInfo> BuildTreeNodes(ArrayInfo parent, PObject obj)
		{
			List<ArrayInfo> nodes = new List<ArrayInfo>();
			if (obj == null || obj.VartypeList == null || obj.VarnameList == null) {
				return nodes;
			}
			// Area parents take entries in native order and log them. Other parents take
			// GetOrderedMembers' ordering, tagged with the parent address for logging.
			bool isArea = IsAreaNode(parent);
			List<ChannelState> entries = isArea
				? LogAreaOrder(obj, "TreeNodes:" + parent.ParentName + ":" + parent.Address)
				: GetOrderedMembers(obj, "TreeNodes:" + parent.Address);
			foreach (ChannelState entry in entries) {
				// The cast assumes every entry's Element is a PVartypeListElement; any other type
				// throws InvalidCastException.
				PVartypeListElement element = (PVartypeListElement)entry.Element;
				string name = entry.Name2;
				string address = JoinPath(parent.Address, name);
				// The order of checks matters. Array dimensions are tested before relations, so an
				// element with both becomes an array node. The name-based UDT lookup runs only
				// after both fail.
				if (element.OffsetInfoType != null && (element.OffsetInfoType.Is1Dim() || element.OffsetInfoType.IsMDim())) {
					nodes.Add(RegisterNode(CreateArrayNode(name, address, element)));
					continue;
				}
				if (element.OffsetInfoType != null && element.OffsetInfoType.HasRelation()) {
					// This cast is reached only after HasRelation returned true on the same offset
					// info.
					uint relationId = ((IOffsetInfoType_Relation)element.OffsetInfoType).GetRelationId();
					nodes.Add(RegisterNode(new ArrayInfo {
						ParentName = name,
						ItemAddress = address,
						Address = address,
						ParentAddress = JoinPath(parent.ParentAddress, name),
						RelationId = relationId,
						DataType = GetSoftDataTypeName(element.Softdatatype),
						UdtName = ResolveDataTypeName(relationId, MapDataTypeName(element.Softdatatype)),
						NodeType = "Struct",
						HasChildren = true,
						IsOptimized = false
					}));
					continue;
				}
				// The name-based UDT lookup applies only to children of a struct-array parent.
				// Elsewhere such a name falls through to a plain tag.
				if (IsStructArray(parent) && TryResolveUdtName(name, out string udtName)) {
					nodes.Add(RegisterNode(new ArrayInfo {
						ParentName = name,
						ItemAddress = address,
						Address = address,
						ParentAddress = JoinPath(parent.ParentAddress, name),
						DataType = "STRUCT",
						UdtName = udtName,
						NodeType = "Struct",
						DataTypeName = udtName,
						HasChildren = true,
						IsOptimized = false
					}));
					LogTreeEvent("CreateTagTreeNodes XML UDT context hit name=" + name + " address=" + address + " parent=" + parent.ParentName + " parentNodeType=" + parent.NodeType + " udtName=" + udtName + " softdatatype=" + GetSoftDataTypeName(element.Softdatatype));
					continue;
				}
				// Fallback: anything not classified above becomes a scalar tag node with the
				// element's soft data type.
				AddTagNode(nodes, name, address, element.Softdatatype);
			}
			// The overlay runs after the native loop so its duplicate check sees every native
			// name.
			if (IsDbNode(parent) && parent.BlockRelId != 0) {
				AddDbXmlOverlay(parent, nodes);
			}
			if (isArea) {
				LogTreeEvent("Siemens-TIA-TLS area tree children area=" + parent.ParentName + " count=" + nodes.Count + " first=" + string.Join(", ", nodes.Take(10).Select((ArrayInfo node) => node.ParentName + ":" + node.NodeType + ":" + node.Address)) + " last=" + string.Join(", ", nodes.Skip(Math.Max(0, nodes.Count - 10)).Select((ArrayInfo node) => node.ParentName + ":" + node.NodeType + ":" + node.Address)));
			}
			return nodes;
		}

		private void AddDbXmlOverlay(ArrayInfo parent, List<ArrayInfo> nodes)
		{
			if (parent == null || nodes == null || parent.BlockRelId == 0) {
				return;
			}
			List<DbMember> members = GetDbMembers(parent.BlockRelId, parent.ParentName);
			if (members.Count == 0) {
				LogTreeEvent("DB XML overlay no members parent=" + parent.ParentName + " blockRelId=0x" + parent.BlockRelId.ToString("X8"));
				return;
			}
			// Names are compared ignoring case, and a native node always wins over an XML member
			// with the same name.
			HashSet<string> knownNames = new HashSet<string>((from node in nodes where !string.IsNullOrWhiteSpace(node.ParentName) select node.ParentName).ToList(), StringComparer.OrdinalIgnoreCase);
			int addedSimple = 0;
			int addedStruct = 0;
			int addedArray = 0;
			int skipped = 0;
			foreach (DbMember member in members) {
				if (member == null || string.IsNullOrWhiteSpace(member.MemberName) || knownNames.Contains(member.MemberName)) {
					continue;
				}
				string memberAddress = JoinPath(parent.Address, member.MemberName);
				string memberParentAddress = JoinPath(parent.ParentAddress, member.MemberName);
				// UDT members are tested before the array check, so an array of UDTs becomes a
				// StructArray node rather than an Array node.
				if (TryGetUdtName(member, out string udtName)) {
					if (!IsRuntimeResolvable(memberAddress, udtName)) {
						skipped++;
						LogTreeEvent("DB XML overlay skipped struct parent=" + parent.ParentName + " member=" + member.MemberName + " udt=" + udtName + " reason=not-runtime-resolvable");
						continue;
					}
					// ByteSize is Size1 for one dimension, otherwise the product with Size2 and
					// Size3 floored at 1. For example, two dimensions with Size1=4, Size2=3 and
					// Size3=0 give 4*3*1=12, and a negative product clamps to 0. FirstBound
					// repeats LowerBound1.
					ArrayInfo structNode = new ArrayInfo {
						ParentName = member.MemberName,
						ItemAddress = memberAddress,
						Address = memberAddress,
						ParentAddress = memberParentAddress,
						DataType = "STRUCT",
						UdtName = udtName,
						NodeType = member.ArrayDimension > 0 ? "StructArray" : "Struct",
						DataTypeName = udtName,
						SoftDataType = member.SoftDataType,
						Dimension = member.ArrayDimension,
						Size1 = member.Size1,
						Size2 = member.Size2,
						Size3 = member.Size3,
						FirstLowerBound = member.LowerBound1,
						LowerBound2 = member.LowerBound2,
						LowerBound3 = member.LowerBound3,
						FirstBound = member.LowerBound1,
						ByteSize = (uint)(member.ArrayDimension == 1 ? Math.Max(member.Size1, 0) : Math.Max(member.Size1 * Math.Max(member.Size2, 1) * Math.Max(member.Size3, 1), 0)),
						HasChildren = true,
						IsOptimized = false
					};
					nodes.Add(RegisterNode(structNode));
					// Recording the name makes a later XML member with the same name skip.
					knownNames.Add(member.MemberName);
					addedStruct++;
					LogTreeEvent("DB XML overlay added struct parent=" + parent.ParentName + " member=" + member.MemberName + " udt=" + udtName + " address=" + memberAddress + " dimension=" + member.ArrayDimension + " sizes=" + member.Size1 + "/" + member.Size2 + "/" + member.Size3);
					continue;
				}
				if (member.ArrayDimension > 0) {
					if (!IsArrayResolvable(memberAddress, member)) {
						skipped++;
						LogTreeEvent("DB XML overlay skipped array parent=" + parent.ParentName + " member=" + member.MemberName + " plcType=" + member.PlcType + " reason=not-runtime-resolvable");
					} else {
						ArrayInfo arrayNode = new ArrayInfo {
							ParentName = member.MemberName,
							ItemAddress = memberAddress,
							Address = memberAddress,
							ParentAddress = memberParentAddress,
							DataType = member.PlcType,
							UdtName = member.ElementUdtName,
							SoftDataType = member.SoftDataType,
							NodeType = "Array",
							Dimension = member.ArrayDimension,
							Size1 = member.Size1,
							Size2 = member.Size2,
							Size3 = member.Size3,
							FirstLowerBound = member.LowerBound1,
							LowerBound2 = member.LowerBound2,
							LowerBound3 = member.LowerBound3,
							FirstBound = member.LowerBound1,
							ByteSize = (uint)(member.ArrayDimension == 1 ? Math.Max(member.Size1, 0) : Math.Max(member.Size1 * Math.Max(member.Size2, 1) * Math.Max(member.Size3, 1), 0)),
							HasChildren = true,
							IsOptimized = false
						};
						nodes.Add(RegisterNode(arrayNode));
						knownNames.Add(member.MemberName);
						addedArray++;
						LogTreeEvent("DB XML overlay added array parent=" + parent.ParentName + " member=" + member.MemberName + " address=" + memberAddress + " plcType=" + member.PlcType + " dimension=" + member.ArrayDimension + " sizes=" + member.Size1 + "/" + member.Size2 + "/" + member.Size3);
					}
					continue;
				}
				// A zero soft data type counts as unresolvable before any address lookup is tried.
				if (member.SoftDataType == 0 || !IsAddressResolvable(memberAddress)) {
					skipped++;
					LogTreeEvent("DB XML overlay skipped scalar parent=" + parent.ParentName + " member=" + member.MemberName + " plcType=" + member.PlcType + " softdatatype=" + member.SoftDataType + " reason=not-runtime-resolvable");
				} else {
					AddTagNode(nodes, member.MemberName, memberAddress, member.SoftDataType);
					// AddTagNode has already run at this point. addedSimple counts only names not
					// seen before, because HashSet.Add returns false on a repeat.
					if (knownNames.Add(member.MemberName)) {
						addedSimple++;
					}
				}
			}
			LogTreeEvent("DB XML overlay summary parent=" + parent.ParentName + " blockRelId=0x" + parent.BlockRelId.ToString("X8") + " xmlMembers=" + members.Count + " addedSimple=" + addedSimple + " addedArray=" + addedArray + " addedStruct=" + addedStruct + " skipped=" + skipped + " finalCount=" + nodes.Count);
		}

		/// <summary>
		/// Tries the sources in order: the relation name from UdtRelId, then StructName, then
		/// UdtTypeName, then PlcType. It stops at the first hit and returns false when both
		/// UdtTypeName and PlcType are blank.
		/// </summary>
		private bool TryGetUdtName(DbMember member, out string udtName)
		{
			udtName = null;
			if (member == null) {
				return false;
			}
			if (member.UdtRelId != 0 && TryGetRelationName(member.UdtRelId, out udtName)) {
				return true;
			}
			if (!string.IsNullOrWhiteSpace(member.StructName)) {
				udtName = member.StructName;
				return true;
			}
			if (string.IsNullOrWhiteSpace(member.UdtTypeName) && string.IsNullOrWhiteSpace(member.PlcType)) {
				return false;
			}
			if (!string.IsNullOrWhiteSpace(member.UdtTypeName) && TryResolveUdtName(member.UdtTypeName, out udtName)) {
				return true;
			}
			// PlcType is tried when UdtTypeName is blank or did not resolve.
			if (TryResolveUdtName(member.PlcType, out udtName)) {
				return true;
			}
			return false;
		}

		private bool IsRuntimeResolvable(string address, string udtName)
		{
			if (string.IsNullOrWhiteSpace(address) || string.IsNullOrWhiteSpace(udtName)) {
				return false;
			}
			// First descends into the UDT to find a scalar leaf address, then checks that this
			// leaf actually loads.
			if (!IsResolvableRecursive(udtName, address, new HashSet<string>(StringComparer.OrdinalIgnoreCase), out string leafAddress)) {
				return false;
			}
			return IsAddressResolvable(leafAddress);
		}

		private bool IsResolvableRecursive(string udtName, string address, HashSet<string> visited, out string leafAddress)
		{
			leafAddress = null;
			// Add returning false means this UDT is already on the current descent path, so a
			// self-referencing UDT stops here instead of recursing forever.
			if (string.IsNullOrWhiteSpace(udtName) || string.IsNullOrWhiteSpace(address) || !visited.Add(udtName)) {
				return false;
			}
			try {
				foreach (DbMember member in GetUdtMembers(udtName)) {
					string memberAddress = JoinPath(address, member.MemberName);
					// Array members are probed at their first element. For example, member Data
					// with two dimensions and lower bounds 0 and 1 is probed as Data[0,1].
					string probeAddress = ((member.ArrayDimension > 0) ? (memberAddress + BuildArraySuffix(member)) : memberAddress);
					if (TryGetUdtName(member, out string memberUdtName)) {
						// The first member that yields a leaf wins, and its leafAddress comes from
						// the deepest successful call.
						if (IsResolvableRecursive(memberUdtName, probeAddress, visited, out leafAddress)) {
							return true;
						}
					} else if (member.SoftDataType != 0) {
						leafAddress = probeAddress;
						return true;
					}
				}
				// Returns false when no member is a scalar with a nonzero soft data type and no
				// nested UDT yields one.
				return false;
			} finally {
				// Removing on exit makes the visited set track only the current path, so sibling
				// members may reuse the same UDT.
				visited.Remove(udtName);
			}
		}

		private bool IsArrayResolvable(string address, DbMember member)
		{
			if (member == null || member.ArrayDimension <= 0) {
				return false;
			}
			return IsAddressResolvable(address + BuildArraySuffix(member));
		}

		private bool IsAddressResolvable(string address)
		{
			// Both the symbol and the tag address come from the same string. Only the success of
			// the load matters, and the loaded VarInfo is discarded.
			string symbol = StripQuotes(address);
			string tagAddress = ParseTagAddress(address);
			return TryLoadTagBySymbol(symbol, tagAddress, out VarInfo _);
		}

		private string BuildArraySuffix(DbMember member)
		{
			if (member == null || member.ArrayDimension <= 0) {
				return string.Empty;
			}
			// Dimensions above two all produce a three-index suffix built from LowerBound1 to
			// LowerBound3.
			if (member.ArrayDimension == 1) {
				return "[" + member.LowerBound1 + "]";
			}
			if (member.ArrayDimension == 2) {
				return "[" + member.LowerBound1 + "," + member.LowerBound2 + "]";
			}
			return "[" + member.LowerBound1 + "," + member.LowerBound2 + "," + member.LowerBound3 + "]";
		}
	}
}
