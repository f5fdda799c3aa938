/*
 * Refreshes the communication configuration of each driver item after its tag changes, then asks
 * the user to resolve conflicts. UpdateCommTags walks driverItems in three cases. A renamed item
 * drops its old communication and registers again. A newly added driver registers. Any other item
 * registers again only when its tag's configuration has changed. Items whose tag is already
 * configured on another server are gathered into a TagsGridErrors dialog shown through
 * MockHelper.Mock.notification, and the rows the user confirms are then registered or removed from
 * driverItems. Datagrid_CurrentCellChanged validates the grid row the user moves to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.ProjectSettings;
using WPFHelpers;
using Editors.Controls;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using Memento;
using ConfigSuite.Internationalization;
using WPFHelpers.Collections;
using Editors;
using WPFHelpers.Controls;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ICommunicationView
    {
        #region Interface Implementations

        public void UpdateCommTags()
        {
            TagsGridErrors tags = null;
            // Keyed by driver item so that rows confirmed in the dialog can be traced back to the
            // item they describe.
            Dictionary<IDriverItem, TagsListErrorItem> errors = new Dictionary<IDriverItem, TagsListErrorItem>();

            foreach (var item in driverItems)
            {
                // The comparison ignores case, so "pump1" becoming "PUMP1" is not a rename.
                // RemoveComm runs before the check, so the old communication is dropped even when
                // the new tag ends up in the conflict list.
                if (!string.IsNullOrEmpty(item.OldTag) && !item.OldTag.ToUpper().Equals(item.Tag.ToUpper()))
                {
                    RemoveComm(item);
                    if (!IsTagConfigured(item))
                    {
                        UpdateComm(item);
                        continue;
                    }
                    TagsListErrorItem warning = new TagsListErrorItem();
                    // Replaced marks a conflict caused by a rename; the dialog handler below
                    // treats it like New and registers the item.
                    warning.Tag = new TagsListItem() { Tag = item.Tag, Action = TGAction.Replaced };
                    warning.Message = string.Format(StringTable.TagsGrid_CommConfiguredAnotherServer, item.Tag);
                    errors.Add(item, warning);
                    continue;
                }

                // AddedDrivers may be null, in which case no item counts as newly added.
                if (null != AddedDrivers && AddedDrivers.Contains(item))
                {
                    if (!IsTagConfigured(item))
                    {
                        UpdateComm(item);
                        continue;
                    }
                    TagsListErrorItem error = new TagsListErrorItem();
                    error.Tag = new TagsListItem() { Tag = item.Tag, Action = TGAction.New };
                    error.Message = string.Format(StringTable.TagsGrid_CommConfiguredAnotherServer, item.Tag);
                    errors.Add(item, error);
                    continue;
                }

                // For items that were neither renamed nor added, the "@"-prefixed tag is
                // enumerated to find which manager owns it. No match means there is nothing to
                // refresh.
                TagEnumerator enumComment = new GeneralTagEnumerator("@" + item.Tag, null);
                if (!enumComment.MoveNext())
                {
                    enumComment.Dispose();
                    continue;
                }

                string prefix = '@'.ToString();
                // If the name with its prefix resolves to no manager, the lookup is retried
                // without the leading '@', e.g. "@Pump1" becomes "Pump1".
                var managerComment = TagManager.GetManagerFromTagName(enumComment.Current.MainTag);
                if (null == managerComment && enumComment.Current.MainTag.StartsWith(prefix))
                    managerComment = TagManager.GetManagerFromTagName(enumComment.Current.MainTag.Substring(1));

                if (null == managerComment)
                {
                    enumComment.Dispose();
                    continue;
                }

                enumComment.Dispose();

                ITag tag = managerComment.GetTag(item.Tag, false);
                // A dummy tag means the lookup missed, so a tag name that starts with '@' is
                // retried without it.
                if (TagManager.IsDummyTag(tag) && item.Tag.StartsWith(prefix))
                    tag = managerComment.GetTag(item.Tag.Substring(1), false);

                if (item.hasChangeConfig(tag))
                    UpdateComm(item);
            }

            // When there are no conflicts, no dialog is shown.
            if (errors.Count <= 0)
                return;

            tags = new TagsGridErrors(errors.Values.ToList());

            Window commGenericExtraInfo = tags;
            // An owner and centred placement are set only outside unit tests.
            if (!ProjectSettingsHandler.IsUnitTest)
            {
                commGenericExtraInfo.Owner = MockHelper.Mock.MainWindow;
                commGenericExtraInfo.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            MockHelper.Mock.notification.genericWindow = commGenericExtraInfo;
            var result = MockHelper.Mock.notification.GenericShowDialog();
            // The dialog result is a nullable bool, and only an explicit true applies the user's
            // choices.
            if (result != null && (bool)result)
            {
                foreach (TagsListItem item in MockHelper.Mock.notification.updateCommItems)
                {
                    // Each returned row is matched to its error by tag text, then to its driver
                    // item by reference to that error.
                    TagsListErrorItem errorValue = errors.Values.FirstOrDefault(value => value.Tag.Tag.Equals(item.Tag));
                    KeyValuePair<IDriverItem, TagsListErrorItem> errorEntry = errors.FirstOrDefault(kvp => kvp.Value == errorValue);

                    if (item.Action == TGAction.Replaced || item.Action == TGAction.New)
                    {
                        UpdateComm(errorEntry.Key);
                        continue;
                    }

                    if (item.Action == TGAction.Deleted)
                    {
                        // Deleted rows remove the first driver item whose tag equals the row's
                        // tag; this comparison is case-sensitive.
                        IDriverItem removeTag = driverItems.FirstOrDefault(kvp => kvp.Tag.Equals(item.Tag));
                        if (removeTag != null)
                        {
                            driverItems.Remove(removeTag);
                        }
                    }
                }
            }
            errors.Clear();
        }

        #endregion

        private void Datagrid_CurrentCellChanged(object sender, RoutedEventArgs e)
        {
            DataGridFix dataGrid = GetGridTags();
            if (dataGrid == null || dataGrid.CurrentItem == null)
                return;

            // The as cast yields null when the current row is not an IDriverItem.
            ValidateUpdateItem(dataGrid.CurrentItem as IDriverItem);
        }
    }
}
