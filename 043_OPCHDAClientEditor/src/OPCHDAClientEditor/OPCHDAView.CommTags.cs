/*
 * Applies the pending tag actions in actionByProperty to the communication configuration. Deleted
 * tags are removed, and new or replaced tags are updated unless IsTagConfigured reports them.
 * Those reported tags are collected for a modal error dialog. If the dialog is accepted, each item
 * in the notification's updateCommItems list is applied again: new or replaced items are updated,
 * and deleted items are removed from both the virtualized grid and the serialized items list.
 */
namespace OPCHDAClientEditor
{
    using ConfigSuite.Internationalization;
    using Editors;
    using Editors.Controls;
    using OPCHDAClientEditor.Controls;
    using OPCHDAClientEditor.OPCHDAKernel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using WPFHelpers.DataVirtualization;

    /// <summary>
    /// Interaction logic for OPCHDAView.xaml
    /// </summary>
    public partial class OPCHDAView : Grid, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        public void UpdateCommTags()
        {
            Dictionary<OPCHDAItemProperties, TagsListErrorItem> itemsWithErrors = new Dictionary<OPCHDAItemProperties, TagsListErrorItem>();

            List<KeyValuePair<OPCHDAItemProperties, TGAction>> actions = new List<KeyValuePair<OPCHDAItemProperties, TGAction>>();

            // Inserting each pair at index 0 reverses the enumeration order, so the actions are
            // processed from last to first.
            foreach (KeyValuePair<OPCHDAItemProperties, TGAction> item in actionByProperty)
                actions.Insert(0, item);

            foreach (KeyValuePair<OPCHDAItemProperties, TGAction> item in actions)
            {
                if (item.Value == TGAction.Deleted)
                {
                    RemoveComm(item.Key);
                    continue;
                }

                // Only Replaced and New actions go on from here; any other action is skipped.
                if (item.Value != TGAction.Replaced && item.Value != TGAction.New)
                    continue;

                if (item.Key == null)
                    continue;

                if (!IsTagConfigured(item.Key))
                {
                    UpdateComm(item.Key);
                    continue;
                }

                // Tags reported as configured are not updated here; each one is recorded with a
                // localized message formatted with its tag name.
                itemsWithErrors.Add(item.Key, new TagsListErrorItem() { Tag = new TagsListItem() { Tag = item.Key.Tag }, Message = string.Format(StringTable.TagsGrid_CommConfiguredAnotherServer, item.Key.Tag) });
            }

            // With no conflicting tags, no dialog is shown.
            if (itemsWithErrors.Count <= 0)
                return;

            TagsGridErrors tagsGridErrors = new TagsGridErrors(itemsWithErrors.Values.ToList());

            tagsGridErrors.Owner = Application.Current.MainWindow;
            tagsGridErrors.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            if (tagsGridErrors.ShowDialog() == true)
            {
                foreach (object item in WPFHelpers.MockHelper.Mock.notification.updateCommItems)
                {
                    TagsListItem tagItem = (TagsListItem)item;

                    // Maps a dialog row back to its property object by tag name; if no row
                    // matches, tagEntry is the default pair and its Key is null.
                    TagsListErrorItem tagValue = itemsWithErrors.Values.FirstOrDefault(x => x.Tag.Tag == tagItem.Tag);

                    KeyValuePair<OPCHDAItemProperties, TagsListErrorItem> tagEntry = itemsWithErrors.FirstOrDefault(x => x.Value == tagValue);

                    if (tagItem.Action == TGAction.Replaced || tagItem.Action == TGAction.New)
                    {
                        UpdateComm(tagEntry.Key);
                    }
                    else if (tagItem.Action == TGAction.Deleted)
                    {
                        VirtualizingCollection<OPCHDAItemWrapper> tagList = OPCHDAList.ItemsSource as VirtualizingCollection<OPCHDAItemWrapper>;

                        if (tagList != null)
                        {
                            DataWrapper<OPCHDAItemWrapper> itemWrapper = tagList.FirstOrDefault(x => x.Data.Tag == tagEntry.Key.Tag);

                            if (itemWrapper != null)
                            {
                                // Both removals use the same Index, so the grid and ItemsList stay
                                // aligned only if the wrapper's Index matches the item's position
                                // in ItemsList.
                                tagList.RemoveAt(itemWrapper.Index);

                                ((OPCHDADocument)Document).contract.OPCHDASerialization.ItemsList.RemoveAt(itemWrapper.Index);
                            }
                        }
                    }
                }
            }

            itemsWithErrors.Clear();
        }
    }
}
