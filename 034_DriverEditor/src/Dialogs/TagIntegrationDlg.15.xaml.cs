/*
 * Makes sure the data types chosen in the tag integration dialog exist both as tag data types and
 * as serialized driver structures in the project settings. EnsureTreeDataTypes first merges
 * imports that share a data type name. EnsureTreeDataType then walks each definition depth-first:
 * it rebuilds members from leaf paths, creates nested types before their parent, adds missing
 * members through the tag factory, and saves and updates instances when anything changed. Finally
 * it writes the structure entry. A case-insensitive visited set, shared across the whole
 * recursion, makes each type name processed once. Newly appended structure names may be recorded
 * in pendingItemNames.
 */
using Kernel.Communication;
using System;
using System.Collections;
using System.Collections.Generic;
using Kernel.Helpers.Drivers;
using Microsoft.Win32;
using System.Windows;
using wpfHelpers.DynamicStackPanel;
using wpfHelpers.DynamicStackPanel.Templates;
using System.Linq;
using static Kernel.Helpers.Drivers.DriverStructure;
using wpfHelpers;
using Kernel.Pic;
using static System.Net.Mime.MediaTypeNames;
using Kernel.Tag;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg
    {
        /// <summary>
        /// Returns true only when the definition has at least one leaf and one member, every member
        /// is non-null with a name and a type, and every nested definition passes the same check
        /// recursively.
        /// </summary>
        private bool ValidateDataType(TagIntegrationDlg.DataTypeDefinition definition)
        {
            if (definition == null)
                return false;
            if (definition.Leaves == null || definition.Leaves.Count == 0)
                return false;
            if (definition.Members == null || definition.Members.Count == 0)
                return false;

            foreach (TagIntegrationDlg.DefinitionHolder member in definition.Members)
            {
                if (member == null)
                    return false;
                if (string.IsNullOrEmpty(member.Name))
                    return false;
                if (string.IsNullOrEmpty(member.Type))
                    return false;
                // A member whose Definition is null is accepted as a plain-typed member; only
                // nested definitions recurse.
                if (member.Definition != null && !ValidateDataType(member.Definition))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Nested definitions are normalized first, then members matched by IsNamedMember are
        /// removed, then one member is added per distinct root name found in the leaf paths.
        /// </summary>
        private void NormalizeMembersFromLeaves(TagIntegrationDlg.DataTypeDefinition definition)
        {
            if (definition == null)
                return;

            foreach (TagIntegrationDlg.DefinitionHolder member in definition.Members)
            {
                // Children are settled before the parent, so when the parent's leaves are read its
                // nested member lists are already final.
                if (member?.Definition != null)
                    NormalizeMembersFromLeaves(member.Definition);
            }

            int removed = definition.Members.RemoveAll(IsNamedMember);
            if (removed > 0)
                WriteTreeIntegrationLog("NormalizeTreeDataTypeMembersFromLeaves removed array-index members dataType=" + definition.Name + " count=" + removed);

            // Example: leaves "Motor[2].Speed" and "motor[3].Speed" both yield root
            // "Motor"/"motor"; only the first adds a member, taking its Type and PlcType from that
            // leaf, and the second is skipped by the case-insensitive check.
            foreach (TagIntegrationDlg.LeafDefinition leaf in definition.Leaves)
            {
                if (leaf == null || string.IsNullOrEmpty(leaf.MemberPath))
                    continue;

                string memberPath = SanitizePath(leaf.MemberPath);
                string memberName = GetRootMemberName(memberPath);
                // Paths that start with '[' reduce to an empty root name and add nothing.
                if (string.IsNullOrEmpty(memberName))
                    continue;
                if (definition.Members.Any(existingMember => existingMember != null &&
                        string.Equals(existingMember.Name, memberName, StringComparison.OrdinalIgnoreCase)))
                    continue;

                definition.Members.Add(new TagIntegrationDlg.DefinitionHolder()
                {
                    Name = memberName,
                    Type = ResolveTagType(leaf.Type),
                    PlcType = leaf.PlcType
                });
            }
        }

        /// <summary>
        /// Cuts at the first '.', then at the first '['. Example: "Axis[1].Pos" gives "Axis",
        /// "Speed" gives "Speed", and "[0].x" gives an empty string.
        /// </summary>
        private string GetRootMemberName(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            int dotIndex = text.IndexOf('.');
            string rootName = dotIndex >= 0 ? text.Substring(0, dotIndex) : text;
            int index = rootName.IndexOf('[');
            return index < 0 ? rootName : rootName.Substring(0, index);
        }

        private void EnsureTreeDataTypes(IEnumerable<TagIntegrationDlg.FieldMapping> imports)
        {
            LogTreeIntegration("EnsureTreeDataTypes start");
            // One visited set serves all imports, so a type nested under two different imports is
            // created and saved only once.
            HashSet<string> visited = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (TagIntegrationDlg.FieldMapping import in MergeSelectedImports(imports))
            {
                LogTreeIntegration("EnsureTreeDataTypes import parentTag=" + import?.GetActualName() + " dataType=" + import?.DataTypeName + " definition=" + StructTagToString(import?.Definition));
                EnsureTreeDataType(import?.Definition, visited);
            }
        }

        /// <summary>
        /// Keeps the first import per DataTypeName, compared case-insensitively. Each later import
        /// with the same name is passed to CopyDefinition together with the kept import's
        /// definition, and only the kept imports are returned.
        /// </summary>
        private IEnumerable<TagIntegrationDlg.FieldMapping> MergeSelectedImports(IEnumerable<TagIntegrationDlg.FieldMapping> imports)
        {
            Dictionary<string, TagIntegrationDlg.FieldMapping> byName = new Dictionary<string, TagIntegrationDlg.FieldMapping>(StringComparer.OrdinalIgnoreCase);

            foreach (TagIntegrationDlg.FieldMapping import in imports)
            {
                // Imports that are null, unnamed or without a definition are dropped here and
                // never reach EnsureTreeDataType.
                if (import == null || string.IsNullOrEmpty(import.DataTypeName) || import.Definition == null)
                    continue;

                TagIntegrationDlg.FieldMapping existingImport;
                if (!byName.TryGetValue(import.DataTypeName, out existingImport))
                {
                    byName[import.DataTypeName] = import;
                    LogTreeIntegration("MergeSelectedTreeDataTypeImports add dataType=" + import.DataTypeName + " parentTag=" + import.GetActualName());
                    continue;
                }

                LogTreeIntegration("MergeSelectedTreeDataTypeImports merge dataType=" + import.DataTypeName + " fromParent=" + import.GetActualName() + " intoParent=" + existingImport.GetActualName());
                CopyDefinition(existingImport.Definition, import.Definition);
            }

            return byName.Values;
        }

        private void EnsureTreeDataType(TagIntegrationDlg.DataTypeDefinition definition, HashSet<string> visited)
        {
            // An unnamed definition is skipped together with all its children, since the recursion
            // below is never reached.
            if (definition == null || string.IsNullOrEmpty(definition.Name) || visited.Contains(definition.Name))
            {
                LogTreeIntegration("EnsureTreeDataType skip definition=" + StructTagToString(definition) + " visited=" + (definition != null && visited.Contains(definition.Name)));
                return;
            }

            NormalizeMembersFromLeaves(definition);
            LogTreeIntegration("EnsureTreeDataType normalized definition=" + StructTagToString(definition));
            // The name is marked before recursing, so a definition that refers back to itself or
            // an ancestor stops here instead of looping.
            visited.Add(definition.Name);

            // Nested data types are ensured before the parent's members are added to the tag
            // manager.
            foreach (TagIntegrationDlg.DefinitionHolder member in definition.Members)
            {
                if (member?.Definition != null)
                    EnsureTreeDataType(member.Definition, visited);
            }

            Kernel.Tag.TagManager manager = Kernel.Tag.TagManager.GetManager(definition.Name, true);
            bool changed = false;
            if (manager == null)
            {
                LogTreeIntegration("EnsureTreeDataType create datatype manager name=" + definition.Name);
                manager = Kernel.Tag.TagManager.CreateManager(definition.Name, true);
                // A newly created manager counts as a change even if no member gets added; an
                // existing manager counts only when a member is added.
                changed = manager != null;
            }
            else
            {
                LogTreeIntegration("EnsureTreeDataType found datatype name=" + definition.Name);
            }
            // On failure the method returns before SaveDriverStructure, so no structure entry is
            // written for this type.
            if (manager == null)
            {
                LogTreeIntegration("EnsureTreeDataType failed to get/create datatype name=" + definition.Name);
                return;
            }

            foreach (TagIntegrationDlg.DefinitionHolder member in definition.Members)
            {
                if (member == null || string.IsNullOrEmpty(member.Name) || string.IsNullOrEmpty(member.Type))
                {
                    LogTreeIntegration("EnsureTreeDataType skip invalid member dataType=" + definition.Name + " member=" + DebugDataTypeMember(member));
                    continue;
                }
                // Existing members are left as they are, even if the definition now gives them a
                // different type or size.
                if (manager.Contains(member.Name))
                {
                    LogTreeIntegration("EnsureTreeDataType member already exists dataType=" + definition.Name + " member=" + DebugDataTypeMember(member));
                    continue;
                }

                bool memberChanged = CreateTreeDataTypeMember(definition, manager, member);
                LogTreeIntegration("EnsureTreeDataType create member result=" + memberChanged + " dataType=" + definition.Name + " member=" + DebugDataTypeMember(member));
                if (memberChanged)
                    changed = true;
            }

            // Saving and updating UDT instances happen only after a change, which avoids rewriting
            // unchanged types.
            if (changed)
            {
                manager.Save(true);
                Kernel.Tag.TagManager.UpdateUDTInstances(manager);
                LogTreeIntegration("EnsureTreeDataType saved/updated instances dataType=" + definition.Name + " members=" + manager.Tags.Count);
            }

            // The structure entry is rewritten for every processed definition, whether or not the
            // tag manager changed.
            SaveDriverStructure(definition);
        }

        /// <summary>
        /// Returns manager.Add's result. It returns false without adding when an argument is null,
        /// the name already exists, or no tag could be built.
        /// </summary>
        private bool CreateTreeDataTypeMember(TagIntegrationDlg.DataTypeDefinition parentDefinition, Kernel.Tag.TagManager manager, TagIntegrationDlg.DefinitionHolder member)
        {
            if (parentDefinition == null || manager == null || member == null)
                return false;
            if (manager.Contains(member.Name))
                return false;

            object tag = CreateTagForMember(member);
            if (tag == null)
            {
                LogTreeIntegration("CreateTreeDataTypeMember direct add failed because TagFactory returned null dataType=" + parentDefinition.Name + " member=" + DebugDataTypeMember(member));
                return false;
            }

            return manager.Add(member.Name, tag);
        }


        private object CreateTagForMember(TagIntegrationDlg.DefinitionHolder member)
        {
            if (member == null)
                return null;
            if (string.IsNullOrEmpty(member.Type))
                return null;
            // Dimension chooses the factory overload, and each size is raised to at least 1.
            // Example: Dimension 2 with Size1 0 and Size2 4 calls CreateTag(type, 1, 4). Any other
            // Dimension, including 0, builds a scalar tag.
            switch (member.Dimension)
                {
                    case 1:
                        return Kernel.Tag.TagFactory.CreateTag(member.Type, Math.Max(member.Size1, 1));
                    case 2:
                        return Kernel.Tag.TagFactory.CreateTag(member.Type, Math.Max(member.Size1, 1), Math.Max(member.Size2, 1));
                    case 3:
                        return Kernel.Tag.TagFactory.CreateTag(member.Type, Math.Max(member.Size1, 1), Math.Max(member.Size2, 1), Math.Max(member.Size3, 1));
                    default:
                        return Kernel.Tag.TagFactory.CreateTag(member.Type);
                }

        }

        private void SaveDriverStructure(TagIntegrationDlg.DataTypeDefinition definition)
        {
            if (definition == null)
                return;
            if (string.IsNullOrEmpty(definition.Name))
                return;

            // The settings list is edited in place, so replacing or appending an entry changes the
            // project settings directly.
            List<string> serializedStructures = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DriverStructureConfig;
            if (serializedStructures == null)
                return;

            string updatedStructure = new DriverStructure()
            {
                Name = definition.Name,
                DataType = definition.Name,
                Items = definition.Members.Select(member => new DriverStructureItem()
                {
                    Name = member.Name,
                    DataType = GetStructureItemDataType(member),
                    Items = ConvertTreeMembersToStructureItems(member.Definition?.Members),
                    Length = member.Dimension == 1 ? Math.Max(member.Size1, 1)
                        : member.Dimension == 2 ? Math.Max(member.Size1, 1) * Math.Max(member.Size2, 1)
                        : member.Dimension == 3 ? Math.Max(member.Size1, 1) * Math.Max(member.Size2, 1) * Math.Max(member.Size3, 1)
                        : member.Dimension
                }).ToList()
            }.Serialize();

            // Every stored entry is deserialized until one whose DataType matches
            // case-insensitively is found. That first match is replaced, and the method returns
            // without touching pendingItemNames.
            for (int i = 0; i < serializedStructures.Count; ++i)
            {
                DriverStructure structure = DriverStructure.Deserialize(serializedStructures[i]);
                if (!string.Equals(structure.DataType, definition.Name, StringComparison.OrdinalIgnoreCase))
                    continue;

                serializedStructures[i] = updatedStructure;
                return;
            }

            // Only a type with no existing entry is appended, and only such a type can be added to
            // pendingItemNames below.
            serializedStructures.Add(updatedStructure);

            // With no pending list nothing is recorded, and the Contains check keeps each name in
            // it only once.
            if (pendingItemNames == null)
                return;
            if (pendingItemNames.Contains(definition.Name))
                return;

            pendingItemNames.Add(definition.Name);
        }
    }
}
