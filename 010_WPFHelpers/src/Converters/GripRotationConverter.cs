using System.Globalization;
using System.Windows;
using WPFHelpers.Controls;

namespace WPFHelpers.Converters;

/// <summary>
/// Converts a resize direction to the rotation angle of a resize grip
/// </summary>
/// <seealso cref="ValueConverter" />
public sealed class GripRotationConverter : ValueConverter
{
    /// <summary>
    /// Converts the specified value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns></returns>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The value must be a ResizeDirection; any other type, including null, makes this cast
        // throw.
        var direction = (ResizeDirection)value;

        // SouthEast is the unrotated grip, and the other corners turn it clockwise in 90-degree
        // steps. Any other direction value also gets 0.
        switch (direction)
        {
            case ResizeDirection.NorthEast:
                return 270;
            case ResizeDirection.NorthWest:
                return 180;
            case ResizeDirection.SouthEast:
                return 0;
            case ResizeDirection.SouthWest:
                return 90;
        }
        return 0;
    }

    /// <summary>
    /// Converts the back.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns></returns>
    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => DependencyProperty.UnsetValue;
}
