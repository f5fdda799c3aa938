/*
 * Turns a gap width, a rectangle size, a corner radius and an offset parameter into a VisualBrush
 * built from a Grid of black rectangles. The Grid has three columns and two rows, and every cell
 * is filled except the top 20-pixel cell of the middle column. The brush is therefore opaque
 * everywhere but a transparent notch that is gapWidth wide. Invalid input gives
 * DependencyProperty.UnsetValue, a zero size gives null, and ConvertBack does not convert.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Globalization;
using Kernel;

namespace WPFHelpers.Converters
{
    /// <summary>
    /// Builds a visual brush that masks a border, leaving a gap whose width is
    /// given by the first value. The left offset of the gap comes from the
    /// parameter, or is zero when the corner radius is larger than 15.
    /// </summary>
    public class CustomBorderGapMaskConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects the values in this order: gap width, rectangle width and rectangle height as
        /// boxed doubles, then an optional CornerRadius. The parameter must be a double or an
        /// invariant-culture numeric string.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Before everything, we assert the types of the values
            Type typeInfo = typeof (double);
            // Any other count, a null values array or a null parameter falls through to
            // UnsetValue.
            if (parameter != null && values != null && values.Length == 4)
            {
                // Each of the first three values must be a non-null double; a boxed int fails
                // IsAssignableFrom and also ends in UnsetValue.
                if (values[0] != null && typeInfo.IsAssignableFrom(values[0].GetType()))
                    if (values[1] != null && typeInfo.IsAssignableFrom(values[1].GetType()))
                        if (values[2] != null && typeInfo.IsAssignableFrom(values[2].GetType()))
                        {
                            Type parameterType = parameter.GetType();
                            if (typeInfo.IsAssignableFrom(parameterType) || typeof (string).IsAssignableFrom(parameterType))
                            {
                                var gapWidth = (double) values[0];
                                var rectWidth = (double) values[1];
                                var rectHeight = (double) values[2];
                                // An empty size gives no mask at all rather than a zero-sized
                                // Grid.
                                if (rectWidth == 0 || rectHeight == 0)
                                    return null;

                                // A string that is not a number makes Double.Parse throw
                                // FormatException here instead of returning UnsetValue.
                                double leftOffset = parameter is string
                                    ? Double.Parse((string) parameter, NumberFormatInfo.InvariantInfo)
                                    : (double) parameter;

                                // The negative 1 value stands for undefined,
                                // in which case the parameter gives the offset.
                                double width = -1;
                                // A null or non-CornerRadius fourth value leaves width at -1, so
                                // the parameter offset is used.
                                if (values[3] != null && values[3].GetType() == typeof (CornerRadius))
                                {
                                    var arcRadius = (CornerRadius) values[3];
                                    // A large top-left radius moves the notch flush to the left
                                    // edge. Example: parameter "9" with TopLeft 4 gives a 9-pixel
                                    // first column, and with TopLeft 20 it gives 0.
                                    width = arcRadius.TopLeft > 15 ? 0 : leftOffset;
                                }

                                // The size of the grid containing all
                                // the elements is set here
                                var rect = new Grid
                                {
                                    Width = rectWidth,
                                    Height = rectHeight
                                };

                                var col1 = new ColumnDefinition();
                                var col2 = new ColumnDefinition();
                                var col3 = new ColumnDefinition();

                                // Example: gapWidth 40 on a 200-by-100 rectangle with offset 9
                                // gives columns of 9, 40 and the remaining 151, so the notch spans
                                // x 9 to 49.
                                col1.Width = new GridLength(width >= 0 ? width : leftOffset);
                                col2.Width = new GridLength(gapWidth);
                                col3.Width = new GridLength(1, GridUnitType.Star);
                                rect.ColumnDefinitions.Add(col1);
                                rect.ColumnDefinitions.Add(col2);
                                rect.ColumnDefinitions.Add(col3);
                                var row1 = new RowDefinition();
                                var row2 = new RowDefinition();
                                // The first row fixes the notch depth at 20 pixels, and the star
                                // row takes the rest of the height.
                                row1.Height = new GridLength(20);
                                row2.Height = new GridLength(1, GridUnitType.Star);
                                rect.RowDefinitions.Add(row1);
                                rect.RowDefinitions.Add(row2);
                                var rect1 = new Rectangle();
                                var rect2 = new Rectangle();
                                var rect3 = new Rectangle();
                                rect1.Fill = Brushes.Black;
                                rect2.Fill = Brushes.Black;
                                rect3.Fill = Brushes.Black;
                                Grid.SetRowSpan(rect1, 2);
                                Grid.SetRow(rect1, 0);
                                Grid.SetColumn(rect1, 0);
                                // rect2 fills only the lower row under the gap, and no child is
                                // placed in row 0, column 1, so that cell stays transparent in the
                                // brush.
                                Grid.SetRow(rect2, 1);
                                Grid.SetColumn(rect2, 1);
                                Grid.SetRowSpan(rect3, 2);
                                Grid.SetRow(rect3, 0);
                                Grid.SetColumn(rect3, 2);
                                rect.Children.Add(rect1);
                                rect.Children.Add(rect2);
                                rect.Children.Add(rect3);
                                return new VisualBrush(rect);
                            }
                        }
            }
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Returns a one-element array holding Binding.DoNothing, whatever targetTypes contains.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new[]
            {
              Binding.DoNothing,   
            };
        }
    }
}
