/*
 * Turns the chart-type list's selected index and the ShowChartType flag into WPF Visibility
 * values, so bound controls are shown or collapsed. These getters are computed and have no
 * setters, so the Update methods raise the change notices for them. The event handlers pass nested
 * objects' change events on as changes to PieConfig or Categories, except for "ShowTagPicker".
 */
using System.Windows;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
	public partial class PropChartConfig : AbstractPropertyContainer, Kernel.Helpers.IScreenTagProperty
	{
		/// <summary>
		/// PieVisibility is computed from _chartType, so bound views only re-read it when this
		/// raises the notice.
		/// </summary>
		public void UpdateColorVisibility()
		{
			SetChanged( "PieVisibility" );
		}

		public void UpdateShowLineVisibility()
		{
			SetChanged( "ShowLineVisibility" );
			SetChanged( "ScatterVisibility" );
		}

		#region Properties

		public Visibility PieVisibility
		{
			get
			{
				if( _chartType.SelectedIndex == 1 )
					return Visibility.Visible;
				return Visibility.Collapsed;
			}
		}

		public virtual Visibility ScatterVisibility
		{
			get
			{
				if( _chartType.SelectedIndex == 2 || _chartType.SelectedIndex == 5 )
					return Visibility.Visible;
				return Visibility.Collapsed;
			}
		}

		public Visibility NotPieGraphicsVisibility
		{
			get
			{
				// Visible only when both ShowChartType and PieVisibility are Collapsed; for
				// example, index 1 makes PieVisibility Visible, so this returns Collapsed.
				if( ShowChartType == Visibility.Collapsed && PieVisibility == Visibility.Collapsed )
					return Visibility.Visible;
				return Visibility.Collapsed;
			}
		}

		public Visibility ShowLineVisibility
		{
			get
			{
				// Line
				if( ShowChartType != Visibility.Visible && _chartType.SelectedIndex == 4 )
					return Visibility.Visible;
				return Visibility.Collapsed;
			}
		}

		public Visibility ShowChartType
		{
			get { return m_vShowChartType; }
			set
			{
				// Equal values are skipped, so assigning the same value raises no notice.
				if( m_vShowChartType != value )
				{
					m_vShowChartType = value;
					SetChanged( "ShowChartType" );
				}
			}
		}
		#endregion

		#region Event Handling

		private void PieConfig_PropertyChanging( object sender, System.ComponentModel.PropertyChangingEventArgs e )
		{
			// "ShowTagPicker" changes are filtered out, so toggling it does not report PieConfig
			// as changing.
			if( e.PropertyName != "ShowTagPicker" )
				SetChanging( "PieConfig" );
		}

		private void PieConfig_PropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
		{
			if( e.PropertyName != "ShowTagPicker" )
				SetChanged( "PieConfig" );
		}

		private void Categories_PropertyChanging( object sender, System.ComponentModel.PropertyChangingEventArgs e )
		{
			if( e.PropertyName != "ShowTagPicker" )
				SetChanging( "Categories" );
		}
		#endregion
	}
}
