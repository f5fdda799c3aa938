using System;
using System.Collections.Generic;

namespace Kernel.Logic
{
    /// <summary>
    /// Orders the tag texts of a logical unit for replacement: longer texts first, so a tag text
    /// that is a substring of another is replaced only after the longer one. Texts of equal
    /// length keep an ordinal order.
    /// </summary>
    public class EventTagComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            int byLength = (y?.Length ?? 0).CompareTo(x?.Length ?? 0);
            return byLength != 0 ? byLength : string.CompareOrdinal(x, y);
        }
    }
}
