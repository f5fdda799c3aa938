/*
 * Defines the Color property and the brush comparison behind it. Assigning a brush first checks
 * equality and stops if nothing changed; otherwise it raises PropertyChanging (unless InUndoRedo),
 * stores the brush, derives PathPicture from an ImageBrush source, and raises PropertyChanged.
 * BrushesEquals compares solid, linear-gradient, radial-gradient and image brushes by a fixed set
 * of properties; any other brush type never compares equal.
 */
using ConfigSuite;
using Kernel.Logic;
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace WPFHelpers.Controls
{
    public partial class DynamicColorColumns
    {
        #region Color

        /// <summary>
        /// Sets the color column.
        /// </summary>
        /// <value>The color column.</value>
        public Brush Color {
            get { return brush; }
            set {

                // Skips both events when the new brush matches, even if it is a different object;
                // a null assigned over a non-null brush counts as a change.
                if (IsColorEquals(value))
                    return;

                // During undo/redo only PropertyChanged is raised.
                if (!InUndoRedo)
                    UpdatePropertyChanging("Color");

                brush = value;

                if (brush is ImageBrush && ((ImageBrush)brush).ImageSource != null)
                    PathPicture = ((object) ((ImageBrush) brush).ImageSource).ToString().Replace("file:///", "");

                UpdateProperty("Color");

            }
        }

        #endregion

        /// <summary>
        /// Ises the color equals.
        /// </summary>
        /// <param name="brush">The brush.</param>
        /// <returns></returns>
        public bool IsColorEquals(Brush brush) {

            // Two nulls are equal and one null is not, so BrushesEquals only receives two non-null
            // brushes from here.
            if (this.brush == null) {
                return brush == null;
            }

            if (brush == null) {
                return false;
            }
            
            return BrushesEquals(this.brush, brush);

        }

        /// <summary>
        /// Brusheses the equals.
        /// </summary>
        /// <param name="aBrush1">The base brush1.</param>
        /// <param name="aBrush2">The base brush2.</param>
        /// <returns></returns>
        public static bool BrushesEquals(Brush aBrush1, Brush aBrush2) {

            // Types must match exactly: a SolidColorBrush never equals a gradient brush, even if
            // both render one color.
            if (aBrush1.GetType() != aBrush2.GetType())
                return false;

            if (aBrush1 is System.Windows.Media.SolidColorBrush) {
                // Solid brushes match on color and opacity only.
                return ((System.Windows.Media.SolidColorBrush)aBrush1).Color == ((System.Windows.Media.SolidColorBrush)aBrush2).Color
                    && ((System.Windows.Media.SolidColorBrush)aBrush1).Opacity == ((System.Windows.Media.SolidColorBrush)aBrush2).Opacity;
            } else if (aBrush1 is System.Windows.Media.LinearGradientBrush) {
                // Each check folds into sta, so any mismatch makes the result false; only the
                // listed properties count, so brushes differing in, say, Transform still compare
                // equal.
                bool sta = true;
                sta = ((System.Windows.Media.LinearGradientBrush)aBrush1).ColorInterpolationMode == ((System.Windows.Media.LinearGradientBrush)aBrush2).ColorInterpolationMode && sta;
                sta = ((System.Windows.Media.LinearGradientBrush)aBrush1).EndPoint == ((System.Windows.Media.LinearGradientBrush)aBrush2).EndPoint && sta;
                sta = ((System.Windows.Media.LinearGradientBrush)aBrush1).MappingMode == ((System.Windows.Media.LinearGradientBrush)aBrush2).MappingMode && sta;
                sta = ((System.Windows.Media.LinearGradientBrush)aBrush1).Opacity == ((System.Windows.Media.LinearGradientBrush)aBrush2).Opacity && sta;
                sta = ((System.Windows.Media.LinearGradientBrush)aBrush1).StartPoint == ((System.Windows.Media.LinearGradientBrush)aBrush2).StartPoint && sta;
                sta = ((System.Windows.Media.LinearGradientBrush)aBrush1).SpreadMethod == ((System.Windows.Media.LinearGradientBrush)aBrush2).SpreadMethod && sta;

                // Differing stop counts end the check at once.
                if (((System.Windows.Media.LinearGradientBrush)aBrush1).GradientStops.Count != ((System.Windows.Media.LinearGradientBrush)aBrush2).GradientStops.Count)
                    return false;

                // Stops are compared pairwise by position, so the same stops listed in another
                // order compare unequal.
                for (int i = 0; i < ((System.Windows.Media.LinearGradientBrush)aBrush1).GradientStops.Count; i++) {
                    sta = ((System.Windows.Media.LinearGradientBrush)aBrush1).GradientStops[i].Color == ((System.Windows.Media.LinearGradientBrush)aBrush2).GradientStops[i].Color && sta;
                    sta = ((System.Windows.Media.LinearGradientBrush)aBrush1).GradientStops[i].Offset == ((System.Windows.Media.LinearGradientBrush)aBrush2).GradientStops[i].Offset && sta;
                }

                return sta;
            } else if (aBrush1 is System.Windows.Media.RadialGradientBrush) {
                // Same scheme as the linear case, with center, origin and radii in place of start
                // and end points.
                bool sta = true;
                sta = ((System.Windows.Media.RadialGradientBrush)aBrush1).ColorInterpolationMode == ((System.Windows.Media.RadialGradientBrush)aBrush2).ColorInterpolationMode && sta;
                sta = ((System.Windows.Media.RadialGradientBrush)aBrush1).GradientOrigin == ((System.Windows.Media.RadialGradientBrush)aBrush2).GradientOrigin && sta;
                sta = ((System.Windows.Media.RadialGradientBrush)aBrush1).Center == ((System.Windows.Media.RadialGradientBrush)aBrush2).Center && sta;
                sta = ((System.Windows.Media.RadialGradientBrush)aBrush1).MappingMode == ((System.Windows.Media.RadialGradientBrush)aBrush2).MappingMode && sta;
                sta = ((System.Windows.Media.RadialGradientBrush)aBrush1).Opacity == ((System.Windows.Media.RadialGradientBrush)aBrush2).Opacity && sta;
                sta = ((System.Windows.Media.RadialGradientBrush)aBrush1).RadiusX == ((System.Windows.Media.RadialGradientBrush)aBrush2).RadiusX && sta;
                sta = ((System.Windows.Media.RadialGradientBrush)aBrush1).RadiusY == ((System.Windows.Media.RadialGradientBrush)aBrush2).RadiusY && sta;
                sta = ((System.Windows.Media.RadialGradientBrush)aBrush1).SpreadMethod == ((System.Windows.Media.RadialGradientBrush)aBrush2).SpreadMethod && sta;

                if (((System.Windows.Media.RadialGradientBrush)aBrush1).GradientStops.Count != ((System.Windows.Media.RadialGradientBrush)aBrush2).GradientStops.Count)
                    return false;

                for (int i = 0;
                     i < ((System.Windows.Media.RadialGradientBrush)aBrush1).GradientStops.Count;
                     i++) {
                    sta = ((System.Windows.Media.RadialGradientBrush)aBrush1).GradientStops[i].Color ==
                          ((System.Windows.Media.RadialGradientBrush)aBrush2).GradientStops[i].Color && sta;
                    sta = ((System.Windows.Media.RadialGradientBrush)aBrush1).GradientStops[i].Offset ==
                          ((System.Windows.Media.RadialGradientBrush)aBrush2).GradientStops[i].Offset && sta;
                }

                return sta;
            } else if (aBrush1 is System.Windows.Media.ImageBrush) {
                var sta = true;

                sta = ((System.Windows.Media.ImageBrush)aBrush1).AlignmentX == ((System.Windows.Media.ImageBrush)aBrush2).AlignmentX && sta;
                sta = ((System.Windows.Media.ImageBrush)aBrush1).AlignmentY == ((System.Windows.Media.ImageBrush)aBrush2).AlignmentY && sta;
                sta = ((System.Windows.Media.ImageBrush)aBrush1).Opacity == ((System.Windows.Media.ImageBrush)aBrush2).Opacity && sta;
                sta = ((System.Windows.Media.ImageBrush)aBrush1).Stretch == ((System.Windows.Media.ImageBrush)aBrush2).Stretch && sta;
                sta = ((System.Windows.Media.ImageBrush)aBrush1).TileMode == ((System.Windows.Media.ImageBrush)aBrush2).TileMode && sta;
                sta = ((System.Windows.Media.ImageBrush)aBrush1).Viewbox == ((System.Windows.Media.ImageBrush)aBrush2).Viewbox && sta;
                sta = ((System.Windows.Media.ImageBrush)aBrush1).ViewboxUnits == ((System.Windows.Media.ImageBrush)aBrush2).ViewboxUnits && sta;
                sta = ((System.Windows.Media.ImageBrush)aBrush1).Viewport == ((System.Windows.Media.ImageBrush)aBrush2).Viewport && sta;
                sta = ((System.Windows.Media.ImageBrush)aBrush1).ViewportUnits == ((System.Windows.Media.ImageBrush)aBrush2).ViewportUnits && sta;
                // The image source is compared with ==, not by decoding the images.
                sta = ((System.Windows.Media.ImageBrush)aBrush1).ImageSource == ((System.Windows.Media.ImageBrush)aBrush2).ImageSource && sta;

                return sta;
            }
            // Any other brush type, such as a VisualBrush or DrawingBrush, yields false even when
            // both arguments are the same object, so the Color setter treats reassigning it as a
            // change.
            return false;
        }
    }
}
