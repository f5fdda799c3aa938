/*
 * Tears down a chart configuration property container. Each child setting, series item and
 * category item has its changing and changed handlers detached from this container, is disposed,
 * and has its reference set to null. The two tag dictionaries are emptied and dropped, and the
 * historical dates object is disposed. Base cleanup runs last, and a flag makes later calls return
 * at once.
 */
namespace Editors.PropertyObjects;


using Kernel.Tag;
using Kernel.Helpers;

using WPFHelpers.Collections;

public partial class PropChartConfig : AbstractPropertyContainer, IScreenTagProperty
{
	protected override void Dispose( bool disposing )
	{
		// A repeated call stops here, so handlers are not detached and children are not disposed
		// twice.
		if ( _disposed )
			return;

		// When disposing is false, none of the children are touched and only the base cleanup
		// below runs.
		if ( disposing )
		{
			if ( _chartType != null )
			{
				// Handlers come off before Dispose, so this container stops handling changes from
				// a child that is being torn down.
				_chartType.UnregisterOnPropertyChanging(ProcessPropertyChanging);
				_chartType.UnregisterOnPropertyChanged(ProcessPropertyChanged);
				_chartType.Dispose();
				_chartType = null;
			}

			if ( _series != null )
			{
				// The collection's own handlers are removed before items are nulled and the list
				// cleared, so those changes do not reach this container's series handlers.
				_series.UnregisterOnCollectionChanged(OnSeriesCollectionChanged);
				_series.UnregisterOnPropertyChanging(OnSeriesPropertyChanging);

				for ( int i = 0; i < _series.Count; i++ )
				{
					_series[i].UnregisterOnPropertyChanging(OnSeriePropertyChanging);
					_series[i].UnregisterOnPropertyChanged(OnSeriePropertyChanged);
					_series[i].Dispose();
					_series[i] = null;
				}
				_series.Clear();
				_series = null;
			}

			if ( _categories != null )
			{
				// Categories are torn down in the same order as series.
				_categories.UnregisterOnCollectionChanged(OnCategoriesCollectionChanged);
				_categories.UnregisterOnPropertyChanging(OnCategoriesPropertyChanging);

				for ( int i = 0; i < _categories.Count; i++ )
				{
					_categories[i].UnregisterOnPropertyChanging(OnCategoryPropertyChanging);
					_categories[i].UnregisterOnPropertyChanged(OnCategoryPropertyChanged);
					_categories[i].Dispose();
					_categories[i] = null;
				}
				_categories.Clear();
				_categories = null;
			}

			// The scalar settings share ProcessPropertyChanging and ProcessPropertyChanged with
			// the chart type, and each is detached the same way.
			if ( m_bShowLine != null )
			{
				m_bShowLine.UnregisterOnPropertyChanging(ProcessPropertyChanging);
				m_bShowLine.UnregisterOnPropertyChanged(ProcessPropertyChanged);
				m_bShowLine.Dispose();
				m_bShowLine = null;
			}

			if ( m_bHistoricalData != null )
			{
				m_bHistoricalData.UnregisterOnPropertyChanging(ProcessPropertyChanging);
				m_bHistoricalData.UnregisterOnPropertyChanged(ProcessPropertyChanged);
				m_bHistoricalData.Dispose();
				m_bHistoricalData = null;
			}

			if ( m_iInitialPointsCount != null )
			{
				m_iInitialPointsCount.UnregisterOnPropertyChanging(ProcessPropertyChanging);
				m_iInitialPointsCount.UnregisterOnPropertyChanged(ProcessPropertyChanged);
				m_iInitialPointsCount.Dispose();
				m_iInitialPointsCount = null;
			}

			if ( m_bShowGridBorder != null )
			{
				m_bShowGridBorder.UnregisterOnPropertyChanging(ProcessPropertyChanging);
				m_bShowGridBorder.UnregisterOnPropertyChanged(ProcessPropertyChanged);
				m_bShowGridBorder.Dispose();
				m_bShowGridBorder = null;
			}

			if ( m_bShowVerticalLines != null )
			{
				m_bShowVerticalLines.UnregisterOnPropertyChanging(ProcessPropertyChanging);
				m_bShowVerticalLines.UnregisterOnPropertyChanged(ProcessPropertyChanged);
				m_bShowVerticalLines.Dispose();
				m_bShowVerticalLines = null;
			}

			if ( m_bShowHorizontalLines != null )
			{
				m_bShowHorizontalLines.UnregisterOnPropertyChanging(ProcessPropertyChanging);
				m_bShowHorizontalLines.UnregisterOnPropertyChanged(ProcessPropertyChanged);
				m_bShowHorizontalLines.Dispose();
				m_bShowHorizontalLines = null;
			}

			if ( m_dTagsToSubscribe != null )
			{
				// The entries in both tag dictionaries are not disposed; the dictionaries are only
				// emptied and released.
				m_dTagsToSubscribe.Clear();
				m_dTagsToSubscribe = null;
			}

			if ( m_dSubscribedTags != null )
			{
				m_dSubscribedTags.Clear();
				m_dSubscribedTags = null;
			}

			if ( m_oHistoricalDataDates != null )
			{
				m_oHistoricalDataDates.Dispose();
				m_oHistoricalDataDates = null;
			}
		}
		// If base cleanup throws, the flag stays unset and a later call runs again.
		base.Dispose(disposing);
		_disposed = true;
	}
}
