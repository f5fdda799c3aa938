/*
 * Stores one watched data entry as four mutable values: a tag name, a row structure type, a type
 * string and an index string. The three-argument constructor passes an empty string as the index
 * to the four-argument one, so Index is empty rather than null in that case.
 */
#pragma warning disable

namespace Kernel.Helpers
{
    /// <summary>
    /// 自动记录数据出来的索引
    /// </summary>
    public class DataWatcherItem
    {
        private string _TagName;
        public string TagName {
            get { return _TagName; }
            set { _TagName = value; }
        }
        private Kernel.Tag.RowStructType _RowType;
        public Kernel.Tag.RowStructType RowType {
            get { return _RowType; }
            set { _RowType = value; }
        }
        private string _Type;
        public string Type {
            get { return _Type; }
            set { _Type = value; }
        }
        private string _Index;
        public string Index {
            get { return _Index; }
            set { _Index = value; }
        }
        public DataWatcherItem(string tagName, Kernel.Tag.RowStructType rowType, string type)
            : this(tagName, rowType, type, "")
        {
        }
        /// <summary>
        /// Every value goes through its property setter, and each setter here stores the value
        /// unchanged.
        /// </summary>
        public DataWatcherItem(string tagName, Kernel.Tag.RowStructType rowType, string type, string index)
        {
            this.TagName = tagName;
            this.RowType = rowType;
            this.Type = type;
            this.Index = index;
        }

    }
}
