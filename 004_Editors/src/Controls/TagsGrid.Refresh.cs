/*
 * Keeps the tag grid in step with the tag managers: it moves every listed tag to another
 * communication group, drops a row when its tag changes, and rebuilds the whole grid while warning
 * about tags that disappeared. The methods share the row list oTagsList, and the static
 * RefreshEvent decides whether a refresh runs at all. PasteIntoCell writes pasted text through the
 * cell's own editor controls and records the row's previous values in oOldValue.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using WPFHelpers;
using WPFHelpers.Controls;

#endregion

namespace Editors.Controls {
    public partial class TagsGrid : DataGridFix, IDisposable {
        /// <summary>
        /// For each row, resolves the tag through its manager and rebuilds its URI with the same
        /// server and item but the new group. The result is written to tag.Comm.Value, and the
        /// manager is saved once per tag. A row whose name does not resolve is left unchanged.
        /// </summary>
        public void UpdateGroupName(string groupName) {
            CommURI url = new CommURI("");
            GeneralTagEnumerator ge = null;
            for (int i = 0; i < oTagsList.Count; i++) {
                ge = new GeneralTagEnumerator("@" + oTagsList[i].Tag, null);
                if (ge.MoveNext()) {
                    TagManager tagsManager = TagManager.GetManagerFromTagName(ge.Current.MainTag);
                    if (tagsManager == null) {
                        // A tag with no manager is skipped; the tags after it are still moved.
                        ge.Dispose();
                        ge = null;
                        continue;
                    }
                    ITag tag = tagsManager.GetTag(oTagsList[i].Tag, false);
                    // The single url object is reused for every row, so all three parts are set on
                    // each pass and nothing carries over from the previous tag.
                    url.Server = tag.CommUri.Server;
                    url.Group = groupName;
                    url.Item = tag.CommUri.Item;
                    tag.Comm.Value = url.Uri;
                    tagsManager.Save();
                }
                ge.Dispose();
                ge = null;
            }
            if (ge != null) {
                ge.Dispose();
            }
            ge = null;
            if (url != null) {
                url.Dispose();
                url = null;
            }
        } //UpdateGroupName

        /// <summary>
        /// While suspendGridUpdate is set, tag changes are ignored. Otherwise the row matching the
        /// tag's resolved name is removed from the list.
        /// </summary>
        public void UpdateGrid(ITag tag, string oldGroup) {
            if (suspendGridUpdate) {
                return;
            }
            if (tag != null) {
                GeneralTagEnumerator ge = new GeneralTagEnumerator("@" + tag.Name.ValueString, null);
                if (ge.MoveNext()) {
                    for (int i = 0; i < oTagsList.Count; i++) {
                        // The break keeps the loop to the first matching row and stops it before
                        // the index goes stale after RemoveAt.
                        if (oTagsList[i].Tag.CompareTo(ge.Current.TagName) == 0) {
                            oTagsList.RemoveAt(i);
                            Items.Refresh();
                            break;
                        }
                    }
                }
                ge.Dispose();
                ge = null;
            }
        }

        /// <summary>
        /// Does nothing when RefreshEvent has no handler, while a cell is being edited, or during a
        /// paste, so that a rebuild cannot throw away input in progress.
        /// </summary>
        public void RefreshTGrid() {
            if (RefreshEvent == null)
                return;
            if (IsEditingCell)
                return;
            if (IsPasting)
                return;
            List<string> tagNames = new List<string>();
            foreach (TagsListItem ri in oTagsList) {
                if (!String.IsNullOrEmpty(ri.Tag)) {
                    // Names are captured before the rebuild, without "@" and trimmed. The check
                    // below uppercases them, so "@Pump1 " becomes "Pump1" and is looked up as
                    // "PUMP1".
                    tagNames.Add(ri.Tag.Replace("@", "").Trim());
                }
            } //foreach
            InitializeTagsGrid(CurrentDocument,
                               serverTypeName); //refresh grid(revert from @tags)
            Items.Refresh();
            foreach (string rh in tagNames) {
                if (oTagsList.ToList().Find(a => a.Tag == rh.ToUpper()) == null) {
                    Logger.Log(LogLevel.MessageSeverity.Warning,
                               new MessageData(String.Format(StringTable.DriverView_TagHasBeenRemoved, "@" + rh, CurrentDocument), CurrentDocument));
                }
            } //foreach
        }

        /// <summary>
        /// Raises RefreshEvent for all its handlers. When no handler is attached, nothing happens.
        /// </summary>
        public new static void RefreshGrid() {
            if (RefreshEvent != null) {
                RefreshEvent();
            }
        }

        /// <summary>
        ///     Puts a pasted value into the cell at the given row and column.
        /// </summary>
        private bool PasteIntoCell(TagsGrid grid, int rowIndex, int columnIndex, string value) {
            // An empty value returns false without touching the grid.
            if (String.IsNullOrEmpty(value))
                return false;
            // Forces the template and layout to be applied so that the cell exists before it is
            // looked up.
            grid.ApplyTemplate();
            grid.UpdateLayout();
            DataGridCell cell = DataGridHelper.GetCell(grid, rowIndex, columnIndex);
            // When no cell exists at that position, a new row is requested. The result is then
            // true if the pasted line was empty, and otherwise unreachedRowPasteResult.
            if (cell == null) {
                TryAddNewItem();
                if (pastedLineEmpty)
                    return true;
                return unreachedRowPasteResult;
            }
            cell.IsEditing = true;
            ContentPresenter o = cell.Content as ContentPresenter;
            o.ApplyTemplate();
            o.UpdateLayout();
            // If the cell holds no row object yet, a new one is created and added to oTagsList,
            // and its old values are recorded as empty.
            if (o.Content is TagsListItem) {
                oOldValue.Tag = ((TagsListItem)o.Content).Tag;
                oOldValue.Item = ((TagsListItem)o.Content).Item;
            }
            else {
                o.Content = new TagsListItem();
                oTagsList.Add(o.Content as TagsListItem);
                oOldValue.Tag = "";
                oOldValue.Item = "";
            }
            // Column 0 goes through the tag picker, with IsPasting set before NameTag. Column 1
            // goes through the text box. Any other column writes nothing.
            if (columnIndex == 0) {
                TagPicker picker = WPFHelper.FindVisualChild<TagPicker>(o);
                if (picker != null) {
                    ((TagsListItem)o.Content).Tag = value;
                    picker.IsPasting = true;
                    picker.NameTag = value;
                }
            }
            else if (columnIndex == 1) {
                PhiTextBox textBox = WPFHelper.FindVisualChild<PhiTextBox>(o);
                if (textBox != null) {
                    textBox.Focus();
                    textBox.Valor = value;
                }
            }
            cell.IsEditing = false;
            return false;
        }
    }
}
