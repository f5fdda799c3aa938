using System.Windows;

namespace ReportEngine
{
    /// <summary>
    ///     Information about table
    /// </summary>
    public class TableInfo
    {
        /// <summary>
        /// No shown code keeps this array's length equal to ColumnsCount, or CellContent's
        /// dimensions equal to RowsCount by ColumnsCount, so callers must keep them consistent.
        /// Both arrays stay null until set.
        /// </summary>
        private double[] _columnWidth;
        private int _columnsCount;
        private int _rowsCount;
        private FigureHorizontalAnchor _alignment;
        /// <summary>
        /// Defaults to false, so grid lines stay hidden unless set.
        /// </summary>
        private bool _gridVisible;
        private string[,] _cellContent;

        /// <summary>
        ///     Count of columns
        /// </summary>
        public int ColumnsCount
        {
            get { return _columnsCount; }
            set { _columnsCount = value; }
        }

        /// <summary>
        ///     Width of columns
        /// </summary>
        public double[] ColumnWidth
        {
            // Returns the stored array itself, so editing its elements changes this table's widths
            // without going through the setter.
            get { return _columnWidth; }
            set { _columnWidth = value; }
        }

        /// <summary>
        ///     Count of rows
        /// </summary>
        public int RowsCount
        {
            get { return _rowsCount; }
            set { _rowsCount = value; }
        }

        /// <summary>
        ///     Content of cells
        /// </summary>
        public string[,] CellContent
        {
            // Hands out the stored array, as ColumnWidth does.
            get { return _cellContent; }
            set { _cellContent = value; }
        }

        /// <summary>
        ///     Is grid visible
        /// </summary>
        public bool GridVisible
        {
            get { return _gridVisible; }
            set { _gridVisible = value; }
        }

        /// <summary>
        ///     Alignment of table
        /// </summary>
        public FigureHorizontalAnchor Alignment
        {
            get { return _alignment; }
            set { _alignment = value; }
        }
    }
}
