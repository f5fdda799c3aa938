/*
 * Browses an EtherNet/IP controller through libplctag and turns what it reports into driver items,
 * a lazily expanded tag tree and UDT data-type definitions. Flat browsing (GetPLCTags) reads the
 * controller and program tag lists in one pass. Tree browsing starts at GetPLCTagTreeRoots, which
 * resets the shared node registry (TagStates plus the PUcigWwArXx id counter) and the kyfigKBJunt
 * cache of UDT templates keyed by template id. GetPLCTagTreeChildren and
 * GetPLCTagDataTypeDefinition then accept only ids issued since that reset. Every PLC read opens a
 * short-lived Tag and disposes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using libplctag;
using libplctag.DataTypes;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Finishes an item without data: the status is stored and Values is replaced by an empty
        /// list, then the item goes to the read or the write handler, whichever matches isRead. A
        /// null item or an unset handler is skipped silently.
        /// </summary>
        private void CompleteItem(DriverItem item, int status, bool isRead)
        {
            if (item == null)
                return;
            item.Status = status;
            item.Values = new List<object>();
            if (isRead)
            {
                if (readFinishHandler != null)
                    readFinishHandler(item);
                return;
            }
            if (writeFinishCallback != null)
                writeFinishCallback(item);
        }

        /// <summary>
        /// Returns controller-scoped and program-scoped tags in one flat list sorted by Name. If
        /// any read throws, including a program read, the error is logged and the items gathered so
        /// far are still returned, sorted.
        /// </summary>
        public List<DriverItem> GetPLCTags()
        {
            var tags = new List<DriverItem>();
            Tag<TagInfoPlcMapper, TagInfo[]> tag = null;
            try
            {
                // The configured address is comma separated: part 0 is the gateway, and parts 1
                // and 2 together form the route path. For example, "host,1,0" gives Gateway "host"
                // and Path "1,0". With two or fewer parts Path is null.
                string[] gateway = configuration.Ip.Split(',');
                PlcType plc = GetPlcType();
                tag = new Tag<TagInfoPlcMapper, TagInfo[]>()
                {
                    Gateway = gateway[0].Trim(),
                    Path = gateway.Length > 2 ? gateway[1].Trim() + "," + gateway[2].Trim() : null,
                    PlcType = plc,
                    Protocol = Protocol.ab_eip,
                    Name = "@tags"
                };
                // "@tags" is the libplctag tag-listing name, so Value holds one TagInfo per
                // controller-scoped entry.
                tag.Read();

                foreach (TagInfo t in tag.Value)
                {
                    // Entries that TryGetProgramName accepts are programs, not data tags. Their
                    // own tags are listed through "<program>.@tags" with a 10 second timeout.
                    if (TryGetProgramName(t, out string programName))
                    {
                        var programTag = new Tag<TagInfoPlcMapper, TagInfo[]>()
                        {
                            Gateway = gateway[0].Trim(),
                            Path = gateway.Length > 2 ? gateway[1].Trim() + "," + gateway[2].Trim() : null,
                            PlcType = plc,
                            Protocol = Protocol.ab_eip,
                            Name = programName + ".@tags",
                            Timeout = TimeSpan.FromSeconds(10)
                        };
                        try
                        {
                            programTag.Read();

                            foreach (TagInfo t2 in programTag.Value)
                            {
                                if (IsUdtTag(t2))
                                    tags.AddRange(CollectUdtItems(t2, gateway, plc, t.Name));
                                else
                                    tags.AddRange(BuildTagItems(t2, t.Name + "."));
                            }
                        }
                        finally
                        {
                            programTag.Dispose();
                        }
                    }
                    else
                    {
                        if (IsUdtTag(t))
                            tags.AddRange(CollectUdtItems(t, gateway, plc, string.Empty));
                        else
                            tags.AddRange(BuildTagItems(t, string.Empty));
                    }
                }

                // The tag is disposed here and then nulled, so the finally block disposes it only
                // when an exception skipped this step.
                tag.Dispose();
                tag = null;
            }
            catch (Exception e)
            {
                LogError("Browse", "Failed - Error: " + e.Message);
            }
            finally
            {
                if (tag != null)
                    tag.Dispose();
            }

            return tags.OrderBy(p => p.Name).ToList();
        }

        /// <summary>
        /// Starting a new browse session clears the registry and the counter, so the two roots
        /// always get ids "1" and "2". Ids handed out earlier no longer resolve.
        /// </summary>
        public List<DriverTagTreeNode> GetPLCTagTreeRoots()
        {
            ClearCaches();

            return new List<DriverTagTreeNode>()
            {
                ToTreeNode(RegisterNode(new NodeInfo()
                {
                    Name = "Controller Tags",
                    NodeType = "ControllerRoot",
                    IsEnabled = true,
                    IsLeaf = false
                })),
                ToTreeNode(RegisterNode(new NodeInfo()
                {
                    Name = "Programs",
                    NodeType = "ProgramsRoot",
                    IsEnabled = true,
                    IsLeaf = false
                }))
            };
        }

        public List<DriverTagTreeNode> GetPLCTagTreeChildren(string nodeId)
        {
            var nodes = new List<DriverTagTreeNode>();
            // Unknown or stale ids, for example ids issued before the last root reset, return an
            // empty list rather than an error.
            if (string.IsNullOrEmpty(nodeId) || !TagStates.TryGetValue(nodeId, out NodeInfo meta))
                return nodes;

            try
            {
                string[] gateway = configuration.Ip.Split(',');
                PlcType plc = GetPlcType();

                // Each expansion re-reads the tag list from the PLC; only UDT templates are
                // cached. Any other NodeType yields no children.
                if (meta.NodeType == "ControllerRoot")
                {
                    foreach (TagInfo t in ReadTagList("@tags", gateway, plc, false))
                    {
                        if (!TryGetProgramName(t, out _))
                            AddTagTreeNodes(nodes, t, string.Empty);
                    }
                }
                else if (meta.NodeType == "ProgramsRoot")
                {
                    foreach (TagInfo t in ReadTagList("@tags", gateway, plc, false))
                    {
                        if (TryGetProgramName(t, out string programName))
                        {
                            // Program nodes keep the program name in StateSlot3, which becomes the
                            // Address, and in StateSlot4, which later serves as the prefix for the
                            // "<program>.@tags" read.
                            nodes.Add(ToTreeNode(RegisterNode(new NodeInfo()
                            {
                                Name = t.Name,
                                StateSlot3 = t.Name,
                                StateSlot4 = t.Name,
                                NodeType = "Program",
                                IsEnabled = true,
                                IsLeaf = false
                            })));
                        }
                    }
                }
                else if (meta.NodeType == "Program")
                {
                    foreach (TagInfo t in ReadTagList($"{meta.StateSlot4}.@tags", gateway, plc, true))
                        AddTagTreeNodes(nodes, t, $"{meta.StateSlot4}.");
                }
                else if (meta.NodeType == "Udt")
                {
                    foreach (UdtFieldInfo f in ReadUdtFields(meta.UdtId, gateway, plc))
                        AddUdtFieldNodes(nodes, f, meta.StateSlot4);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and whatever children were collected before the failure are
                // still returned, sorted by Name.
                LogError("BrowseTree", $"Failed - Node: '{meta.Name}' - Error: {e.Message}");
            }

            return nodes.OrderBy(p => p.Name).ToList();
        }

        /// <summary>
        /// Only registered nodes of type "Udt" (case-insensitive) with a positive UdtId produce a
        /// definition; anything else returns null.
        /// </summary>
        public DriverTagDataTypeDefinition GetPLCTagDataTypeDefinition(string nodeId)
        {
            if (string.IsNullOrEmpty(nodeId) || !TagStates.TryGetValue(nodeId, out NodeInfo meta))
                return null;

            if (!string.Equals(meta.NodeType, "Udt", StringComparison.OrdinalIgnoreCase) || meta.UdtId <= 0)
                return null;

            try
            {
                string[] gateway = configuration.Ip.Split(',');
                PlcType plc = GetPlcType();
                // The instance address is StateSlot4, falling back to StateSlot3 when that is
                // null. A fresh visited set starts cycle detection for this top-level build.
                DriverTagDataTypeDefinition definition = BuildDataTypeDefinition(meta.UdtId, meta.StateSlot4 ?? meta.StateSlot3, meta.Dimension, meta.Counter2, meta.Size2, meta.Size3, gateway, plc, new HashSet<int>());
                if (definition != null)
                    meta.StateSlot8 = definition.Name;
                return definition;
            }
            catch (Exception e)
            {
                LogError("BrowseTree", $"Failed to get UDT definition - Node: '{meta.Name}' - Error: {e.Message}");
            }

            return null;
        }

        private void ClearCaches()
        {
            TagStates.Clear();
            kyfigKBJunt.Clear();
            PUcigWwArXx = 0;
        }

        /// <summary>
        /// Ids are the pre-incremented counter as text, so the first node registered after
        /// ClearCaches gets "1".
        /// </summary>
        private NodeInfo RegisterNode(NodeInfo meta)
        {
            meta.StateSlot1 = (++PUcigWwArXx).ToString();
            TagStates[meta.StateSlot1] = meta;
            return meta;
        }

        private DriverTagTreeNode ToTreeNode(NodeInfo meta)
        {
            // HasChildren is taken from IsEnabled, and UdtId is reported only when positive,
            // otherwise null.
            var node = new DriverTagTreeNode()
            {
                Id = meta.StateSlot1,
                Name = meta.Name,
                Address = meta.StateSlot3,
                PlcType = meta.StateSlot5,
                SVType = meta.StateSlot6,
                NodeType = meta.NodeType,
                DataTypeName = meta.StateSlot8,
                UdtId = meta.UdtId > 0 ? meta.UdtId.ToString() : null,
                HasChildren = meta.IsEnabled,
                IsLeaf = meta.IsLeaf,
                TagType = meta.StateSlot9,
                Quantity = meta.StateSlot10,
                Dimension = meta.Dimension,
                Size1 = meta.Counter2,
                Size2 = meta.Size2,
                Size3 = meta.Size3
            };

            LogInfo($"ToDriverTagTreeNode name={node.Name} address={node.Address} nodeType={node.NodeType} tagType={node.TagType} quantity={node.Quantity} dimension={node.Dimension} sizes={node.Size1}/{node.Size2}/{node.Size3}");
            return node;
        }

        /// <summary>
        /// Exceptions from Read propagate to the caller, but the tag is disposed in every case. A
        /// null Value becomes an empty list.
        /// </summary>
        private List<TagInfo> ReadTagList(string tagName, string[] gateway, PlcType plc, bool useTimeout = false)
        {
            var tag = new Tag<TagInfoPlcMapper, TagInfo[]>()
            {
                Gateway = gateway[0].Trim(),
                Path = gateway.Length > 2 ? gateway[1].Trim() + "," + gateway[2].Trim() : null,
                PlcType = plc,
                Protocol = Protocol.ab_eip,
                Name = tagName
            };

            if (useTimeout)
                tag.Timeout = TimeSpan.FromSeconds(10);

            try
            {
                tag.Read();
                return tag.Value != null ? tag.Value.ToList() : new List<TagInfo>();
            }
            finally
            {
                tag.Dispose();
            }
        }

        private List<UdtFieldInfo> ReadUdtFields(int templateId, string[] gateway, PlcType plc)
        {
            var udt = ReadUdtInfo(templateId, gateway, plc);
            if (udt == null || udt.Fields == null)
                return new List<UdtFieldInfo>();
            return udt.Fields.ToList();
        }

        /// <summary>
        /// Template ids of zero or less are never read. A cached template is returned without
        /// touching the PLC.
        /// </summary>
        private UdtInfo ReadUdtInfo(int templateId, string[] gateway, PlcType plc)
        {
            if (templateId <= 0)
                return null;

            if (kyfigKBJunt.TryGetValue(templateId, out UdtInfo cached))
                return cached;

            var tag = new Tag<UdtInfoPlcMapper, UdtInfo>()
            {
                Gateway = gateway[0].Trim(),
                Path = gateway.Length > 2 ? gateway[1].Trim() + "," + gateway[2].Trim() : null,
                PlcType = plc,
                Protocol = Protocol.ab_eip,
                Name = $"@udt/{templateId}"
            };

            try
            {
                tag.Read();
                // Only non-null results are cached, so a template that reads as null is requested
                // again on the next call.
                if (tag.Value != null)
                    kyfigKBJunt[templateId] = tag.Value;
                return tag.Value;
            }
            finally
            {
                tag.Dispose();
            }
        }

        private DriverTagDataTypeDefinition BuildDataTypeDefinition(int templateId, string tagName, int dimension, int size1, int size2, int size3, string[] gateway, PlcType plc, HashSet<int> visitedTemplates)
        {
            // Add fails only when the template is already on the current recursion path. Returning
            // null stops self-referencing UDTs from recursing forever.
            if (templateId <= 0 || !visitedTemplates.Add(templateId))
                return null;

            try
            {
                UdtInfo udt = ReadUdtInfo(templateId, gateway, plc);
                if (udt == null)
                    return null;

                string udtName = GetUdtName(udt, templateId);
                DriverTagDataTypeDefinition definition = new DriverTagDataTypeDefinition()
                {
                    Name = udtName,
                    InstanceName = tagName,
                    Address = tagName,
                    RelationId = templateId.ToString(),
                    SourceDataTypeName = udtName,
                    Dimension = dimension,
                    Size1 = size1,
                    Size2 = size2,
                    Size3 = size3
                };

                if (udt.Fields != null)
                {
                    foreach (UdtFieldInfo f in udt.Fields)
                        AddMember(definition, f, tagName, string.Empty, gateway, plc, visitedTemplates);
                }

                // For arrays, the leaves from the first pass are replaced by one set per element,
                // while Members keep the single-element layout. Element addresses append the index
                // label straight to tagName, and leaf paths start with that label.
                if (dimension > 0 && udt.Fields != null)
                {
                    definition.Leaves.Clear();
                    foreach (string indexLabel in EnumerateIndexLabels(dimension, size1, size2, size3))
                    {
                        // This per-element definition is used only to collect leaves; its Members
                        // are discarded.
                        DriverTagDataTypeDefinition itemDefinition = new DriverTagDataTypeDefinition();
                        foreach (UdtFieldInfo f in udt.Fields)
                            AddMember(itemDefinition, f, tagName + indexLabel, indexLabel, gateway, plc, visitedTemplates);
                        definition.Leaves.AddRange(itemDefinition.Leaves);
                    }
                }

                return definition;
            }
            finally
            {
                // Removing the id on the way out lets the same template appear again under sibling
                // members; only true nesting cycles are cut off.
                visitedTemplates.Remove(templateId);
            }
        }

        /// <summary>
        /// Adds one field to parent as a member and as flattened leaves. Fields without a name, and
        /// atomic fields whose type GetDataTypeName cannot name, are skipped entirely.
        /// </summary>
        private void AddMember(DriverTagDataTypeDefinition parent, UdtFieldInfo field, string parentAddress, string leafPrefix, string[] gateway, PlcType plc, HashSet<int> visitedTemplates)
        {
            if (parent == null || field == null || string.IsNullOrEmpty(field.Name))
                return;

            string memberPath = JoinPath(leafPrefix, field.Name);
            string memberAddress = JoinPath(parentAddress, field.Name);

            if (IsNestedUdtField(field))
            {
                int childTemplateId = GetUdtFieldTypeCode(field);
                // The child is built at its full address with no dimensions, so its leaf Address
                // values are already absolute, while their MemberPath values are relative to the
                // child.
                DriverTagDataTypeDefinition childDefinition = BuildDataTypeDefinition(childTemplateId, memberAddress, 0, 0, 0, 0, gateway, plc, visitedTemplates);
                // When the child could not be built (a cycle, a bad id or a failed read), the
                // member is still added with a type name formatted from the id, but it contributes
                // no leaves.
                string typeName = childDefinition != null ? childDefinition.Name : FormatUdtName(childTemplateId);
                parent.Members.Add(new DriverTagDataTypeMember()
                {
                    Name = field.Name,
                    Type = typeName,
                    PlcType = "UDT",
                    Definition = childDefinition
                });

                if (childDefinition != null)
                {
                    foreach (DriverTagDataTypeLeaf leaf in childDefinition.Leaves)
                        AddLeaf(parent.Leaves, JoinPath(memberPath, leaf.MemberPath), leaf.Address, leaf.Type, leaf.PlcType, leaf.TagType, leaf.Quantity);
                }
                return;
            }

            string plcType = GetDataTypeName(field.Type);
            if (string.IsNullOrEmpty(plcType))
                return;

            string type = GetScriptDataType(plcType);
            parent.Members.Add(new DriverTagDataTypeMember()
            {
                Name = field.Name,
                Type = type,
                PlcType = plcType
            });
            // Atomic fields are single values, so the leaf's tag type equals the PLC type and its
            // quantity is "1".
            AddLeaf(parent.Leaves, memberPath, memberAddress, type, plcType, plcType, "1");
        }

        private void AddLeaf(List<DriverTagDataTypeLeaf> leaves, string memberPath, string address, string type, string plcType, string tagType, string quantity)
        {
            // Leaves without a path or address are dropped. A missing tag type falls back to the
            // PLC type, and a missing quantity falls back to "1".
            if (leaves == null || string.IsNullOrEmpty(memberPath) || string.IsNullOrEmpty(address))
                return;

            leaves.Add(new DriverTagDataTypeLeaf()
            {
                MemberPath = memberPath,
                Address = address,
                Type = type,
                PlcType = plcType,
                TagType = string.IsNullOrEmpty(tagType) ? plcType : tagType,
                Quantity = string.IsNullOrEmpty(quantity) ? "1" : quantity
            });
        }

        /// <summary>
        /// "A" with "B" gives "A.B". An empty side returns the other side unchanged, so an empty
        /// prefix never leaves a leading dot.
        /// </summary>
        private string JoinPath(string prefix, string name)
        {
            if (string.IsNullOrEmpty(prefix))
                return name;
            if (string.IsNullOrEmpty(name))
                return prefix;
            return prefix + "." + name;
        }

        private string GetUdtName(UdtInfo udt, int templateId)
        {
            // The name the PLC reports is kept unless IsUdtOrStructName matches it; in that case
            // the name is formatted from the template id.
            if (!IsUdtOrStructName(udt?.Name))
                return udt.Name;
            return FormatUdtName(templateId);
        }
    }
}
