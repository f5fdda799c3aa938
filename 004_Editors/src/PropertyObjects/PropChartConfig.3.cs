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
        /// Runs after a saved screen is loaded. Any member missing from the saved data is still
        /// null here, so each gets a default. SetNotificationChanges dereferences all of them
        /// without null checks.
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

            // Relies on the two null checks above, or Count would throw. Only the first serie is
            // checked: if it has no category values while categories exist, every serie is rebuilt
            // from Categories.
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

            // The initial point count defaults to -1, not 0.
            if (m_iInitialPointsCount == null)
                m_iInitialPointsCount = new PropEditInt()
                {
                    Value = -1
                };

            if (LKq3tLQtv5 == null)
                LKq3tLQtv5 = new PropBool()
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

            if (uvf3o4VJ7j == null)
            {
                uvf3o4VJ7j = new PropBrush
                {
                    SelectedBrush = Brushes.Black
                };
            }

            if (kOn34PBd2d == null)
            {
                kOn34PBd2d = new PropBrush
                {
                    SelectedBrush = Brushes.Transparent
                };
            }

            if (eN03blg0ZN == null)
            {
                eN03blg0ZN = new PropBrush
                {
                    SelectedBrush = Brushes.Transparent
                };
            }

            if (dA13IGnKy0 == null)
            {
                dA13IGnKy0 = new PropBrush
                {
                    SelectedBrush = Brushes.Black
                };
            }

            if (K2f3TGdrMZ == null)
            {
                K2f3TGdrMZ = new PropBrush
                {
                    SelectedBrush = Brushes.Black
                };
            }

            // The default range is the hour before load time, taken from the local clock, so two
            // loads can produce different ranges.
            if (Uba3aIQ4P1 == null)
                Uba3aIQ4P1 = new PropEditDateTime()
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
        /// Expects every property object to be non-null, so it must run after deserialization or
        /// construction has filled them in.
        /// </summary>
        public virtual void SetNotificationChanges()
        {
            _series.RegisterOnCollectionChanged(Hvt3hX9N4j);
            _series.RegisterOnPropertyChanging(UmV3uKiw8m);

            // Only the series present at this call get per-item handlers here.
            foreach (var item in _series)
            {
                item.RegisterOnPropertyChanged(Www3vd27i5);
                item.RegisterOnPropertyChanging(hoS3OGZPyG);

                item.RegisterGetScreenTags(HXM3CJxpeE);
            }

            // Changing handlers are skipped at runtime and when IsSubscribed is already true.
            // Changed handlers below are registered in every case.
            if (!IsSubscribed && !ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
            {
                m_bShowLine.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_bHistoricalData.RegisterOnPropertyChanging(ProcessPropertyChanging);
                LKq3tLQtv5.RegisterOnPropertyChanging(ProcessPropertyChanging);
                // _chartType has no default in the deserialization hook, so it must already be set
                // when this runs.
                _chartType.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_iInitialPointsCount.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_bShowGridBorder.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_bShowVerticalLines.RegisterOnPropertyChanging(ProcessPropertyChanging);
                m_bShowHorizontalLines.RegisterOnPropertyChanging(ProcessPropertyChanging);
                kOn34PBd2d.RegisterOnPropertyChanging(ProcessPropertyChanging);
                eN03blg0ZN.RegisterOnPropertyChanging(ProcessPropertyChanging);
                uvf3o4VJ7j.RegisterOnPropertyChanging(ProcessPropertyChanging);
                dA13IGnKy0.RegisterOnPropertyChanging(ProcessPropertyChanging);
                K2f3TGdrMZ.RegisterOnPropertyChanging(ProcessPropertyChanging);
                Uba3aIQ4P1.RegisterOnPropertyChanging(ProcessPropertyChanging);
            }

            m_bShowLine.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_bHistoricalData.RegisterOnPropertyChanged(ProcessPropertyChanged);
            LKq3tLQtv5.RegisterOnPropertyChanged(ProcessPropertyChanged);
            _chartType.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_iInitialPointsCount.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowGridBorder.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowVerticalLines.RegisterOnPropertyChanged(ProcessPropertyChanged);
            m_bShowHorizontalLines.RegisterOnPropertyChanged(ProcessPropertyChanged);
            kOn34PBd2d.RegisterOnPropertyChanged(ProcessPropertyChanged);
            eN03blg0ZN.RegisterOnPropertyChanged(ProcessPropertyChanged);
            uvf3o4VJ7j.RegisterOnPropertyChanged(ProcessPropertyChanged);
            dA13IGnKy0.RegisterOnPropertyChanged(ProcessPropertyChanged);
            K2f3TGdrMZ.RegisterOnPropertyChanged(ProcessPropertyChanged);
            Uba3aIQ4P1.RegisterOnPropertyChanged(ProcessPropertyChanged);
        }
    }
}
