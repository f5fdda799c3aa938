using System.Collections.Generic;

namespace ReportEditor.Util
{
    /// <summary>
    /// The tables of a report as ReportUtil.GetTablesInfo reads them from the flow document: the alignment of each
    /// table ("Left", "Center", "Right") and the grid-lines setting of each data grid, in document order. The HTML and
    /// PDF output applies them to the converted tables.
    /// </summary>
    public class TablesInfo
    {
        public TablesInfo(List<string> aligns, List<int> gridLinesVisibility)
        {
            Aligns = aligns;
            GridLinesVisibility = gridLinesVisibility;
        }

        public List<string> Aligns { get; }

        public List<int> GridLinesVisibility { get; }
    }
}
