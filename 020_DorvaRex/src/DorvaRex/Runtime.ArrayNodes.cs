/*
 * Turns S7CommPlus variable-type list elements that describe arrays into ArrayInfo tree nodes,
 * then expands those nodes into one child per element. CreateArrayNode reads the element's offset
 * info to choose between a plain array and a struct array and to fill in bounds and counts,
 * calling SetArrayDimensions for multi-dimensional arrays. ExpandElements then walks those counts
 * and builds index suffixes, which JoinPath appends to the parent address. AddChildNode turns each
 * element into a struct child or, through AddTagNode, into a leaf tag that exists in TagCache.
 * Nodes pass through RegisterNode, and each step is written to a temp-file log once setup is done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using S7CommPlusDriver;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Treats a node as a data block when its NodeType matches "DB" ignoring case; a null node
        /// gives false.
        /// </summary>
        private bool IsDbNode(ArrayInfo node)
        {
            return node != null && (string.Equals(node.NodeType, "DB", StringComparison.OrdinalIgnoreCase) || string.Equals(node.NodeType, "Db", StringComparison.OrdinalIgnoreCase));
        }

        private bool IsStructArray(ArrayInfo node)
        {
            if (node == null)
            {
                return false;
            }

            // Data block nodes are grouped with struct arrays, so callers treat them as containers
            // of named members.
            if (IsDbNode(node))
            {
                return true;
            }

            return string.Equals(node.NodeType, "Struct", StringComparison.OrdinalIgnoreCase) || string.Equals(node.NodeType, "StructArray", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsAreaNode(ArrayInfo node)
        {
            // A node is an area if its RelationId is one of three fixed values or its NodeType is
            // "Area" in any case, so nodes without those relation ids can still qualify by type.
            return node != null && (node.RelationId == 2415984640u || node.RelationId == 2416050176u || node.RelationId == 2416115712u || string.Equals(node.NodeType, "Area", StringComparison.OrdinalIgnoreCase));
        }

        private ArrayInfo CreateArrayNode(string name, string address, PVartypeListElement element)
        {
            // ByteSize is filled later with the element count, not a byte size; HasChildren is
            // true because array nodes are expanded by ExpandElements.
            ArrayInfo node = new ArrayInfo
            {
                ParentName = name,
                ItemAddress = address,
                Address = address,
                DataType = GetSoftDataTypeName(element.Softdatatype),
                UdtName = MapDataTypeName(element.Softdatatype),
                SoftDataType = element.Softdatatype,
                NodeType = element.OffsetInfoType.HasRelation() ? "StructArray" : "Array",
                HasChildren = true,
                IsOptimized = false
            };

            if (element.OffsetInfoType.HasRelation())
            {
                // Only relation-typed offset info carries a relation id; ResolveDataTypeName is
                // given that id together with the soft-data-type name set above.
                node.RelationId = ((IOffsetInfoType_Relation)element.OffsetInfoType).GetRelationId();
                node.UdtName = ResolveDataTypeName(node.RelationId, node.UdtName);
            }

            if (element.OffsetInfoType.Is1Dim())
            {
                IOffsetInfoType_1Dim ArrayDims = (IOffsetInfoType_1Dim)element.OffsetInfoType;

                node.FirstBound = ArrayDims.GetArrayLowerBounds();
                node.ByteSize = ArrayDims.GetArrayElementCount();
                node.Dimension = 1;
                // With one dimension the element count is also the only size: lower bound 1 and
                // count 10 give Size1 10 and, later, children [1] through [10].
                node.Size1 = (int)node.ByteSize;
                node.FirstLowerBound = node.FirstBound;
            }
            else if (element.OffsetInfoType.IsMDim())
            {
                IOffsetInfoType_MDim ArrayDims = (IOffsetInfoType_MDim)element.OffsetInfoType;

                // FirstBound and ByteSize still receive the overall lower bound and element count,
                // and ExplodeMdimArray uses ByteSize as the total number of children;
                // per-dimension values go to the Mdim arrays and SetArrayDimensions.
                node.IsMultiDimensional = true;
                node.FirstBound = ArrayDims.GetArrayLowerBounds();
                node.ByteSize = ArrayDims.GetArrayElementCount();
                node.MdimLowerBounds = ArrayDims.GetMdimArrayLowerBounds();
                node.MdimElementCounts = ArrayDims.GetMdimArrayElementCount();
                SetArrayDimensions(node);
            }

            // Logged after the dimensions are set so the entry shows the final sizes; offset info
            // that is neither one- nor multi-dimensional leaves them at their defaults.
            LogTreeEvent("CreateArrayNode name=" + node.ParentName + " address=" + node.ItemAddress + " nodeType=" + node.NodeType + " relationId=" + node.RelationId.ToString() + " lowerBound=" + node.FirstBound.ToString() + " count=" + node.ByteSize.ToString() + " dimension=" + node.Dimension.ToString() + " sizes=" + node.Size1.ToString() + "/" + node.Size2.ToString() + "/" + node.Size3.ToString() + " lowerBounds=" + node.FirstLowerBound.ToString() + "/" + node.LowerBound2.ToString() + "/" + node.LowerBound3.ToString());

            return node;
        }

        private void SetArrayDimensions(ArrayInfo node)
        {
            int dimension = 0;
            uint[] dims;

            // Without per-dimension counts nothing is changed, so the node keeps whatever sizes it
            // already had.
            if (node?.MdimElementCounts == null)
            {
                return;
            }

            dims = (uint[])node.MdimElementCounts;
            for (int i = 0; i < dims.Length; i++)
            {
                // Only non-zero counts raise the rank, so unused slots in the count array don't
                // count as dimensions.
                if (dims[i] > 0)
                {
                    dimension++;
                }
            }

            node.Dimension = dimension;

            // Only the first three dimensions are copied into Size1 to Size3 and the matching
            // lower-bound fields; higher dimensions exist only in the Mdim arrays.
            if (dims.Length != 0)
            {
                node.Size1 = (int)dims[0];
            }
            if (dims.Length > 1)
            {
                node.Size2 = (int)dims[1];
            }
            if (dims.Length > 2)
            {
                node.Size3 = (int)dims[2];
            }

            if (node.MdimLowerBounds != null && ((Array)node.MdimLowerBounds).Length != 0)
            {
                node.FirstLowerBound = ((int[])node.MdimLowerBounds)[0];
            }
            if (node.MdimLowerBounds != null && ((Array)node.MdimLowerBounds).Length > 1)
            {
                node.LowerBound2 = ((int[])node.MdimLowerBounds)[1];
            }
            if (node.MdimLowerBounds != null && ((Array)node.MdimLowerBounds).Length > 2)
            {
                node.LowerBound3 = ((int[])node.MdimLowerBounds)[2];
            }
        }

        private List<ArrayInfo> ExpandElements(ArrayInfo array)
        {
            List<ArrayInfo> list = new List<ArrayInfo>();

            if (array.IsMultiDimensional)
            {
                ExplodeMdimArray(list, array);
            }
            else
            {
                // Suffixes are shifted by the lower bound, so a count of 3 starting at -1 yields
                // [-1], [0] and [1].
                for (uint i = 0; i < array.ByteSize; i++)
                {
                    AddChildNode(list, array, "[" + (i + array.FirstBound).ToString() + "]");
                }
            }

            return list;
        }

        private void ExplodeMdimArray(List<ArrayInfo> list, ArrayInfo array)
        {
            if (array.MdimElementCounts == null || array.MdimLowerBounds == null)
            {
                return;
            }

            int dimensions = 0;
            // The rank is the number of non-zero counts, and only that many leading entries of the
            // count and lower-bound arrays are used below.
            for (int i = 0; i < ((Array)array.MdimElementCounts).Length; i++)
            {
                if (((uint[])array.MdimElementCounts)[i] > 0)
                {
                    dimensions++;
                }
            }

            if (dimensions == 0)
            {
                return;
            }

            uint itemIndex = 0;
            // One counter per dimension, with index 0 varying fastest; six slots are allocated.
            uint[] counters = new uint[6];

            for (; itemIndex < array.ByteSize; itemIndex++)
            {
                string key = "[";
                // The key is written from the highest dimension down to 0, so the fastest counter
                // appears last: counts {3,2} with lower bounds {0,1} produce [1,0], [1,1], [1,2],
                // [2,0], [2,1], [2,2].
                for (int d = dimensions - 1; d >= 0; d--)
                {
                    key += (counters[d] + ((int[])array.MdimLowerBounds)[d]).ToString();
                    key += (d > 0 ? "," : "]");
                }

                AddChildNode(list, array, key);

                // Odometer-style carry: a counter that reaches its count resets to 0 and
                // increments the next one; the highest counter never wraps because the outer loop
                // stops after ByteSize keys.
                counters[0]++;
                for (int d = 0; d < dimensions - 1; d++)
                {
                    if (counters[d] >= ((uint[])array.MdimElementCounts)[d])
                    {
                        counters[d] = 0;
                        counters[d + 1]++;
                    }
                }
            }
        }

        private void AddChildNode(List<ArrayInfo> list, ArrayInfo array, string suffix)
        {
            // JoinPath attaches bracketed suffixes without a dot, so "DB1.Arr" and "[2]" give
            // "DB1.Arr[2]".
            string newAddress = JoinPath(array.Address, suffix);

            // Elements of a struct array become Struct nodes that keep the array's relation id,
            // type names, instance and dimension data, so they can be expanded further; elements
            // of other arrays become leaf tags.
            if (array.NodeType == "StructArray")
            {
                list.Add(RegisterNode(new ArrayInfo
                {
                    ParentName = suffix,
                    ItemAddress = newAddress,
                    Address = newAddress,
                    RelationId = array.RelationId,
                    DataType = array.DataType,
                    UdtName = array.UdtName,
                    NodeType = "Struct",
                    Instance = array.Instance,
                    Dimension = array.Dimension,
                    Size1 = array.Size1,
                    Size2 = array.Size2,
                    Size3 = array.Size3,
                    FirstLowerBound = array.FirstLowerBound,
                    LowerBound2 = array.LowerBound2,
                    LowerBound3 = array.LowerBound3,
                    HasChildren = true,
                    IsOptimized = false
                }));
                return;
            }

            // Plain elements take the array's soft data type and may be dropped by AddTagNode when
            // their address is unknown.
            AddTagNode(list, suffix, newAddress, array.SoftDataType);
        }

        private void AddTagNode(List<ArrayInfo> list, string name, string address, uint dataType)
        {
            // Only addresses already present in TagCache become tags, so elements missing from the
            // cache are left out of the child list without any error.
            if (string.IsNullOrEmpty(address) || !TagCache.ContainsKey(address))
            {
                return;
            }

            list.Add(RegisterNode(new ArrayInfo
            {
                ParentName = name,
                ItemAddress = address,
                DataType = GetSoftDataTypeName(dataType),
                UdtName = MapDataTypeName(dataType),
                NodeType = "Tag",
                HasChildren = false,
                IsOptimized = true
            }));
        }

        private void LogTreeEvent(string o)
        {
            // Nothing is logged until IsSetupDone is set.
            if (!IsSetupDone)
            {
                return;
            }

            // Any file error is swallowed, so logging can't interrupt building the tree.
            try
            {
                string logPath = Path.Combine(Path.GetTempPath(), "ADSV-7531-tree-tag-integration.log");
                System.DateTime timestamp = DateTime.Now;
                File.AppendAllText(logPath, timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff") + " Siemens-TIA-TLS.Runtime [ADSV-7531] " + o + Environment.NewLine);
            }
            catch
            {
            }
        }

        private string JoinPath(string o, string x)
        {
            // If either side is empty the other is returned unchanged; otherwise names are joined
            // with a dot, so "DB1" and "Speed" give "DB1.Speed".
            if (string.IsNullOrEmpty(o)) return x;
            if (string.IsNullOrEmpty(x)) return o;
            if (x.StartsWith("[", StringComparison.Ordinal))
                return o + x;   // ohne Punkt für Array-Index
            return o + "." + x;
        }

        // S7-Softdatatypes strongly-typed.
        private String GetSoftDataTypeName(uint o)
        {
            // Check if value is a defined datatype. If not return the value as is.
            FieldInfo[] fields = typeof(S7CommPlusDriver.S7CommPlusTagDescription.SoftDataType).GetFields(BindingFlags.Static | BindingFlags.Public);

            // Only public static uint fields of SoftDataType are compared, and the first whose
            // value equals o is returned with the S7COMMP_SOFTDATATYPE_ prefix removed.
            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo field = fields[i];
                if (field.FieldType == typeof(uint))
                {
                    if ((uint)field.GetValue(null) == o)
                        return field.Name.Replace("S7COMMP_SOFTDATATYPE_", "");
                }
            }

            // Value is not a defined datatype - return a value
            return o.ToString();
        }
    }
}
