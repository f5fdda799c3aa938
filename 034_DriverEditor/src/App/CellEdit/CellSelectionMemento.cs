namespace App.CellEdit
{
    using System;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using Kernel.Helpers.Drivers;
    using Memento;

    /// <summary>
    /// Restores the rows of the tags grid from startRow to endRow as they were when the memento was taken
    /// </summary>
    internal class CellSelectionMemento : StateSnapshots.ArrayListMemento
    {
        private readonly int gridIndex;
        private readonly int startRow;
        private readonly int endRow;
        private readonly IDriverItem[] rows;

        /// <param name="gridIndex">Index of the tags grid in the list of objects</param>
        /// <param name="startRow">First row</param>
        /// <param name="endRow">Last row</param>
        /// <param name="items">The rows (copied)</param>
        public CellSelectionMemento(int gridIndex, int startRow, int endRow, params IDriverItem[] items)
        {
            this.gridIndex = gridIndex;
            this.startRow = startRow;
            this.endRow = endRow;
            this.rows = Array.ConvertAll(items, item => ((ICloneable)item).Clone() as IDriverItem);
        }

        public override IMemento<ArrayList> Restore(ArrayList items)
        {
            var gridItems = ((DataGrid)items[gridIndex]).ItemsSource as ObservableCollection<IDriverItem>;
            IDriverItem[] current = new IDriverItem[endRow - startRow + 1];
            for (int i = startRow; i <= endRow; i++)
                current[i - startRow] = gridItems[i];
            CellSelectionMemento backup = new CellSelectionMemento(gridIndex, startRow, endRow, current);
            for (int i = startRow; i <= endRow; i++)
                gridItems[i] = rows[i - startRow];
            return backup;
        }
    }
}
