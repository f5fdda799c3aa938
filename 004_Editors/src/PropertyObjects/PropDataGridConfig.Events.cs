using System.ComponentModel;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// The members the pieces call and no piece declares: the handlers of the child objects' changes and the
    /// column alignment seeding of older report files.
    /// </summary>
    public partial class PropDataGridConfig
    {
        /// <summary>
        /// A brush, the CSV settings, the date filter or a column is about to change: the property of this grid
        /// that holds it is reported as changing (not while an undo or redo replays it).
        /// </summary>
        private void ProcessPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (!InUndoRedo)
                SetChanging(PropertyHolding(sender));
        }

        private void ProcessPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetChanged(PropertyHolding(sender));
        }

        /// <summary>
        /// The name of the property that holds the child object; a column gives "Columns".
        /// </summary>
        private string PropertyHolding(object sender)
        {
            if (sender == headerForeground) return "HeaderForeground";
            if (sender == headerBackground) return "HeaderBackground";
            if (sender == cellForeground) return "CellForeground";
            if (sender == cellBackground) return "CellBackground";
            if (sender == selectedCellForeground) return "SelectedCellForeground";
            if (sender == selectedCellBackground) return "SelectedCellBackground";
            if (sender == csvConfig) return "CsvConfig";
            if (sender == filterDates) return "FilterDates";
            return "Columns";
        }

        /// <summary>
        /// Files saved before the columns had their own alignment take the grid-wide header and cell
        /// alignment for every column.
        /// </summary>
        public void InitializeColumnsAlign(int headerAlign, int cellAlign)
        {
            if (columns == null)
                return;
            foreach (DataGridColumn column in columns)
            {
                column.HeaderAlign = headerAlign;
                column.CellAlign = cellAlign;
            }
        }
    }
}
