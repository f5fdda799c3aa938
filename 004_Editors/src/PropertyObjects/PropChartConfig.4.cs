using System;
using System.Windows;
using Kernel.Helpers;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable,
                                           System.ComponentModel.IDataErrorInfo, IScreenTagProperty
    {
        /// <summary>
        /// Detaches this object from every option, series and category it listens to, removing both
        /// the changed and the changing handler, so a released config gets no more callbacks. Each
        /// pair here must match what was registered, or that handler stays attached.
        /// </summary>
        public virtual void UnsetNotificationChanges()
        {
            m_bShowLine.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowLine.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_bHistoricalData.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_bHistoricalData.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            Uba3aIQ4P1.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            Uba3aIQ4P1.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_iInitialPointsCount.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_iInitialPointsCount.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_bShowGridBorder.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowGridBorder.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_bShowVerticalLines.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowVerticalLines.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_bShowHorizontalLines.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowHorizontalLines.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            LKq3tLQtv5.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            LKq3tLQtv5.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            _chartType.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            _chartType.UnregisterOnPropertyChanging(ProcessPropertyChanging);

            // Only series still in the collection are detached here. Per-item handlers are removed
            // before the collection's own handlers.
            foreach (Serie serie in _series)
            {
                serie.UnregisterOnPropertyChanged(OnSeriePropertyChanged);
                serie.UnregisterOnPropertyChanging(OnSeriePropertyChanging);
                serie.UnregisterRegisterGetScreenTags(OnSerieGetScreenTags);
            }
            _series.UnregisterOnCollectionChanged(OnSeriesCollectionChanged);
            _series.UnregisterOnPropertyChanging(OnSeriesPropertyChanging);

            foreach (ChartValue cat in _categories)
            {
                cat.UnregisterOnPropertyChanged(OnCategoryPropertyChanged);
                cat.UnregisterOnPropertyChanging(OnCategoryPropertyChanging);
            }
            _categories.UnregisterOnCollectionChanged(OnCategoriesCollectionChanged);
            _categories.UnregisterOnPropertyChanging(OnCategoriesPropertyChanging);

            uvf3o4VJ7j.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            uvf3o4VJ7j.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            dA13IGnKy0.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            dA13IGnKy0.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            kOn34PBd2d.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            kOn34PBd2d.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            eN03blg0ZN.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            eN03blg0ZN.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            K2f3TGdrMZ.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            K2f3TGdrMZ.UnregisterOnPropertyChanging(ProcessPropertyChanging);
        }

        /// <summary>
        /// Senders are matched by reference, and the first match wins. Each known option maps to a
        /// fixed property name rather than the name carried in the event.
        /// </summary>
        public virtual void ProcessPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender == m_bShowLine)
            {
                SetChanged("ShowLine");
            }
            else if (sender == m_bHistoricalData)
            {
                SetChanged("HistoricalData");
            }
            else if (sender == m_bShowGridBorder)
            {
                SetChanged("ShowGridBorder");
            }
            else if (sender == m_bShowVerticalLines)
            {
                SetChanged("ShowVerticalLines");
            }
            else if (sender == m_bShowHorizontalLines)
            {
                SetChanged("ShowHorizontalLines");
            }
            else if (sender == LKq3tLQtv5)
            {
                SetChanged("ShowMarkers");
            }
            else if (sender == uvf3o4VJ7j)
            {
                SetChanged("AxisColor");
            }
            else if (sender == kOn34PBd2d)
            {
                SetChanged("BackgroundColor");
            }
            else if (sender == eN03blg0ZN)
            {
                SetChanged("PlotAreaColor");
            }
            else if (sender == dA13IGnKy0)
            {
                SetChanged("TitleColor");
            }
            else if (sender == K2f3TGdrMZ)
            {
                SetChanged("LegendColor");
            }
            else if (sender == Uba3aIQ4P1)
            {
                SetChanged("HistoricalDataDates");
            }
            else if (sender == ChartType)
            {
                UpdateColorVisibility();
                UpdateShowLineVisibility();
                // PRO3z7iceQ is false only while SelectedSerie is cleared and is set back to true
                // right after. Keep these three lines together.
                PRO3z7iceQ = false;
                SelectedSerie = null;
                PRO3z7iceQ = true;
                SetChanged("ChartType");
                SetChanged("AxisName");
            }
            else if (e.PropertyName != "SelectedSerie"
                     && e.PropertyName != "PieVisibility"
                     && e.PropertyName != "SeriesIndex"
                     && e.PropertyName != "SelectedIndex"
                     && e.PropertyName != "ShowLineVisibility")
            {
                SetChanged(e.PropertyName);
            }
        }
    }
}
