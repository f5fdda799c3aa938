/*
 * Builds text signatures that describe the member layout of PLC data types, either from S7CommPlus
 * type objects fetched over `connection` or from UDT interface XML. BuildShapeSignature keeps the
 * member order and embeds each nested type's signature inline, fetching child types through
 * ResolveRelationSignature. BuildLooseSignature flattens nested members into dotted paths with
 * mapped types and joins them through JoinDistinctSorted. ParseUdtInterfaceShape produces entries
 * in the same name:type form from XML. Both recursive walks share a caller-supplied `visited` set
 * of relation IDs, adding an ID on entry and removing it on exit, so only the current chain of
 * ancestors blocks recursion.
 */
namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Null becomes empty, outer whitespace is trimmed, inner spaces are removed and the text
        /// is upper-cased, so " Time Of Day " becomes "TIMEOFDAY".
        /// </summary>
        private string CompactUpperTypeName(string value)
        {
            return (value ?? string.Empty).Trim().Replace(" ", string.Empty).ToUpperInvariant();
        }
        /// <summary>
        /// Maps a type name after compaction, so "LReal" gives "Float" and "Date And Time" gives
        /// "DateTime"; any name not listed, including null or empty, falls back to "Integer".
        /// </summary>
        private string MapToNetType(string typeName)
        {
            string normalized = CompactUpperTypeName(typeName);

            if (normalized == "BOOL" || normalized == "BOOLEAN")
            {
                return "Boolean";
            }

            if (normalized == "REAL" || normalized == "LREAL")
            {
                return "Float";
            }

            if (normalized == "STRING" || normalized == "WSTRING" || normalized == "CHAR" || normalized == "WCHAR")
            {
                return "String";
            }

            if (normalized == "DATE" || normalized == "TIME" || normalized == "TIMEOFDAY" || normalized == "DATEANDTIME")
            {
                return "DateTime";
            }

            return "Integer";
        }

        // Stable signature with cycle protection: nested UDT recursion is encoded as RECURSIVE:<relationId>.
        private string BuildShapeSignature(S7CommPlusDriver.PObject typeInfo, System.Collections.Generic.HashSet<uint> visited)
        {
            // A null result lets ResolveRelationSignature fall back to the hex relation ID.
            if (typeInfo == null || typeInfo.VartypeList == null || typeInfo.VarnameList == null)
            {
                return null;
            }

            uint relationId = typeInfo.RelationId;
            // Relation ID 0 is never tracked, so such types are never reported as recursive. Add
            // returns false only when the ID is already on the current path, e.g. 0x1A2B yields
            // "RECURSIVE:00001A2B".
            bool entered = (relationId == 0) || visited.Add(relationId);
            if (!entered)
            {
                return "RECURSIVE:" + relationId.ToString("X8");
            }

            try
            {
                System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
                // Members are joined in the order GetOrderedMembers yields them, without sorting,
                // so this signature changes if that order changes.
                foreach (ChannelState member in GetOrderedMembers(typeInfo, "Shape:" + relationId.ToString()))
                {
                    // Members whose Element is not a PVartypeListElement add nothing to the
                    // signature.
                    S7CommPlusDriver.PVartypeListElement element = member.Element as S7CommPlusDriver.PVartypeListElement;
                    if (element == null)
                    {
                        continue;
                    }
                    // Each part has the form name:softtype, then ":A" plus dimensions whenever
                    // offset info exists (non-array offset info gives "A0"), then ":R" plus the
                    // child signature for related types. The child text is embedded with its own
                    // "|" separators.
                    string part = member.Name2 + ":" + GetSoftDataTypeName(element.Softdatatype);
                    if (element.OffsetInfoType != null)
                    {
                        part += ":A" + DescribeArrayDimensions(element);
                        if (element.OffsetInfoType.HasRelation())
                        {
                            uint childRelationId = ((S7CommPlusDriver.IOffsetInfoType_Relation)element.OffsetInfoType).GetRelationId();
                            part += ":R" + ResolveRelationSignature(childRelationId, visited);
                        }
                    }
                    parts.Add(part);
                }
                return string.Join("|", parts);
            }
            finally
            {
                // Only the call that added the ID removes it, so a UDT used by two sibling members
                // is described in full both times.
                if (relationId != 0 && entered)
                {
                    visited.Remove(relationId);
                }
            }
        }

        /// <summary>
        /// Returns empty for relation 0 or no connection. If the lookup throws or the child has no
        /// member lists, returns the ID as eight hex digits, e.g. 255 gives "000000FF".
        /// </summary>
        private string ResolveRelationSignature(uint relationId, System.Collections.Generic.HashSet<uint> visited)
        {
            if (relationId == 0 || connection == null)
            {
                return string.Empty;
            }

            try
            {
                S7CommPlusDriver.PObject typeInfo = connection.getTypeInfoByRelId(relationId);
                return BuildShapeSignature(typeInfo, visited) ?? relationId.ToString("X8");
            }
            catch
            {
                return relationId.ToString("X8");
            }
        }

        /// <summary>
        /// Formats are "1:lower:count" for one dimension (lower 0, count 10 gives "1:0:10") and
        /// "M:bounds:counts" for several (bounds [0,1], counts [3,4] gives "M:0,1:3,4"). Anything
        /// else gives "0".
        /// </summary>
        private string DescribeArrayDimensions(S7CommPlusDriver.PVartypeListElement element)
        {
            if (element == null || element.OffsetInfoType == null)
            {
                return "0";
            }

            if (element.OffsetInfoType.Is1Dim())
            {
                S7CommPlusDriver.IOffsetInfoType_1Dim oneDim = (S7CommPlusDriver.IOffsetInfoType_1Dim)element.OffsetInfoType;
                return "1:" + oneDim.GetArrayLowerBounds().ToString() + ":" + oneDim.GetArrayElementCount().ToString();
            }

            if (element.OffsetInfoType.IsMDim())
            {
                S7CommPlusDriver.IOffsetInfoType_MDim multiDim = (S7CommPlusDriver.IOffsetInfoType_MDim)element.OffsetInfoType;
                // Null bound or count arrays become empty arrays, producing "M::" instead of
                // throwing.
                int[] lowerBounds = multiDim.GetMdimArrayLowerBounds() ?? new int[0];
                uint[] elementCounts = multiDim.GetMdimArrayElementCount() ?? new uint[0];
                return "M:" + string.Join(",", lowerBounds) + ":" + string.Join(",", elementCounts);
            }

            return "0";
        }

        private string BuildLooseSignature(S7CommPlusDriver.PObject typeInfo, System.Collections.Generic.HashSet<uint> visited)
        {
            System.Collections.Generic.List<string> entries = new System.Collections.Generic.List<string>();
            // The caller's visited set is passed on, so IDs it already holds are skipped from the
            // start.
            CollectLooseMembers(typeInfo, string.Empty, visited, entries);
            return JoinDistinctSorted(entries);
        }

        private void CollectLooseMembers(S7CommPlusDriver.PObject typeInfo, string prefix, System.Collections.Generic.HashSet<uint> visited, System.Collections.Generic.List<string> entries)
        {
            if (typeInfo == null || typeInfo.VartypeList == null || typeInfo.VarnameList == null || entries == null)
            {
                return;
            }

            // Same entry/exit tracking as BuildShapeSignature, but a cycle adds no marker: the
            // repeated subtree contributes no entries.
            uint relationId = typeInfo.RelationId;
            bool entered = (relationId == 0) || visited.Add(relationId);
            if (!entered)
            {
                return;
            }

            try
            {
                foreach (ChannelState member in GetOrderedMembers(typeInfo, "LooseShape:" + relationId.ToString()))
                {
                    // Members without an element or a usable name are skipped, since their path
                    // would be blank.
                    if (member.Element == null || string.IsNullOrWhiteSpace(member.Name2))
                    {
                        continue;
                    }

                    // Paths nest with dots: prefix "Motor" and member "Speed" give "Motor.Speed".
                    string path = string.IsNullOrEmpty(prefix) ? member.Name2 : (prefix + "." + member.Name2);
                    uint childRelationId = 0;
                    if (((S7CommPlusDriver.PVartypeListElement)member.Element).OffsetInfoType != null && ((S7CommPlusDriver.PVartypeListElement)member.Element).OffsetInfoType.HasRelation())
                    {
                        childRelationId = ((S7CommPlusDriver.IOffsetInfoType_Relation)((S7CommPlusDriver.PVartypeListElement)member.Element).OffsetInfoType).GetRelationId();
                    }

                    // When the child type can be fetched, only its leaves are added under this
                    // path and the member itself is not. A lookup exception falls through and
                    // records the member by its own declared type.
                    if (childRelationId != 0 && connection != null)
                    {
                        try
                        {
                            S7CommPlusDriver.PObject childInfo = connection.getTypeInfoByRelId(childRelationId);
                            CollectLooseMembers(childInfo, path, visited, entries);
                            continue;
                        }
                        catch
                        {
                            // Fall through to the leaf/declared type.
                        }
                    }

                    // Leaf entries take the form normalized path, colon, mapped S7 type.
                    entries.Add(NormalizeTypeKey(path) + ":" + MapS7DataType(GetSoftDataTypeName(((S7CommPlusDriver.PVartypeListElement)member.Element).Softdatatype)));
                }
            }
            finally
            {
                if (relationId != 0 && entered)
                {
                    visited.Remove(relationId);
                }
            }
        }

        /// <summary>
        /// Returns null for blank input, for XML that yields no entries, or when parsing throws
        /// (malformed XML raises an exception from XDocument.Parse). Each of the last three
        /// outcomes is logged with a truncated preview or summary.
        /// </summary>
        private string ParseUdtInterfaceShape(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                return null;
            }

            try
            {
                System.Xml.Linq.XDocument document = System.Xml.Linq.XDocument.Parse(xml);

                // The signature is built from the entries through JoinDistinctSorted, but the
                // logged part count is the raw entry count before that step.
                System.Collections.Generic.List<string> members = CollectMemberDeclarations(document);
                string signature = JoinDistinctSorted(members);

                if (!string.IsNullOrEmpty(signature))
                {
                    LogTreeEvent("UDT interface shape parsed parts=" + members.Count.ToString() + " signature=" + signature + " preview=" + TruncateForLog(xml, 180));
                    return signature;
                }

                LogTreeEvent("UDT interface shape no members xmlSummary=" + SummarizeElementGroups(document));
                return null;
            }
            catch (System.Exception ex)
            {
                LogTreeEvent("UDT interface shape parse failed error=" + ex.Message + " preview=" + TruncateForLog(xml, 220));
            }

            return null;
        }

        /// <summary>
        /// Two passes: member-like elements first, allowed to take name and type from their
        /// descendants. Every element is tried only if that pass yields nothing. A null document
        /// gives an empty list.
        /// </summary>
        private System.Collections.Generic.List<string> CollectMemberDeclarations(System.Xml.Linq.XDocument document)
        {
            System.Collections.Generic.List<string> entries = new System.Collections.Generic.List<string>();
            if (document == null)
            {
                return entries;
            }

            foreach (System.Xml.Linq.XElement element in document.Descendants())
            {
                if (IsMemberLikeElement(element))
                {
                    AddMemberEntry(entries, element, true);
                }
            }

            if (entries.Count > 0)
            {
                return entries;
            }

            // The fallback pass disables descendant search, so an outer element cannot borrow a
            // nested element's name or type and produce a duplicate entry.
            foreach (System.Xml.Linq.XElement element in document.Descendants())
            {
                AddMemberEntry(entries, element, false);
            }

            return entries;
        }

        /// <summary>
        /// Matches case-insensitive substrings, so "StaticMember" or "Parameters" qualify, while
        /// "Element" must match the whole local name.
        /// </summary>
        private bool IsMemberLikeElement(System.Xml.Linq.XElement element)
        {
            if (element == null)
            {
                return false;
            }

            string name = element.Name.LocalName ?? string.Empty;
            return name.IndexOf("Member", System.StringComparison.OrdinalIgnoreCase) >= 0 ||
                   name.IndexOf("Variable", System.StringComparison.OrdinalIgnoreCase) >= 0 ||
                   name.IndexOf("Field", System.StringComparison.OrdinalIgnoreCase) >= 0 ||
                   name.IndexOf("Parameter", System.StringComparison.OrdinalIgnoreCase) >= 0 ||
                   name.IndexOf("Component", System.StringComparison.OrdinalIgnoreCase) >= 0 ||
                   name.IndexOf("Declaration", System.StringComparison.OrdinalIgnoreCase) >= 0 ||
                   string.Equals(name, "Element", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// An entry is added only when both a name and a data type are found. With
        /// searchDescendants set, a missing name or type is looked up in nested elements.
        /// </summary>
        private void AddMemberEntry(System.Collections.Generic.List<string> entries, System.Xml.Linq.XElement element, bool searchDescendants)
        {
            if (entries == null || element == null)
            {
                return;
            }

            string name = GetSymbolName(element);
            if (string.IsNullOrWhiteSpace(name) && searchDescendants)
            {
                name = FindDescendantName(element);
            }

            string dataType = GetDataTypeName(element);
            if (string.IsNullOrWhiteSpace(dataType) && searchDescendants)
            {
                dataType = FindDataTypeName(element);
            }

            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(dataType))
            {
                return;
            }

            entries.Add(NormalizeTypeKey(name) + ":" + MapS7DataType(dataType));
        }

        /// <summary>
        /// Returns the first descendant, in document order, that has a non-blank symbol name, or
        /// null if none does.
        /// </summary>
        private string FindDescendantName(System.Xml.Linq.XElement element)
        {
            foreach (System.Xml.Linq.XElement descendant in element.Descendants())
            {
                string name = GetSymbolName(descendant);
                if (!string.IsNullOrWhiteSpace(name))
                {
                    return name;
                }
            }

            return null;
        }
    }
}
