/*
 * Walks a PLC's symbol tree through the AGL4 symbolic API and presents it in two ways: as a lazily
 * expanded browse tree with per-node data type definitions, and as a flat tag list that GetPLCTags
 * builds by dumping the tree to a text file and parsing it back. Browse nodes come from
 * CreateTagNode, are stored in tiaTagTreeNodes under ids from a running counter, and are later
 * looked up by those ids. GetPLCTagTreeRoots clears that registry, so it must run before
 * GetPLCTagTreeChildren or GetPLCTagDataTypeDefinition can resolve any id. Both paths start from
 * plcTiaHandles.RootHandle. Failures and progress are reported through SendLogEvent, and item
 * errors also through ReadFinishEvent or WriteFinishEvent.
 */
using Accon.AGLink;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace SvDrivers
{
    public partial class Runtime
	{
		/// <summary>
		/// Enum values of the symbolic API compared by number. HierarchyStructure decides whether
		/// DumpSubTree recurses and whether DetermineNodeType can return anything other than "Tag".
		/// </summary>
		private static readonly Accon.AGLink.AGL4.HierarchyType HierarchyStructure = (Accon.AGLink.AGL4.HierarchyType)1;

		private static readonly Accon.AGLink.AGL4.HierarchyType HierarchyArray = (Accon.AGLink.AGL4.HierarchyType)2;

		/// <summary>
		/// Segment kinds returned by Symbolic_GetSegmentType. Name segments are joined with a dot,
		/// and array index segments are appended directly to the parent path.
		/// </summary>
		private static readonly Accon.AGLink.AGL4.SegmentType SegmentName = (Accon.AGLink.AGL4.SegmentType)1;

		private static readonly Accon.AGLink.AGL4.SegmentType SegmentArrayIndex = (Accon.AGLink.AGL4.SegmentType)2;

		/// <summary>
		/// Sentinel placed in every system type variable before the API fills it.
		/// GetEffectiveSystemType and GetDebugTypeName read it as "no type available".
		/// </summary>
		private static readonly Accon.AGLink.AGL4.SystemType UnknownSystemType = unchecked((Accon.AGLink.AGL4.SystemType)(-1));

		/// <summary>
		/// While true, IsConnected waits for any connect or disconnect in progress before it
		/// reports the state.
		/// </summary>
		private bool loop = true;

		/// <summary>
		/// Holds the root handle used by every traversal and the connection state read by
		/// IsConnected.
		/// </summary>
		private ConnectionContext plcTiaHandles;

		private bool runRead;

		/// <summary>
		/// Polled by IsConnected, which keeps sleeping while either this flag or runDisconect is
		/// true.
		/// </summary>
		private bool runConnect;

		private bool runDisconect;

		private bool stopCom;

		private readonly object lockSermutex = new object();

		private string globalPath;

		private string PLCname;

		private static readonly bool EnableDiagnosticLog = false;

		/// <summary>
		/// Opened by GetPLCTags at globalPath and written by DumpNode and its Show helpers. It is
		/// only usable during that dump.
		/// </summary>
		private StreamWriter tagListDumpFile;

		/// <summary>
		/// Maps ids issued by RegisterNode to browse nodes, with ordinal keys. GetPLCTagTreeRoots
		/// clears it, so ids handed out before that call no longer resolve afterwards.
		/// </summary>
		private readonly Dictionary<string, SymbolNode> tiaTagTreeNodes = new Dictionary<string, SymbolNode>(StringComparer.Ordinal);

		/// <summary>
		/// Last id issued. RegisterNode pre-increments it, so the first id after a reset is "1".
		/// </summary>
		private int tiaNodeIdCounter;

		/// <summary>
		/// Gates HasTagLikeSelection, which returns false whenever this is off.
		/// </summary>
		private bool tagIntegrationEnabled;

		private Configuration externalData;

		public event ReadFinishHandler ReadFinishEvent;

		public event WriteFinishHandler WriteFinishEvent;

		public event SendLogHandler SendLogEvent;

		private object syncRoot = new object();

		/// <summary>
		/// Only stores the flag. Its effect comes later, through HasTagLikeSelection.
		/// </summary>
		public void SetTagIntegrationMode(bool enabled)
		{
			tagIntegrationEnabled = enabled;
			WriteDiagnosticLog($"SetTagIntegrationMode enabled={enabled}");
		}

		/// <summary>
		/// For each index up to the shorter list's length, copies Address, SVType, Status and
		/// Values from target onto source, skipping pairs where either entry is null. For example,
		/// with 3 target items and 5 source items, source items 0 to 2 are overwritten and items 3
		/// and 4 are left as they were.
		/// </summary>
		private void PreserveTreeTags(List<DriverItem> target, List<DriverItem> source)
		{
			if (target == null || source == null)
				return;

			int count = Math.Min(target.Count, source.Count);
			for (int i = 0; i < count; i++)
			{
				if (target[i] == null || source[i] == null)
					continue;

				source[i].Address = target[i].Address;
				source[i].SVType = target[i].SVType;
				source[i].Status = target[i].Status;
				source[i].Values = target[i].Values;
			}
		}

		/// <summary>
		/// True only when integration is enabled, a configuration is present, GetSymbols equals
		/// "TIA Project" ignoring case, and TiaProjectPath is not blank. Every other symbol source
		/// yields false.
		/// </summary>
		private bool HasTagLikeSelection(Configuration externalData)
		{
			if(!this.tagIntegrationEnabled)
				return false;
			if(externalData == null)
				return false;
			if(string.Equals(externalData.GetSymbols, "TIA Project", StringComparison.OrdinalIgnoreCase))
				return !string.IsNullOrWhiteSpace(externalData.TiaProjectPath);

			return false;
		}

		/// <summary>
		/// Probes device ids upward from 0, registering device type 21 on each, and keeps going
		/// only while the result equals the retry code, up to id 1024. It returns the last id it
		/// tried. For example, if ids 0 and 1 return the retry code and id 2 returns 0, it returns
		/// 2 with errorText cleared. The error text is refreshed after each retry and emptied when
		/// the final result is 0.
		/// </summary>
		private int ReserveDeviceId(ref string errorText)
		{
			const int DeviceTypeTia = 21;
			const int RetryResult = -1048570;
			const int MaxDeviceId = 1024;

			int deviceId = 0;
			int result = Accon.AGLink.AGL4.SetDevType(deviceId, DeviceTypeTia);

			while (result == RetryResult && deviceId < MaxDeviceId)
			{
				deviceId++;
				result = Accon.AGLink.AGL4.SetDevType(deviceId, DeviceTypeTia);
				Accon.AGLink.AGL4.GetErrorMsg(result, out errorText);
			}

			if (result == 0)
				errorText = "";

			return deviceId;
		}

		/// <summary>
		/// Blocks the calling thread in 5-second steps while a connect or disconnect flag is set,
		/// logging at level 4 on each step. It then reports whether the stored state is Connected.
		/// </summary>
		public bool IsConnected()
		{
			if(loop)
			{
				while(runConnect)
				{
					System.Threading.Thread.Sleep(5000);

					SendLogHandler sendLogHandler = this.SendLogEvent;
					sendLogHandler?.Invoke(4, "Driver Siemens-TIA - Is Connecting... ");
				}

				while(runDisconect)
				{
					System.Threading.Thread.Sleep(5000);

					SendLogHandler sendLogHandler = this.SendLogEvent;
					sendLogHandler?.Invoke(4, "Driver Siemens-TIA - Is Disconnecting...");
				}
			}

			return plcTiaHandles.State == ConnectionState.Connected;
		}

		/// <summary>
		/// Returns null for codes that are not in Errors.TableOfErrors, rather than throwing.
		/// </summary>
		public string GetErrorInfo(int error)
		{
			if(!Errors.TableOfErrors.ContainsKey(error))
				return null;

			return Errors.TableOfErrors[error];
		}

		/// <summary>
		/// Marks the item as failed by setting Status to the code and clearing Values. It logs the
		/// library's error text, the code in hex (255 prints as "ff") and the address, then raises
		/// the matching finish event so a waiting consumer still gets a completion for this item.
		/// </summary>
		private void ReportItemError(DriverItem driverItem, int errorCode, bool read)
		{
			if(driverItem == null)
				return;

			driverItem.Status = errorCode;
			driverItem.Values = null;

			string errorText = "";
			Accon.AGLink.AGL4.GetErrorMsg(errorCode, out errorText);

			// Read failures return after raising ReadFinishEvent, so WriteFinishEvent is only
			// raised for writes.
			if(read)
			{
				SendLogHandler readLogHandler = this.SendLogEvent;
				readLogHandler?.Invoke(LogLevels.Error, "Error on read - Driver Siemens-TIA: " + errorText + " : " + errorCode.ToString("x") + " : " + driverItem.Address);

				ReadFinishHandler readFinishHandler = this.ReadFinishEvent;
				readFinishHandler?.Invoke(driverItem);
				return;
			}

			SendLogHandler writeLogHandler = this.SendLogEvent;
			writeLogHandler?.Invoke(LogLevels.Error, "Error on write - Driver Siemens-TIA: " + errorText + " : " + errorCode.ToString("x") + " : " + driverItem.Address);

			WriteFinishEvent?.Invoke(driverItem);
		}

		public List<DriverTagTreeNode> GetPLCTagTreeRoots()
		{
			// Resetting the registry restarts ids at "1", which invalidates every id the caller
			// held from earlier browsing.
			this.tiaTagTreeNodes.Clear();
			this.tiaNodeIdCounter = 0;

			WriteDiagnosticLog($"Siemens-TIA roots start rootHandle={plcTiaHandles.RootHandle} state={plcTiaHandles.State}");

			// Registers the top-level children. Their addresses pass through ResolveDisplayName,
			// so a native root such as "X.Blocks" is stored with the address "Blocks".
			List<DriverTagTreeNode> roots = this.GetChildren(plcTiaHandles.RootHandle, string.Empty);

			// If the top level has no "Blocks" node, each root that has children is expanded one
			// level, and the search stops as soon as a "Blocks" node has been registered.
			if(FindNativeRoot("Blocks") == null)
			{
				foreach(DriverTagTreeNode root in roots)
				{
					SymbolNode test;
					if(root == null || string.IsNullOrEmpty(root.Id))
						continue;
					if(!this.tiaTagTreeNodes.TryGetValue(root.Id, out test) || test == null || !test.HasChildren)
						continue;

					this.GetChildren(test.Handle, test.Address);
					if(FindNativeRoot("Blocks") != null)
						break;
				}
			}

			List<DriverTagTreeNode> visibleRoots = new List<DriverTagTreeNode>();

			// "Blocks" is shown only when it was found. The three area roots below are always
			// added, in the order Inputs, Outputs, Markers.
			SymbolNode blocksRoot = FindNativeRoot("Blocks");
			if(blocksRoot != null)
				visibleRoots.Add(ToDriverTagTreeNode(blocksRoot));

			// May be null. CreateAreaRoot then uses a matching registered node if one exists, or
			// else builds an area root with no handle and no children.
			SymbolNode tagsRoot = FindNativeRoot("Tags");
			// Area roots are synthetic nodes. They are registered so that GetPLCTagTreeChildren
			// can find them by id and send them to GetAreaChildren.
			visibleRoots.Add(ToDriverTagTreeNode(RegisterNode(CreateAreaRoot("Inputs", "Inputs", tagsRoot))));
			visibleRoots.Add(ToDriverTagTreeNode(RegisterNode(CreateAreaRoot("Outputs", "Outputs", tagsRoot))));
			visibleRoots.Add(ToDriverTagTreeNode(RegisterNode(CreateAreaRoot("Markers", "Markers", tagsRoot))));
			WriteDiagnosticLog($"Siemens-TIA roots finish count={visibleRoots.Count}");

			return visibleRoots;
		}

		/// <summary>
		/// Unknown or empty ids return an empty list. Area and struct-array nodes have their own
		/// expansion, and every other node lists its native children.
		/// </summary>
		public List<DriverTagTreeNode> GetPLCTagTreeChildren(string nodeId)
		{
			if(string.IsNullOrEmpty(nodeId) || !this.tiaTagTreeNodes.TryGetValue(nodeId, out SymbolNode node))
				return new List<DriverTagTreeNode>();
			if(node.NodeType == "Area")
				return this.GetAreaChildren(node);
			if(node.NodeType == "StructArray")
				return this.GetStructArrayTypeChildren(node);

			return this.GetChildren(node.Handle, node.Address);
		}

		/// <summary>
		/// Returns null unless the id resolves to a Struct or StructArray node. The name, bounds
		/// and sizes come from the node, and Members and Leaves come from walking its data type.
		/// </summary>
		public DriverTagDataTypeDefinition GetPLCTagDataTypeDefinition(string nodeId)
		{
			if(string.IsNullOrEmpty(nodeId) || !this.tiaTagTreeNodes.TryGetValue(nodeId, out SymbolNode node))
				return null;
			if(!IsStructuredNode(node))
				return null;
			if(node.NodeType == "Type")
				return null;

			// Members are read from the node's container handle when one exists, and from the
			// node's own handle otherwise.
			IntPtr dataTypeHandle = GetContainerHandle(node.Handle);
			if(dataTypeHandle == IntPtr.Zero)
				dataTypeHandle = node.Handle;

			string typeName = GetDataTypeName(dataTypeHandle, node);
			DriverTagDataTypeDefinition definition = new DriverTagDataTypeDefinition
			{
				Name = typeName,
				SourceDataTypeName = typeName,
				InstanceName = node.Address,
				Address = node.Address,
				RelationId = node.DataType,
				Dimension = node.Dimension,
				Size1 = node.Size1,
				Size2 = node.Size2,
				Size3 = node.Size3,
				LowerBound1 = node.LowerBound1,
				LowerBound2 = node.LowerBound2,
				LowerBound3 = node.LowerBound3
			};

			AddTiaDefinitionMembers(definition, dataTypeHandle, node.Address, string.Empty, new HashSet<IntPtr>());

			// For struct arrays, the leaves from the first pass are replaced by one set per
			// element, while Members stays as read. For example, with one dimension of size 2 and
			// lower bound 0, member "x" becomes leaves "[0].x" and "[1].x" at addresses
			// Address[0].x and Address[1].x.
			if(node.NodeType == "StructArray")
			{
				definition.Leaves.Clear();
				foreach(string suffix in GetArraySuffixes(node.Dimension, node.Size1, node.Size2, node.Size3, node.LowerBound1, node.LowerBound2, node.LowerBound3))
				{
					DriverTagDataTypeDefinition elementDefinition = new DriverTagDataTypeDefinition();
					AddTiaDefinitionMembers(elementDefinition, dataTypeHandle, node.Address + suffix, suffix, new HashSet<IntPtr>());
					definition.Leaves.AddRange(elementDefinition.Leaves);
				}
			}

			WriteDiagnosticLog(
				"Siemens-TIA definition node=" + node.Address +
				" type=" + definition.Name +
				" members=" + definition.Members.Count +
				" leaves=" + definition.Leaves.Count +
				" dim=" + definition.Dimension +
				" sizes=" + definition.Size1 + "/" + definition.Size2 + "/" + definition.Size3 +
				" lower=" + definition.LowerBound1 + "/" + definition.LowerBound2 + "/" + definition.LowerBound3);
			return definition;
		}

		/// <summary>
		/// Lists the direct children of a handle. Nameless nodes and type definitions are dropped,
		/// and each child that is kept is registered under a new id. Expanding the same parent
		/// twice therefore registers new ids for the same symbols.
		/// </summary>
		private List<DriverTagTreeNode> GetChildren(IntPtr parentHandle, string parentPath)
		{
			List<DriverTagTreeNode> result = new List<DriverTagTreeNode>();
			if(parentHandle == IntPtr.Zero)
				return result;

			ReleaseTiaOutputForTraversal(parentHandle);

			int childCount = 0;
			int errorCode = Accon.AGLink.AGL4.Symbolic_GetChildCount(parentHandle, ref childCount);
			WriteDiagnosticLog($"Siemens-TIA child count parent={parentPath} handle={parentHandle} res={errorCode} count={childCount}");
			if(errorCode != 0)
			{
				WriteDiagnosticLog($"Siemens-TIA child count failed parent={parentPath} res={errorCode}");
				return result;
			}

			for(int i = 0; i < childCount; i++)
			{
				IntPtr childHandle = IntPtr.Zero;
				errorCode = Accon.AGLink.AGL4.Symbolic_GetChild(parentHandle, i, ref childHandle);
				// A child that fails to load is skipped without a log entry, and the loop moves on
				// to the next index.
				if(errorCode != 0 || childHandle == IntPtr.Zero)
					continue;

				SymbolNode node = CreateTagNode(childHandle, parentPath);
				if(node == null || IsIgnoredItem(node))
					continue;

				RegisterNode(node);
				result.Add(ToDriverTagTreeNode(node));
			}

			return OrderChildren(parentPath, result);
		}

		/// <summary>
		/// Only the children of "Blocks" are reordered, by name with the natural comparer, so "DB2"
		/// comes before "DB10". Every other parent keeps the order the API returned.
		/// </summary>
		private List<DriverTagTreeNode> OrderChildren(string parentPath, List<DriverTagTreeNode> children)
		{
			if(children == null || children.Count <= 1)
				return children;

			if(string.Equals(parentPath, "Blocks", StringComparison.OrdinalIgnoreCase))
			{
				List<DriverTagTreeNode> ordered = children.OrderBy((DriverTagTreeNode child) => child.Name, NaturalStringComparer.Instance).ToList();
				WriteDiagnosticLog($"Siemens-TIA sorted Blocks alphabetically count={ordered.Count} first={string.Join(", ", ordered.Take(8).Select((DriverTagTreeNode child) => child.Name))}");
				return ordered;
			}

			if(!string.IsNullOrEmpty(parentPath) && parentPath.StartsWith("Blocks.", StringComparison.OrdinalIgnoreCase))
			{
				WriteDiagnosticLog($"Siemens-TIA DB child order native parent={parentPath} count={children.Count} reason=offset-unavailable first={string.Join(", ", children.Take(8).Select((DriverTagTreeNode child) => child.Name))}");
			}

			return children;
		}

		/// <summary>
		/// Flattens the area's source subtree into the nodes that match the area kind. An area with
		/// no source node falls back to the path "Tags". When nothing matches, the raw type counts
		/// are logged.
		/// </summary>
		private List<DriverTagTreeNode> GetAreaChildren(SymbolNode areaNode)
		{
			List<DriverTagTreeNode> result = new List<DriverTagTreeNode>();
			if(areaNode == null || areaNode.Handle == IntPtr.Zero || string.IsNullOrEmpty(areaNode.AreaKind))
				return result;

			string sourcePath = string.IsNullOrEmpty(areaNode.AreaSource) ? "Tags" : areaNode.AreaSource;
			AppendAreaChildren(result, areaNode.Handle, sourcePath, areaNode.AreaKind);

			if(result.Count == 0)
				DiagnoseAreaChildren(areaNode.Handle, sourcePath, areaNode.AreaKind);

			WriteDiagnosticLog(
				$"Siemens-TIA area children area={areaNode.AreaKind} source={sourcePath} count={result.Count} " +
				$"first={string.Join(", ", result.Take(8).Select((DriverTagTreeNode child) => child.Name))} " +
				$"last={string.Join(", ", result.Skip(Math.Max(0, result.Count - 8)).Select((DriverTagTreeNode child) => child.Name))}");
			return result;
		}

		/// <summary>
		/// Depth-first walk. A matching node is added without being descended into. A non-matching
		/// node is descended into unless it is a Tag or an Array, so Struct, DB, Container and
		/// StructArray nodes are searched.
		/// </summary>
		private void AppendAreaChildren(List<DriverTagTreeNode> output, IntPtr parentHandle, string parentPath, string area)
		{
			if(output == null || parentHandle == IntPtr.Zero)
				return;

			ReleaseTiaOutputForTraversal(parentHandle);

			int childCount = 0;
			int errorCode = Accon.AGLink.AGL4.Symbolic_GetChildCount(parentHandle, ref childCount);
			if(errorCode != 0)
				return;

			for(int i = 0; i < childCount; i++)
			{
				IntPtr childHandle = IntPtr.Zero;
				errorCode = Accon.AGLink.AGL4.Symbolic_GetChild(parentHandle, i, ref childHandle);
				if(errorCode != 0 || childHandle == IntPtr.Zero)
					continue;

				SymbolNode node = CreateTagNode(childHandle, parentPath);
				if(node == null || IsIgnoredItem(node))
					continue;

				if(IsMemoryArea(node, area))
				{
					RegisterNode(node);
					output.Add(ToDriverTagTreeNode(node));
					continue;
				}

				if(node.HasChildren && node.NodeType != "Tag" && node.NodeType != "Array")
					AppendAreaChildren(output, node.Handle, node.Address, area);
			}
		}

		/// <summary>
		/// Matches on the enum name of the raw system type, ignoring case. Markers also accept raw
		/// value 1113 and the names containing "Marker" or "Merker".
		/// </summary>
		private bool IsMemoryArea(SymbolNode node, string area)
		{
			if(node == null || string.IsNullOrEmpty(area))
				return false;

			string nodeType = node.RawSystemType.ToString();
			if(string.Equals(area, "Inputs", StringComparison.OrdinalIgnoreCase))
				return nodeType.IndexOf("Input", StringComparison.OrdinalIgnoreCase) >= 0;
			if(string.Equals(area, "Outputs", StringComparison.OrdinalIgnoreCase))
				return nodeType.IndexOf("Output", StringComparison.OrdinalIgnoreCase) >= 0;
			if(string.Equals(area, "Markers", StringComparison.OrdinalIgnoreCase))
				return (int)node.RawSystemType == 1113 || nodeType.IndexOf("Marker", StringComparison.OrdinalIgnoreCase) >= 0 || nodeType.IndexOf("Merker", StringComparison.OrdinalIgnoreCase) >= 0;

			return false;
		}

		/// <summary>
		/// Runs only when an area came back empty. It logs how often each raw system type occurs
		/// under the source, sorted by type name.
		/// </summary>
		private void DiagnoseAreaChildren(IntPtr parentHandle, string parentPath, string area)
		{
			if(parentHandle == IntPtr.Zero)
				return;

			Dictionary<string, int> typeCounts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			this.CountAreaTypes(parentHandle, parentPath, typeCounts);

			WriteDiagnosticLog(
				$"Siemens-TIA area empty source types area={area} source={parentPath} rawTypes=" +
				string.Join(", ", typeCounts.OrderBy((KeyValuePair<string, int> item) => item.Key).Select((KeyValuePair<string, int> item) => item.Key + "=" + item.Value)));
		}

		/// <summary>
		/// Uses the same descent rule as AppendAreaChildren, so the counts cover exactly the nodes
		/// that the area search inspected.
		/// </summary>
		private void CountAreaTypes(IntPtr parentHandle, string parentPath, Dictionary<string, int> typeCounts)
		{
			if(parentHandle == IntPtr.Zero || typeCounts == null)
				return;

			ReleaseTiaOutputForTraversal(parentHandle);

			int childCount = 0;
			int errorCode = Accon.AGLink.AGL4.Symbolic_GetChildCount(parentHandle, ref childCount);
			if(errorCode != 0)
				return;

			for(int i = 0; i < childCount; i++)
			{
				IntPtr childHandle = IntPtr.Zero;
				errorCode = Accon.AGLink.AGL4.Symbolic_GetChild(parentHandle, i, ref childHandle);
				if(errorCode != 0 || childHandle == IntPtr.Zero)
					continue;

				SymbolNode node = CreateTagNode(childHandle, parentPath);
				if(node == null || IsIgnoredItem(node))
					continue;

				string rawType = node.RawSystemType.ToString();
				if(!typeCounts.ContainsKey(rawType))
					typeCounts[rawType] = 0;

				typeCounts[rawType]++;
				if(node.HasChildren && node.NodeType != "Tag" && node.NodeType != "Array")
					CountAreaTypes(node.Handle, node.Address, typeCounts);
			}
		}

		/// <summary>
		/// Returns the escaped form of the symbol name. It falls back to the plain name when
		/// escaping fails or yields nothing, and an empty name comes back empty, which makes
		/// CreateTagNode drop the node.
		/// </summary>
		private string GetRawName(IntPtr handle)
		{
			string name = string.Empty;
			Accon.AGLink.AGL4.Symbolic_GetName(handle, ref name);
			if(string.IsNullOrEmpty(name))
				return name;

			string escaped = string.Empty;
			int escapedLength = 0;
			if(Accon.AGLink.AGL4.Symbolic_EscapeString(name, ref escaped, 513, ref escapedLength) != 0 || string.IsNullOrEmpty(escaped))
				return name;

			return escaped;
		}

		/// <summary>
		/// Name segments are joined with a dot, or used alone when there is no parent. Array index
		/// segments append their formatted indices directly to the parent path. If the segment
		/// query fails, the type stays -1 and the segment is treated as a name.
		/// </summary>
		private string BuildNodeAddress(string parentPath, IntPtr handle, string name)
		{
			Accon.AGLink.AGL4.SegmentType segmentType = unchecked((Accon.AGLink.AGL4.SegmentType)(-1));
			Accon.AGLink.AGL4.Symbolic_GetSegmentType(handle, ref segmentType);

			if(segmentType == SegmentArrayIndex)
				return (parentPath ?? string.Empty) + ArrayDisplay.SymbolicArrayFormatter.FormatIndices(handle);

			if(string.IsNullOrEmpty(parentPath))
				return name;

			return parentPath + "." + name;
		}

		/// <summary>
		/// Cuts off everything before the first Blocks, Tags or UDTs segment. "P.Blocks.DB1.x"
		/// becomes "Blocks.DB1.x", and "P.Tags" becomes "Tags". The EndsWith checks run first, so a
		/// trailing root segment collapses to the bare root name.
		/// </summary>
		private string ResolveDisplayName(string name)
		{
			if(string.IsNullOrEmpty(name))
				return name;
			if(name.EndsWith(".Blocks", StringComparison.OrdinalIgnoreCase))
				return "Blocks";
			if(name.EndsWith(".Tags", StringComparison.OrdinalIgnoreCase))
				return "Tags";
			if(name.EndsWith(".UDTs", StringComparison.OrdinalIgnoreCase))
				return "UDTs";

			int index = name.IndexOf(".Blocks.", StringComparison.OrdinalIgnoreCase);
			if(index >= 0)
				return name.Substring(index + 1);

			index = name.IndexOf(".Tags.", StringComparison.OrdinalIgnoreCase);
			if(index >= 0)
				return name.Substring(index + 1);

			index = name.IndexOf(".UDTs.", StringComparison.OrdinalIgnoreCase);
			if(index >= 0)
				return name.Substring(index + 1);

			return name;
		}

		/// <summary>
		/// Builds a browse node and returns null when the symbol has no name. A failed hierarchy or
		/// system type query leaves the -1 sentinel, which later classifies the node as "Tag" or
		/// "Container".
		/// </summary>
		private SymbolNode CreateTagNode(IntPtr handle, string parentPath)
		{
			Accon.AGLink.AGL4.HierarchyType hierarchyType = unchecked((Accon.AGLink.AGL4.HierarchyType)(-1));
			Accon.AGLink.AGL4.SystemType systemType = UnknownSystemType;
			Accon.AGLink.AGL4.Symbolic_GetHierarchyType(handle, ref hierarchyType);
			Accon.AGLink.AGL4.Symbolic_GetSystemType(handle, ref systemType);

			string name = this.GetRawName(handle);
			if(string.IsNullOrEmpty(name))
				return null;

			string address = this.ResolveDisplayName(this.BuildNodeAddress(parentPath, handle, name));
			IntPtr typeHandle = GetContainerHandle(handle);
			Accon.AGLink.AGL4.SystemType typeHandleSystemType = GetTypeSystemType(typeHandle);
			// The type behind the container handle takes precedence over the node's own system
			// type whenever it is known.
			Accon.AGLink.AGL4.SystemType effectiveSystemType = GetEffectiveSystemType(systemType, typeHandleSystemType);
			string dataType = GetDataTypeName(typeHandle, null);

			SymbolNode node = new SymbolNode
			{
				Name = name,
				Address = address,
				Handle = handle,
				TypeHandle = typeHandle,
				Hierarchy = hierarchyType,
				RawSystemType = systemType,
				TypeHandleSystemType = typeHandleSystemType,
				EffectiveSystemType = effectiveSystemType,
				EffectivePlcType = effectiveSystemType.ToString(),
				SvType = SvTypeConverter(effectiveSystemType.ToString()),
				DataType = dataType
			};

			// Array bounds must be read before DetermineNodeType runs, because IsArrayNode also
			// treats any node with a non-zero Dimension as an array.
			this.CreateChildTagFromHierarchy(node);
			node.NodeType = DetermineNodeType(node);
			// Every node other than "Tag" is advertised as expandable, including "Array". Leaves
			// are "Tag" and "Array".
			node.HasChildren = node.NodeType != "Tag";
			node.IsLeaf = node.NodeType == "Tag" || node.NodeType == "Array";
			WriteDiagnosticLog($"Siemens-TIA node name={node.Name} address={node.Address} nodeType={node.NodeType} rawSystem={node.RawSystemType} typeHandleSystem={node.TypeHandleSystemType} effectiveSystem={node.EffectiveSystemType} effectivePlcType={node.EffectivePlcType} dataType={node.DataType} hierarchy={node.Hierarchy} dim={node.Dimension} sizes={node.Size1}/{node.Size2}/{node.Size3} lower={node.LowerBound1}/{node.LowerBound2}/{node.LowerBound3}");

			return node;
		}

		private Accon.AGLink.AGL4.SystemType GetEffectiveSystemType(Accon.AGLink.AGL4.SystemType rawSystemType, Accon.AGLink.AGL4.SystemType typeHandleSystemType)
		{
			if(typeHandleSystemType != UnknownSystemType)
				return typeHandleSystemType;

			return rawSystemType;
		}

		/// <summary>
		/// Produces the enum name used as the PLC type string. SvTypeConverter matches that name
		/// against its S7_ names. Arrays prefer the type handle's system type.
		/// </summary>
		private string GetDebugTypeName(SymbolNode node)
		{
			if(node == null)
				return UnknownSystemType.ToString();

			if(node.NodeType == "Array" && node.TypeHandleSystemType != UnknownSystemType)
				return node.TypeHandleSystemType.ToString();
			if(node.EffectiveSystemType != UnknownSystemType)
				return node.EffectiveSystemType.ToString();

			return node.EffectivePlcType;
		}

		/// <summary>
		/// Checks are ordered: type definition, then array (StructArray when any of its types is a
		/// struct type), then any non-structure hierarchy as "Tag". Raw 1106 is checked before the
		/// struct list, which also contains 1106, so those nodes become "DB" and not "Struct".
		/// </summary>
		private string DetermineNodeType(SymbolNode node)
		{
			if(node == null)
				return "Container";
			if(IsTypeDefinitionNode(node))
				return "Type";
			if(IsArrayNode(node))
				return HasStructType(node) ? "StructArray" : "Array";
			if(node.Hierarchy != HierarchyStructure)
				return "Tag";
			if((int)node.RawSystemType == 1106)
				return "DB";
			if(IsStructSystemType(node.RawSystemType))
				return "Struct";
			if(IsStructSystemType(node.TypeHandleSystemType))
				return "Struct";

			return "Container";
		}

		private bool IsStructuredNode(SymbolNode node)
		{
			if(node == null)
				return false;
			if(node.NodeType == "Struct")
				return true;

			return node.NodeType == "StructArray";
		}

		/// <summary>
		/// Checks the type handle's system type first, then the effective type, then the raw type.
		/// </summary>
		private bool HasStructType(SymbolNode node)
		{
			if(node == null)
				return false;
			if(IsStructSystemType(node.TypeHandleSystemType))
				return true;
			if(IsStructSystemType(node.EffectiveSystemType))
				return true;

			return IsStructSystemType(node.RawSystemType);
		}

		/// <summary>
		/// Either the hierarchy type or a dimension count read by CreateChildTagFromHierarchy makes
		/// a node an array.
		/// </summary>
		private bool IsArrayNode(SymbolNode node)
		{
			if(node == null)
				return false;
			if(node.Hierarchy == HierarchyArray)
				return true;

			return node.Dimension > 0;
		}

		/// <summary>
		/// A fixed set of raw values counts as struct, plus the two diagnostic status enum names
		/// checked by IsDiagnosticStatusTypeName.
		/// </summary>
		private bool IsStructSystemType(Accon.AGLink.AGL4.SystemType systemType)
		{
			int raw = (int)systemType;
			switch(raw)
			{
				case 1088:
				case 1109:
				case 1110:
				case 1106:
				case 1059:
				case 1115:
					return true;
			}

			return IsDiagnosticStatusTypeName(systemType.ToString());
		}

		/// <summary>
		/// The name is trimmed before comparison, and the comparison ignores case.
		/// </summary>
		private bool IsDiagnosticStatusTypeName(string typeName)
		{
			if(string.IsNullOrWhiteSpace(typeName))
				return false;

			string trimmed = typeName.Trim();
			if(string.Equals(trimmed, "S7_TDiag_Status", StringComparison.OrdinalIgnoreCase))
				return true;

			return string.Equals(trimmed, "TDiag_Status", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Anything addressed under "UDTs", the "UDTs" root itself, or raw type 1104 counts as a
		/// type definition.
		/// </summary>
		private bool IsTypeDefinitionNode(SymbolNode node)
		{
			if(node == null)
				return false;
			if(node.Address.StartsWith("UDTs.", StringComparison.OrdinalIgnoreCase))
				return true;
			if(string.Equals(node.Address, "UDTs", StringComparison.OrdinalIgnoreCase))
				return true;

			return (int)node.RawSystemType == 1104;
		}

		/// <summary>
		/// Browse traversals use this to drop type definitions and address-less nodes, so neither
		/// appears in the tree.
		/// </summary>
		private bool IsIgnoredItem(SymbolNode node)
		{
			if(node == null || string.IsNullOrEmpty(node.Address))
				return true;

			return IsTypeDefinitionNode(node);
		}

		/// <summary>
		/// Reads at most three dimensions. Sizes are upper - lower + 1, clamped at 0. For
		/// Array[1..10, 0..3], Dimension is 2, LowerBound1 is 1, Size1 is 10, LowerBound2 is 0,
		/// Size2 is 4 and the product is 40. A dimension whose bounds query fails keeps zeros and
		/// does not enter the product.
		/// </summary>
		private void CreateChildTagFromHierarchy(SymbolNode node)
		{
			if(node == null)
				return;

			int dimensionCount = 0;
			if(Accon.AGLink.AGL4.Symbolic_GetArrayDimensionCount(node.Handle, ref dimensionCount) != 0 || dimensionCount <= 0)
				return;

			node.Dimension = Math.Min(dimensionCount, 3);
			int sizeTotal = 1;

			for(int dimension = 0; dimension < node.Dimension; dimension++)
			{
				int lower = 0;
				int upper = 0;
				if(Accon.AGLink.AGL4.Symbolic_GetArrayDimension(node.Handle, dimension, ref lower, ref upper) != 0)
					continue;

				int dimensionSize = Math.Max(upper - lower + 1, 0);
				sizeTotal *= Math.Max(dimensionSize, 1);
				switch(dimension)
				{
					case 0:
						node.LowerBound1 = lower;
						node.Size1 = dimensionSize;
						break;
					case 1:
						node.LowerBound2 = lower;
						node.Size2 = dimensionSize;
						break;
					case 2:
						node.LowerBound3 = lower;
						node.Size3 = dimensionSize;
						break;
				}
			}

			// The API's element count is preferred, and the product of the sizes is used only when
			// that count is missing or not positive. Nodes without dimensions keep Quantity 0.
			int elementCount = 0;
			if(Accon.AGLink.AGL4.Symbolic_GetArrayElementCount(node.Handle, ref elementCount) == 0 && elementCount > 0)
			{
				node.Quantity = elementCount;
				return;
			}

			node.Quantity = sizeTotal;
		}

		/// <summary>
		/// Adds one member per usable child and a flat list of leaf paths. The visited set stops
		/// recursion into a handle that is already on the current path. It is removed again in
		/// finally, so the same type can still appear in sibling branches.
		/// </summary>
		private void AddTiaDefinitionMembers(DriverTagDataTypeDefinition definition, IntPtr structHandle, string structAddress, string memberPathPrefix, HashSet<IntPtr> visited)
		{
			if(definition == null || structHandle == IntPtr.Zero || !visited.Add(structHandle))
				return;

			try
			{
				ReleaseTiaOutputForTraversal(structHandle);

				int childCount = 0;
				if(Accon.AGLink.AGL4.Symbolic_GetChildCount(structHandle, ref childCount) != 0)
					return;

				for(int i = 0; i < childCount; i++)
				{
					IntPtr childHandle = IntPtr.Zero;
					if(Accon.AGLink.AGL4.Symbolic_GetChild(structHandle, i, ref childHandle) != 0 || childHandle == IntPtr.Zero)
						continue;

					SymbolNode childNode = CreateTagNode(childHandle, structAddress);
					if(childNode == null)
						continue;
					// Type definitions, containers and DBs found inside a data type are left out
					// of both Members and Leaves.
					if(childNode.NodeType == "Type" || childNode.NodeType == "Container" || childNode.NodeType == "DB")
						continue;

					// The prefix carries array suffixes from GetPLCTagDataTypeDefinition. With
					// prefix "[0]", child "x" gets the path "[0].x".
					string memberPath = string.IsNullOrEmpty(memberPathPrefix)
						? childNode.Name
						: memberPathPrefix + "." + childNode.Name;
					string memberPlcType = GetDebugTypeName(childNode);
					string memberType = SvTypeConverter(memberPlcType);

					DriverTagDataTypeMember member = new DriverTagDataTypeMember
					{
						Name = childNode.Name,
						Type = memberType,
						PlcType = memberPlcType,
						Dimension = childNode.Dimension,
						Size1 = childNode.Size1,
						Size2 = childNode.Size2,
						Size3 = childNode.Size3
					};

					if(childNode.NodeType == "Struct" || childNode.NodeType == "StructArray")
					{
						IntPtr childDataTypeHandle = GetContainerHandle(childNode.Handle);
						string nestedTypeName = GetDataTypeName(childDataTypeHandle, childNode);
						DriverTagDataTypeDefinition nested = new DriverTagDataTypeDefinition
						{
							Name = nestedTypeName,
							SourceDataTypeName = nestedTypeName,
							InstanceName = childNode.Address,
							Address = childNode.Address,
							Dimension = childNode.Dimension,
							Size1 = childNode.Size1,
							Size2 = childNode.Size2,
							Size3 = childNode.Size3,
							LowerBound1 = childNode.LowerBound1,
							LowerBound2 = childNode.LowerBound2,
							LowerBound3 = childNode.LowerBound3
						};
						// Nested structs are walked from their own address with an empty prefix.
						// Their leaves are then re-rooted under this member by
						// AddTiaDefinitionLeaf.
						AddTiaDefinitionMembers(nested, childDataTypeHandle, childNode.Address, string.Empty, visited);
						member.Type = nested.Name;
						member.Definition = nested;

						if(childNode.NodeType == "StructArray")
						{
							// For a member "arr" of two structs with a field "a", this adds
							// "arr[0].a" and "arr[1].a" at the matching element addresses.
							foreach(string suffix in GetArraySuffixes(childNode.Dimension, childNode.Size1, childNode.Size2, childNode.Size3, childNode.LowerBound1, childNode.LowerBound2, childNode.LowerBound3))
								AddTiaDefinitionLeaf(definition.Leaves, nested, memberPath + suffix, childNode.Address + suffix);
						}
						else
						{
							AddTiaDefinitionLeaf(definition.Leaves, nested, memberPath, childNode.Address);
						}
					}
					else if(childNode.NodeType == "Array")
					{
						// Scalar arrays become one leaf per element, for example "v[1]", "v[2]"
						// and "v[3]" for bounds 1..3, each with quantity "1".
						foreach(string suffix in GetArraySuffixes(childNode.Dimension, childNode.Size1, childNode.Size2, childNode.Size3, childNode.LowerBound1, childNode.LowerBound2, childNode.LowerBound3))
							AddTiaDefinitionTagLeaf(definition.Leaves, memberPath + suffix, childNode.Address + suffix, memberType, memberPlcType, "1");
					}
					else
					{
						AddTiaDefinitionTagLeaf(definition.Leaves, memberPath, childNode.Address, memberType, memberPlcType, "1");
					}

					definition.Members.Add(member);
				}
			}
			finally
			{
				visited.Remove(structHandle);
			}
		}

		/// <summary>
		/// Re-roots each nested leaf under the given member path and address. A leaf with an empty
		/// MemberPath maps onto the member itself.
		/// </summary>
		private void AddTiaDefinitionLeaf(List<DriverTagDataTypeLeaf> leaves, DriverTagDataTypeDefinition nested, string memberPath, string nestedAddress)
		{
			if(leaves == null || nested == null)
				return;

			foreach(DriverTagDataTypeLeaf leaf in nested.Leaves)
			{
				string path = string.IsNullOrEmpty(leaf.MemberPath) ? memberPath : memberPath + "." + leaf.MemberPath;
				string address = string.IsNullOrEmpty(leaf.MemberPath) ? nestedAddress : nestedAddress + "." + leaf.MemberPath;
				AddTiaDefinitionTagLeaf(leaves, path, address, leaf.Type, leaf.PlcType, leaf.Quantity);
			}
		}

		/// <summary>
		/// Drops leaves that have no path or address. A missing quantity becomes "1", and TagType
		/// repeats PlcType.
		/// </summary>
		private void AddTiaDefinitionTagLeaf(List<DriverTagDataTypeLeaf> leaves, string memberPath, string address, string type, string plcType, string quantity)
		{
			if(leaves == null || string.IsNullOrEmpty(memberPath) || string.IsNullOrEmpty(address))
				return;

			leaves.Add(new DriverTagDataTypeLeaf
			{
				MemberPath = memberPath,
				Address = address,
				Type = type,
				PlcType = plcType,
				TagType = plcType,
				Quantity = string.IsNullOrEmpty(quantity) ? "1" : quantity
			});
		}

		/// <summary>
		/// Does nothing while EnableDiagnosticLog is false. When it is on, it appends a timestamped
		/// line to a file in the temp folder, and any I/O exception is caught so logging cannot
		/// interrupt browsing.
		/// </summary>
		private void WriteDiagnosticLog(string message)
		{
			if(!EnableDiagnosticLog)
				return;

			try
			{
				string path = Path.Combine(Path.GetTempPath(), "ADSV-7531-tree-tag-integration.log");
				File.AppendAllText(path, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} Siemens-TIA.Runtime [ADSV-7531] {message}{Environment.NewLine}");
			}
			catch
			{
			}
		}

		/// <summary>
		/// Strips a leading "S7_" ignoring case, so "S7_Int" becomes "Int". An empty input becomes
		/// "STRUCT".
		/// </summary>
		private string GetNameFromSymbolPath(string symbolPath)
		{
			if(string.IsNullOrEmpty(symbolPath))
				return "STRUCT";
			if(!symbolPath.StartsWith("S7_", StringComparison.OrdinalIgnoreCase))
				return symbolPath;

			return symbolPath.Substring(3);
		}

		/// <summary>
		/// Assigns sequential string ids "1", "2" and so on, and stores the node under its id. It
		/// does not check for duplicates, so each call adds a new entry.
		/// </summary>
		private SymbolNode RegisterNode(SymbolNode node)
		{
			node.Id = (++this.tiaNodeIdCounter).ToString();
			this.tiaTagTreeNodes[node.Id] = node;
			return node;
		}

		/// <summary>
		/// Matches the whole address against every registered node, at any depth, ignoring case.
		/// </summary>
		private SymbolNode FindNativeRoot(string name)
		{
			return this.tiaTagTreeNodes.Values.FirstOrDefault(x => string.Equals(x.Address, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Builds an area node that borrows the handle and address of its source. With no source,
		/// the handle is zero and HasChildren is false, and GetAreaChildren then returns an empty
		/// list.
		/// </summary>
		private SymbolNode CreateAreaRoot(string text, string areaKind, SymbolNode fallbackSource)
		{
			SymbolNode preferredSource = FindPreferredAreaSourceNode(areaKind);
			SymbolNode source = preferredSource ?? fallbackSource;

			WriteDiagnosticLog($"Siemens-TIA area root name={text} areaKind={areaKind} source={(source != null ? source.Address : "<none>")} native={preferredSource != null}");

			return new SymbolNode
			{
				Name = text,
				Address = text,
				AreaKind = areaKind,
				AreaSource = source != null ? source.Address : null,
				Handle = source != null ? source.Handle : IntPtr.Zero,
				NodeType = "Area",
				HasChildren = source != null,
				IsLeaf = false
			};
		}

		/// <summary>
		/// Scans the registered nodes for the first one with a handle and name whose name or
		/// address contains a keyword for the area. The three native roots are skipped so that they
		/// never become an area source.
		/// </summary>
		private SymbolNode FindPreferredAreaSourceNode(string areaKind)
		{
			if(string.IsNullOrEmpty(areaKind))
				return null;

			foreach(SymbolNode item in this.tiaTagTreeNodes.Values)
			{
				if(item == null || item.Handle == IntPtr.Zero || string.IsNullOrEmpty(item.Name))
					continue;
				if(string.Equals(item.Address, "Blocks", StringComparison.OrdinalIgnoreCase) ||
					string.Equals(item.Address, "Tags", StringComparison.OrdinalIgnoreCase) ||
					string.Equals(item.Address, "UDTs", StringComparison.OrdinalIgnoreCase))
					continue;

				if(MatchesAreaKind(item.Name, areaKind) || MatchesAreaKind(item.Address, areaKind))
					return item;
			}

			return null;
		}

		/// <summary>
		/// Structured nodes are shown with PlcType "STRUCT" and their data type name as SVType.
		/// Other nodes are mapped through SvTypeConverter. Quantity is set only when it is above 1.
		/// </summary>
		private DriverTagTreeNode ToDriverTagTreeNode(SymbolNode node)
		{
			string plcType = GetDebugTypeName(node);

			return new DriverTagTreeNode
			{
				Id = node.Id,
				Name = node.Name,
				Address = node.Address,
				PlcType = IsStructuredNode(node) ? "STRUCT" : plcType,
				SVType = IsStructuredNode(node) ? node.DataType : SvTypeConverter(plcType),
				NodeType = node.NodeType,
				DataTypeName = node.DataType,
				TagType = plcType,
				Quantity = node.Quantity > 1 ? node.Quantity.ToString() : null,
				Dimension = node.Dimension,
				Size1 = node.Size1,
				Size2 = node.Size2,
				Size3 = node.Size3,
				LowerBound1 = node.LowerBound1,
				LowerBound2 = node.LowerBound2,
				LowerBound3 = node.LowerBound3,
				HasChildren = node.HasChildren,
				IsLeaf = node.IsLeaf
			};
		}

		/// <summary>
		/// Case-insensitive substring test. For example, Inputs accepts "Input" or "IArea", and
		/// Markers also accepts "Memory" or "MArea".
		/// </summary>
		private bool MatchesAreaKind(string text, string areaKind)
		{
			if(string.IsNullOrEmpty(text))
				return false;
			if(string.IsNullOrEmpty(areaKind))
				return false;
			if(string.Equals(areaKind, "Inputs", StringComparison.OrdinalIgnoreCase))
				return text.IndexOf("Input", StringComparison.OrdinalIgnoreCase) >= 0 || text.IndexOf("IArea", StringComparison.OrdinalIgnoreCase) >= 0;
			if(string.Equals(areaKind, "Outputs", StringComparison.OrdinalIgnoreCase))
				return text.IndexOf("Output", StringComparison.OrdinalIgnoreCase) >= 0 || text.IndexOf("QArea", StringComparison.OrdinalIgnoreCase) >= 0;
			if(string.Equals(areaKind, "Markers", StringComparison.OrdinalIgnoreCase))
				return text.IndexOf("Marker", StringComparison.OrdinalIgnoreCase) >= 0 || text.IndexOf("Merker", StringComparison.OrdinalIgnoreCase) >= 0 || text.IndexOf("Memory", StringComparison.OrdinalIgnoreCase) >= 0 || text.IndexOf("MArea", StringComparison.OrdinalIgnoreCase) >= 0;

			return false;
		}

		/// <summary>
		/// Lazily yields index suffixes in row-major order, with the last index changing fastest.
		/// Sizes below 1 count as 1. For dimension 2 with sizes 2 and 2 and lower bounds 1 and 0,
		/// it yields [1,0], [1,1], [2,0], [2,1].
		/// </summary>
		private IEnumerable<string> GetArraySuffixes(int dimension, int size1, int size2, int size3, int lower1, int lower2, int lower3)
		{
			if(dimension <= 0)
				yield break;

			int count1 = Math.Max(size1, 1);
			int count2 = Math.Max(size2, 1);
			int count3 = Math.Max(size3, 1);

			for(int first = 0; first < count1; first++)
			{
				if(dimension == 1)
				{
					yield return "[" + (lower1 + first).ToString() + "]";
					continue;
				}

				for(int second = 0; second < count2; second++)
				{
					if(dimension == 2)
					{
						yield return "[" + (lower1 + first).ToString() + "," + (lower2 + second).ToString() + "]";
						continue;
					}

					for(int third = 0; third < count3; third++)
						yield return "[" + (lower1 + first).ToString() + "," + (lower2 + second).ToString() + "," + (lower3 + third).ToString() + "]";
				}
			}
		}

		#region Delegates

		public delegate void ReadFinishHandler(DriverItem item);
		public delegate void WriteFinishHandler(DriverItem item);
		public delegate void SendLogHandler(int level, string message);
		#endregion	

		/// <summary>
		/// Dumps the tree as text records to globalPath, then parses them back. Each record starts
		/// with "node path: " and is followed by a hierarchy-type line. On any exception, it logs
		/// at level 4 and returns the tags collected so far.
		/// </summary>
		public List<DriverItem> GetPLCTags()
		{
			List<DriverItem> tagsFound = new List<DriverItem>();

			try
			{
				tagListDumpFile = new StreamWriter(globalPath);
				string rootPath = "";

				DumpSubTree(plcTiaHandles.RootHandle, plcTiaHandles.RootHandle, 0, rootPath);
				tagListDumpFile.Close();

				using(StreamReader fileReader = new StreamReader(globalPath))
				{
					string tmpLine;
					while((tmpLine = fileReader.ReadLine()) != null)
					{
						if(!tmpLine.Contains("node path:"))
							continue;

						// Skips the 11 characters of "node path: ".
						string osTemp = tmpLine.Substring(11); // get address

						tmpLine = fileReader.ReadLine();
						// Structure records only group other records, so they produce no tag.
						if(tmpLine.Contains("hierarchy-type: STRUCTURE"))
							continue;

						string sys;
						bool readFileToUpload = false;

						// The address is trimmed to start at "Blocks." or "Tags.". Only Tags
						// entries set readFileToUpload, which expects an extra tag-system-type
						// line in the record.
						if(osTemp.Contains(".Blocks."))
						{
							int temp = osTemp.IndexOf(".Blocks.");
							osTemp = osTemp.Substring(temp + 1);
						}

						if(osTemp.Contains(".Tags."))
						{
							int temp = osTemp.IndexOf(".Tags.");
							osTemp = osTemp.Substring(temp + 1);
							readFileToUpload = true;
						}

						if(tmpLine.Contains("hierarchy-type: ITEM"))
						{
							if(readFileToUpload)
							{
								tmpLine = fileReader.ReadLine();
								tmpLine = fileReader.ReadLine();
								// The second line after the hierarchy line is "tag-system-type: ",
								// 17 characters long, and the value after it is the type name.
								sys = tmpLine.Substring(17); // get system type
							}
							else
							{
								tmpLine = fileReader.ReadLine();
								// Skips "system-type: ", which is 13 characters.
								sys = tmpLine.Substring(13); // get system type
							}

							var item = new DriverItem();
							item.Address = osTemp;
							item.SVType = SvTypeConverter(sys);
							tagsFound.Add(item);
						}
						else if(tmpLine.Contains("hierarchy-type: ARRAY"))
						{
							// Array records are read in a fixed order: the bounds line, whose
							// integer before the first '.' is the lower bound, then system-type,
							// then array-type (12-character prefix), then array-element-count
							// (21-character prefix).
							tmpLine = fileReader.ReadLine();
							string tmpString = tmpLine.Substring(16);
							int arrayBegin = Convert.ToInt32(tmpString.Substring(0, tmpString.IndexOf('.')));
							tmpLine = fileReader.ReadLine();
							tmpLine = fileReader.ReadLine();
							sys = tmpLine.Substring(12); // get system type
							tmpLine = fileReader.ReadLine();
							int quantity = Convert.ToInt32(tmpLine.Substring(21));

							// One item per element starting at the lower bound. A lower bound of 1
							// with a count of 3 gives [1], [2] and [3].
							for(int index = arrayBegin; index < quantity + arrayBegin; index++)
							{
								var item = new DriverItem();
								item.Address = osTemp + "[" + index.ToString() + "]";
								item.SVType = SvTypeConverter(sys);
								tagsFound.Add(item);
							}
						}
					}
				}
			}
			catch(System.Exception exception)
			{
				SendLogHandler sendLogHandler = this.SendLogEvent;
				sendLogHandler?.Invoke(4, string.Format("It wasn't possible to get PLC tags from document '{0}' because '{1}'", this.externalData.IP, exception.Message));
			}

			return tagsFound.ToList<DriverItem>();
		}

		/// <summary>
		/// Maps API type names to the caller's type names. Any other name, including null, maps to
		/// "String".
		/// </summary>
		private string SvTypeConverter(string type)
		{
			switch(type)
			{
				default:
					return "String";
				case "S7_Bool":
					return "Boolean";
				case "S7_Int":
				case "S7_UInt":
				case "S7_Word":
				case "S7_Byte":
				case "S7_DInt":
				case "S7_LInt":
				case "S7_USInt":
				case "S7_DWord":
				case "S7_UDInt":
				case "S7_ULInt":
					return "Integer";
				case "S7_Real":
				case "S7_LReal":
					return "Float";
				case "S7_Date":
				case "S7_Date_And_Time":
					return "DateTime";
			}
		}

		/// <summary>
		/// Pre-order dump. Only nodes whose hierarchy is a structure are descended into, and each
		/// child receives this node's path as its parent path. The root at level 0 keeps an empty
		/// path.
		/// </summary>
		private void DumpSubTree(IntPtr root, IntPtr node, int nodeLevel, string parentPath)
		{
			string path = "";
			Accon.AGLink.AGL4.HierarchyType hierarchyType = unchecked((Accon.AGLink.AGL4.HierarchyType)(-1));

			DumpNode(root, node, nodeLevel, parentPath, ref path, ref hierarchyType);

			if(hierarchyType != HierarchyStructure)
				return;

			int childCount = 0;
			if(Accon.AGLink.AGL4.Symbolic_GetChildCount(node, ref childCount) != 0)
				return;

			for(int i = 0; i < childCount; i++)
			{
				IntPtr child = default(IntPtr);
				if(Accon.AGLink.AGL4.Symbolic_GetChild(node, i, ref child) == 0)
					DumpSubTree(root, child, nodeLevel + 1, path);
			}
		}

		/// <summary>
		/// Writes one record. Level 1 names get no leading dot and deeper names do, so children of
		/// the root start their paths without a separator.
		/// </summary>
		private void DumpNode(IntPtr root, IntPtr node, int nodeLevel, string parentPath, ref string path, ref Accon.AGLink.AGL4.HierarchyType hierarchyType)
		{
			Accon.AGLink.AGL4.SegmentType segmentType = unchecked((Accon.AGLink.AGL4.SegmentType)(-1));
			int res = Accon.AGLink.AGL4.Symbolic_GetSegmentType(node, ref segmentType);

			string segment = "";
			if(segmentType == SegmentName)
			{
				if(nodeLevel > 1)
					segment += ".";

				segment += GetEscapedName(node);
			}
			else if(segmentType == SegmentArrayIndex)
			{
				uint linearIndex = 0;
				res = Accon.AGLink.AGL4.Symbolic_GetLinearIndex(node, ref linearIndex);
				segment += ArrayDisplay.SymbolicArrayFormatter.FormatIndices(node);
			}

			if(nodeLevel > 0)
				path = parentPath + segment;

			// UDT records are not written. Because hierarchyType is then never filled in,
			// DumpSubTree also stops descending, which prunes the whole subtree.
			if(path.Contains(".UDTs"))
				return;

			tagListDumpFile.WriteLine("node path: {0}", path);

			Accon.AGLink.AGL4.SystemType systemScope = UnknownSystemType;
			Accon.AGLink.AGL4.SystemTypeState systemTypeState = unchecked((Accon.AGLink.AGL4.SystemTypeState)(-1));
			Accon.AGLink.AGL4.TypeState typeState = unchecked((Accon.AGLink.AGL4.TypeState)(-1));
			ShowHierarchyType(node, ref systemScope, ref systemTypeState, ref typeState, ref hierarchyType);

			if(hierarchyType == HierarchyArray)
			{
				string bounds = ArrayDisplay.SymbolicArrayFormatter.FormatDimensions(node);
				tagListDumpFile.WriteLine("array-bounds: {0}", bounds);
			}

			Accon.AGLink.AGL4.SystemType systemType = UnknownSystemType;
			res = Accon.AGLink.AGL4.Symbolic_GetSystemType(node, ref systemType);
			tagListDumpFile.WriteLine("system-type: {0}", systemType);

			// The tag-system-type line is written only for nodes whose system scope is raw 1108.
			// GetPLCTags expects that line in Tags records.
			if((int)systemScope == 1108)
				ShowTagType(node);

			if(hierarchyType == HierarchyArray)
			{
				// The array is expanded before ShowArrayType reads its element type and count.
				res = Accon.AGLink.AGL4.Symbolic_Expand(node, 0);
				ShowArrayType(node);
			}

			GetPermissionType(res, node);

			// A blank line separates records. The parser ignores it because it looks only for
			// "node path:" lines.
			tagListDumpFile.Write("\r\n");
		}

		private void ShowValueType(IntPtr handle)
		{
			Accon.AGLink.AGL4.ValueType valueType = unchecked((Accon.AGLink.AGL4.ValueType)(-1));
			Accon.AGLink.AGL4.Symbolic_GetValueType(handle, ref valueType);
		}

		private Accon.AGLink.AGL4.PermissionType GetPermissionType(int res, IntPtr handle)
		{
			Accon.AGLink.AGL4.PermissionType permissionType = unchecked((Accon.AGLink.AGL4.PermissionType)(-1));
			res = Accon.AGLink.AGL4.Symbolic_GetPermissionType(handle, ref permissionType);

			return permissionType;
		}

		private void ShowMaxStringSize(IntPtr handle)
		{
			int stringSize = 0;
			Accon.AGLink.AGL4.Symbolic_GetMaxStringSize(handle, ref stringSize);

			tagListDumpFile.WriteLine("string-size: {0}", stringSize);
		}

		/// <summary>
		/// Reports the system type of the node's type handle, not of the node itself.
		/// </summary>
		private void ShowTagType(IntPtr handle)
		{
			IntPtr type = default(IntPtr);
			Accon.AGLink.AGL4.Symbolic_GetType(handle, ref type);

			Accon.AGLink.AGL4.SystemType systemType = UnknownSystemType;
			Accon.AGLink.AGL4.Symbolic_GetSystemType(type, ref systemType);

			tagListDumpFile.WriteLine("tag-system-type: {0}", systemType);
		}

		/// <summary>
		/// Returns only the escaped name, without GetRawName's fallback to the plain name.
		/// </summary>
		private string GetEscapedName(IntPtr handle)
		{
			string name = "";
			Accon.AGLink.AGL4.Symbolic_GetName(handle, ref name);

			string escaped = "";
			int escapedLength = 0;
			Accon.AGLink.AGL4.Symbolic_EscapeString(name, ref escaped, 513, ref escapedLength);

			return escaped;
		}

		private void ShowArrayType(IntPtr handle)
		{
			IntPtr type = default(IntPtr);
			Accon.AGLink.AGL4.Symbolic_GetType(handle, ref type);

			Accon.AGLink.AGL4.SystemType systemType = UnknownSystemType;
			Accon.AGLink.AGL4.Symbolic_GetSystemType(type, ref systemType);
			tagListDumpFile.WriteLine("array-type: {0}", systemType);

			int elementCount = 0;
			Accon.AGLink.AGL4.Symbolic_GetArrayElementCount(handle, ref elementCount);
			tagListDumpFile.WriteLine("array-element-count: {0}", elementCount);
		}

		/// <summary>
		/// Fills the scope and hierarchy type for the caller, but writes only the hierarchy line.
		/// GetPLCTags relies on that line coming straight after the path line.
		/// </summary>
		private void ShowHierarchyType(IntPtr handle, ref Accon.AGLink.AGL4.SystemType systemScope, ref Accon.AGLink.AGL4.SystemTypeState systemTypeState, ref Accon.AGLink.AGL4.TypeState typeState, ref Accon.AGLink.AGL4.HierarchyType hierarchyType)
		{
			Accon.AGLink.AGL4.Symbolic_GetSystemScope(handle, ref systemScope);
			Accon.AGLink.AGL4.Symbolic_GetHierarchyType(handle, ref hierarchyType);

			tagListDumpFile.WriteLine("hierarchy-type: {0}", hierarchyType);
		}

		/// <summary>
		/// Browse node state. Id is set by RegisterNode, AreaKind and AreaSource are set only on
		/// synthetic area roots, and the indexed bound fields cover at most three dimensions.
		/// </summary>
		private class SymbolNode
		{
			public string Id;
			public string Name;
			public string Address;
			public string AreaKind;
			public string AreaSource;
			public string EffectivePlcType;
			public string SvType;
			public string NodeType;
			public string DataType;
			public IntPtr Handle;
			public IntPtr TypeHandle;
			public Accon.AGLink.AGL4.HierarchyType Hierarchy;
			public Accon.AGLink.AGL4.SystemType RawSystemType;
			public Accon.AGLink.AGL4.SystemType TypeHandleSystemType;
			public Accon.AGLink.AGL4.SystemType EffectiveSystemType;
			public int Dimension;
			public int Size1;
			public int Size2;
			public int Size3;
			public int LowerBound1;
			public int LowerBound2;
			public int LowerBound3;
			public int Quantity;
			public bool HasChildren;
			public bool IsLeaf;
		}

		/// <summary>
		/// Compares runs of digits by numeric value and other characters case-insensitively. "DB2"
		/// sorts before "DB10". When all compared parts are equal, the shorter string comes first,
		/// so "DB1" sorts before "DB01".
		/// </summary>
		private sealed class NaturalStringComparer : IComparer<string>
		{
			public static readonly NaturalStringComparer Instance = new NaturalStringComparer();

			public int Compare(string x, string y)
			{
				// Reference equality covers the case where both strings are null. Otherwise null
				// sorts first.
				if((object)x == (object)y)
					return 0;
				if(x == null)
					return -1;
				if(y == null)
					return 1;

				int i = 0;
				int j = 0;
				while(i < x.Length && j < y.Length)
				{
					char charX = x[i];
					char charY = y[j];

					if(char.IsDigit(charX) && char.IsDigit(charY))
					{
						long numberX = 0L;
						long numberY = 0L;

						while(i < x.Length && char.IsDigit(x[i]))
						{
							numberX = numberX * 10L + (x[i] - '0');
							i++;
						}

						while(j < y.Length && char.IsDigit(y[j]))
						{
							numberY = numberY * 10L + (y[j] - '0');
							j++;
						}

						int numberResult = numberX.CompareTo(numberY);
						if(numberResult != 0)
							return numberResult;

						// Both indices have already moved past their digit runs, so the loop
						// continues without the i++ and j++ below.
						continue;
					}

					int charResult = char.ToUpperInvariant(charX).CompareTo(char.ToUpperInvariant(charY));
					if(charResult != 0)
						return charResult;

					i++;
					j++;
				}

				return x.Length.CompareTo(y.Length);
			}
		}

		/// <summary>
		/// GetPLCTagTreeRoots, GetChildren and GetPLCTags all start from RootHandle, and
		/// IsConnected compares State.
		/// </summary>
		private struct ConnectionContext
		{
			public IntPtr RootHandle;
			public ConnectionState State;
			public int Timeout;
			public int RetryCount;
			public int LastErrorCode;
			public int LastUpdateTicks;
			public int DeviceNumber;
			public int ConnectionNumber;
			public int PlcConnectionNumber;
		}
	}
}
