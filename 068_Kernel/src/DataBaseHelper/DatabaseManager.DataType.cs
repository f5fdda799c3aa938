namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// The type codes of a data grid column (DataGridColumn.TypeColumn), by which FileHelper.GetCsvValues filters a
        /// column's values.
        /// </summary>
        public static class DataType
        {
            public const int Date = 3;
        }
    }
}
