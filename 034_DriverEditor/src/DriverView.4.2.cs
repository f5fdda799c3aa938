/*
 * Reconciles each driver item's communication with changes to its tag, and lets the user resolve
 * tags that are already configured on another server. UpdateCommTags sorts every item into one of
 * three cases: a renamed tag, a newly added item, or an existing item whose configuration may have
 * changed. Conflicting items are collected as errors and shown in one dialog. The user's choices
 * then update the communication of those items or remove them. ValidateSelectedItem passes the
 * grid's current row to ValidateUpdateItem.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors.Controls;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, Editors.IView, Editors.ISelectable, System.IDisposable, Editors.ICommunicationView, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Updates the communication of the driver items whose tags have changed
        /// and lets the user resolve tags that are configured on another server.
        /// </summary>
        public void UpdateCommTags()
        {
            // Holds one error per conflicting driver item. Each branch adds an item at most once,
            // because every branch that adds ends with continue.
            var errors = new Dictionary<IDriverItem, TagsListErrorItem>();

            foreach (IDriverItem item in driverItems)
            {
                // Renamed tag
                if (!string.IsNullOrEmpty(item.OldTag) && !item.OldTag.ToUpper().Equals(item.Tag.ToUpper()))
                {
                    // Reached only when OldTag and Tag differ ignoring case, so renaming "pump1"
                    // to "PUMP1" is not a rename. The old communication is removed before the
                    // conflict check, even when the new tag turns out to be configured elsewhere.
                    RemoveComm(item);
                    if (!IsTagConfigured(item))
                    {
                        UpdateComm(item);
                    }
                    else
                    {
                        var error = new TagsListErrorItem();
                        error.Tag = new TagsListItem { Tag = item.Tag, Action = TGAction.Replaced };
                        error.Message = string.Format(StringTable.TagsGrid_CommConfiguredAnotherServer, item.Tag);
                        errors.Add(item, error);
                    }
                    // Keeps a renamed item from also being handled as an added or existing item.
                    continue;
                }

                // Newly added item
                if (AddedDrivers.Contains(item))
                {
                    if (IsTagConfigured(item))
                    {
                        var error = new TagsListErrorItem();
                        error.Tag = new TagsListItem { Tag = item.Tag, Action = TGAction.New };
                        error.Message = string.Format(StringTable.TagsGrid_CommConfiguredAnotherServer, item.Tag);
                        errors.Add(item, error);
                    }
                    else
                    {
                        UpdateComm(item);
                    }
                    continue;
                }

                // Existing item: update when its configuration has changed
                TagEnumerator enumerator = new GeneralTagEnumerator("@" + item.Tag, null);
                // The tag is enumerated with an "@" prefix. Items that yield no entry are skipped.
                if (!enumerator.MoveNext())
                {
                    enumerator.Dispose();
                    continue;
                }

                string prefix = "@";
                // If no manager is found for a MainTag starting with "@", the lookup is retried
                // without it, for example "@Area.Tag" becomes "Area.Tag".
                TagManager manager = TagManager.GetManagerFromTagName(enumerator.Current.MainTag);
                if (manager == null && enumerator.Current.MainTag.StartsWith(prefix))
                    manager = TagManager.GetManagerFromTagName(enumerator.Current.MainTag.Substring(1));

                if (manager == null)
                {
                    enumerator.Dispose();
                    continue;
                }

                // The enumerator is disposed on every path out of this block.
                enumerator.Dispose();
                ITag tag = manager.GetTag(item.Tag, false);
                // A dummy result is retried without a leading "@", as for the manager above.
                if (TagManager.IsDummyTag(tag) && item.Tag.StartsWith(prefix))
                    tag = manager.GetTag(item.Tag.Substring(1), false);

                // Communication is rebuilt only when the item's configuration differs from the
                // tag's.
                if (item.hasChangeConfig(tag))
                    UpdateComm(item);
            }

            // With no conflicts, no dialog is shown.
            if (errors.Count <= 0)
                return;

            var errorsWindow = new TagsGridErrors(errors.Values.ToList());
            // Owner and centering are skipped under unit tests.
            if (!ProjectSettingsHandler.IsUnitTest)
            {
                errorsWindow.Owner = Mock.MainWindow;
                errorsWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            Mock.notification.genericWindow = errorsWindow;
            bool? result = Mock.notification.GenericShowDialog();
            // A null result, meaning the dialog closed without a choice, counts as false.
            if (result.GetValueOrDefault())
            {
                foreach (TagsListItem listItem in Mock.notification.updateCommItems)
                {
                    var itemMatcher = new ErrorItemMatcher();
                    itemMatcher.ListItem = listItem;

                    var entryMatcher = new ErrorEntryMatcher();
                    // Finds the first error accepted by the item matcher, then the first
                    // dictionary entry whose value the entry matcher accepts, so Pair.Key is the
                    // related driver item.
                    entryMatcher.Expected = errors.Values.FirstOrDefault(itemMatcher.MatchesErrorItem);
                    entryMatcher.Pair = errors.FirstOrDefault(entryMatcher.MatchesErrorValue);

                    if (listItem.Action == TGAction.Replaced || listItem.Action == TGAction.New)
                    {
                        UpdateComm(entryMatcher.Pair.Key);
                    }
                    else if (listItem.Action == TGAction.Deleted)
                    {
                        // For a deleted tag, the first matching driver item is removed from the
                        // list.
                        IDriverItem driverItem = driverItems.FirstOrDefault(entryMatcher.MatchesTagValue);
                        if (driverItem != null)
                            driverItems.Remove(driverItem);
                    }
                }
            }

            errors.Clear();
        }

        private void ValidateSelectedItem(object sender, RoutedEventArgs e)
        {
            DataGridFix grid = GetGridTags();
            // Nothing is validated without a grid or a current row.
            if (grid == null || grid.CurrentItem == null)
                return;

            // The as cast passes null when the current row is not an IDriverItem.
            ValidateUpdateItem(grid.CurrentItem as IDriverItem);
        }
    }
}
