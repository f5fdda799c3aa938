using System;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// The ICloneable and IComparable members that the class declares it implements and that no piece holds.
    /// </summary>
    public partial class PropDataGridConfig
    {
        /// <summary>A shallow copy: the copy shares the columns, brushes and CSV settings of this configuration.</summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// 0 for a PropDataGridConfig that reads the same data (type, connection, table, query, filter and order),
        /// 1 otherwise: it tests equality and gives no ordering, as the other property objects do.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as PropDataGridConfig;
            if (other == null)
                return 1;
            if (ReferenceEquals(this, other))
                return 0;
            bool same = Type == other.Type && ConnectionItem == other.ConnectionItem && Table == other.Table
                && IsFreeQuery == other.IsFreeQuery && Query == other.Query && Filter == other.Filter && OrderBy == other.OrderBy;
            return same ? 0 : 1;
        }
    }
}
