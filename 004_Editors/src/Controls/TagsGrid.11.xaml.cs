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
            
            if (P0GMp3yGco != null)
            {
                P0GMp3yGco(oTag);
            }
        }

        public delegate void UpdateLogicalTree(String strHostName, Kernel.Tag.ITag oTag);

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

            if (PbVMx5ep3f != null)
            {
                PbVMx5ep3f(oTag, oldGroup);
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

            if (i8ZMqFUSgJ != null)
            {
                i8ZMqFUSgJ();
            }
        }

        #endregion

        #region Check Whether An Item With The Same Name Exists

        public delegate bool DocumentExists(String docName);

        //This function returns true if an item with the same name is found
        public bool OnDocumentExists(String docName)
        {
            if (T4hMkopK42 != null)
            {
                return T4hMkopK42(docName);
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
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.ERROR, new MessageData(oException, "TagsGrid"));
            }
        }

        //This function updates the logical tree with new tags added to the grid.
        private void InsertTagIntoLogicalTree()
        {
            if (IpMM6SU6WF == null)
                return;

            if (!eQJM9MeV6t)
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
            IpMM6SU6WF(HostName, oTag);
        }


        //This function keeps track of the edited item on Current Cell Changed Event
        private void Cell_CurrentCell_Changed(Object a, SelectionChangedEventArgs b)
        {
            if (CurrentItem is TagsListItem)
            {
                // A cloned snapshot is stored, so later edits to the live row do not change it.
                eddMRqh0wH = (TagsListItem)((TagsListItem)this.CurrentItem).Clone();
                this.EditingItem = this.CurrentItem as TagsListItem;
                this.InsertTagIntoLogicalTree();
            }
            else
            {
                // Requires eddMRqh0wH to have been set by an earlier call, otherwise this throws.
                eddMRqh0wH.Tag = "";
                eddMRqh0wH.Item = "";
            }
        }

        #region Other Events
        //This function is used when a cell click start to edit (Double Click)
        private void Cell_PreparingCellForEdit(System.Windows.Controls.DataGridCell a, string b)
        {
            TagPicker piTagPicker;
            WPFHelpers.Controls.PhiTextBox piTextBox;
            a.IsEditing = true;
            ContentPresenter poContentPresenter = a.Content as ContentPresenter;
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
            QAeM1Gur7n = true;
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

        private void AutoScroolDown(Object a, ScrollChangedEventArgs scrollChangedArgs)
        {
            if (scrollChangedArgs.VerticalChange != 0.0d)
            {
                if (NdMMMFhE6o.Count > 0)
                    if (scrollChangedArgs.VerticalOffset + scrollChangedArgs.ViewportHeight > scrollChangedArgs.ExtentHeight - 30.0)
                    {
                        vPUpSP1UZn();
                    }
            }
        }

        #endregion

        #region Disposing Functions
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
