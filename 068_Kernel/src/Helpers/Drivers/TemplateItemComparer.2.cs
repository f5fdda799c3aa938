/*
 * Non-generic IComparer that sorts TagsGridDriverItem objects. Items with a blank Tag always sort
 * after items with a non-blank Tag. The remaining ties are ordered by one '¨'-separated field of
 * TemplateItem, or by Tag when the column index is negative. A descending sort negates that
 * result.
 */
using System;
using System.Collections;

namespace Kernel.Helpers.Drivers
{
    public class TemplateItemComparer : IComparer
    {
        private readonly int columnIndex;
        private readonly bool ascending;

        public TemplateItemComparer(int columnIndex, bool ascending)
        {
            this.columnIndex = columnIndex;
            this.ascending = ascending;
        }
        public int Compare(object x, object y)
        {
            var item1= x as TagsGridDriverItem;
            // An object that is not a TagsGridDriverItem compares equal to anything.
            if (item1 == null)
                return 0;
            var item2 = y as TagsGridDriverItem;
            if (item2 == null)
                return 0;

            var empty1 = string.IsNullOrWhiteSpace(item1.Tag);
            var empty2 = string.IsNullOrWhiteSpace(item2.Tag);

            // These early returns come before the direction is applied, so blank tags stay last
            // even in a descending sort.
            if (empty1 && !empty2)
                return 1;
            if (!empty1 && empty2)
                return -1;

            var retval = 0;
            // string.Compare is culture-sensitive. For example, with index 1, the items "a¨b" and
            // "a¨c" compare as "b" against "c".
            if (this.columnIndex >= 0)
                retval = string.Compare(StringLine.GetElement(item1.TemplateItem, this.columnIndex, '¨'), StringLine.GetElement(item2.TemplateItem, this.columnIndex, '¨'));
            else
            {
                // A negative index sorts on the Tag text itself, using an ordering that is also
                // culture-sensitive.
                var compare = item1.Tag.CompareTo(item2.Tag);
                if (this.ascending)
                    return compare;
                return -compare;
            }

            if (!this.ascending)
                return -retval;

            return retval;
        }
    }
}
