/*
 * Resolves the communication tag for an integration item and drives filtering, sorting and key
 * input for the tags grid. ResolveTag first looks the tag up by name; if that finds nothing or
 * only a dummy tag, it creates a new tag from the item's array properties and returns that tag's
 * first element when it is an array. The filter and sort handlers share one cached view of the
 * grid's items, fetched lazily by whichever runs first.
 */
namespace DriverEditor
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using Editors;
    using Kernel.Helpers.Drivers;
    using Kernel.Tag;

    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        #region Private Methods

        /// <summary>
        /// Returns null only when saving the new tag fails. When the tag was created as an array
        /// with positive sizes, the caller gets element zero rather than the array tag itself.
        /// </summary>
        private ITagComm ResolveTag(TagIntegrationItem tagItem, string address)
        {
            ITagComm tagComm = ResolveIndexedTag(tagItem.TagName);

            if ((tagComm != null) && !TagManager.IsDummyTag(tagComm as ITag))
            {
                return tagComm;
            }

            // Only consulted when no explicit array dimension is set: errorMessages[multiIndex]
            // then names the Comm entry that holds the first array size.
            var multiIndex = JsonHelper.GetMultiIndex(m_oDocument.FullName);

            var dimension = GetIntProperty(tagItem, "__ArrayDimension");
            var size1Int = 0;
            var size2Int = GetIntProperty(tagItem, "__ArraySize2");
            var size3Int = GetIntProperty(tagItem, "__ArraySize3");

            if (dimension > 0)
            {
                size1Int = GetIntProperty(tagItem, "__ArraySize1");
            }
            else if ((multiIndex >= 0) && (errorMessages.Count > multiIndex))
            {
                var propName = errorMessages[multiIndex];
                if (tagItem.Comm.ContainsKey(propName))
                {
                    // A missing entry or a non-numeric value leaves size1Int at 0, so the tag is
                    // saved as a scalar.
                    int.TryParse(tagItem.Comm[propName], out size1Int);
                }
            }

            var error = "";

            // Builds a flat tag name; for example "Motor[2].Speed" becomes "Motor_2__Speed".
            var name = tagItem.TagName.Replace('[', '_').Replace(']', '_').Replace('.', '_');

            // An explicit dimension wins. Otherwise a first size above 1 implies a one-dimensional
            // vector. For example, dimension 0 and size1Int 5 give dim 1, while size1Int 1 gives
            // 0, a scalar.
            var dim = dimension > 0 ? dimension : (size1Int > 1 ? 1 : 0);

            // The error text filled in by SaveNewTag is not passed on; the caller only sees null.
            if (!TagManager.SaveNewTag(name, tagItem.TagType, address, dim, size1Int, size2Int, size3Int, false, ref error))
            {
                return null;
            }

            var tag = TagManager.GetRuntimeTagFromTagName(name);

            if (dim == 1)
            {
                var vector1Dim = tag as Vector1Dim;

                if (vector1Dim != null)
                {
                    if (vector1Dim.Size1.ValueInt > 0)
                    {
                        return vector1Dim[0] as ITagComm;
                    }
                }
            }

            if (dim == 2)
            {
                var vector2Dim = tag as Vector2Dim;

                if (vector2Dim != null)
                {
                    if (vector2Dim.Size1.ValueInt > 0 && vector2Dim.Size2.ValueInt > 0)
                    {
                        return vector2Dim[0, 0] as ITagComm;
                    }
                }
            }

            if (dim == 3)
            {
                var vector3Dim = tag as Vector3Dim;

                if (vector3Dim != null)
                {
                    if (vector3Dim.Size1.ValueInt > 0 && vector3Dim.Size2.ValueInt > 0 && vector3Dim.Size3.ValueInt > 0)
                    {
                        return vector3Dim[0, 0, 0] as ITagComm;
                    }
                }
            }

            // Reached when no dimension-specific block above returned, for example because the
            // cast failed or a size was zero. It retries the tag as a one-dimensional vector.
            if (size1Int > 1)
            {
                var vector = tag as Vector1Dim;

                if (vector != null)
                {
                    if (vector.Size1.ValueInt > 0)
                    {
                        return vector[0] as ITagComm;
                    }
                }
            }

            // Scalar or unmatched case; yields null if the runtime tag does not implement
            // ITagComm.
            return tag as ITagComm;
        }

        private bool HasParentArrayTag(TagIntegrationItem tagItem)
        {
            return !string.IsNullOrEmpty(GetCommValue(tagItem, "__ParentArrayTagName"));
        }

        /// <summary>
        /// Returns 0 both for a missing or non-numeric value and for an explicit zero, so callers
        /// cannot tell these apart.
        /// </summary>
        private int GetIntProperty(TagIntegrationItem tagItem, string str)
        {
            if (int.TryParse(GetCommValue(tagItem, str), out var r))
            {
                return r;
            }

            return 0;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Assigning Filter makes the cached view re-evaluate every item. Clearing the text sets
        /// Filter to null, which shows all rows again.
        /// </summary>
        private void OnFilterTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.tbFilter.Text))
            {
                if (this.itemsView == null)
                {
                    this.itemsView = (ListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(this.gridTags.ItemsSource);
                }

                if (this.itemsView != null)
                {
                    this.itemsView.Filter = this.Filter;
                }
            }
            else
            {
                if (this.itemsView == null)
                {
                    this.itemsView = (ListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(this.gridTags.ItemsSource);
                }

                if (this.itemsView != null)
                {
                    this.itemsView.Filter = null;
                }
            }
        }

        /// <summary>
        /// Case-insensitive substring match on the Tag column; "mot" matches "Motor1". Rows with no
        /// tag text, and objects that are not TagsGridDriverItem, always pass.
        /// </summary>
        public bool Filter(object oItem)
        {
            var item = oItem as TagsGridDriverItem;

            if (item != null)
            {
                var filterString = this.tbFilter.Text;

                if (!string.IsNullOrEmpty(filterString))
                {
                    if (string.IsNullOrEmpty(item.Tag))
                    {
                        return true;
                    }

                    return item.Tag.ToLower().Contains(filterString.ToLower());
                }

                return true;
            }

            return true;
        }

        private void OnColumnSorting(object sender, DataGridSortingEventArgs e)
        {
            // Marking the event handled stops the DataGrid's built-in sort, so only the custom
            // comparer orders the rows.
            e.Handled = true;

            int prg = -1;

            // A non-numeric SortMemberPath is passed to the comparer as -1.
            if (!int.TryParse(e.Column.SortMemberPath, out prg))
            {
                prg = -1;
            }

            if (this.itemsView == null)
            {
                this.itemsView = (ListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(this.gridTags.ItemsSource);
            }

            if (this.itemsView != null)
            {
                // Direction toggles on each click: an unsorted or descending column becomes
                // ascending, and an ascending one becomes descending.
                bool sortAscending = e.Column.SortDirection != ListSortDirection.Ascending;
                e.Column.SortDirection = sortAscending ? ListSortDirection.Ascending : ListSortDirection.Descending;

                this.itemsView.CustomSort = new TemplateItemComparer(prg, sortAscending);
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Lets through only the top-row and numpad digits, Shift, Delete, Backspace, Left,
            // Right, Home, End, Tab and Enter. Any other key is marked handled so it never reaches
            // the focused control.
            if (!(System.Windows.Input.Key.Delete == e.Key ||
                System.Windows.Input.Key.LeftShift == e.Key ||
                System.Windows.Input.Key.RightShift == e.Key ||
                System.Windows.Input.Key.Left == e.Key ||
                System.Windows.Input.Key.Right == e.Key ||
                System.Windows.Input.Key.Home == e.Key ||
                System.Windows.Input.Key.End == e.Key ||
                System.Windows.Input.Key.Tab == e.Key ||
                System.Windows.Input.Key.Enter == e.Key ||
                System.Windows.Input.Key.Back == e.Key ||
                ((System.Windows.Input.Key.D0 <= e.Key) && (System.Windows.Input.Key.D9 >= e.Key)) ||
                ((System.Windows.Input.Key.NumPad0 <= e.Key) && (System.Windows.Input.Key.NumPad9 >= e.Key))))
            {
                e.Handled = true;
            }
        }

        #endregion
    }
}
