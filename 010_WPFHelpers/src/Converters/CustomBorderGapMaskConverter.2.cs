/*
 * Builds a black brush with a transparent notch in its top edge, from four bound values and a
 * line-width parameter. Convert checks the inputs, lays out a Grid the size of the target as three
 * columns by two rows, fills every cell except the top cell of the middle column with black
 * rectangles, and wraps that Grid in a VisualBrush. Bad input gives DependencyProperty.UnsetValue,
 * a zero width or height gives null, and ConvertBack does nothing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows.Shapes;



namespace WPFHelpers.Converters
{
    public class CustomBorderGapMaskConverter : IMultiValueConverter
    {
        private static CustomBorderGapMaskConverter _instance;

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Type doubleType = typeof(double);
            // Exactly four values are required: gap width, width and height must be boxed doubles,
            // while the fourth may be null. A boxed int fails, because only double passes the
            // IsAssignableFrom check.
            if ((parameter == null) || (values == null) || (values.Length != 4) ||
                (values[0] == null) || (values[1] == null) || (values[2] == null) ||
                !(doubleType.IsAssignableFrom(values[0].GetType())) ||
                !(doubleType.IsAssignableFrom(values[1].GetType())) ||
                !(doubleType.IsAssignableFrom(values[2].GetType())))
            {
                return DependencyProperty.UnsetValue;
            }

            Type parameterType = parameter.GetType();
            // The parameter may be a double or a string; any other type gives UnsetValue.
            if (!doubleType.IsAssignableFrom(parameterType) && !typeof(string).IsAssignableFrom(parameterType))
            {
                return DependencyProperty.UnsetValue;
            }

            double gapWidth = (double)values[0];
            double width = (double)values[1];
            double height = (double)values[2];

            // A zero width or height yields no brush at all, not a Grid with no area.
            if (width == 0)
                return null;

            if (height == 0)
            {
                return null;
            }

            double lineWidth;
            if (parameter is string)
            {
                // The string is parsed with the invariant culture, so "1.5" reads the same
                // whatever culture argument is passed in.
                lineWidth = double.Parse((string)parameter, NumberFormatInfo.InvariantInfo);
            }
            else
            {
                lineWidth = (double)parameter;
            }

            double leftColumnWidth = lineWidth;
            if (values[3] != null && values[3].GetType() == typeof(CornerRadius))
            {
                CornerRadius cornerRadius = (CornerRadius)values[3];
                if (cornerRadius.TopLeft > 15)
                {
                    leftColumnWidth = 0;
                }
            }

            Grid drawingGrid = new Grid() { Width = width, Height = height };
            ColumnDefinition gridMaskLeftColumn = new ColumnDefinition();
            ColumnDefinition gridMaskGapColumn = new ColumnDefinition();
            ColumnDefinition gridMaskRightColumn = new ColumnDefinition();
            gridMaskLeftColumn.Width = new GridLength(leftColumnWidth);
            gridMaskGapColumn.Width = new GridLength(gapWidth);
            gridMaskRightColumn.Width = new GridLength(1, GridUnitType.Star);
            drawingGrid.ColumnDefinitions.Add(gridMaskLeftColumn);
            drawingGrid.ColumnDefinitions.Add(gridMaskGapColumn);
            drawingGrid.ColumnDefinitions.Add(gridMaskRightColumn);

            RowDefinition gridMaskLeftRow = new RowDefinition();
            RowDefinition gridMaskBottomRow = new RowDefinition();
            // The top row is a fixed 20 units, so the notch is 20 units tall whatever the height.
            gridMaskLeftRow.Height = new GridLength(20);
            gridMaskBottomRow.Height = new GridLength(1, GridUnitType.Star);
            drawingGrid.RowDefinitions.Add(gridMaskLeftRow);
            drawingGrid.RowDefinitions.Add(gridMaskBottomRow);

            Rectangle topLeftDrawingRect = new Rectangle();
            Rectangle bottomDrawingRect = new Rectangle();
            Rectangle topRightDrawingRect = new Rectangle();

            topLeftDrawingRect.Fill = Brushes.Black;
            bottomDrawingRect.Fill = Brushes.Black;
            topRightDrawingRect.Fill = Brushes.Black;

            Grid.SetRowSpan(topLeftDrawingRect, 2);
            Grid.SetRow(topLeftDrawingRect, 0);
            Grid.SetColumn(topLeftDrawingRect, 0);

            // The gap rectangle fills only the bottom row and leaves the top row of the gap column
            // undrawn, while the outer rectangles span both rows.
            Grid.SetRow(bottomDrawingRect, 1);
            Grid.SetColumn(bottomDrawingRect, 1);

            Grid.SetRowSpan(topRightDrawingRect, 2);
            Grid.SetRow(topRightDrawingRect, 0);
            Grid.SetColumn(topRightDrawingRect, 2);

            drawingGrid.Children.Add(topLeftDrawingRect);
            drawingGrid.Children.Add(bottomDrawingRect);
            drawingGrid.Children.Add(topRightDrawingRect);
            return new VisualBrush(drawingGrid);
        }


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Returns a one-element array holding Binding.DoNothing, so no source is updated.
            return new object[] { Binding.DoNothing };
        }

        #endregion

    }
}
