/*
 * Wraps a list of column definitions; the getter returns the live list for in-place edits, and the
 * setter may replace it or set it to null.
 */
using System.Collections.Generic;
namespace Kernel.Schema
{
    internal sealed class ColumnGroup
    {
        private List<ColumnDefinition> columns;

        public List<ColumnDefinition> Columns
        {
            get
            {
                return columns;
            }
            set
            {
                columns = value;
            }
        }

        public ColumnGroup()
        {
            columns = new List<ColumnDefinition>();
        }
    }
}
