/*
 * A templated WPF control for picking a color on an HSV layout: a vertical hue strip, a
 * saturation/value square, and byte A, R, G, B properties. The mouse handlers capture the mouse,
 * clamp the pointer into HuePosition or SampleX/SampleY, redraw the markers and preview, and raise
 * SelectedColorChanging. Releasing the button commits the color to SelectedColor. Setting
 * SelectedColor through its property converts it back to HSV marker positions, and the change
 * callback copies the channels into the byte fields and raises SelectedColorChanged.
 * OnApplyTemplate must run first, because the part fields are null until then.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace WPFHelpers.Controls.ColorPicker
{
    public class ColorPicker : Control, INotifyPropertyChanged
	{
		/// <summary>
		/// Degrees in a full hue circle; the hue strip's height maps onto 0..360.
		/// </summary>
		private const double HUE_VALUE = 360d;

		private readonly ColorHelper ConverterHelper;

		/// <summary>
		/// Set only when CaptureMouse succeeds; ChangePosition checks this flag before
		/// IsCellSelected.
		/// </summary>
		private bool IsHueSelected;

		private bool IsCellSelected;

		/// <summary>
		/// Pixel offset from the top of the hue strip, kept in 0..HueMonitor.Height by
		/// ChangePosition.
		/// </summary>
		private double HuePosition;

		/// <summary>
		/// SampleX is the saturation axis; SampleY is the value axis inverted, with 0 at the top
		/// meaning full value.
		/// </summary>
		private double SampleX;

		private double SampleY;

		private Panel RootElement;

		private Rectangle HueMonitor;

		private Canvas SampleSelector;

		private Canvas HueSelector;

		private Rectangle SelectedColorView;

		private Rectangle ColorSample;

		private ScaleTransform ScaleTransform;

		/// <summary>
		/// Backing fields shared by the public A/R/G/B setters and the private Inner* setters.
		/// </summary>
		private byte alpha;

		private byte red;

		private byte green;

		private byte blue;

		public ColorPicker()
		{
			this.DefaultStyleKey = typeof(ColorPicker);
			this.ConverterHelper = new ColorHelper();
		}

		public Color SelectedColor
		{
			get { return (Color)GetValue(SelectedColorProperty); }
			set
			{
				SetValue(SelectedColorProperty, value);
				HandleAppSelect();
			}
		}

		public static readonly DependencyProperty SelectedColorProperty =
			DependencyProperty.Register(
				"SelectedColor",
				typeof(Color),
				typeof(ColorPicker),
				new PropertyMetadata(OnSelectedColorChanged));

		public event SelectedColorChangedHandler SelectedColorChanged;

		public event SelectedColorChangingHandler SelectedColorChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			RootElement = GetTemplateChild("RootElement") as Panel;

			HueMonitor = GetTemplateChild("HueMonitor") as Rectangle;

			SampleSelector = GetTemplateChild("SampleSelector") as Canvas;

			HueSelector = GetTemplateChild("HueSelector") as Canvas;

			SelectedColorView = GetTemplateChild("SelectedColorView") as Rectangle;

			ColorSample = GetTemplateChild("ColorSample") as Rectangle;

			ScaleTransform = new ScaleTransform();

			HueMonitor.MouseLeftButtonDown += SelectHue;

			HueMonitor.MouseLeftButtonUp += FinishSelection;

			HueMonitor.MouseMove += RefreshSelection;

			ColorSample.MouseLeftButtonDown += SelectCell;

			ColorSample.MouseLeftButtonUp += SelectAccept;

			ColorSample.MouseMove += RefreshCell;

			// Starting marker position; HandleAppSelect below recomputes all three from
			// SelectedColor.
			SampleX = ColorSample.Width;

			SampleY = 0;

			HuePosition = 0;

			HandleAppSelect();
		}

		#region Mouse events

		private void SelectHue(object sender, MouseEventArgs e)
		{
			IsHueSelected = HueMonitor.CaptureMouse();

			// Only the vertical coordinate matters for hue, so x is passed as 0.
			ChangePosition(0, e.GetPosition(sender as IInputElement).Y);
		}

		private void FinishSelection(object sender, MouseEventArgs e)
		{
			HueMonitor.ReleaseMouseCapture();

			IsHueSelected = false;

			// Uses SetValue rather than the SelectedColor setter, so HandleAppSelect does not
			// re-derive marker positions from the committed color; the change callback still runs.
			SetValue(SelectedColorProperty, GetSelectedColor());
		}

		private void RefreshSelection(object sender, MouseEventArgs e)
		{
			// No flag check here, because ChangePosition ignores moves when neither selection flag
			// is set.
			ChangePosition(0, e.GetPosition(sender as IInputElement).Y);
		}

		private void SelectCell(object sender, MouseEventArgs e)
		{
			IsCellSelected = ColorSample.CaptureMouse();

			var position = e.GetPosition(sender as IInputElement);

			ChangePosition(position.X, position.Y);
		}

		private void SelectAccept(object sender, MouseEventArgs e)
		{
			ColorSample.ReleaseMouseCapture();

			IsCellSelected = false;

			SetValue(SelectedColorProperty, GetSelectedColor());
		}

		private void RefreshCell(object sender, MouseEventArgs e)
		{
			if (IsCellSelected == false)
			{
				return;
			}

			var position = e.GetPosition(sender as IInputElement);

			ChangePosition(position.X, position.Y);
		}

		#endregion Mouse events 

		#region Selectors

		/// <summary>
		/// Maps marker pixels to HSV. For example, with a 200x200 sample, SampleX=100 and
		/// SampleY=50 give saturation 0.5 and value 0.75, and HuePosition 90 on a 360-high strip
		/// gives hue 90°. Alpha comes from A.
		/// </summary>
		private Color GetSelectedColor()
		{
			// HandleAppSelect can store NaN here; resetting it to 0 keeps the hue passed to the
			// converter a number.
			if (double.IsNaN(HuePosition))
			{
				HuePosition = 0;
			}

			var value = 1 - (SampleY / ColorSample.Height);

			var saturation = SampleX / ColorSample.Width;

			var hue = (HuePosition / HueMonitor.Height) * HUE_VALUE;

			return ConverterHelper.CreateColorWithA(A, hue, saturation, value);
		}

		private void ColorSelector()
		{
			if (ColorSample == null)
			{
				return;
			}

			// Centers the marker on the point by subtracting half the selector's Height on both
			// axes.
			SampleSelector.SetValue(
				Canvas.LeftProperty,
				SampleX - SampleSelector.Height / 2);

			SampleSelector.SetValue(
				Canvas.TopProperty,
				SampleY - SampleSelector.Height / 2);

			var monitorColor = GetSelectedColor();

			SelectedColorView.Fill = new SolidColorBrush(monitorColor);

			RaiseSelectedColorChanging(monitorColor);
		}

		private void RefreshHue()
		{
			if (HueMonitor == null)
			{
				return;
			}

			// Scaled to 0..255 rather than degrees before going to ViewColorFor; HuePosition 90 of
			// 360 gives 63.75.
			var hueValue = (HuePosition / HueMonitor.Height) * 255;

			var hueViewColor = ConverterHelper.ViewColorFor(A, hueValue);

			ColorSample.Fill = new SolidColorBrush(hueViewColor);

			HueSelector.SetValue(
				Canvas.TopProperty,
				HuePosition - HueSelector.Height / 2);

			var color = GetSelectedColor();

			SelectedColorView.Fill = new SolidColorBrush(color);

			RaiseSelectedColorChanging(color);
		}

		/// <summary>
		/// Inverse of GetSelectedColor. For example, value 0.75 on a 200-high sample gives SampleY
		/// = -(0.75-1)*200 = 50.
		/// </summary>
		private void HandleAppSelect()
		{
			if (HueMonitor == null)
			{
				return;
			}

			var color = SelectedColor;

			var selectedColor = new ColorHelper().HsvFor(color);

			HuePosition = selectedColor.GetHue() / HUE_VALUE * HueMonitor.Height;

			SampleY = -1 * (selectedColor.Value - 1) * ColorSample.Height;

			SampleX = selectedColor.GetSaturation() * ColorSample.Width;

			// When the hue is NaN, the square's fill and the hue marker are left as they were; the
			// sample marker is still moved.
			if (!double.IsNaN(HuePosition))
			{
				RefreshHue();
			}

			ColorSelector();
		}

		#endregion Selectors

		#region Auxiliary Methods

		/// <summary>
		/// An active hue drag takes priority over the square. Coordinates are clamped into the
		/// part's bounds before the redraw.
		/// </summary>
		private void ChangePosition(double x, double y)
		{
			if (IsHueSelected)
			{
				if (y < 0)
				{
					HuePosition = 0;
				}
				else if (y > HueMonitor.Height)
				{
					HuePosition = HueMonitor.Height;
				}
				else
				{
					HuePosition = y;
				}

				RefreshHue();

				return;
			}

			if (IsCellSelected == false)
			{
				return;
			}

			if (x < 0)
			{
				SampleX = 0;
			}
			else if (x > ColorSample.Width)
			{
				SampleX = ColorSample.Width;
			}
			else
			{
				SampleX = x;
			}

			if (y < 0)
			{
				SampleY = 0;
			}
			else if (y > ColorSample.Height)
			{
				SampleY = ColorSample.Height;
			}
			else
			{
				SampleY = y;
			}

			ColorSelector();
		}

		/// <summary>
		/// Returns scale factors rather than a size. An infinite axis copies the other axis's
		/// factor, both infinite gives 1,1, and a zero target gives 0. For example, from (200, ∞)
		/// to (100, 50) gives (2, 2).
		/// </summary>
		private Size WidthAndHeightLimit(Size fromSize, Size toSize)
		{
			double scaleX = 1.0;

			double scaleY = 1.0;

			bool hasWidth = !double.IsPositiveInfinity(fromSize.Width);

			bool hasHeight = !double.IsPositiveInfinity(fromSize.Height);

			if (hasWidth || hasHeight)
			{
				scaleX = toSize.Width == 0 ? 0.0 : fromSize.Width / toSize.Width;

				scaleY = toSize.Height == 0 ? 0.0 : fromSize.Height / toSize.Height;

				if (!hasWidth)
				{
					scaleX = scaleY;
				}
				else if (!hasHeight)
				{
					scaleY = scaleX;
				}
			}

			return new Size(scaleX, scaleY);
		}

		private void RaiseSelectedColorChanging(Color color)
		{
			if (SelectedColorChanging == null)
			{
				return;
			}

			SelectedColorChanging(this, new SelectedColorEventArgs(color));
		}

		/// <summary>
		/// Runs for every change of SelectedColor, including SetValue on mouse release and
		/// ConvertToColor. SetColor uses the Inner setters, so the callback does not call
		/// ConvertToColor again.
		/// </summary>
		private static void OnSelectedColorChanged(
			DependencyObject attachingObject,
			DependencyPropertyChangedEventArgs eventArgs)
		{
			var control = attachingObject as ColorPicker;

			if (control == null)
			{
				return;
			}

			var color = (Color)eventArgs.NewValue;

			control.SetColor(color);

			if (control.SelectedColorChanged != null)
			{
				control.SelectedColorChanged(
							control,
							new SelectedColorEventArgs(color));
			}
		}

		private void ConvertToColor()
		{
			var color = Color.FromArgb(A, R, G, B);

			// Goes through the property setter, so the markers move to match the new channels.
			SelectedColor = color;
		}

		private void SetColor(Color color)
		{
			InnerA = color.A;

			InnerR = color.R;

			InnerG = color.G;

			InnerB = color.B;
		}

		/// <summary>
		/// Ignores null or empty names and does nothing while no handler is attached.
		/// </summary>
		public void SetChanged(string prop)
		{
			if (PropertyChanged == null || string.IsNullOrEmpty(prop))
			{
				return;
			}

			PropertyChanged(this, new PropertyChangedEventArgs(prop));
		}

        #endregion Auxiliary Methods

        #region Properties

        /// <summary>
        /// The public channel setters do nothing on an equal value; otherwise they notify and
        /// rebuild SelectedColor from all four bytes.
        /// </summary>
        public byte A
		{
			get { return alpha; }
			set
			{
				if (value == alpha)
				{
					return;
				}

				alpha = value;

				SetChanged("A");

				ConvertToColor();
			}
		}

		public byte R
		{
			get { return red; }
			set
			{
				if (value == red)
				{
					return;
				}

				red = value;

				SetChanged("R");

				ConvertToColor();
			}
		}

		public byte G
		{
			get { return green; }
			set
			{
				if (value == green)
				{
					return;
				}

				green = value;

				SetChanged("G");

				ConvertToColor();
			}
		}

		public byte B
		{
			get { return blue; }
			set
			{
				if (value == blue)
				{
					return;
				}

				blue = value;

				SetChanged("B");

				ConvertToColor();
			}
		}

		/// <summary>
		/// The Inner setters update and notify only, without calling ConvertToColor, so they can be
		/// used from the change callback.
		/// </summary>
		private byte InnerA
		{
			get { return alpha; }
			set
			{
				if (value == alpha)
				{
					return;
				}

				alpha = value;

				SetChanged("A");
			}
		}

		private byte InnerR
		{
			get { return red; }
			set
			{
				if (value == red)
				{
					return;
				}

				red = value;

				SetChanged("R");
			}
		}

		private byte InnerG
		{
			get { return green; }
			set
			{
				if (value == green)
				{
					return;
				}

				green = value;

				SetChanged("G");
			}
		}

		private byte InnerB
		{
			get { return blue; }
			set
			{
				if (value == blue)
				{
					return;
				}

				blue = value;

				SetChanged("B");
			}
		}

		#endregion Properties
	}
}
