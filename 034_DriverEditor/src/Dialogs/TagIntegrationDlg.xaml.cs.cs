/*
 * Produces trimmed or whole copies of struct definitions for tag integration, based on which
 * leaves are selected in a member tree, and also reports tag and struct counts.
 * BuildSelectedStruct and FilterStruct copy only leaves whose paths are in the selection. They
 * also keep members that FilterMember finds still holding a selected path, then both pass the
 * result to NormalizeMembersFromLeaves. ResolveRootType instead deep-clones the whole definition
 * with CloneStruct and only renames it. GetSelectedPaths supplies the selection set and
 * GetSelectedTypeName the name of the new struct. UpdateTagCounts and LogImportPreview summarise
 * the resulting tables for the label, the tab headers and the integration log.
 */
namespace DriverEditor.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using System.Windows;

    public partial class TagIntegrationDlg : Window
    {
        /// <summary>
        /// Builds a copy of the source struct that keeps only the selected leaves
        /// and the members that still contain selected paths.
        /// </summary>
        private DataTypeDefinition? BuildSelectedStruct(DataTypeDefinition2? a, FieldMapping? b)
        {
            // Null here, a missing source definition and an empty selection all end in null
            // instead of an empty struct.
            if (a == null)
            {
                return null;
            }

            // The mapping's own Definition wins; the data type's definition is only the fallback
            // when there is no mapping or its Definition is null.
            DataTypeDefinition? ab = null;
            if (b != null)
            {
                ab = b.Definition;
            }

            if (ab == null)
            {
                ab = a.GetDefinition();
            }

            if (ab == null)
            {
                return null;
            }

            // The set compares case-insensitively, so the leaf lookups below ignore case.
            HashSet<string> ae = GetSelectedPaths(a);
            if (ae.Count == 0)
            {
                return null;
            }

            // Only the name comes from the selection; address, relation, source type, dimension,
            // sizes and lower bounds are carried over from the source.
            DataTypeDefinition ad = new()
            {
                Name = GetSelectedTypeName(a),
                InstanceName = ab.InstanceName,
                Address = ab.Address,

                RelationId = ab.RelationId,
                SourceDataTypeName = ab.SourceDataTypeName,

                Dimension = ab.Dimension,
                Size1 = ab.Size1,
                Size2 = ab.Size2,
                Size3 = ab.Size3,

                LowerBound1 = ab.LowerBound1,
                LowerBound2 = ab.LowerBound2,
                LowerBound3 = ab.LowerBound3
            };

            foreach (LeafDefinition af in ab.Leaves)
            {
                // Leaves with a null entry or no member path cannot be matched and are dropped.
                if (af == null || string.IsNullOrEmpty(af.MemberPath))
                {
                    continue;
                }

                // The copy stores the sanitized path, but membership is checked on the path
                // resolved against the source definition, so both forms must agree for the leaf to
                // survive.
                string ag = SanitizePath(af.MemberPath);
                string ah = ResolveMemberPath(ab, ag);

                if (!ae.Contains(ah))
                {
                    continue;
                }

                ad.Leaves.Add(new LeafDefinition
                {
                    MemberPath = ag,
                    Address = af.Address,
                    Type = ResolveTagType(af.Type),
                    PlcType = af.PlcType,
                    TagType = af.TagType,
                    Quantity = af.Quantity
                });
            }

            // A kept member holds a full clone of its nested definition; the selection trims
            // members only at this level, not inside them.
            foreach (DefinitionHolder ai in ab.Members)
            {
                DefinitionHolder? aj = FilterMember(ai, ae);
                if (aj != null)
                {
                    ad.Members.Add(aj);
                }
            }

            // Runs after both loops so normalisation sees the final leaves and members together.
            NormalizeMembersFromLeaves(ad);
            return ad;
        }

        /// <summary>
        /// Clones the root struct definition and names it after the selected
        /// or the current data type.
        /// </summary>
        private DataTypeDefinition? ResolveRootType(DataTypeDefinition2? a, FieldMapping? b)
        {
            if (a == null)
            {
                return null;
            }

            DataTypeDefinition? ab = null;

            if (b != null)
            {
                ab = b.Definition;
            }

            // Same fallback as BuildSelectedStruct: mapping definition first, then the data type's
            // own.
            if (ab == null)
            {
                ab = a.GetDefinition();
            }

            // CloneStruct returns null for a null definition, which covers the case where neither
            // source had one.
            DataTypeDefinition? ac = CloneStruct(ab);
            if (ac == null)
            {
                return null;
            }

            ac.Name = GetSelectedTypeName(a);

            // If the selection yields no name, the current data type name is used, or the source's
            // own name when that is null; ab cannot be null here because the clone succeeded.
            if (string.IsNullOrEmpty(ac.Name))
            {
                ac.Name = ToSafeTagName(a.GetCurrentDataType() ?? ab!.Name);
            }

            if (string.IsNullOrEmpty(ac.Name))
            {
                return null;
            }

            // Nothing is filtered on this path; every non-null leaf and member of the source stays
            // in the clone.
            NormalizeMembersFromLeaves(ac);

            return ac;
        }

        // ============================================================
        //               Preview tree filtering
        // ============================================================
        /// <summary>
        /// Rebuilds a preview tree node keeping only branches that contain selected preview names.
        /// </summary>
        private DefinitionHolder? FilterMember(DefinitionHolder? a, HashSet<string> b)
        {
            // A member with no name cannot be matched against any path, so it is dropped.
            if (a == null || string.IsNullOrEmpty(a.Name))
            {
                return null;
            }

            // The member survives only if at least one selected path passes
            // filter.IsUnderPathPrefix for its sanitized name.
            PathPrefixFilter filter = new PathPrefixFilter();
            filter.ExpectedValue = SanitizeTagName2(a.Name);
            if (b.Where(filter.IsUnderPathPrefix).ToList().Count == 0)
            {
                return null;
            }

            DefinitionHolder member = new()
            {
                Name = filter.ExpectedValue,
                Type = ResolveTagType(a.Type),
                PlcType = a.PlcType,
                Dimension = a.Dimension,
                Size1 = a.Size1,
                Size2 = a.Size2,
                Size3 = a.Size3
            };

            // The nested definition is cloned whole, and the member's type is then replaced by the
            // clone's name so the two stay consistent.
            if (a.Definition != null)
            {
                member.Definition = CloneStruct(a.Definition);

                if (member.Definition != null)
                {
                    member.Type = member.Definition.Name;
                }
            }

            return member;
        }

        /// <summary>
        /// Deep-clones a struct definition tree.
        /// </summary>
        private DataTypeDefinition? CloneStruct(DataTypeDefinition? a)
        {
            // Ends the recursion for members that have no nested definition.
            if (a == null)
            {
                return null;
            }

            DataTypeDefinition clone = new()
            {
                Name = a.Name,
                InstanceName = a.InstanceName,
                Address = a.Address,

                RelationId = a.RelationId,
                SourceDataTypeName = a.SourceDataTypeName,

                Dimension = a.Dimension,
                Size1 = a.Size1,
                Size2 = a.Size2,
                Size3 = a.Size3,

                LowerBound1 = a.LowerBound1,
                LowerBound2 = a.LowerBound2,
                LowerBound3 = a.LowerBound3
            };

            // Null leaves and members are skipped, so a clone can hold fewer entries than its
            // source.
            foreach (LeafDefinition item in a.Leaves)
            {
                if (item == null)
                {
                    continue;
                }

                clone.Leaves.Add(CloneMember(item));
            }
            foreach (DefinitionHolder member in a.Members)
            {
                if (member == null)
                {
                    continue;
                }

                // Members are rebuilt here with a recursive CloneStruct, so nested definitions are
                // copied at every depth.
                clone.Members.Add(new DefinitionHolder
                {
                    Name = member.Name,
                    Type = member.Type,
                    PlcType = member.PlcType,
                    Dimension = member.Dimension,
                    Size1 = member.Size1,
                    Size2 = member.Size2,
                    Size3 = member.Size3,
                    Definition = CloneStruct(member.Definition)
                });
            }
            return clone;
        }

        /// <summary>
        /// Recursively copies only selected preview leaf names plus
        /// preview members that still contain selected preview names.
        /// </summary>
        private DataTypeDefinition? FilterStruct(DataTypeDefinition? a, HashSet<string>? b)
        {
            // A null or empty selection gives null, matching how BuildSelectedStruct treats an
            // empty selection.
            if (a == null || b == null || b.Count == 0)
            {
                return null;
            }

            DataTypeDefinition? c = new DataTypeDefinition
            {
                Name = a.Name,
                InstanceName = a.InstanceName,
                Address = a.Address,

                RelationId = a.RelationId,
                SourceDataTypeName = a.SourceDataTypeName,

                Dimension = a.Dimension,
                Size1 = a.Size1,
                Size2 = a.Size2,
                Size3 = a.Size3,

                LowerBound1 = a.LowerBound1,
                LowerBound2 = a.LowerBound2,
                LowerBound3 = a.LowerBound3
            };

            // Unlike BuildSelectedStruct, the sanitized path itself is looked up in the set; no
            // resolution against the definition happens here.
            foreach (LeafDefinition item in a.Leaves)
            {
                string c2 = SanitizePath(item.MemberPath);

                if (!b.Contains(c2))
                {
                    continue;
                }

                c.Leaves.Add(new LeafDefinition
                {
                    MemberPath = c2,
                    Address = item.Address,
                    Type = ResolveTagType(item.Type),
                    PlcType = item.PlcType,
                    TagType = item.TagType,
                    Quantity = item.Quantity
                });
            }

            foreach (DefinitionHolder member in a.Members)
            {
                DefinitionHolder? e = FilterMember(member, b);
                if (e != null)
                {
                    c.Members.Add(e);
                }
            }

            NormalizeMembersFromLeaves(c);

            return c;
        }

        /// <summary>
        /// Collects the sanitized member paths of selected leaf nodes from the whole member tree.
        /// </summary>
        private HashSet<string> GetSelectedPaths(DataTypeDefinition2? a)
        {
            // OrdinalIgnoreCase means paths differing only in case count once; a null input
            // returns this empty set, which callers treat as no selection.
            HashSet<string> paths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            if (a == null)
            {
                return paths;
            }

            IEnumerable<MemberItem> names = EnumerateTree(a.Members);

            foreach (MemberItem node in names)
            {
                if (!node.IsSelected)
                {
                    continue;
                }

                // leaf-like only
                if (node.Children.Count != 0)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(node.MemberPath))
                {
                    continue;
                }

                string c = SanitizePath(node.MemberPath);

                paths.Add(c);
            }

            return paths;
        }

        /// <summary>
        /// The create-new flag decides between the typed new name and the chosen existing type;
        /// either one goes through ToSafeTagName.
        /// </summary>
        private string? GetSelectedTypeName(DataTypeDefinition2? a)
        {
            if (a == null)
            {
                return null;
            }

            if (a.IsCreateNewSelected)
            {
                return ToSafeTagName(a.NewDataTypeName);
            }
            else
            {
                return ToSafeTagName(a.SelectedDataType);
            }
        }

        /// <summary>
        /// Updates the tag and struct counts in the label and in the tab headers.
        /// </summary>
        private void UpdateTagCounts()
        {
            // CountTableRows is shown as tags and CountTagRows as structs, and the same pair goes
            // to UpdateTabHeaders so label and headers agree.
            int a = CountTableRows();
            int b = CountTagRows();

            tbNumberOfTags.Text = a + " tags, " + b + " structs";

            UpdateTabHeaders(a, b);
        }

        private void LogImportPreview(int a, int b)
        {
            // Logs only for the driver kind this check accepts, and only once the tag table
            // exists.
            if (IsSiemensTia() == false)
            {
                return;
            }

            if (tagTable == null)
            {
                return;
            }

            // c counts rows matching IsAggregateArrayRow and d rows matching HasParentArray, each
            // scanning the whole table.
            int c = tagTable.Rows.Cast<DataRow>().Count(IsAggregateArrayRow);

            int d = tagTable.Rows.Cast<DataRow>().Count(HasParentArray);

            ObservableCollection<TagItem>? observableCollection = tagItems;
            // Distinct non-empty data type names of the tag items, sorted case-insensitively; an
            // empty list when tagItems is null.
            List<string> list = (observableCollection == null) ? new List<string>() : observableCollection.Select(DelegateCache.Instance.RowDataTypeName).Where(DelegateCache.Instance.IsNonEmptyName).Distinct(StringComparer.OrdinalIgnoreCase)
                .OrderBy(DelegateCache.Instance.PassThroughName, StringComparer.OrdinalIgnoreCase)
                .ToList();

            string s = string.Join(", ", list);

            // a and b are logged as simple and struct row counts, next to the joined type names
            // and whatever GetUnlistedTagNames returns for that list.
            WriteTreeIntegrationLog("Siemens import preview driverType=" + NMEA2GNVLx + " simpleRows=" + a + " structRows=" + b + " parentArrayElementRows=" + d + " aggregateArrayRows=" + c + " structs=" + s + " expectedStructsClassifiedAsSimple=" + GetUnlistedTagNames(list));
        }
    }
}
