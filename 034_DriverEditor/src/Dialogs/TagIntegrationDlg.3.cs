/*
 * Turns struct tag items into one tag per member and checks the data-type choices for those
 * structs. InsertSelectedStructMembers walks tagItems and builds the selected struct for each
 * selected item, or for every item when told to. It passes each leaf of that struct to
 * InsertMember. InsertMember splits array leaves into one cloned leaf per element, and
 * CreateMemberTag names each leaf, fills its properties, logs it and adds it. ValidateSelections
 * checks the items one at a time and stops at the first failure with an error box, using
 * DataTypeMatches to compare member lists.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Dialogs;
using Kernel.Tag;
using ConfigSuite.Internationalization;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        /// <summary>
        /// insertAll makes IsSelected irrelevant, so every non-null item is processed. An item
        /// whose BuildSelectedStruct result is null is skipped and gets no tags.
        /// </summary>
        private void InsertSelectedStructMembers(bool insertAll)
        {
            DataTypeDefinition definition = null;
            // The enumerator is walked by hand and disposed in the finally block, so it is
            // released even if inserting a member throws.
            IEnumerator<TagItem> enumerator = this.tagItems.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TagItem current = enumerator.Current;
                    if (current == null)
                        continue;
                    if (current.IsSelected || insertAll)
                    {
                        // The leaves come from the struct built for this item's selection, not
                        // from the item's full definition, so only the selected members become
                        // tags.
                        definition = this.BuildSelectedStruct(current.Definition, current.GetParent());
                        if (definition == null)
                            continue;
                        IEnumerator<LeafDefinition> enumerator2 = definition.Leaves.GetEnumerator();
                        try
                        {
                            while (enumerator2.MoveNext())
                            {
                                LeafDefinition leaf = enumerator2.Current;
                                this.InsertMember(current, leaf);
                            }
                        }
                        finally
                        {
                            if (enumerator2 != null)
                                enumerator2.Dispose();
                        }
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                    enumerator.Dispose();
            }
        }

        /// <summary>
        /// A null item or a null leaf inserts nothing.
        /// </summary>
        private void InsertMember(TagItem item, LeafDefinition leaf)
        {
            if (item == null || leaf == null)
                return;
            // The dimension is parsed before the expand check. When the leaf is not expanded, this
            // count goes unused.
            int num = this.ParseDimension(leaf.Quantity);
            // A leaf that should not be expanded becomes exactly one tag with its own Quantity.
            if (!this.ShouldExpandArray(leaf.Quantity))
            {
                this.CreateMemberTag(item, leaf);
                return;
            }
            // For a count of 3, three clones are made with index 0, 1 and 2 appended to both
            // MemberPath and Address. A count of zero or less creates no tags for this leaf.
            for (int i = 0; i < num; i++)
            {
                // Each element works on a clone, so the source leaf's path, address and quantity
                // stay as they were for the next iteration.
                LeafDefinition element = this.CloneMember(leaf);
                element.MemberPath = this.AppendArrayIndex(leaf.MemberPath, i);
                element.Address = this.AppendIndex(leaf.Address, i);
                // Quantity is forced to "1", so AddTagProperties writes Quantity and Length as "1"
                // for each element tag.
                element.Quantity = "1";
                this.CreateMemberTag(item, element);
            }
        }

        private void CreateMemberTag(TagItem item, LeafDefinition leaf)
        {
            // The tag name is the item's instance name joined with the leaf's member path by
            // CombineMemberPath.
            string tagName = this.CombineMemberPath(
                item.InstanceTagName,
                leaf.MemberPath);
            // Address is the only key set here. AddTagProperties then adds the type and quantity
            // keys through the indexer.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("Address", leaf.Address);
            this.AddTagProperties(dictionary, leaf);
            // The log line is written before AddTag runs, so it appears even if adding the tag
            // fails.
            this.LogTreeIntegration("Insert selected struct member tag=" + tagName + " type=" + leaf.Type + " address=" + leaf.Address);
            this.AddTag(tagName, leaf.Type, dictionary);
        }

        /// <summary>
        /// Copies the six listed properties field by field and returns null for a null leaf. The
        /// clone can then be changed without touching the source.
        /// </summary>
        private LeafDefinition CloneMember(LeafDefinition leaf)
        {
            if (leaf == null)
            {
                return null;
            }

            LeafDefinition clone = new LeafDefinition();
            clone.MemberPath = leaf.MemberPath;
            clone.Address = leaf.Address;
            clone.Type = leaf.Type;
            clone.PlcType = leaf.PlcType;
            clone.TagType = leaf.TagType;
            clone.Quantity = leaf.Quantity;
            return clone;
        }

        /// <summary>
        /// The member path is sanitized first, and the checks below look at the sanitized text.
        /// With instance "Motor", path "Speed" gives "Motor.Speed" and path "[2]" gives "Motor[2]".
        /// An empty instance name returns only the path, and an empty path returns only the
        /// instance name.
        /// </summary>
        private string CombineMemberPath(string instanceName, string memberPath)
        {
            string text = this.SanitizePath(memberPath);
            if (string.IsNullOrEmpty(instanceName))
            {
                return text;
            }
            if (string.IsNullOrEmpty(text))
            {
                return instanceName;
            }
            if (text.StartsWith("[", StringComparison.Ordinal))
            {
                return instanceName + text;
            }
            return instanceName + "." + text;
        }

        private void AddTagProperties(Dictionary<string, string> properties, LeafDefinition leaf)
        {
            if (properties == null || leaf == null)
            {
                return;
            }

            // TagType wins over PlcType. When both are empty, neither TagType nor Type is written.
            string text = !string.IsNullOrEmpty(leaf.TagType) ? leaf.TagType : leaf.PlcType;
            if (!string.IsNullOrEmpty(text))
            {
                properties["TagType"] = text;
                properties["Type"] = text;
            }

            // A null or empty Quantity defaults to "1", and the same value is stored under both
            // Quantity and Length.
            string text2 = string.IsNullOrEmpty(leaf.Quantity) ? "1" : leaf.Quantity;
            properties["Quantity"] = text2;
            properties["Length"] = text2;
        }


        /// <summary>
        /// Shows an error and returns false at the first item that fails a check. Items after it
        /// are not checked.
        /// </summary>
        private bool ValidateSelections(bool validateAll)
        {
            DataTypeDefinition selectedStruct = null;
            DataTypeDefinition rootType = null;
            string dataTypeName = null;
            TagManager tagManager = null;
            IEnumerator<TagItem> enumerator = this.tagItems.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TagItem current = enumerator.Current;
                    if (current == null)
                        continue;
                    if (current.IsSelected || validateAll)
                    {
                        selectedStruct = this.BuildSelectedStruct(current.Definition, current.GetParent());
                        rootType = this.ResolveRootType(current.Definition, current.GetParent());
                        // The selection must yield a struct with at least one member, or the item
                        // fails.
                        if (selectedStruct == null || selectedStruct.Members.Count == 0)
                        {
                            CustomMessageBox.Show("Select at least one member for struct '" + current.InstanceTagName + "'.", StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                            return false;
                        }
                        dataTypeName = this.GetSelectedTypeName(current.Definition);
                        // A type name is required, and so is a resolved root type that has
                        // members.
                        if (string.IsNullOrEmpty(dataTypeName) || rootType == null || rootType.Members.Count == 0)
                        {
                            CustomMessageBox.Show("Select or enter a data type for struct '" + current.InstanceTagName + "'.", StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                            return false;
                        }
                        // A non-null manager is what the checks below treat as "this data type
                        // already exists".
                        tagManager = TagManager.GetManager(dataTypeName, true);
                        // An existing type must also be the same data type as the one the PLC
                        // reports for this item.
                        if (tagManager != null && !this.IsSameDataType(current.Definition, dataTypeName))
                        {
                            CustomMessageBox.Show("Data type '" + dataTypeName + "' does not match PLC data type '" + current.Definition.SourceDataTypeName + "'.", StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                            return false;
                        }
                        // When creating a new type, a new name is required. If a type with the
                        // selected name already exists, its members must match the root type.
                        if (current.Definition.IsCreateNewSelected)
                        {
                            if (string.IsNullOrEmpty(current.Definition.NewDataTypeName))
                            {
                                CustomMessageBox.Show("Enter a new data type name for struct '" + current.InstanceTagName + "'.", StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                                return false;
                            }
                            if (tagManager != null && !this.DataTypeMatches(dataTypeName, rootType))
                            {
                                CustomMessageBox.Show("Data type '" + dataTypeName + "' already exists with different members.", StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                                return false;
                            }
                        }
                        else if (tagManager == null || !this.DataTypeMatches(dataTypeName, rootType))
                        {
                            // When reusing a type, it must exist and its members must match the
                            // root type.
                            CustomMessageBox.Show("Selected data type '" + dataTypeName + "' is not compatible with struct '" + current.InstanceTagName + "'.", StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                            return false;
                        }
                    }
                }
                // Reached only when no item failed, including when there are no items or none is
                // selected.
                return true;
            }
            finally
            {
                if (enumerator != null)
                    enumerator.Dispose();
            }
        }

        /// <summary>
        /// Returns false when the type is unknown or the definition is null. Otherwise both member
        /// lists go through FormatMembers and the strings are compared ignoring case, so lists that
        /// differ only in letter case count as a match.
        /// </summary>
        private bool DataTypeMatches(string dataTypeName, DataTypeDefinition definition)
        {
            TagManager manager = TagManager.GetManager(dataTypeName, true);
            if (manager == null || definition == null)
            {
                return false;
            }
            DataTypeDefinition existing = this.BuildGroup(dataTypeName, manager);
            string existingMembers = this.FormatMembers(existing);
            string definitionMembers = this.FormatMembers(definition);
            return string.Equals(existingMembers, definitionMembers, StringComparison.OrdinalIgnoreCase);
        }
    }
}
