/*
 * Works out which chart editor panels are shown, using the selected index of _chartType and the
 * ShowChartType setting, and passes change notifications from the chart type and pie settings up
 * to this container. The derived visibility properties have no setters, so the Update methods must
 * be called to raise their notifications after their inputs change. The event relays ignore
 * ShowTagPicker changes.
 */
using System;
using System.ComponentModel;
using Kernel.Helpers;
using System.Windows;
using WPFHelpers.Collections;
using Kernel;
using System.Windows.Controls;
using System.Linq.Expressions;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        /// <summary>
        /// Any chart type change other than a ShowTagPicker toggle is announced as a pending change
        /// to Categories.
        /// </summary>
        private void _chartType_PropertyChanging(object a, PropertyChangingEventArgs b)
        {
            if (b.PropertyName == "ShowTagPicker")
                return;
            SetChanging("Categories");
        }

        /// <summary>
        /// PieVisibility depends only on _chartType, so a caller raises its notification here after
        /// the selection changes.
        /// </summary>
        public void UpdateColorVisibility()
        {
            SetChanged("PieVisibility");
        }
        /// <summary>
        /// ShowLineVisibility reads both ShowChartType and the selected index, while
        /// ScatterVisibility reads only the index, so both are announced again.
        /// </summary>
        public void UpdateShowLineVisibility()
        {
            SetChanged("ShowLineVisibility");
            SetChanged("ScatterVisibility");
        }

        /// <summary>
        /// Changes inside the pie settings are reported as changes to the whole PieConfig property.
        /// </summary>
        private void _pieConfig_PropertyChanging(object a, PropertyChangingEventArgs b)
        {
            if (b.PropertyName == "ShowTagPicker")
                return;
            SetChanging("PieConfig");
        }
        private void _pieConfig_PropertyChanged(object a, PropertyChangedEventArgs b)
        {
            if (b.PropertyName == "ShowTagPicker")
                return;
            SetChanged("PieConfig");
        }

        public Visibility PieVisibility
        {
            get
            {
                if (_chartType.SelectedIndex == 1)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }
        public virtual Visibility ScatterVisibility
        {
            get
            {
                if (_chartType.SelectedIndex == 5 || _chartType.SelectedIndex == 2)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }
        public Visibility NotPieGraphicsVisibility
        {
            get
            {
                // Both Visible and Hidden collapse this panel. Only Collapsed lets the pie check
                // decide: for example, Collapsed with index 3 gives Visible.
                if (ShowChartType != Visibility.Collapsed)
                {
                    return Visibility.Collapsed;
                }
                if (PieVisibility == Visibility.Collapsed)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public Visibility ShowLineVisibility
        {
            get
            {
                // Only Visible suppresses the line panel here. Hidden falls through to the index
                // check.
                if (ShowChartType == Visibility.Visible)
                {
                    return Visibility.Collapsed;
                }

                if (_chartType.SelectedIndex == 4)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        public Visibility ShowChartType
        {
            get
            {
                return m_vShowChartType;
            }
            set
            {
                // The equality check stops a notification from being raised when the value does
                // not change.
                if (m_vShowChartType != value)
                {
                    m_vShowChartType = value;
                    SetChanged("ShowChartType");
                }
            }
        }
    }
}
