/*
 * Part of a data grid that lists TagsListItem rows and passes grid activity to optional delegate
 * fields. Ordering removes rows whose IsEmpty is true and then rebuilds the list sorted by Item.
 * When CanOrderCollection is set, each view update reorders the rows before it forwards the tag
 * and its old group. A selection change stores a Clone of the current row and sends the matching
 * tag, looked up through TagManager, to x5u963djS1R. Cell editing focuses an embedded TagPicker or
 * PhiTextBox, and scrolling near the bottom calls gop96tcARPV while KMk96NnLfWw holds items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WPFHelpers.Controls;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using System.Windows.Controls;
using Kernel.Messages;
using System.Windows.Controls.Primitives;
using Kernel.Tag;
using Kernel;
using Microsoft.Win32;
using Kernel.Configuration;
using WPFHelpers;
using ServiceCommonTypes;
using Kernel.Frame;
using Kernel.Forcing;
using System.Security.Principal;
using ConfigSuite.ProjectSettings.Project;
using UaModels.Models;
using KernelSave.Model;

namespace Editors.Controls
{
    public partial class TagsGrid : DataGridFix, IDisposable
    {
        /// <summary>
        /// Controls whether OnUpdateView reorders the rows first. The setter only writes canOrder
        /// and does not reorder anything itself.
        /// </summary>
        public bool CanOrderCollection
        {
            get
            {
                return canOrder;
            }
            set
            {
                canOrder = value;
            }
        }
        /// <summary>
        /// OnUpdateView
        /// </summary>
        public void OnUpdateView(ITag oTag, string oldGroup)
        {
            // Reordering runs before vII96wnnKfw is invoked, so that delegate runs after empty
            // rows are gone and the rest are sorted.
            if (canOrder) OrderCollection();
            if (vII96wnnKfw != null) vII96wnnKfw(oTag, oldGroup);
        }

        /// <summary>
        /// DeleteEmptyRow
        /// </summary>
        private void DeleteEmptyRow()
        {
            // Walks backwards so that RemoveAt does not shift the indexes still to be visited. For
            // example, with empty rows at 1 and 2, removing 2 first leaves row 1 where it was.
            // Every entry must be a TagsListItem, or the cast throws.
            for (int i = oTagsList.Count - 1; i >= 0; i--)
            {
                if (!((TagsListItem)oTagsList[i]).IsEmpty) continue;
                oTagsList.RemoveAt(i);
            }
        }

        /// <summary>
        /// OrderCollection
        /// </summary>
        public void OrderCollection()
        {
            //Delete empty row
            DeleteEmptyRow();
            //Order the current collection
            List<TagsListItem> shortenList = (from TagsListItem o in oTagsList orderby o.Item select o).ToList();
            // ToList has already built the sorted rows, so clearing oTagsList here does not empty
            // them. The same collection instance is then refilled in the new order.
            oTagsList.Clear();
            foreach (TagsListItem item in shortenList)
                oTagsList.Add(item);
        }

        /// <summary>
        /// OnSaveDocument
        /// </summary>
        public void OnSaveDocument()
        {
            // With no delegate assigned, saving does nothing.
            if (G0G96UhK37n == null) return;
            G0G96UhK37n();
        }

        /// <summary>
        /// OnDocumentExists
        /// </summary>
        public bool OnDocumentExists(string docName)
        {
            // With no delegate assigned, any name is reported as existing.
            if (Kv096MTMs4I == null) return true;
            return Kv096MTMs4I(docName);
        }

        #region UI Methods
        public void browse_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // BrowseItemEvent handlers receive the current Item and may set NewItem. The using
                // block disposes the arguments once the handlers have run.
                using (TGRoutedEventArgs eventArgs = new TGRoutedEventArgs(BrowseItemEvent))
                {
                    eventArgs.CurrentItem = ((TagsListItem)CurrentItem).Item;
                    RaiseEvent(eventArgs);

                    // The row's Item changes only when a handler supplied a value that differs
                    // from the current Item and is not empty.
                    if (eventArgs.NewItem != ((TagsListItem)CurrentItem).Item && eventArgs.NewItem != "")
                        ((TagsListItem)CurrentItem).Item = eventArgs.NewItem;
                }
            }
            catch (System.Exception oEx)
            {
                // Exceptions are logged with "TagsGrid" as their source and do not reach the
                // caller.
                MessageData oMsgData = new MessageData(oEx, "TagsGrid");
                Logger.Log(LogLevel.MessageSeverity.Error, oMsgData);
            }
        }
        #endregion

        #region ComboBox methods 
        private void UpdateLogicalTreeSelection()
        {
            // Nothing is sent unless x5u963djS1R is set, frL96L6cEjm is true, and the current row
            // has a non-empty Tag.
            if (x5u963djS1R == null || !frL96L6cEjm) return;
            if (CurrentItem == null) return;
            if (string.IsNullOrEmpty(((TagsListItem)CurrentItem).Tag)) return;
            string oTag = ((TagsListItem)CurrentItem).Tag.ToUpper();
            object oNewTag;
            // A name containing '[' is resolved with GetITagFromVector, and other names through
            // TagsMap. A name that is not found sends null, so the delegate is still called with
            // HostName.
            if (oTag.Contains('['))
            {
                oNewTag = TagManager.GetITagFromVector(oTag);
            }
            else if (TagManager.TagsMap.ContainsKey(oTag))
            {
                oNewTag = TagManager.TagsMap[oTag];
            }
            else
            {
                oNewTag = null;
            }
            x5u963djS1R(HostName, oNewTag);
        }

        private void editor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no row selected, the stored Clf96Wrk7qG is blanked rather than replaced, so it
            // must already be non-null.
            if (!(CurrentItem is TagsListItem)) //Evita che si accedano elementi nulli!
            {
                Clf96Wrk7qG.Tag = "";
                Clf96Wrk7qG.Item = "";
                return;
            }
            Clf96Wrk7qG = (TagsListItem)((TagsListItem)CurrentItem).Clone();
            EditingItem = CurrentItem as TagsListItem;
            UpdateLogicalTreeSelection();
        }

        private void BeginCellEdit(DataGridCell cell, string text)
        {
            // we can call IsEditing = false to commit the cell value
            cell.IsEditing = true;
            // ApplyTemplate and UpdateLayout create the editing template's visual children, so
            // FindVisualChild can find the editor right after IsEditing is set.
            ContentPresenter cp = cell.Content as ContentPresenter;
            cp.ApplyTemplate();
            cp.UpdateLayout();
            TagPicker picker = WPFHelper.FindVisualChild<TagPicker>(cp);
            if (picker != null)
            {
                // A TagPicker takes precedence over a PhiTextBox and is given the row's Tag before
                // it gets focus and its text is selected.
                if (cp.DataContext is TagsListItem) picker.NameTag = ((TagsListItem)cp.DataContext).Tag;
                picker.GetFocus();
                picker.SelectAllText();
                pJf96V5LMa4 = true;
                return;
            }

            PhiTextBox textBox = WPFHelper.FindVisualChild<PhiTextBox>(cp);
            if (textBox != null)
            {
                textBox.Focus();
                textBox.SelectAll();
            }
            // pJf96V5LMa4 is set even when no editor control was found.
            pJf96V5LMa4 = true;
        }
        #endregion

        #region Utility Method
        public static List<string> SearchTagsGrid(string type, string serverName)
        {
            List<string> rActName = new List<string>();
            foreach (ITag act in TagManager.RetrieveAllTags(true))
            {
                // Keeps tags whose CommUri.Server equals type and whose Group equals serverName.
                if (act.CommUri.Server == type && act.CommUri.Group == serverName)
                {
                    string curName = act.Name.ValueString;
                    //Remove Name prefix
                    if (curName.Contains("/"))
                    {
                        // Keeps the text after the last '/', so "A/B/Speed" becomes "Speed". Names
                        // without a '/' are not added.
                        curName = curName.Split('/')[curName.Split('/').Count() - 1];
                        rActName.Add(curName);
                    }
                }
            }
            return rActName;
        }
        #endregion
       
        private void scroller_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Scrolling that only moves horizontally is ignored.
            if (e.VerticalChange == 0) return;
            if (KMk96NnLfWw.Count <= 0) return;
            // Fires once the bottom of the viewport passes 30 units before the end of the extent.
            // For example, offset 480 plus viewport 200 gives 680, which is greater than 700 − 30
            // = 670.
            if ((e.VerticalOffset + e.ViewportHeight) > (e.ExtentHeight - 30)) gop96tcARPV();
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization after Dispose(true) stops a finalizer, if one exists, from
            // running the cleanup again.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
