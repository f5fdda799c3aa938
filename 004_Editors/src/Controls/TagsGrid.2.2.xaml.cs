/*
 * A WPF data grid that shows the tag list oTagsList and keeps it in step with other open views.
 * The constructor sets tpt96loJTAD and xNR968m8DF6, loads the markup, binds the grid to oTagsList,
 * hooks edit, key and current-cell handlers, and registers for the shared opened-view grid update.
 * Two static events are kept with lock-free compare-exchange accessors. Their Register methods
 * first drop matching handlers, so each handler method is subscribed at most once per grid
 * tpt96loJTAD value. Tag-based highlighting and cross-document removal work directly on oTagsList.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using Kernel.Helpers;
using Editors.Controls.Validation;
using System.Threading;
using Kernel.Tag;
using System.Windows.Automation.Peers;
using System.Linq;

namespace Editors.Controls
{
    public partial class TagsGrid : WPFHelpers.Controls.DataGridFix, IDisposable
    {
        public TagsGrid()
            : base()
        {
            this.tpt96loJTAD = "";
            // Stores the enum member name as a string, not the enum value.
            this.xNR968m8DF6 = ServerType.Undefined.ToString();

            // Assignments below come after the markup is loaded, so they take precedence over any
            // values the markup sets for the same properties.
            InitializeComponent();

            // VDataGrid допинг параметров для корректной работы с виртуализацией
            this.BorderBrush = Brushes.Transparent;
            this.GridLinesVisibility = DataGridGridLinesVisibility.All;
            this.EnableRowVirtualization = true;
            // Bindings inside the grid resolve against the tag list itself.
            this.DataContext = oTagsList;

            this.BeginningEdit += new EventHandler<DataGridBeginningEditEventArgs>(SeA96cvj3Qp);
            this.CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(sj5966aDTW1);
            this.PreviewKeyDown += new KeyEventHandler(ihM96je6c2B);
            this.CurrentCellChanged += new EventHandler<EventArgs>(osc96H6r2H9);

            // Every constructed grid adds its own callback for updates from other opened views.
            ViewUpdater.RegisterUpdateOpenedViewGridEvent(new ViewUpdater.UpdateOpenedViewGrid(TagsGrid_UpdateOpenedTagsGridEvent));
        }

        public static event UpdateView UpdateViewEvent
        {
            // Lock-free add: the combined delegate is published only if the field still holds the
            // snapshot it was built from. Otherwise CompareExchange returns the newer value and
            // the loop retries with it.
            add
            {
                UpdateView current = vII96wnnKfw;
                UpdateView previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref vII96wnnKfw, (UpdateView)Delegate.Combine(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
            // Same retry loop. Delegate.Remove drops the last matching entry and returns the list
            // unchanged if the handler is absent.
            remove
            {
                UpdateView current = vII96wnnKfw;
                UpdateView previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref vII96wnnKfw, (UpdateView)Delegate.Remove(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
        }

        public static event InsertNewTag InsertNewTagEvent
        {
            // Same compare-exchange pattern as UpdateViewEvent, applied to V1D96fXiQya.
            add
            {
                InsertNewTag current = V1D96fXiQya;
                InsertNewTag previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref V1D96fXiQya, (InsertNewTag)Delegate.Combine(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
            remove
            {
                InsertNewTag current = V1D96fXiQya;
                InsertNewTag previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref V1D96fXiQya, (InsertNewTag)Delegate.Remove(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
        }

        #region Variables

        public TagsListItem ItemOldValue
        {
            get { return Clf96Wrk7qG; }
        }
        public List<TagsListItem> UpdatedItems
        {
            get { return B7C9c0AdSEm; }
            set { B7C9c0AdSEm = value; }
        }
        public int OldSelectedIndex
        {
            get { return BrJ96zM9Z9M; }
        }
        public int EditingIndex
        {
            // Gives -1 when EditingItem is null or is no longer among the grid items.
            get { return this.Items.IndexOf(this.EditingItem); }
        }

        public bool IsEditingCell
        {
            get
            {
                return pJf96V5LMa4;
            }
        }
        public TagsListItem EditingItem
        {
            get
            {
                return T9V96aWLQsu;
            }
            set
            {
                T9V96aWLQsu = value;

            }
        }
        #endregion

        #region Update_Event

        public delegate void UpdateView(Kernel.Tag.ITag oTag, string oldGroup);
        public static void RegisterUpdateView(UpdateView handler)
        {
            // With existing subscribers, matching entries are removed before adding, so
            // registering twice leaves one subscription rather than two.
            if (vII96wnnKfw != null)
            {
                UnregisterUpdateView(handler);
                UpdateViewEvent += handler;
            }
            else
            {
                UpdateViewEvent += handler;
            }
        }
        public static void UnregisterUpdateView(UpdateView handler)
        {
            if (vII96wnnKfw != null)
            {
                // GetInvocationList returns an array snapshot, so unsubscribing inside the loop
                // does not disturb the iteration.
                foreach (Delegate d in vII96wnnKfw.GetInvocationList())
                {
                    if (d.Method == handler.Method)
                    {
                        // Grid targets match on equal tpt96loJTAD rather than on identity. A
                        // second grid with the same value therefore replaces the first grid's
                        // subscription instead of adding beside it.
                        if (handler.Target is TagsGrid)
                        {
                            if ((d.Target as TagsGrid).tpt96loJTAD == (handler.Target as TagsGrid).tpt96loJTAD)
                            {
                                UpdateViewEvent -= (UpdateView)d;
                            }

                        }
                        else
                        {
                            // Other targets must be the same object; two static handlers both have
                            // a null Target and so match.
                            if (handler.Target != d.Target)
                            {
                                continue;
                            }
                            UpdateViewEvent -= (UpdateView)d;
                        }
                    }
                }
            }
        }

        #endregion

        #region Insert New Tag

        public static void RegisterInsertNewTag(InsertNewTag handler)
        {
            // Mirrors RegisterUpdateView: any matching InsertNewTag handlers are removed before
            // the new one is added.
            if (V1D96fXiQya != null)
            {
                UnregisterInsertNewTag(handler);
                InsertNewTagEvent += handler;
            }
            else
            {
                InsertNewTagEvent += handler;
            }

        }
        public static void UnregisterInsertNewTag(InsertNewTag handler)
        {
            if (V1D96fXiQya != null)
            {
                foreach (Delegate d in V1D96fXiQya.GetInvocationList())
                {
                    // Matching follows the same rules as UnregisterUpdateView, by method first and
                    // then by tpt96loJTAD or target identity.
                    if (d.Method == handler.Method)
                    {
                        if (handler.Target is TagsGrid)
                        {
                            if ((d.Target as TagsGrid).tpt96loJTAD == (handler.Target as TagsGrid).tpt96loJTAD)
                            {
                                InsertNewTagEvent -= (InsertNewTag)d;
                            }

                        }
                        else
                        {
                            if (handler.Target != d.Target)
                            {
                                continue;
                            }
                            InsertNewTagEvent -= (InsertNewTag)d;
                        }
                    }
                }
            }
        }

        #endregion

        // синхронизация грида по тэгу

        public void TagsGrid_Highlight(string tagName)
        {

            foreach (TagsListItem item in oTagsList)
            {
                // Case-insensitive through ToUpper, so "pump1" finds "PUMP1"; only the first match
                // is selected.
                if (item.Tag.ToUpper().Equals(tagName.ToUpper()))
                {
                    int k = oTagsList.IndexOf(item);
                    // frL96L6cEjm is false while the selection is cleared and moved, and true
                    // again once it is done.
                    frL96L6cEjm = false;
                    this.UnselectAllCells();
                    this.SelectedIndex = k;
                    frL96L6cEjm = true;

                    // Leaves after the first hit. If no tag matches, the selection stays as it
                    // was.
                    return;
                }
            }

        }

        public void TagsGrid_UpdateOpenedTagsGridEvent(string tag, string document)
        {
            // Notifications whose document equals this grid's tpt96loJTAD are ignored.
            if (document == tpt96loJTAD)
            {
                return;
            }
            // Exact, case-sensitive comparison, unlike TagsGrid_Highlight.
            TagsListItem item1 = oTagsList.FirstOrDefault(p => p.Tag == tag);
            // Nothing is removed when the tag is absent or already appears in UpdatedItems.
            if (item1 == null || UpdatedItems.Exists(delegate (TagsListItem item) { return item.Tag == item1.Tag; }))
            {
                return;
            }
            // удаление
            oTagsList.Remove(item1);

            // Makes the grid re-read its items after the list changed.
            this.Items.Refresh();
        }

    }
}
