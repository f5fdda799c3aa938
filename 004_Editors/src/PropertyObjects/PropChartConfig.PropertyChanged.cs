/*
 * Relays change notifications from the chart's option objects, series and categories to this
 * config, and detaches them when the config is released. ProcessPropertyChanged turns a change in
 * a held option into a change of the config's own property of the same role.
 * UnsetNotificationChanges removes that handler and its changing twin from every option, and
 * removes the series and category handlers. After it runs, those objects no longer reach this
 * config.
 */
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
            // Every option loses both handlers. The changing one is ProcessPropertyChanging, which
            // calls SetChanging, so leaving it attached would keep recording changes on a released
            // config.
            m_bShowLine.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowLine.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_bHistoricalData.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_bHistoricalData.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_historicalDataDates.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_historicalDataDates.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_iInitialPointsCount.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_iInitialPointsCount.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_bShowGridBorder.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowGridBorder.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_bShowVerticalLines.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowVerticalLines.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_bShowHorizontalLines.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowHorizontalLines.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_bShowMarkers.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowMarkers.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            _chartType.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            _chartType.UnregisterOnPropertyChanging(ProcessPropertyChanging);

            // Only series still in the collection are detached here. Per-item handlers are removed
            // before the collection's own handlers.
            foreach (Serie serie in _series)
            {
                // Series use fields_OnPropertyChanged and fields_OnColorsPropertyChanging rather
                // than the Process handlers. These three removals match the ones done in the
                // Remove branch of Series_CollectionChanged.
                serie.UnregisterOnPropertyChanged(fields_OnPropertyChanged);
                serie.UnregisterOnPropertyChanging(fields_OnColorsPropertyChanging);
                serie.UnregisterRegisterGetScreenTags(OnGetScreenTagsHandler);
            }
            // Once this is removed, later adds and removes on _series no longer hook or unhook
            // series handlers.
            _series.UnregisterOnCollectionChanged(Series_CollectionChanged);
            // The collection-level changing handler is fields_OnPropertyChanging, which differs
            // from the per-series fields_OnColorsPropertyChanging removed above.
            _series.UnregisterOnPropertyChanging(fields_OnPropertyChanging);

            // Each category drops its header-changed delegate and its changing handler before the
            // category collection's own handlers are removed.
            foreach (ChartValue cat in _categories)
            {
                cat.UnregisterOnPropertyChanged(tmpDelegateChangedHeader);
                cat.UnregisterOnPropertyChanging(Categories_CollectionPropertyChanging);
            }
            _categories.UnregisterOnCollectionChanged(OnCategoriesCollectionChanged);
            _categories.UnregisterOnPropertyChanging(Categories_PropertyChanging);

            // The colour brushes are detached last, with the same handler pair as the boolean
            // options.
            m_axisColor.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_axisColor.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_titleColor.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_titleColor.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_backgroundColor.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_backgroundColor.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_plotAreaColor.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_plotAreaColor.UnregisterOnPropertyChanging(ProcessPropertyChanging);
            m_legendColor.UnregisterOnPropertyChanged(ProcessPropertyChanged);
            m_legendColor.UnregisterOnPropertyChanging(ProcessPropertyChanging);
        }

        /// <summary>
        /// Senders are matched by reference, and the first match wins. Each known option maps to a
        /// fixed property name rather than the name carried in the event.
        /// </summary>
        public virtual void ProcessPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The name raised comes from the branch, not from the event. Toggling the ShowLine
            // option raises SetChanged("ShowLine") whatever name the option itself reported.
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
            else if (sender == m_bShowMarkers)
            {
                SetChanged("ShowMarkers");
            }
            else if (sender == m_axisColor)
            {
                SetChanged("AxisColor");
            }
            else if (sender == m_backgroundColor)
            {
                SetChanged("BackgroundColor");
            }
            else if (sender == m_plotAreaColor)
            {
                SetChanged("PlotAreaColor");
            }
            else if (sender == m_titleColor)
            {
                SetChanged("TitleColor");
            }
            else if (sender == m_legendColor)
            {
                SetChanged("LegendColor");
            }
            else if (sender == m_historicalDataDates)
            {
                SetChanged("HistoricalDataDates");
            }
            else if (sender == ChartType)
            {
                // A chart type change refreshes colour and show-line visibility before the
                // selected series is cleared.
                UpdateColorVisibility();
                UpdateShowLineVisibility();
                // canChanging is false only while SelectedSerie is cleared and is set back to true
                // right after. Keep these three lines together.
                canChanging = false;
                // If a series was selected, clearing it raises SelectedSerie and SerieVisibility
                // and runs UpdateColorVisibility again. While canChanging is false,
                // fields_OnPropertyChanging skips SetChanging("Series").
                SelectedSerie = null;
                canChanging = true;
                SetChanged("ChartType");
                SetChanged("AxisName");
            }
            else if (e.PropertyName != "SelectedSerie"
                     && e.PropertyName != "PieVisibility"
                     && e.PropertyName != "SeriesIndex"
                     && e.PropertyName != "SelectedIndex"
                     && e.PropertyName != "ShowLineVisibility")
            {
                // Events from any other sender keep their own property name, unless it is one of
                // the five selection or visibility names, which are dropped. For example, a
                // MinAxisX change is forwarded as "MinAxisX", while a SeriesIndex change is not
                // forwarded.
                SetChanged(e.PropertyName);
            }
        }
    }
}
