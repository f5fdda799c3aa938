using System.Globalization;
using System.Windows.Data;

namespace WPFHelpers.Converters;

/// <summary>
/// Converts a tag argument list item to bool
/// </summary>
/// <seealso cref="ValueConverter" />
public class TagDimConverter : ValueConverter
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
        if (value != null)
        {
            if (parameter != null)
            {
                int a;

                // A value that is not an integer returns true, as does a null value or a null
                // parameter.
                if (!int.TryParse(value.ToString(), out a))
                { return true; }

                // "Dyn" must be tested before the parameter is parsed as a number, since it would
                // fail that parse. In this mode only the value 1 gives true.
                if (parameter.ToString() == "Dyn")
                { return a == 1; }

                int b;
                if (!int.TryParse(parameter.ToString(), out b))
                { return true; }

                // True once the value reaches the threshold. For example, value 3 with parameter
                // "5" gives false, and value 5 gives true.
                return a >= b;
            }
        }
        return true;
    }

    /// <summary>
    /// Converts the back.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns></returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0025:Use block body for property", Justification = "<Pending>")]
    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
}
