/*
 * Static helpers keep check-box state in sync across a tree of ExtendedTreeViewItem containers.
 * UpdateCheckBoxSpace decides whether realized siblings reserve room for a check box.
 * PropagateCheckToChildren pushes a parent's check value down to its children, either collecting
 * the items whose value changes or setting child state directly. ApplyCheckedValues walks the tree
 * against a dictionary of checked keys and uses a pending-item counter on the tree view to raise
 * OnCheckedItemsChanged when the walk finishes. Only realized containers, those for which
 * ContainerFromItem returns non-null, are changed or recursed into.
 */
namespace WPFHelpers.Controls {
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using WPFHelpers.Utils;
    
    
    internal abstract class TreeViewCheckHelper {
        
        /// <summary>
        /// Once showSpace is true it stays true; the containers visited before it became true get
        /// the final value at the end. The return value tells whether any realized container showed
        /// a checkbox.
        /// </summary>
        internal static bool UpdateCheckBoxSpace(object itemsControl, bool showSpace) {
            List<ExtendedTreeViewItem> uncertain = new List<ExtendedTreeViewItem>();
            foreach (object item in ((System.Collections.IEnumerable)(((System.Windows.Controls.ItemsControl)(itemsControl)).Items))) {
                ExtendedTreeViewItem container = (((System.Windows.Controls.ItemsControl)(itemsControl)).ItemContainerGenerator.ContainerFromItem(item) as ExtendedTreeViewItem);
                if ((container == null)) {
                    continue;
                }
                if (showSpace) {
                    container.ShowCheckBoxSpace = true;
                }
                else {
                    uncertain.Add(container);
                    showSpace = container.ShowCheckBox;
                }
            }
            uncertain.ForEach(c => c.ShowCheckBoxSpace = showSpace);
            return showSpace;
        }
        
        internal static void PropagateCheckToChildren(object item, bool? isChecked, ItemCheckBehavior behavior, List<object> checkedItems, List<object> uncheckedItems) {
            // Children are visited only under UserWithChildToggle; an empty Items collection skips
            // the whole walk.
            if (((((System.Windows.Data.CollectionView)(((System.Windows.Controls.ItemsControl)(item)).Items)).Count > 0) 
                        && (behavior == ItemCheckBehavior.UserWithChildToggle))) {
                foreach (object o in ((System.Collections.IEnumerable)(((System.Windows.Controls.ItemsControl)(item)).Items))) {
                    ExtendedTreeViewItem p = (((System.Windows.Controls.ItemsControl)(item)).ItemContainerGenerator.ContainerFromItem(o) as ExtendedTreeViewItem);
                    // With both lists supplied, the method only records changes and recurses; with
                    // either list null, it sets child state directly instead.
                    if (((checkedItems != null) 
                                && (uncheckedItems != null))) {
                        bool hasContainer = (p != null);
                        // An unrealized child is always recorded because its current state cannot
                        // be compared; a realized one is recorded only if it is checkable and its
                        // value differs.
                        if (((p == null) 
                                    || (!p.IsChecked.Equals(isChecked) 
                                    && p.IsCheckable()))) {
                            // A null isChecked counts as unchecked here.
                            if (isChecked.GetValueOrDefault()) {
                                checkedItems.Add(o);
                            }
                            else {
                                uncheckedItems.Add(o);
                            }
                        }
                        if (hasContainer) {
                            p.PropagateCheck(isChecked, checkedItems, uncheckedItems);
                        }
                    }
                    else {
                        if ((p != null)) {
                            // The parent's own CheckBehavior is used, not the behavior argument,
                            // so item must be an ExtendedTreeViewItem on this path.
                            ApplyCheckToChild(isChecked, p, ((ExtendedTreeViewItem)(item)).CheckBehavior);
                        }
                    }
                }
            }
        }
        
        internal static void ApplyCheckToChild(bool? isChecked, object child, ItemCheckBehavior behavior) {
            // Only UserWithChildToggle changes the child; every other behavior leaves it
            // untouched.
            switch (behavior) {
                case ItemCheckBehavior.UserWithChildToggle:
                    ((ExtendedTreeViewItem)(child)).SetCheckedFromParent(isChecked);
                    break;
            }
        }
        
