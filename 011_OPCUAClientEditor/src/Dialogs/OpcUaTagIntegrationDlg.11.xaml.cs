/*
 * Builds, filters and saves structured data types (user-defined types) taken from OPC UA import
 * rows, and sizes them by counting members. ApplyImportRows recursively deep-copies each row's
 * resolved definition, keeping only the members the row has selected. It then gives the copy and
 * its nested types their final names and stores the copy on the row. ImportDataTypes saves nested
 * types before the types that contain them. It then refreshes the instances of types that already
 * existed and gained members. The counting helpers walk the same tree of nested definitions,
 * reached through each member's GetOwner.
 */
using Kernel;
using Kernel.Tag;
using Memento;
using ConfigSuite.Internationalization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Dialogs;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Sums the element count of every member, so nested structs and arrays add all their
        /// leaves. When the definition is visible, the sum is multiplied by GetLevel, taken as at
        /// least 1. Example: a scalar member (1) plus a rank-2 array of 3 by 4 (12) gives 13, and a
        /// visible definition with level 2 gives 26.
        /// </summary>
        private int CalculateTagCount(StructDefinition definition)
        {
            if (definition == null)
            {
                return 0;
            }
            int count = 0;
            foreach (BrowseNode2 member in definition.GetTags())
            {
                count += GetElementCount(member);
            }
            if (definition.GetVisible())
            {
                count *= Math.Max(definition.GetLevel(), 1);
            }
            return Math.Max(count, 0);
        }

        /// <summary>
        /// A member with a nested definition counts as that definition's full tag count, at least
        /// 1. Any other member is sized as an array, with GetPriority as the rank and GetCycle,
        /// GetScale and GetOffset as the three dimensions.
        /// </summary>
        private int GetElementCount(BrowseNode2 member)
        {
            if (member == null)
            {
                return 0;
            }
            if (member.GetOwner() != null)
            {
                return Math.Max(CalculateTagCount(member.GetOwner()), 1);
            }
            return Math.Max(GetArrayElementCount(member.GetPriority(), member.GetCycle(), member.GetScale(), member.GetOffset()), 1);
        }

        /// <summary>
        /// Each dimension below 1 is treated as 1, and a rank outside 1 to 3 means a single
        /// element. Example: rank 2 with dimensions 0 and 5 gives 1 * 5 = 5.
        /// </summary>
        private int GetArrayElementCount(int rank, int dimension1, int dimension2, int dimension3)
        {
            return rank switch
            {
                1 => Math.Max(dimension1, 1),
                2 => Math.Max(dimension1, 1) * Math.Max(dimension2, 1),
                3 => Math.Max(dimension1, 1) * Math.Max(dimension2, 1) * Math.Max(dimension3, 1),
                _ => 1,
            };
        }

        /// <summary>
        /// Counts direct members plus, recursively, the members of every nested definition, once
        /// per referencing member with no deduplication. Example: three members, one nesting a
        /// two-member type, gives 5.
        /// </summary>
        private int CountAllMembers(StructDefinition definition)
        {
            if (definition == null)
            {
                return 0;
            }
            int count = definition.GetTags().Count;
            foreach (BrowseNode2 member in definition.GetTags())
            {
                if (member?.GetOwner() != null)
                {
                    count += CountAllMembers(member.GetOwner());
                }
            }
            return count;
        }

        /// <summary>
        /// Walks the nested definitions depth-first, and the HashSet keeps each non-empty type name
        /// only once.
        /// </summary>
        private void CollectTypeNames(
          StructDefinition definition,
          HashSet<string> typeNames)
        {
            if (definition == null || typeNames == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(definition.Name))
            {
                typeNames.Add(definition.Name);
            }
            foreach (BrowseNode2 member in definition.GetTags())
            {
                if (member?.GetOwner() != null)
                {
                    CollectTypeNames(member.GetOwner(), typeNames);
                }
            }
        }

        /// <summary>
        /// Every override is cleared first, so a row whose definition cannot be resolved or cloned
        /// ends with a null override rather than one left from an earlier pass.
        /// </summary>
        private void ApplyImportRows(IEnumerable<StructImportRow> rows)
        {
            if (rows == null)
            {
                return;
            }
            foreach (StructImportRow row in rows)
            {
                if (row != null)
                {
                    row.SetOverrideDefinition(null);
                }
            }
            foreach (StructImportRow row in rows)
            {
                if (row == null)
                {
                    continue;
                }
                StructDefinition source = row.ResolveDataTypeDefinition();
                if (source == null)
                {
                    continue;
                }
                // An empty prefix makes the member paths start at the top-level member names,
                // which is the form row.FindMember is queried with.
                StructDefinition clone = CloneDataType(source, row, string.Empty);
                if (clone == null)
                {
                    continue;
                }
                clone.Name = source.Name;
                clone.SetActive(source.GetActive());
                // Nested types are renamed before the top-level name is decided, so each member's
                // Type already carries its nested type's final name.
                AssignMemberTypeNames(clone);
                // A renamed copy named through ResolveTagName is used only when the user chose
                // neither to create a new type nor a manual type, and no matching structure exists
                // under the current name. The new name is based on the clone's source type name,
                // falling back to the source's.
                if (!row.IsCreateNewSelected && !row.HasManualDataTypeOverride && !HasMatchingStructure(clone.Name, clone))
                {
                    clone.Name = ResolveTagName(string.IsNullOrEmpty(clone.SourceDataTypeName) ? source.SourceDataTypeName : clone.SourceDataTypeName);
                    clone.SetActive(true);
                }
                // Rebuilt last because the name and the member types above may have changed since
                // the clone built its signature.
                clone.SetDisplayName(BuildChildSignature(clone));
                row.SetOverrideDefinition(clone);
            }
        }

        private StructDefinition CloneDataType(
          StructDefinition definition,
          StructImportRow row,
          string prefix)
        {
            if (definition == null)
            {
                return null;
            }
            // The copy is always created disabled, whatever the source's enabled state. All other
            // listed attributes are copied from the source.
            StructDefinition clone = new StructDefinition()
            {
                Name = definition.Name
            };
            clone.SetDisplayName(definition.GetDisplayName());
            clone.SourceDataTypeName = definition.SourceDataTypeName;
            clone.SetDescription(definition.GetDescription());
            clone.Address = definition.Address;
            clone.SetPosition(definition.GetPosition());
            clone.SetLevel(definition.GetLevel());
            clone.SetOrder(definition.GetOrder());
            clone.SetTimeout(definition.GetTimeout());
            clone.SetConnection(definition.GetConnection());
            clone.SetEnabled(false);
            clone.SetVisible(definition.GetVisible());
            clone.SetActive(definition.GetActive());
            foreach (BrowseNode2 member in definition.GetTags())
            {
                if (member == null || string.IsNullOrEmpty(member.Name))
                {
                    continue;
                }
                string memberPath = JoinMemberPath(prefix, member.Name);
                StructMemberImportRow memberRow = row.FindMember(memberPath);
                // Members with no matching row are kept, and only members whose row exists and is
                // unselected are dropped.
                if (memberRow != null && !memberRow.IsSelected)
                {
                    continue;
                }
                BrowseNode2 memberClone = CloneMember(member, row, memberPath);
                if (memberClone != null)
                {
                    clone.GetTags().Add(memberClone);
                }
            }
            // The signature is rebuilt here because it must reflect only the members that survived
            // the selection filter.
            clone.SetDisplayName(BuildChildSignature(clone));
            return clone;
        }

        private BrowseNode2 CloneMember(
          BrowseNode2 member,
          StructImportRow row,
          string memberPath)
        {
            if (member == null || string.IsNullOrEmpty(member.Name))
            {
                return null;
            }
            BrowseNode2 clone = new BrowseNode2()
            {
                Name = member.Name,
                Type = member.Type,
                OpcUaType = member.OpcUaType
            };
            clone.SetPriority(member.GetPriority());
            clone.SetCycle(member.GetCycle());
            clone.SetScale(member.GetScale());
            clone.SetOffset(member.GetOffset());
            clone.SetSource(member.GetSource());
            if (member.GetOwner() == null)
            {
                return clone;
            }
            // The nested type is cloned with this member's path as its prefix, so its members are
            // looked up as paths below this one. The member's Type is then pointed at the copy's
            // name.
            clone.SetOwner(CloneDataType(member.GetOwner(), row, memberPath));
            if (clone.GetOwner() != null)
            {
                clone.Type = clone.GetOwner().Name;
            }
            return clone;
        }

        private void AssignMemberTypeNames(StructDefinition definition)
        {
            if (definition == null)
            {
                return;
            }
            foreach (BrowseNode2 member in definition.GetTags())
            {
                if (member?.GetOwner() != null)
                {
                    // ResolveUniqueNames may rename the nested type, so Type is read from it only
                    // afterwards.
                    ResolveUniqueNames(member.GetOwner());
                    member.Type = member.GetOwner().Name;
                }
            }
            definition.SetDisplayName(BuildChildSignature(definition));
        }

        private bool ImportDataTypes(
          IEnumerable<StructImportRow> rows)
        {
            // Keyed case-insensitively by manager name, so a type saved through several rows or
            // parents is recorded once.
            Dictionary<string, TagItem> savedTypes = new Dictionary<string, TagItem>(StringComparer.OrdinalIgnoreCase);
            foreach (StructImportRow row in rows)
            {
                if (row != null)
                {
                    StructDefinition definition = row.ResolveDataTypeDefinition();
                    if (definition != null && !SaveDataType(definition, savedTypes))
                    {
                        // The first failure stops the import. Types saved before it stay saved,
                        // and no instance update runs.
                        return false;
                    }
                }
            }
            foreach (TagItem item in savedTypes.Values)
            {
                // Items flagged enabled are the ones SaveDataType had to create, so they have no
                // existing instances to update and are only logged.
                if (item?.GetTagManager() == null || item.IsEnabled())
                {
                    LogError("skip-update-udt name=" + EscapeNewlines(item?.Name) + " reason=new-datatype");
                }
                else
                {
                    Stopwatch stopwatch = Stopwatch.StartNew();
                    // Runs only for types that already existed and gained members in this import.
                    // The timing is written to the log.
                    TagManager.UpdateUDTInstances(item.GetTagManager());
                    stopwatch.Stop();
                    LogError("update-udt-instances name=" + EscapeNewlines(item.Name) + " elapsedMs=" + stopwatch.ElapsedMilliseconds.ToString());
                }
            }
            return true;
        }

        private bool SaveDataType(
          StructDefinition definition,
          Dictionary<string, TagItem> savedTypes)
        {
            if (definition == null || string.IsNullOrEmpty(definition.Name))
            {
                return false;
            }
            // Nested types are handled in the loop before this type is saved, so each member's
            // Type holds the nested type's final saved name.
            definition.Name = ResolveTagName(definition.Name);
            definition.SetDisplayName(BuildChildSignature(definition));
            foreach (BrowseNode2 member in definition.GetTags())
            {
                if (member?.GetOwner() != null && !SaveDataType(member.GetOwner(), savedTypes))
                {
                    return false;
                }
                if (member?.GetOwner() != null)
                {
                    member.Type = member.GetOwner().Name;
                }
            }
            AutoRenameDataType(definition);
            TagManager manager = TagManager.GetManager(definition.Name, true);
            // An existing type is reused only if its members match this definition. A name already
            // used by a driver structure with different members is also refused.
            if (manager != null && !IsDataTypeMatch(definition.Name, definition))
            {
                CustomMessageBox.Show("Data type '" + definition.Name + "' already exists with different members.", StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            if (manager == null && IsUnknownDataType(definition.Name, definition))
            {
                CustomMessageBox.Show("Data type '" + definition.Name + "' already exists in driver structures with different members.", StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            bool created = false;
            if (manager == null)
            {
                manager = TagManager.CreateManager(definition.Name, true);
                created = manager != null;
            }
            if (manager == null)
            {
                return false;
            }
            bool changed = false;
            foreach (BrowseNode2 member in definition.GetTags())
            {
                // Only named, typed members the manager lacks are added. Existing members are
                // never removed or replaced, so saving the same definition twice changes nothing
                // the second time.
                if (member != null && !string.IsNullOrEmpty(member.Name) && !string.IsNullOrEmpty(member.Type) && !manager.Contains(member.Name))
                {
                    object instance = CreateTagInstance(member);
                    if (instance == null)
                    {
                        return false;
                    }
                    if (manager.Add(member.Name, instance))
                    {
                        changed = true;
                    }
                }
            }
            // Only types that actually changed are saved and recorded, so unchanged existing types
            // never trigger an instance update.
            if (changed)
            {
                Stopwatch stopwatch = Stopwatch.StartNew();
                manager.Save(true);
                stopwatch.Stop();
                LogError("save-datatype name=" + EscapeNewlines(manager.Name) + " created=" + created.ToString() + " directMembers=" + definition.GetTags().Count.ToString() + " estimatedMembers=" + CountAllMembers(definition).ToString() + " elapsedMs=" + stopwatch.ElapsedMilliseconds.ToString());
                // The check avoids a duplicate-key exception when the same type is saved again as
                // a nested type of another parent. The first record and its created flag are kept.
                if (savedTypes != null && !savedTypes.ContainsKey(manager.Name))
                {
                    TagItem item = new TagItem()
                    {
                        Name = manager.Name
                    };
                    item.SetTagManager(manager);
                    // The enabled flag records whether the manager was newly created.
                    // ImportDataTypes reads it to skip instance updates.
                    item.SetEnabled(created);
                    item.SetSortOrder(CountAllMembers(definition));
                    savedTypes.Add(manager.Name, item);
                }
            }
            // Runs even when no member was added, so the driver structure is registered for reused
            // types too.
            RegisterDriverStructure(definition);
            return true;
        }
    }
}
