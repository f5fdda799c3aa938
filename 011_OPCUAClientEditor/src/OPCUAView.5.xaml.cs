/*
 * Handles the view's teardown, its resize-driven column widths and the text filter and custom sort
 * on the tags grid. Filtering and sorting share one lazily fetched collection view of TGrid's
 * items, cached in tagsView. Dispose clears that cache, so a later filter or sort fetches the view
 * again.
 */
using Editors;
using Editors.Controls;
using Kernel;
using Memento;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Data;

namespace OPCUAClientEditor
{
    public partial class OPCUAView : System.Windows.Controls.Grid, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Guarded by isDisposed, so repeat calls do nothing. Managed teardown runs only when
        /// disposing is true, but the flag is set either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing)
                {
                    // Detaching these handlers stops the grid and the tag manager from calling
                    // back into a view that is being torn down.
                    TagsGrid.UnregisterUpdateView(TGrid.UpdateGrid);
                    TagsGrid.UnregisterRefreshEvent(OnTagsGridRefresh);
                    TagsGrid.UnregisterSaveDocumentEvent(OnSaveDocument);
                    Kernel.Tag.TagManager.UnregisterOnTagManagerReloaded(OnTagManagerReloaded);

                    PreviewMouseDown -= ActivateDockOnMouseDown;

                    if (undoRedoHistory != null)
                    {
                        undoRedoHistory.Clear();
                        undoRedoHistory = null;
                    }
                    if (controlList != null)
                    {
                        controlList.Clear();
                        controlList = null;
                    }

                    if (m_OPCUADocument != null)
                    {
                        if (m_OPCUADocument.SubscriptionProperties != null)
                        {
                            // The subscription properties are unhooked before the document that
                            // owns them is disposed.
                            m_OPCUADocument.SubscriptionProperties.UnregisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(OnDocumentPropertyChanged));
                            m_OPCUADocument.SubscriptionProperties.UnregisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(OnPropertyChanging));
                        }
                        m_OPCUADocument.UnregisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(OnDocumentPropertyChanged));
                        m_OPCUADocument.UnregisterOnPropertyChanging(new System.ComponentModel.PropertyChangingEventHandler(OnPropertyChanging));

                        // The document is disposed only after its handlers are removed, then
                        // dropped so a second pass skips this block.
                        m_OPCUADocument.Dispose();
                        m_OPCUADocument = null;
                    }

                    // Dropping the cached view makes the next filter or sort fetch the default
                    // view again.
                    tagsView = null;

                    // Sorting is detached before the grid itself is disposed.
                    TGrid.Sorting -= OnGridSorting;
                    TGrid.Dispose();
                }
                isDisposed = true;
            }
        }

        /// <summary>
        /// Applies only when the grid has exactly two columns. The grid never gets narrower than
        /// border plus row header plus both minimum widths, and any extra space goes to column 1.
        /// Example: border 1+1 and header 20 give 22; minimums 100 and 150 give a required 272. A
        /// 250-wide screen sets Width to 272. A 500-wide screen with columns at 100 and 150 gives
        /// an old total of 272, so column 1 grows by 228 to 378. Column 1 is never shrunk here.
        /// </summary>
        private void OnGridSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            Grid oScreenGrid = sender as Grid;
            if (oScreenGrid != null)
            {
                if (TGrid != null)
                {
                    double dWidth = oScreenGrid.ActualWidth;
                    if (TGrid.Columns.Count == 2)
                    {
                        var b = TGrid.BorderThickness;
                        double dHeaderWidth = b.Left + b.Right + TGrid.RowHeaderActualWidth;
                        double dRequiredWidth = dHeaderWidth + TGrid.Columns[0].MinWidth + TGrid.Columns[1].MinWidth;

                        TGrid.Width = dWidth < dRequiredWidth ? dRequiredWidth : dWidth;
                        double dNewWidth = TGrid.Width;

                        double dOldWidth = TGrid.Columns[0].Width.DisplayValue + dHeaderWidth + TGrid.Columns[1].Width.DisplayValue;
                        if (dNewWidth > dOldWidth)
                        {
                            double dWidthToAdd = dNewWidth - dOldWidth;
                            TGrid.Columns[1].Width = new DataGridLength(TGrid.Columns[1].Width.DisplayValue + dWidthToAdd);
                        }
                    }
                }
            }
        }

        private void OnFilterTextChanged(object sender, TextChangedEventArgs e)
        {
            if (tagsView == null)
            {
                tagsView = (ListCollectionView)CollectionViewSource.GetDefaultView(TGrid.ItemsSource);
                if (tagsView == null)
                    return;
            }

            // An empty filter box removes the predicate, so every row shows.
            if (!string.IsNullOrEmpty(tbFilter.Text))
                tagsView.Filter = new Predicate<object>(Filter);
            else
                tagsView.Filter = null;
        }

        /// <summary>
        /// Case-insensitive substring match on Tag: filter "temp" keeps "Boiler.Temperature". Items
        /// with a null or empty Tag, and items that are not TagsListItem, always pass.
        /// </summary>
        public bool Filter(object oItem)
        {
            string oFilter = tbFilter.Text;

            if (oItem is TagsListItem oData)
            {
                if (!string.IsNullOrEmpty(oFilter))
                {
                    if (string.IsNullOrEmpty(oData.Tag))
                        return true;

                    return oData.Tag.ToLower().Contains(oFilter.ToLower());
                }
                else
                    return true;
            }

            return true;
        }

        private void OnGridSorting(object sender, DataGridSortingEventArgs e)
        {
            // Marking the event handled stops the DataGrid's own sort, so only CustomSort orders
            // the rows.
            e.Handled = true;

            if (tagsView == null)
            {
                tagsView = (ListCollectionView)CollectionViewSource.GetDefaultView(TGrid.ItemsSource);
                if (tagsView == null)
                    return;
            }

            var sortDirection = e.Column.SortDirection;
            // The sort direction toggles: an unsorted or descending column becomes ascending, and
            // an ascending one becomes descending. The first click therefore sorts ascending.
            bool sortAscending = (sortDirection == null || sortDirection != System.ComponentModel.ListSortDirection.Ascending);

            // Update sorting state
            e.Column.SortDirection = (sortAscending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);

            // The comparer's first argument is true only when the clicked column sorts by the
            // "Tag" member path.
            IComparer comparer = new TagsListItemComparer(e.Column.SortMemberPath == "Tag", sortAscending);

            // Assigning CustomSort makes the view re-sort its items with the new comparer.
            tagsView.CustomSort = comparer;
        }

        /// <summary>
        /// Reuses the handler that is registered for the tags grid's refresh event.
        /// </summary>
        private void RefreshGrid()
        {
            OnTagsGridRefresh();
        }
    }
}
