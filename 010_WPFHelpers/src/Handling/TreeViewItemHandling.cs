/*
 * Works out checkbox layout and check states for ExtendedTreeView items whose containers have
 * already been generated. Checks either cascade straight down the tree or are gathered into
 * qualified and disqualified lists. For a bulk update, a pending-item counter on the tree tracks
 * outstanding containers, and the tree is notified of the gathered changes once that counter
 * reaches zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Controls;
using WPFHelpers.Utils;

namespace WPFHelpers.Handling {
	internal abstract class TreeViewItemHandling {



		#region WPFhelpers usercontrols TreeViewItem handling

		/// <summary>
		/// Returns true if any generated child shows a checkbox, or if alreadyUsesCheckBoxes was
		/// passed in. Items whose containers are not generated are skipped.
		/// </summary>
		internal static bool UpdateCheckBoxSpace(ItemsControl container, bool alreadyUsesCheckBoxes) {
			bool usesCheckBoxes = alreadyUsesCheckBoxes;
			List<ExtendedTreeViewItem> uncertainitems = null;
			// The list is only created when the flag starts false. Children seen before the first
			// checkbox is found are kept here so they can be switched on once it is found.
			if (!usesCheckBoxes) uncertainitems = new List<ExtendedTreeViewItem>();
			foreach (object childItem in container.Items) {
				ExtendedTreeViewItem extendedTreeViewItem = container.ItemContainerGenerator.ContainerFromItem(childItem) as ExtendedTreeViewItem;
				if (extendedTreeViewItem != null) {
					// After the flag turns true, later children take this branch and get the space
					// set directly.
					if (usesCheckBoxes) {
						extendedTreeViewItem.ShowCheckBoxSpace = true;
					} else {
						uncertainitems.Add(extendedTreeViewItem);
						usesCheckBoxes = usesCheckBoxes || extendedTreeViewItem.ShowCheckBox;
					}
				}
				// Runs on every iteration, so earlier uncertain items are updated as soon as a
				// later child turns the flag on.
				if (uncertainitems != null) {
					uncertainitems.ForEach(c => c.ShowCheckBoxSpace = usesCheckBoxes);
				}
			}
			return usesCheckBoxes;
		}

		internal static void SetChildrenIsChecked(
			ExtendedTreeViewItem extendedTreeViewItem, bool? isChecked,
			ItemCheckBehavior checkBehavior, List<object> qualifiedItems, List<object> disqualifiedItems) {
			// Cascading happens only for parents with children under UserWithChildToggle.
			if (extendedTreeViewItem.Items.Count > 0 && checkBehavior == ItemCheckBehavior.UserWithChildToggle) {
				foreach (object childItem in extendedTreeViewItem.Items) {
					ExtendedTreeViewItem childExtendedTreeViewItem = extendedTreeViewItem.ItemContainerGenerator.ContainerFromItem(childItem) as ExtendedTreeViewItem;
					if (qualifiedItems != null && disqualifiedItems != null) {
						bool isExtended = childExtendedTreeViewItem != null;
						// Children with no generated container are always recorded. A true state
						// goes to qualified; false or null goes to disqualified.
						if (childExtendedTreeViewItem == null || (!childExtendedTreeViewItem.IsChecked.Equals(isChecked) && childExtendedTreeViewItem.CanSetIsChecked())) {
							if (isChecked == true) {
								qualifiedItems.Add(childItem);
							} else {
								disqualifiedItems.Add(childItem);
							}
						}
						// sub item level
						if (isExtended) {
							childExtendedTreeViewItem.SetIsChecked(isChecked, qualifiedItems, disqualifiedItems);
						}
					} else if (childExtendedTreeViewItem != null) {
						SetIsCheckedByBehavior(isChecked, childExtendedTreeViewItem, extendedTreeViewItem.CheckBehavior);
					}
				}
			}
		}
		internal static void SetIsCheckedByBehavior(
			bool? isChecked, ExtendedTreeViewItem extendedTreeViewItem, ItemCheckBehavior checkBehavior) {
			if (checkBehavior == ItemCheckBehavior.UserWithChildToggle) {
				extendedTreeViewItem.ApplyIsChecked(isChecked);
			}
		}

		internal static void SetCheckedItems(
			WPFHelpers.Controls.ExtendedTreeView extendedTreeView, Dictionary<object, bool> checkedItems,
			bool qualifiedForState, bool convertValue) {
			List<object> qualifiedItems = new List<object>(), disqualifiedItems = new List<object>();
			// Starts at 1 to count the root container itself.
			extendedTreeView.SetPendingItemCount(1);
			SetContainerCheckedItems(extendedTreeView, extendedTreeView, checkedItems, qualifiedItems, disqualifiedItems, qualifiedForState, convertValue);
		}
		internal static void SetContainerCheckedItems(ExtendedTreeView extendedTreeView, ItemsControl container,
			Dictionary<object, bool> checkedItems,
			List<object> qualifiedItems, List<object> disqualifiedItems,
			bool qualifiedForState, bool convertValue) {
			// Adds this container's items and removes the container. For example, a root with two
			// ungenerated items goes 1, then 3, then 2, and its loop drops the count to 1 and then
			// to 0, which applies the changes.
			extendedTreeView.SetPendingItemCount(extendedTreeView.GetPendingItemCount() + container.Items.Count);
			extendedTreeView.SetPendingItemCount(extendedTreeView.GetPendingItemCount() - 1);
			foreach (object childItem in container.Items) {
				ExtendedTreeViewItem childExtendedTreeViewItem = container.ItemContainerGenerator.ContainerFromItem(childItem) as ExtendedTreeViewItem;
				if (childExtendedTreeViewItem == null) {
					extendedTreeView.SetPendingItemCount(extendedTreeView.GetPendingItemCount() - 1);
					if (extendedTreeView.GetPendingItemCount() == 0) {
						ApplyCheckedChanges(extendedTreeView, qualifiedItems, disqualifiedItems);
					}
					continue;
				}
				var value = childItem;
				if (convertValue) {
					// When converting, checkedItems is keyed by the value at SelectedValuePath
					// rather than by the item.
					value = BindingHelper.Eval<object>(childItem, extendedTreeView.SelectedValuePath);
				}
				// An item also counts as checked when it toggles its children and
				// areChildItemsChecked returns true.
				bool checkedvalue = checkedItems.ContainsKey(value)
					|| (childExtendedTreeViewItem.CheckBehavior == ItemCheckBehavior.UserWithChildToggle && childExtendedTreeViewItem.areChildItemsChecked() == true);
				if (childExtendedTreeViewItem.CanSetIsChecked()) {
					if (!childExtendedTreeViewItem.IsChecked.Equals(checkedvalue)) {
						if (checkedvalue) {
							qualifiedItems.Add(childItem);
						} else {
							disqualifiedItems.Add(childItem);
						}
					}
				}
				// sub item level
				childExtendedTreeViewItem.SetIsChecked(checkedvalue, checkedItems,
					qualifiedItems, disqualifiedItems, qualifiedForState, convertValue);
			}
			// Covers an empty container: the count only returns to zero here, because the loop
			// never ran.
			if (extendedTreeView.GetPendingItemCount() == 0 && container.Items.Count == 0) {
				ApplyCheckedChanges(extendedTreeView, qualifiedItems, disqualifiedItems);
			}
		}

		private static void ApplyCheckedChanges(ExtendedTreeView extendedTreeView,
			List<object> qualifiedItems, List<object> disqualifiedItems) {
			extendedTreeView.OnCheckedItemsChanged(qualifiedItems, disqualifiedItems);
		}
		#endregion
	}
}
