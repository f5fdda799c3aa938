/*
 * Holds one chart's width for undo and redo. Restore looks up the chart by name in the chart
 * collection at index _i of the given list and writes the stored width into it. It returns the
 * opposite step, which holds the width the chart had just before.
 */
namespace ReportEditor.Mementos.ChartWidth
{
    using System;
    using Memento;
    using System.Collections;
    using Objects;
    using System.Linq;
    using WPFHelpers.Collections;
    using Editors.PropertyObjects;

    internal class ChartWidthMemento : ReportMemento
    {
        private int _i;
        private String _path;
        private double _width;

        public ChartWidthMemento(int i, string path, double width)
        {
            this._width = width;
            this._path = "";
            this._path = path;
            this._i = i;
        }

        public override IMemento<ArrayList> Restore(ArrayList arraylist)
        {
            RENRIVANObservableCollectionWpf<RChart> charts = (arraylist[_i] as RENRIVANObservableCollectionWpf<RChart>);
            // FirstOrDefault gives null when no chart has this name. In that case the returned
            // step stores width 0, and no chart is changed.
            RChart chart = charts.FirstOrDefault(a => a.Name.Equals(_path));

            // The returned step is built before the write below, so it keeps the width as it was
            // before this restore.
            ChartWidthMemento ret = new ChartWidthMemento(_i,
                (string)_path,
                (chart != null) ? chart.Size._Width : 0);

            if (chart != null)
            {
                ((Editors.AbstractPropertyContainer)chart.Size).InUndoRedo = true;
                chart.Size._Width = _width;
                ((Editors.AbstractPropertyContainer)chart.Size).InUndoRedo = false;
            }

            return ret;
        }
    }
}