        internal static void ApplyCheckedValues(object treeView, Dictionary<object, bool> checkedValues, bool forceUpdate, bool useSelectedValuePath) {
            List<object> checkedItems = new List<object>();
            List<object> uncheckedItems = new List<object>();
            ((ExtendedTreeView)(treeView)).SetPendingItemCount(1);
            ApplyCheckedValuesRecursive(treeView, treeView, checkedValues, checkedItems, uncheckedItems, forceUpdate, useSelectedValuePath);
        }
        
        internal static void ApplyCheckedValuesRecursive(object treeView, object parent, Dictionary<object, bool> checkedValues, List<object> checkedItems, List<object> uncheckedItems, bool forceUpdate, bool useSelectedValuePath) {
            object tree = default;
            int pending = default;
            ExtendedTreeViewItem t = default;
            object key = default;
            ((ExtendedTreeView)(treeView)).SetPendingItemCount((((ExtendedTreeView)(treeView)).GetPendingItemCount() 
                            + ((System.Windows.Data.CollectionView)(((System.Windows.Controls.ItemsControl)(parent)).Items)).Count));
            tree = treeView;
            // The counter first gains one slot per child, then drops the parent's own slot.
            // Example: the root has two unrealized items, so the counter goes 1, 3, 2. Each null
            // container then lowers it to 1 and then 0, and the second one raises the
            // notification.
            pending = ((ExtendedTreeView)(tree)).GetPendingItemCount();
            ((ExtendedTreeView)(tree)).SetPendingItemCount((pending - 1));
            foreach (object s in ((System.Collections.IEnumerable)(((System.Windows.Controls.ItemsControl)(parent)).Items))) {
                t = (((System.Windows.Controls.ItemsControl)(parent)).ItemContainerGenerator.ContainerFromItem(s) as ExtendedTreeViewItem);
                // An unrealized child cannot be descended into, so its slot is released at once.
                if ((t == null)) {
                    ((ExtendedTreeView)(treeView)).SetPendingItemCount((((ExtendedTreeView)(treeView)).GetPendingItemCount() - 1));
                    if ((((ExtendedTreeView)(treeView)).GetPendingItemCount() == 0)) {
                        NotifyCheckedItemsChanged(treeView, checkedItems, uncheckedItems);
                    }
                    continue;
                }
                key = s;
                if (useSelectedValuePath) {
                    key = WPFHelpers.Utils.BindingHelper.Eval<object>(s, ((System.Windows.Controls.TreeView)(treeView)).SelectedValuePath);
                }
                // Only the key's presence matters; the dictionary's bool value is not read. A
                // child whose parent is checked under UserWithChildToggle is treated as checked
                // even without a key.
                bool x = (checkedValues.ContainsKey(key) 
                            || ((t.CheckBehavior == ItemCheckBehavior.UserWithChildToggle) 
                            && t.GetParentIsChecked().GetValueOrDefault()));
                // Non-checkable items are never recorded but are still descended into below.
                if (t.IsCheckable()) {
                    if (!(t.IsChecked.Equals(x))) {
                        if (x) {
                            checkedItems.Add(s);
                        }
                        else {
                            uncheckedItems.Add(s);
                        }
                    }
                }
                t.ApplyCheckedValues(new bool?(x), checkedValues, checkedItems, uncheckedItems, forceUpdate, useSelectedValuePath);
            }
            // Covers a parent with no items, whose only counter change is the -1 on its own slot.
            if (((((ExtendedTreeView)(treeView)).GetPendingItemCount() == 0) 
                        && (((System.Windows.Data.CollectionView)(((System.Windows.Controls.ItemsControl)(parent)).Items)).Count == 0))) {
                NotifyCheckedItemsChanged(treeView, checkedItems, uncheckedItems);
            }
        }
        
        private static void NotifyCheckedItemsChanged(object treeView, List<object> checkedItems, List<object> uncheckedItems) {
            ((ExtendedTreeView)(treeView)).OnCheckedItemsChanged(checkedItems, uncheckedItems);
        }
    }
}
