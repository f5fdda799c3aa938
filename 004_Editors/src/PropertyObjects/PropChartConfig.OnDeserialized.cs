/*
 * Repairs a chart configuration after deserialization and then connects its change notifications.
 * The OnDeserialized hook gives each null collection an empty one and each null chart option a
 * default value object. When categories exist but the first series has no category values, it
 * rebuilds every series through UpdateSerie. SetNotificationChanges later subscribes this object's
 * handlers to the series collection, to each series and to every option object. It dereferences
 * those option fields without null checks, so it relies on the defaults having been filled in
 * first.
 */
using Kernel.Helpers;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Runtime.Serialization;
using ConfigSuite.RuntimeConfiguration;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        /// <summary>
        /// Runs after the serializer has set the fields, so any field absent from the stored data
        /// is still null here and gets a default.
        /// </summary>
        [OnDeserialized]
        void PropChartConfig_OnDeserialized(StreamingContext sc)
        {
            if (Categories == null)
            {
                Categories = new RENRIVANObservableCollectionWpf<ChartValue>();
            }

            if (Series == null)
            {
                Series = new RENRIVANObservableCollectionWpf<Serie>();
            }

            // Only the first series is inspected. If it has no category values while categories
            // exist, every series is rebuilt. With no categories or no series, nothing is rebuilt.
            if (Categories.Count > 0 && Series.Count > 0 && Series[0].CategoryValues.Count == 0)
            {
                foreach (var item in Series)
                {
                    UpdateSerie(item);
                }
            }

            if (m_bShowLine == null)
            {
                m_bShowLine = new PropBool
                {
                    Value = false
                };
            }

            if (m_bHistoricalData == null)
            {
                m_bHistoricalData = new PropBool
                {
                    Value = false
                };
            }

            // The initial point count defaults to -1 when none was stored.
            if (m_iInitialPointsCount == null)
                m_iInitialPointsCount = new PropEditInt()
                {
                    Value = -1
                };

            if (m_bShowMarkers == null)
                m_bShowMarkers = new PropBool()
                {
                    Value = false
                };

            if (m_bShowGridBorder == null)
            {
                m_bShowGridBorder = new PropBool
                {
                    Value = false
                };
            }

            if (m_bShowVerticalLines == null)
            {
                m_bShowVerticalLines = new PropBool
                {
                    Value = false
                };
            }

            if (m_bShowHorizontalLines == null)
            {
                m_bShowHorizontalLines = new PropBool
                {
                    Value = false
                };
            }

            // Axis, title and legend brushes default to black, while background and plot area
            // default to transparent.
            if (m_axisColor == null)
            {
                m_axisColor = new PropBrush
                {
                    SelectedBrush = Brushes.Black
                };
            }

            if (m_backgroundColor == null)
            {
                m_backgroundColor = new PropBrush
                {
                    SelectedBrush = Brushes.Transparent
                };
            }

            if (m_plotAreaColor == null)
            {
                m_plotAreaColor = new PropBrush
                {
                    SelectedBrush = Brushes.Transparent
                };
            }

            if (m_titleColor == null)
            {
                m_titleColor = new PropBrush
                {
                    SelectedBrush = Brushes.Black
                };
            }

            if (m_legendColor == null)
            {
                m_legendColor = new PropBrush
                {
                    SelectedBrush = Brushes.Black
                };
            }

            // The default history range is the hour before the moment of deserialization, with
            // both combo indexes at 0 and empty tag names for the start and end dates.
            if (m_historicalDataDates == null)
                m_historicalDataDates = new PropEditDateTime()
                {
                    StartDate = DateTime.Now.AddHours(-1),
                    EndDate = DateTime.Now,
                    IndexCBStart = 0,
                    IndexCBEnd = 0,
                    TagNameStartDate = string.Empty,
                    TagNameEndDate = string.Empty,
                };
        }

        /// <summary>
        /// Subscribes the series collection, each series present at call time and all fourteen
        /// option objects to this object's handlers. The loop covers only the items in _series when
        /// this runs.
        /// </summary>
        public virtual void SetNotificationChanges()
        {
            _series.RegisterOnCollectionChanged(Series_CollectionChanged);
            _series.RegisterOnPropertyChanging(fields_OnPropertyChanging);

            foreach (var item in _series)
            {
                // Series items report changes to fields_OnPropertyChanged but route changing
                // notifications to fields_OnColorsPropertyChanging, not to the
                // fields_OnPropertyChanging used for the collection.
                item.RegisterOnPropertyChanged(fields_OnPropertyChanged);
                item.RegisterOnPropertyChanging(fields_OnColorsPropertyChanging);

                // Each series gets the screen-tag handler, so its tag requests are answered by
                // OnGetScreenTagsHandler.
                item.RegisterGetScreenTags(OnGetScreenTagsHandler);
            }

            // Changing handlers go on the option objects only when IsSubscribed is false and the
            // program is not in runtime mode. At runtime the options get only the Changed handlers
            // below.
            if (!IsSubscribed && !ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
            {
                m_bShowLine.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_bHistoricalData.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_bShowMarkers.RegisterOnPropertyChanging(ProcessPropertyChanging);
                _chartType.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_iInitialPointsCount.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_bShowGridBorder.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_bShowVerticalLines.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_bShowHorizontalLines.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_backgroundColor.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_plotAreaColor.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_axisColor.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_titleColor.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_legendColor.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_historicalDataDates.RegisterOnPropertyChanging(ProcessPropertyChanging);
            }

            // These Changed subscriptions are made on every call, whatever IsSubscribed or the
            // runtime flag says. They cover the same fourteen option objects as the block above.
            m_bShowLine.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_bHistoricalData.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowMarkers.RegisterOnPropertyChanged(ProcessPropertyChanged);
            _chartType.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_iInitialPointsCount.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowGridBorder.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowVerticalLines.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowHorizontalLines.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_backgroundColor.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_plotAreaColor.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_axisColor.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_titleColor.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_legendColor.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_historicalDataDates.RegisterOnPropertyChanged(ProcessPropertyChanged);
        }
    }
}
