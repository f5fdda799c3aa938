/*
 * Shows one document's tags in an editable grid whose DataContext is the oTagsList collection. Two
 * static events are shared by every grid, and their Register methods first remove any matching
 * handler so calls do not stack. Two handlers match when they call the same method and either both
 * belong to grids on the same CurrentDocument or they have the same target. The constructor wires
 * the edit and key handlers and subscribes to ViewUpdater. When another document reports a tag,
 * this grid drops its row for that tag unless the tag is in UpdatedItems.
 */
using Editors.Controls.Validation;
using ConfigSuite;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WPFHelpers.Controls;
using Kernel.Helpers;


namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagsGrid.xaml
    /// </summary>
    public partial class TagsGrid : DataGridFix, IDisposable
    {
        public delegate void UpdateView(Kernel.Tag.ITag oTag, string oldGroup);
        public static event UpdateView UpdateViewEvent;
        /// <summary>
        /// On an empty event the handler is added directly; otherwise matching handlers are removed
        /// first, so registering again replaces a handler instead of adding a second call.
        /// </summary>
        public static void RegisterUpdateView(UpdateView handler)
        {
            if (UpdateViewEvent == null)
                UpdateViewEvent += handler;
            else
            {
                UnregisterUpdateView(handler);
                UpdateViewEvent += handler;
            }
        }
        public static void UnregisterUpdateView(UpdateView handler)
        {
            if (UpdateViewEvent == null) return;

            // GetInvocationList returns a separate array, so removing delegates from the event
            // while looping does not change what the loop visits.
            Delegate[] delegates = UpdateViewEvent.GetInvocationList();

            for (int i = 0; i < delegates.Length; i++)
            {
                var d = delegates[i];

                if (d.Method == handler.Method)
                {
                    // A grid on the same CurrentDocument counts as a match even if it is a
                    // different instance, so a second grid on one document replaces the first
                    // grid's handler.
                    if (handler.Target is TagsGrid && d.Target is TagsGrid &&
                        (d.Target as TagsGrid).CurrentDocument == (handler.Target as TagsGrid).CurrentDocument)
                    {
                        UpdateViewEvent -= (UpdateView)d;
                    }
                    else if (handler.Target == d.Target)
                    {
                        UpdateViewEvent -= (UpdateView)d;
                    }
                }
            }
        }

        public static event InsertNewTag InsertNewTagEvent;
        /// <summary>
        /// Same replace-then-add rule as RegisterUpdateView, applied to InsertNewTagEvent.
        /// </summary>
        public static void RegisterInsertNewTag(InsertNewTag handler)
        {
            if (InsertNewTagEvent == null)
                InsertNewTagEvent += handler;
            else
            {
                UnregisterInsertNewTag(handler);
                InsertNewTagEvent += handler;
            }
        }
        public static void UnregisterInsertNewTag(InsertNewTag handler)
        {
            if (InsertNewTagEvent == null) return;

            Delegate[] delegates = InsertNewTagEvent.GetInvocationList();

            for (int i = 0; i < delegates.Length; i++)
            {
                var d = delegates[i];

                if (d.Method == handler.Method)
                {
                    if (handler.Target is TagsGrid && d.Target is TagsGrid &&
                        (d.Target as TagsGrid).CurrentDocument == (handler.Target as TagsGrid).CurrentDocument)
                    {
                        InsertNewTagEvent -= (InsertNewTag)d;
                    }
                    else if (handler.Target == d.Target)
                    {
                        InsertNewTagEvent -= (InsertNewTag)d;
                    }
                }
            }
        }
        List<TagsListItem> oldItems = new List<TagsListItem>();
        /// <summary>
        /// Matched against the document named in notifications and used when comparing handlers;
        /// starts empty.
        /// </summary>
        string CurrentDocument = "";
        bool isEditingCell;

        /// <summary>
        /// Cleared only while TagsGrid_Highlight sets the selection from code.
        /// </summary>
        bool change = true;

        string serverTypeName;

        List<ITypeString> oTagTypeStrings = new List<ITypeString>();

        Dictionary<string, TagManager> hashApplication = new Dictionary<string, TagManager>();
        private TagsListItem oOldValue = new TagsListItem();
        public TagsListItem ItemOldValue
        {
            get
            {
                return oOldValue;
            }
            set
            {
                oOldValue = value;
            }
        }
        private TagsListItem oEditingItem = new TagsListItem();
        List<TagsListErrorItem> oTagErrors = new List<TagsListErrorItem>();
        int selectedIndex = -1;
        /// <summary>
        /// Tags listed here keep their rows when another document reports the same tag name.
        /// </summary>
        private List<TagsListItem> updatedItems = new List<TagsListItem>();
        public List<TagsListItem> UpdatedItems
        {
            get { return updatedItems; }
            set { updatedItems = value; }
        }

        public int OldSelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
            }
        }
        /// <summary>
        /// Returns -1 when EditingItem is not among the grid's Items.
        /// </summary>
        public int EditingIndex
        {
            get
            {
                return Items.IndexOf(EditingItem);
            }
        }
        public bool IsEditingCell
        {
            get { return isEditingCell; }
        }
        public TagsListItem EditingItem
        {
            get { return oEditingItem; }
            set { oEditingItem = value; }
        }
        private TagsValidationRules oTagsValidationRules = new TagsValidationRules();
        public ObservableCollection<TagsListItem> oTagsList = new ObservableCollection<TagsListItem>();
        public string HostName = "";
        public bool canOrder = true;

        public TagsGrid()
        {
            InitializeComponent();

            // Both a current-cell change and the start of an edit go to the same handler.
            CurrentCellChanged += TagsGrid_BeginningEdit;
            BeginningEdit += TagsGrid_BeginningEdit;
            CellEditEnding += TagsGrid_CellEditEnding;
            PreviewKeyDown += DataGrid_PreviewKeyDown;
            serverTypeName = Kernel.Helpers.ServerType.Database.ToString();
            GridLinesVisibility = System.Windows.Controls.DataGridGridLinesVisibility.All;
            EnableRowVirtualization = true;
            // Bindings in the XAML resolve against the tag collection, so adding or removing items
            // in oTagsList updates the rows.
            DataContext = oTagsList;
            BorderBrush = Brushes.Transparent;

            // Lets notifications from other opened views reach TagsGrid_UpdateOpenedTagsGridEvent.
            ViewUpdater.RegisterUpdateOpenedViewGridEvent(TagsGrid_UpdateOpenedTagsGridEvent);
        }

        public void TagsGrid_Highlight(string tagName)
        {
            int index = 0;
            foreach (TagsListItem item in oTagsList)
            {
                // Comparison ignores case, so "pump1" selects the row tagged "PUMP1". Only the
                // first match is selected, and if nothing matches the selection stays as it was.
                if (item.Tag.ToUpper().Equals(tagName.ToUpper()))
                {
                    index = oTagsList.IndexOf(item);
                    change = false;
                    UnselectAllCells();
                    SelectedIndex = index;
                    change = true;
                    return;
                }
            }
        }

        public void TagsGrid_UpdateOpenedTagsGridEvent(string tag, string document)
        {
            // A notification from this grid's own document is ignored.
            if (document == CurrentDocument)
                return;

            TagsListItem item = oTagsList.FirstOrDefault((tagLi) =>
            {

                // Unlike TagsGrid_Highlight, this lookup is case-sensitive, so "pump1" does not
                // find "PUMP1".
                return tagLi.Tag == tag;

            }) ;
            if (item != null)
            {
                // A row with a pending update keeps this grid's version of the tag instead of
                // being removed.
                if(UpdatedItems.Exists((upditem)=>
                {
                    return upditem.Tag == tag;

                }))
                   return;

                oTagsList.Remove(item);

                // Refreshes the view of Items after the row is removed.
                Items.Refresh();
            }

        }

       
    }
}
