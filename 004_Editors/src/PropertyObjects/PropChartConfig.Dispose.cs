/*
 * Tears down a chart configuration's owned property objects when it is disposed. Series and
 * categories are handled first: their collection handlers are detached, then each item's handlers,
 * then each item is disposed and its slot nulled, and the collection is cleared and dropped. The
 * scalar option objects follow the same pattern with the shared ProcessPropertyChanging and
 * ProcessPropertyChanged handlers. The two tag lookups are emptied, the historical dates object is
 * disposed, and control then passes to the base class before the disposed flag is set.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using Kernel.Helpers;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        /// <summary>
        /// When disposing is false, the managed teardown is skipped, but base.Dispose still runs
        /// and the flag is still set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A repeat call returns here and does not reach base.Dispose again. The flag is set
            // only after the base call returns, so if base.Dispose throws, a later call runs the
            // whole teardown again.
            if (_disposed)
                return;

            if (disposing)
            {
                if (_series != null)
                {
                    // The handlers are passed as new delegate instances. Delegates built from the
                    // same instance method on the same object compare equal, so each one matches
                    // the delegate that was registered earlier. The collection-level handlers are
                    // detached before the loop, so the slot nulling and Clear below are no longer
                    // routed into Series_CollectionChanged.
                    _series.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(Series_CollectionChanged));
                    _series.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(fields_OnPropertyChanging));
                    // Indexed loop rather than foreach, because the body assigns into the
                    // collection.
                    for (int i = 0; i < _series.Count; i++)
                    {
                        _series[i].UnregisterOnPropertyChanged(new PropertyChangedEventHandler(fields_OnPropertyChanged));
                        _series[i].UnregisterOnPropertyChanging(new PropertyChangingEventHandler(fields_OnColorsPropertyChanging));
                        // Each series carries three subscriptions back to this object, and all
                        // three are removed before the series is disposed.
                        _series[i].UnregisterRegisterGetScreenTags(new Serie.GetScreenTagsHandler(OnGetScreenTagsHandler));
                        _series[i].Dispose();
                        // The slot is set to null before Clear, so the collection briefly holds
                        // nulls.
                        _series[i] = null;
                    }
                    _series.Clear();
                    _series = null;
                }

                if (_categories != null)
                {
                    _categories.UnregisterOnCollectionChanged(new NotifyCollectionChangedEventHandler(OnCategoriesCollectionChanged));
                    _categories.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(Categories_PropertyChanging));
                    // Mirrors the series loop: the header and collection handlers are removed,
                    // then each category is disposed and its slot nulled.
                    for (int i = 0; i < _categories.Count; i++)
                    {
                        _categories[i].UnregisterOnPropertyChanged(new PropertyChangedEventHandler(tmpDelegateChangedHeader));
                        _categories[i].UnregisterOnPropertyChanging(new PropertyChangingEventHandler(Categories_CollectionPropertyChanging));
                        _categories[i].Dispose();
                        _categories[i] = null;
                    }
                    _categories.Clear();
                    _categories = null;
                }

                // Every scalar option below is subscribed to the same pair of shared handlers.
                // Each block detaches both, disposes the object and nulls the field. A null field
                // is skipped, so a partly built object can still be disposed.
                if (m_bShowLine != null)
                {
                    m_bShowLine.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(ProcessPropertyChanging));
                    m_bShowLine.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(ProcessPropertyChanged));
                    m_bShowLine.Dispose();
                    m_bShowLine = null;
                }

                if (m_bHistoricalData != null)
                {
                    m_bHistoricalData.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(ProcessPropertyChanging));
                    m_bHistoricalData.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(ProcessPropertyChanged));
                    m_bHistoricalData.Dispose();
                    m_bHistoricalData = null;
                }

                if (_chartType != null)
                {
                    _chartType.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(ProcessPropertyChanging));
                    _chartType.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(ProcessPropertyChanged));
                    _chartType.Dispose();
                    _chartType = null;
                }

                if (m_iInitialPointsCount != null)
                {
                    m_iInitialPointsCount.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(ProcessPropertyChanging));
                    m_iInitialPointsCount.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(ProcessPropertyChanged));
                    m_iInitialPointsCount.Dispose();
                    m_iInitialPointsCount = null;
                }

                if (m_bShowGridBorder != null)
                {
                    m_bShowGridBorder.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(ProcessPropertyChanging));
                    m_bShowGridBorder.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(ProcessPropertyChanged));
                    m_bShowGridBorder.Dispose();
                    m_bShowGridBorder = null;
                }

                if (m_bShowVerticalLines != null)
                {
                    m_bShowVerticalLines.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(ProcessPropertyChanging));
                    m_bShowVerticalLines.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(ProcessPropertyChanged));
                    m_bShowVerticalLines.Dispose();
                    m_bShowVerticalLines = null;
                }

                if (m_bShowHorizontalLines != null)
                {
                    m_bShowHorizontalLines.UnregisterOnPropertyChanging(new PropertyChangingEventHandler(ProcessPropertyChanging));
                    m_bShowHorizontalLines.UnregisterOnPropertyChanged(new PropertyChangedEventHandler(ProcessPropertyChanged));
                    m_bShowHorizontalLines.Dispose();
                    m_bShowHorizontalLines = null;
                }

                // The tag lookups are only emptied and dropped; their entries are not disposed
                // here.
                if (m_dTagsToSubscribe != null)
                {
                    m_dTagsToSubscribe.Clear();
                    m_dTagsToSubscribe = null;
                }

                if (m_dSubscribedTags != null)
                {
                    m_dSubscribedTags.Clear();
                    m_dSubscribedTags = null;
                }

                // Unlike the option objects above, no handlers are detached from this object
                // before it is disposed.
                if (m_historicalDataDates != null)
                {
                    m_historicalDataDates.Dispose();
                    m_historicalDataDates = null;
                }
            }

            // The base class runs after the owned objects are released, so its teardown sees all
            // of these fields already null.
            base.Dispose(disposing);
            _disposed = true;
        }
    }
}
