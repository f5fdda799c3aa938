namespace TunnelingEditor
{
    #region Using directives

    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// A row pasted from the clipboard: its tab-separated fields are the left tag, the direction (as copy writes it)
    /// and the right tag.
    /// </summary>
    class TabRow
    {
        public List<string> Cells { get; set; }

        /// <summary>
        /// True when the item holds the same tags and direction as this row.
        /// </summary>
        public bool IsSameRow(TunItem item)
        {
            if (Cells == null || Cells.Count < 3 || item == null)
                return false;

            return item.TagLeft == Cells[0] && item.TagRight == Cells[2] && item.Direction == TunItem.PasteDirectionValue(Cells[1]);
        }
    }
}
