/*
 * Records undo mementos for the tags-group editor view and handles tag removal from the grid. Tag
 * renames, tag removals, and alarm item removals, additions and index changes each become a
 * memento holding the index of their collection within historyItems plus a position. All of them
 * go through PushTagsGroupMemento, which drops them while the undo history is replaying. Rebinding
 * the grid registers callbacks on every tag item and renumbers them, and each removal is followed
 * by EnsureTrailingEmptyItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TagsGroupEditor.Mementos;
using WPFHelpers;
using WPFHelpers.Controls;

namespace TagsGroupEditor
{
    /// <summary>
    /// Interaction logic for TagsGroupView.xaml
    /// </summary>
    public partial class TagsGroupView : ContentControl, INotifyPropertyChanged
    {
        #region IDocumentControl interface

        /// <summary>
        /// Builds the property container only on the first call and registers its changing and
        /// changed callbacks once; later calls return the same instance.
        /// </summary>
        public Editors.IPropertyContainer getPropertyForDoc()
        {
            if (propertyContainer == null)
            {
                propertyContainer = new AlarmNotificationDocumentProperty((TagsGroupDocument)Document);
                propertyContainer.RegisterOnPropertyChanging(AlarmNotificationOwner_PropertyChanging);
                propertyContainer.RegisterOnPropertyChanged(Document_PropertyChanged);
            }
            return propertyContainer;
        }

        #endregion

        #region Methods

        private void InitGroupTagsCollectionChanged()
        {
            // Clearing ItemsSource first makes the grid rebind even when GroupTags is the same
            // collection instance as before.
            dgTags.ItemsSource = null;
            dgTags.ItemsSource = GroupTags;
            // Every item gets the validation, change and removal callbacks, and its Index is set
            // to its current position in GroupTags.
            for (int i = 0; i < GroupTags.Count; i++)
            {
                TagsGroupItem tagsGroup = GroupTags[i];
                tagsGroup.RegisterValidateTagName(ValidateTagName);
                tagsGroup.RegisterOnPropertyChanged(TagsGroupItem_PropertyChanged);
                tagsGroup.RegisterOnPropertyChanging(TagsGroupItem_PropertyChanging);
                tagsGroup.RegisterRemoveItem(RemoveItem);
                tagsGroup.Index = i;
            }
            EnsureTrailingEmptyItem();
        }

        /// <summary>
        /// Validation TagName for group.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool ValidateTagName(string value)
        {
            // if empty string exit from this method.
            if (String.IsNullOrEmpty(value))
                return true;

            // Both sides are upper-cased, so "abc" and "ABC" count as the same name.
            foreach (TagsGroupItem tagsGroup in this.GroupTags)
            {

                // if current TagName is the same as any other return false.
                if (tagsGroup.TagName.ToUpper() == value.ToUpper())
                    return false;

            }
            return true;
        }

        public void PushTagsGroupMemento(TagsGroupMemento memento)
        {
            // While undo or redo is applying mementos, the changes it makes would otherwise be
            // recorded again as new history entries.
            if (undoHistory.InUndoRedo)
                return;
            undoHistory.Do(memento);
        }

        private void RecordTagNameChange(TagsGroupItem tagGroupItem)
        {
            // Stores where GroupTags sits in historyItems, the item's position, and the TagName
            // the item holds at the moment of the call.
            TagNameMementos.TagNameMemento memento = new TagNameMementos.TagNameMemento(historyItems.IndexOf(GroupTags), GroupTags.IndexOf(tagGroupItem), tagGroupItem.TagName);
            PushTagsGroupMemento(memento);
        }

        private void RecordTagRemoval(TagsGroupItem tagGroupItem)
        {
            TagRemovalMemento memento = new TagRemovalMemento(historyItems.IndexOf(GroupTags), GroupTags.IndexOf(tagGroupItem), tagGroupItem);
            PushTagsGroupMemento(memento);
        }

        private void RecordAlarmItemRemoval(int selectedIndexChanged)
        {
            AlarmNotification alarm = document.AlarmNotification;
            // An out-of-range index, such as -1, returns without recording anything.
            if (selectedIndexChanged < 0 || selectedIndexChanged >= alarm.AlarmNotificationItems.Count)
                return;
            AlarmNotificationItem oldAlarmGroup = alarm.AlarmNotificationItems[selectedIndexChanged];
            // A clone is stored so that later edits to the live item do not change the snapshot.
            AlarmItemRemovalMemento memento = new AlarmItemRemovalMemento(historyItems.IndexOf(alarm), selectedIndexChanged, oldAlarmGroup.Clone() as AlarmNotificationItem);
            PushTagsGroupMemento(memento);
        }

        private void RecordAlarmItemAddition(AlarmNotificationItem itemChanged)
        {
            AlarmNotification alarm = document.AlarmNotification;
            // The position is looked up with IndexOf, so an item not in the list is recorded at
            // -1.
            AlarmItemAdditionMemento memento = new AlarmItemAdditionMemento(historyItems.IndexOf(alarm), alarm.AlarmNotificationItems.IndexOf(itemChanged), itemChanged);
            PushTagsGroupMemento(memento);
        }

        private void RecordAlarmItemIndex(int index)
        {
            AlarmNotification alarm = document.AlarmNotification;
            AlarmItemIndexMemento memento = new AlarmItemIndexMemento(historyItems.IndexOf(alarm), index);
            PushTagsGroupMemento(memento);
        }

        private void OnRemoveButtonClick(object sender, RoutedEventArgs e)
        {
            IList<DataGridCellInfo> selectedCells = dgTags.SelectedCells;
            // Takes the row of the last selected cell; with no selection the item is null, and
            // RemoveTag then does nothing.
            object selectedItem = selectedCells != null && selectedCells.Count > 0 ? selectedCells.Last().Item : null;
            RemoveTag(selectedItem as TagsGroupItem, false);
        }

        private void RemoveTag(TagsGroupItem tagsGroupItem, bool isPressedButton = false)
        {
            // The last row is never removed; with 3 items, index 2 is skipped.
            if (tagsGroupItem!=null && GroupTags.IndexOf(tagsGroupItem) != GroupTags.Count - 1)
            {
                // When isPressedButton is true the confirmation is skipped; the button handler
                // passes false, so it always asks.
                if (isPressedButton ||
                    WPFHelpers.MockHelper.Mock.notification.Show(ConfigSuite.Internationalization.StringTable.RecipeView_ConfirmRemoveOne_Text,
                        ConfigSuite.Internationalization.StringTable.Question, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
                {
                    // The removal is recorded before Remove so that the item's index is still
                    // valid.
                    RecordTagRemoval(tagsGroupItem);
                    GroupTags.Remove(tagsGroupItem);
                    EnsureTrailingEmptyItem();
                    Document.IsDirty = true;
                }
            }
        }

        #endregion

    }


}
