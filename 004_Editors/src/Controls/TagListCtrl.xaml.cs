/*
 * Orders TagsListItem rows for a sort, by tag text or by item text, with blank-tag rows placed
 * after all others.
 */
using System;
using System.Collections;
using System.Windows.Controls;

namespace Editors.Controls
{
    public class TagsListItemComparer : IComparer
    {
        private readonly bool isTagColumn;
        private readonly bool ascending;

        public TagsListItemComparer(bool isTagColumn, bool ascending)
        {
            this.ascending = ascending;
            this.isTagColumn = isTagColumn;
        }

        public int Compare(object x, object y)
        {
            TagsListItem a = x as TagsListItem;
            // A null or non-TagsListItem argument compares as equal to anything.
            if (a == null) return 0;
            TagsListItem b = y as TagsListItem;
            if (b == null) return 0;

            bool aEmpty = string.IsNullOrWhiteSpace(a.Tag);
            bool bEmpty = string.IsNullOrWhiteSpace(b.Tag);

            // Handling the "empty" string
            if (aEmpty && !bEmpty) return 1;
            else if (!aEmpty && bEmpty) return -1;

            int result = (this.isTagColumn) ? string.Compare(a.Tag, b.Tag) : a.Item.CompareTo(b.Item);

            // The sign flip happens only here, after the blank-tag check, so blank tags stay last
            // in descending order too.
            return (ascending == true) ? result : -result;
        }
    }
}
