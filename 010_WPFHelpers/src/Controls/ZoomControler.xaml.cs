/*
 * Provides a zoom control whose slider works on a base-2 log scale: a slider value v means a zoom
 * level of 2^v. The zoom buttons, the preset combo box and the text box each turn their target
 * zoom into log2 and write it to the slider. The slider's ValueChanged handler then sets
 * ZoomLevel. ZoomLevel clamps the result and raises PropertyChanged for itself and for the derived
 * ZoomPresenter.
 */
namespace WPFHelpers.Controls
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Threading;
    using static System.Math;

    public partial class ZoomControler : UserControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty FitToWindowProperty;
        public static readonly DependencyProperty ZoomLevelProperty;
        public event PropertyChangedEventHandler PropertyChanged;

        static ZoomControler()
        {
            // Both properties are registered without metadata, so they default to 0.0 and have no
            // callbacks. Clamping and change notification happen only in the CLR setters.
            FitToWindowProperty = DependencyProperty.Register("FitToWindow", typeof(double), typeof(ZoomControler));
            ZoomLevelProperty = DependencyProperty.Register("ZoomLevel", typeof(double), typeof(ZoomControler));
        }
        public ZoomControler()
        {
            // Set before InitializeComponent, so the control starts at zoom 1, which is slider
            // value 0.
            ZoomLevel = 1;
            InitializeComponent();
        }
        public Slider ZoomSlider => zoomSlider;

        public double FitToWindow
        {
            get => (double)GetValue(FitToWindowProperty);
            set
            {
                // Every value that is not below 1 becomes 1. That includes NaN, because the
                // comparison is false for it. For example, 1.3 becomes 1 and 0.6 is kept.
                if (!(value < 1))
                    value = 1;
                SetValue(FitToWindowProperty, value);
                SetChanged(nameof(FitToWindow));
            }
        }

        public double ZoomLevel
        {
            get => (double)GetValue(ZoomLevelProperty);
            set
            {
                // Clamps the zoom to 0.25–4. For example, 5 becomes 4 and 0.1 becomes 0.25.
                if (value >= 0.25 && value <= 4) { }
                else if (value > 4) { value = 4; }
                else { value = 0.25; }

                SetValue(ZoomLevelProperty, value);
                // ZoomPresenter is computed from ZoomLevel, so its change is announced here too.
                SetChanged(nameof(ZoomPresenter));
                SetChanged(nameof(ZoomLevel));
            }
        }

        public double ZoomPresenter
        {
            // Rounds to two decimals, so 1.41421 reads as 1.41.
            get => Math.Round(ZoomLevel, 2);

            set
            {
                // Takes a percentage and divides it by 100. For example, 150 gives 1.5 and a
                // slider value of about 0.585, and the slider handler then sets ZoomLevel to 1.5.
                ZoomSlider.Value = Math.Log(value / 100, 2);
                SetChanged(nameof(ZoomPresenter));
            }
        }


        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        private void ZoomSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// For example, a slider value of -1 gives zoom 0.5.
			ZoomLevel = Math.Pow(2, ZoomSlider.Value);
		}

		private void ZoomOut_Click(object sender, RoutedEventArgs e)
		{
            // Steps the zoom itself by 0.05, not by slider units. For example, 1 becomes 0.95,
            // which is a slider value of about -0.074.
            ZoomSlider.Value = Math.Log(ZoomLevel - 0.05, 2);
		}

		private void ZoomIn_Click(object sender, RoutedEventArgs e)
		{
            ZoomSlider.Value = Math.Log(ZoomLevel + 0.05, 2);
        }

		private void cmbZoomLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
            // Indices 2–8 apply the fixed zooms 4, 2, 1.5, 1, 0.75, 0.5 and 0.25. Index 1 and any
            // other index do nothing.
            switch (cmbZoomLevel.SelectedIndex)
            {
                case 0:
                    // Skips infinite or NaN values, whose log would be no usable slider value.
                    if (double.IsFinite(FitToWindow))
                        ZoomSlider.Value = Math.Log(FitToWindow, 2);
                    break;
                case 2:
                    ZoomSlider.Value = Math.Log(4, 2);
                    break;
                case 3:
                    ZoomSlider.Value = Math.Log(2, 2);
                    break;
                case 4:
                    ZoomSlider.Value = Math.Log(1.5, 2);
                    break;
                case 5:
                    ZoomSlider.Value = Math.Log(1, 2);
                    break;
                case 6:
                    ZoomSlider.Value = Math.Log(0.75, 2);
                    break;
                case 7:
                    ZoomSlider.Value = Math.Log(0.5, 2);
                    break;
                case 8:
                    ZoomSlider.Value = Math.Log(0.25, 2);
                    break;
                default:
                    break;

            }

            // SelectionChanged only fires on a change, so clearing the selection lets the same
            // preset be picked again. The reset re-enters this handler with index -1 and falls to
            // default.
            cmbZoomLevel.SelectedIndex = -1;
		}

        private void tbZoomLevel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter)
                return;

            string txt = tbZoomLevel.Text;
            // Drops the percent sign and everything after it.
            if (txt.Contains("%"))
                txt = txt.Substring(0, txt.IndexOf('%'));

            // Maps both '.' and ',' to the current culture's separator, which TryParse then uses.
            // For example, "12.5" becomes "12,5" in a comma culture.
            txt = txt.Replace('.', ',').Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            double value;
            if (double.TryParse(txt, out value))
            {
                // Zero or negative input becomes 0.1, because the log of those values is not
                // finite.
                if( value > 0 )
                    ZoomPresenter = value;
                else
                    ZoomPresenter = 0.1;
            }
        }

        /// <summary>
        /// Uses the same parsing as the Enter key handler and applies it when focus leaves the box.
        /// </summary>
        private void tbZoomLevel_LostFocus(object sender, RoutedEventArgs e)
        {
            string txt = tbZoomLevel.Text;
            if (txt.Contains("%"))
                txt = txt.Substring(0, txt.IndexOf('%'));

            txt = txt.Replace('.',',').Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            double value;
            if(double.TryParse(txt, out value))
            {
                if (value > 0)
                    ZoomPresenter = value;
                else
                    ZoomPresenter = 0.1;
            }
        }

        /// <summary>
        /// Hides the fit-to-window item and its separator. The index-0 case stays in the selection
        /// handler.
        /// </summary>
        public void RemoveFitToViewItem()
		{
            cbiFitToZoom.Visibility = Visibility.Collapsed;
            sepFitToZoom.Visibility = Visibility.Collapsed;
		}
	}
}
