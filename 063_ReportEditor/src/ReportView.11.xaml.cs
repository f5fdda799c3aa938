namespace ReportEditor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Markup;
    using Interfaces;
    using Kernel.Helpers;
    using Objects;
    using res;

    using static Helpers.ReportHelper;

    /// <summary>Interaction logic for ReportView.xaml.</summary>
    public partial class ReportView
    {
        #region Public Methods

        public void InsertDataGrid(TextPointer insertPointer, RDataGrid rDataGrid = null, bool memento = false)
        {
            string datagridContainerName = null;
            reportDocument.CleanupParallelDataLists();
            // During undo or redo no memento is pushed and no new grid is created, so a call
            // without a grid does nothing.
            if (((ReportDocument)Document).InUndoRedo)
            {
                if (rDataGrid == null)
                    return;
            }
            else if (rDataGrid == null)
            {
                // The memento is taken before the new grid is added, so undoing returns to the
                // report without it.
                PushReportMemento(null);
                datagridContainerName = GenerateDataGridName();
                rDataGrid = new RDataGrid(datagridContainerName);
                rDataGrid.Table.Tag = datagridContainerName;
                rDataGrid.Table.Name = datagridContainerName;
                rDataGrid.Table.CellSpacing = 0.123456;
                reportDocument.DataGrids.Add(rDataGrid);
            }

            if (rDataGrid.Table.Tag == null)
            {
                return;
            }

            // Re-inserting a grid with the same tag replaces its entry, so Add below never meets a
            // duplicate key.
            if (reportDocument.DicDataGrids.ContainsKey(rDataGrid.Table.Tag.ToString()))
            {

                reportDocument.DicDataGrids.Remove(rDataGrid.Table.Tag.ToString());
            }
            reportDocument.DicDataGrids.Add(rDataGrid.Table.Tag.ToString(), rDataGrid.Table);

            var figure = new Figure(rDataGrid.Table);
            // The figure tag follows the grid tag, e.g. "DataGrid3" becomes
            // "DatagridTableFigure3".
            figure.Tag = rDataGrid.Table.Tag.ToString().Replace("DataGrid", "DatagridTableFigure");
            reportDocument.InsertElement(figure, insertPointer, RTBReport.Document, RTBReport, false);
            // Moves the caret past the figure so typing continues after the grid.
            rtbReport.Selection.Select(figure.ContentEnd, figure.ContentEnd);
            RTBReport.CaretPosition = figure.ContentEnd;
            figure.Focusable = true;
            figure.Padding = new System.Windows.Thickness(5);
            figure.Focus();
            figure.FlowDirection = System.Windows.FlowDirection.LeftToRight;
            figure.HorizontalAnchor = FigureHorizontalAnchor.PageLeft;
            int.Parse(rDataGrid.Table.Tag.ToString().Replace("DataGrid", ""));
            focusPending = true;
        }

        /// <summary>
        /// Failures are logged and not rethrown, so a failed removal leaves the editor running.
        /// </summary>
        public void RemoveTable()
        {
           
            try
            {
                RemoveTableEx();
            }
            catch (System.Exception ex)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex);
            }
        }

        /// <summary>Finds the first free table index.</summary>
        /// <returns>The <see cref="int"/>.</returns>
        private int FindFreeTableIndex()
        {
            // Lowest key not in TableDictionary; keys 0, 1, 3 give 2.
            var i = 0;

            while (true)
            {
                if (!reportDocument.TableDictionary.ContainsKey(i))
                {
                    break;
                }

                i += 1;
            }

            return i;
        }
        /// <summary>
        /// Returns the lowest unused name, e.g. with DataGrid0 and DataGrid2 taken it yields
        /// DataGrid1.
        /// </summary>
        private string GenerateDataGridName()
        {
            var i = 0;
            var name = "DataGrid";

            while (true)
            {
                if (!reportDocument.DicDataGrids.ContainsKey(name + i.ToString()))
                {
                    return name + i.ToString();
                }

                ++i;
            }
        }
        private int FindFreeDataGridIndex()
        {
            var i = 0;
            var name = "DataGrid";
            while (true)
            {
                if (!reportDocument.DicDataGrids.ContainsKey(name + i.ToString()))
                {
                    return i;
                }
                ++i;
            }
        }
        #endregion Private Methods
    }
}
