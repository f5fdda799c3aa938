using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using WPFHelpers;
using Kernel;
using Kernel.Tag;
using Kernel.Messages;
using Kernel.Helpers;
using Kernel.Security;
using System.Windows.Controls.Primitives;
using WPFHelpers.Controls;
using ConfigSuite;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagsGrid.xaml
    /// </summary>
    public partial class TagsGrid : DataGridFix, IDisposable
    {
        #region Event handlers

        public delegate void InsertNewTag(Object oTag);

        //this function invokes the delegate for inserting a new tag
        public void OnInsertNewTag(Object oTag)
        {
            
            if (InsertNewTagEvent != null)
            {
                InsertNewTagEvent(oTag);
            }
        }

        public delegate void UpdateLogicalTree(String strHostName, Object oTag);

        #endregion

        #region Public Members

        public bool CanOrderCollection
        {
            get { return canOrder; }
            set { canOrder = value; }
        }

        #endregion

        #region Methods

        #region Updating UI Function call

        //This function is called when the tag is renamed and we have to reflect these changes to the view
        public void OnUpdateView(Kernel.Tag.ITag oTag, String oldGroup)
        {
            if (canOrder)
            {
                OrderCollection();
            }

            if (UpdateViewEvent != null)
            {
                UpdateViewEvent(oTag, oldGroup);
            }
        }

        #endregion

        public void RemoveEmptyTags()
        {
            // Walks from the last index down so that RemoveAt never shifts a row that has not been
            // checked yet. On an empty list count starts at -1 and the loop exits at once.
            int count = oTagsList.Count - 1;
            while (true)
            {
                if (count < 0)
                    break;

                if (oTagsList[count].IsEmpty)
                {
                    oTagsList.RemoveAt(count);

                }
                count--;
            }
        }

        public void OrderCollection()
        {
            // Empty rows are dropped first so they are never sorted into the list.
            RemoveEmptyTags();

            // ToList builds the sorted copy before Clear runs. A deferred query would read the
            // emptied list and put nothing back. OrderBy is stable, so rows with equal Tag keep
            // their previous relative order.
            List<TagsListItem> orderedTags = oTagsList.OrderBy(i => i.Tag).ToList();
            // The same collection instance is cleared and refilled rather than replaced.
            oTagsList.Clear();

            foreach (TagsListItem item in orderedTags)
            {
                oTagsList.Add(item);
            }
        }

        #region Save Definition Functions

        public delegate void SaveDocument();

        //This function is called when tags are added/delete so that Definition file can be saved
        //when document is saved
        public void OnSaveDocument()
        {

            if (SaveDocumentEvent != null)
            {
                SaveDocumentEvent();
            }
        }

        #endregion

        #region Check Whether An Item With The Same Name Exists

        public delegate bool DocumentExists(String docName);

        //This function returns true if an item with the same name is found
        public bool OnDocumentExists(String docName)
        {
            if (DocumentExistsEvent != null)
            {
                return DocumentExistsEvent(docName);
            }
            // With no handler attached every name counts as already existing, so callers treat the
            // check as failed rather than allowing a possible duplicate.
            return true;
        }

        #endregion

        //This function invokes the event when the tag dialic button is pressed
        public void browse_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                using (TGRoutedEventArgs routedEventArgs = new TGRoutedEventArgs(Editors.Controls.TagsGrid.BrowseItemEvent))
                {
                    routedEventArgs.CurrentItem = ((TagsListItem)CurrentItem).Item;

                    base.RaiseEvent(routedEventArgs);

                    // The row keeps its value when the browse returns the same item or an empty
                    // string.
                    if (routedEventArgs.NewItem != ((TagsListItem)CurrentItem).Item)
                    {
                        if (routedEventArgs.NewItem != "")
                        {
                            ((TagsListItem)CurrentItem).Item = routedEventArgs.NewItem;
                        }
                    }
                }
            }
            catch (Exception oException)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(oException, "TagsGrid"));
            }
        }

        //This function updates the logical tree with new tags added to the grid.
        private void InsertTagIntoLogicalTree()
        {
            if (UpdateLogicalTreeEvent == null)
                return;

            if (!change)
                return;

            if (this.CurrentItem == null)
                return;

            if (string.IsNullOrEmpty(((TagsListItem)this.CurrentItem).Tag))
                return;

            // The lookup uses the upper-cased name, so "tag1" and "TAG1" resolve to the same
            // entry.
            string tagName = ((TagsListItem)this.CurrentItem).Tag.ToUpper();

            Kernel.Tag.ITag oTag = null;

            if (tagName.Contains('['))
            {
                // A vector needs to be added to the logical tree
                oTag = TagManager.GetITagFromVector(tagName);
            }
            else if (TagManager.TagsMap.ContainsKey(tagName))
            {
                // A tag already exists
                oTag = (Kernel.Tag.ITag)TagManager.TagsMap[tagName];
            }

            // oTag is still null when the name has no '[' and is not in TagsMap, and the handler
            // is called with null in that case.
            UpdateLogicalTreeEvent(HostName, oTag);
        }


        //This function keeps track of the edited item on Current Cell Changed Event
        private void Cell_CurrentCell_Changed(Object sender, SelectionChangedEventArgs e)
        {
            if (CurrentItem is TagsListItem)
            {
                // A cloned snapshot is stored, so later edits to the live row do not change it.
                oOldValue = (TagsListItem)((TagsListItem)this.CurrentItem).Clone();
                this.EditingItem = this.CurrentItem as TagsListItem;
                this.InsertTagIntoLogicalTree();
            }
            else
            {
                // Requires oOldValue to have been set by an earlier call, otherwise this throws.
                oOldValue.Tag = "";
                oOldValue.Item = "";
            }
        }

        #region Other Events
        //This function is used when a cell click start to edit (Double Click)
        private void Cell_PreparingCellForEdit(System.Windows.Controls.DataGridCell dataGridCell, string key)
        {
            TagPicker piTagPicker;
            WPFHelpers.Controls.PhiTextBox piTextBox;
            dataGridCell.IsEditing = true;
            ContentPresenter poContentPresenter = dataGridCell.Content as ContentPresenter;
            // The template is applied and laid out first so that its editor controls exist before
            // the visual-tree search. The cell content must be a ContentPresenter.
            poContentPresenter.ApplyTemplate();
            poContentPresenter.UpdateLayout();
            piTagPicker = WPFHelpers.WPFHelper.FindVisualChild<TagPicker>(poContentPresenter);
            if (null != piTagPicker)
            {
                if (poContentPresenter.DataContext is TagsListItem)
                {
                    // The name is set before focusing so SelectAllText selects the current tag.
                    piTagPicker.NameTag = ((TagsListItem)(poContentPresenter.DataContext)).Tag;
                }
                piTagPicker.GetFocus();
                piTagPicker.SelectAllText();
            }
            else
            {
                piTextBox = WPFHelpers.WPFHelper.FindVisualChild<WPFHelpers.Controls.PhiTextBox>(poContentPresenter);

                if (null != piTextBox)
                {
                    piTextBox.Focus();
                    piTextBox.SelectAll();
                }
            }
            isEditingCell = true;
        }
        #endregion

        #region Tag Browser Events
        public static List<string> SearchTagsGrid(string type, string serverName)
        {
            List<string> values = new List<string>();

            foreach(ITag tag in TagManager.RetrieveAllTags(true))
            {
                if(tag.CommUri.Server == type && tag.CommUri.Group == serverName)
                {
                    string valueString = tag.Name.ValueString;
                    if(valueString.Contains('/'))
                    {
                        // Keeps only the part after the last '/', for example "a/b/c" gives "c".
                        // Names without '/' are not added.
                        valueString = valueString.Split('/')[valueString.Split('/').Count() - 1];
                        values.Add(valueString);
                    }
                }
            }
            return values;
        }     
        #endregion

        private void AutoScroolDown(Object sender, ScrollChangedEventArgs scrollChangedArgs)
        {
            if (scrollChangedArgs.VerticalChange != 0.0d)
            {
                if (beforeInitCache.Count > 0)
                    if (scrollChangedArgs.VerticalOffset + scrollChangedArgs.ViewportHeight > scrollChangedArgs.ExtentHeight - 30.0)
                    {
                        AddPendingItems();
                    }
            }
        }

        #endregion

        #region Disposing Functions
		/// <summary>
		/// Indicates whether the specified handler is currently registered.
		/// </summary>
		/// <param name="prospectiveHandler">
		/// Specifies a callback method to query about, to determine whether it is a registered member of the SaveDocument event.
		/// </param>
		/// <returns>true, if a handler of the SaveDocument event has the same method name as the specified callback method.
		/// </returns>
		public static bool IsSaveDocumentEventHandlerRegistered(SaveDocument prospectiveHandler)
		{
			if (SaveDocumentEvent != null)
				foreach (var e in SaveDocumentEvent.GetInvocationList().Where(e => ((SaveDocument)e).Method.Name.Equals(prospectiveHandler.Method.Name)))
					return true;
			return false;
		}

		/// <summary>
		/// Indicates whether the specified handler is currently registered.
		/// </summary>
		/// <param name="prospectiveHandler">
		/// Specifies a callback method to query about, to determine whether it is a registered member of the UpdateView event.
		/// </param>
		/// <returns>true, if a handler of the UpdateView event belongs to the same target object as the specified callback method.
		/// </returns>
		public static bool IsUpdateViewEventHandlerRegistered(UpdateView prospectiveHandler)
		{
			if (UpdateViewEvent != null)
				foreach (var e in UpdateViewEvent.GetInvocationList())
					if (((UpdateView)e).Target.Equals(prospectiveHandler.Target))
						return true;
			return false;
		}

		/// <summary>
		/// Indicates whether the specified handler is currently registered.
		/// </summary>
		/// <param name="prospectiveHandler">
		/// Specifies a callback method to query about, to determine whether it is a registered member of the Refresh event.
		/// </param>
		/// <returns>true, if a handler of the Refresh event belongs to the same target object as the specified callback method.
		/// </returns>
		public static bool IsRefreshEventHandlerRegistered(Refresh prospectiveHandler)
		{
			if (RefreshEvent != null)
				foreach (var e in RefreshEvent.GetInvocationList())
					if (((Refresh)e).Target.Equals(prospectiveHandler.Target))
						return true;
			return false;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposedValue) return;

			if (!disposing)
			{
				disposedValue = true;
				return;
			}

			BeginningEdit -= TagsGrid_BeginningEdit;
			CellEditEnding -= TagsGrid_CellEditEnding;
			PreviewKeyDown -= DataGrid_PreviewKeyDown;
			CurrentCellChanged -= TagsGrid_BeginningEdit;
			BeginningEdit -= TagsGrid_BeginningEdit;
			ViewUpdater.UnregisterUpdateOpenedViewGridEvent(TagsGrid_UpdateOpenedTagsGridEvent);

			if (oTagsList != null)
			{
				for (int o = 0; o < oTagsList.Count; ++o)
				{
					oTagsList[o].Dispose();
					oTagsList[o] = null;
				}
				oTagsList.Clear();
				oTagsList = null;
			}

			if (beforeInitCache != null)
			{
				foreach (var item in beforeInitCache)
				{
					item.Dispose();
				}
				beforeInitCache.Clear();
				beforeInitCache = null;
			}

			if (oOldValue != null)
			{
				oOldValue.Dispose();
				oOldValue = null;
			}

			if (oEditingItem != null)
			{
				oEditingItem.Dispose();
				oEditingItem = null;
			}

			if (UpdatedItems != null)
			{
				for (int d = 0; d < UpdatedItems.Count; d++)
				{
					UpdatedItems[d].Dispose();
					UpdatedItems[d] = null;
				}
				UpdatedItems.Clear();
				UpdatedItems = null;
			}

			if (oTagErrors != null)
			{
				for (int p = 0; p < oTagErrors.Count; p++)
				{
					oTagErrors[p].Dispose();
					oTagErrors[p] = null;
				}
				oTagErrors.Clear();
			}
			oTagErrors = null;

			oTagsValidationRules = null;

			if (hashApplication != null)
			{
				hashApplication.Clear();
			}
			hashApplication = null;

			if (oTagTypeStrings != null)
			{
				for (int h = 0; h < oTagTypeStrings.Count; h++)
				{
					oTagTypeStrings[h] = null;
				}
				oTagTypeStrings.Clear();
			}
			oTagTypeStrings = null;

			CurrentDocument = null;
			serverTypeName = null;
			HostName = null;

			disposedValue = true;
		}

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
