using System.Globalization;
using System.Windows.Data;

namespace WPFHelpers.Converters;

/// <summary>
/// Base of the one-way converters: each converter writes Convert; ConvertBack leaves the source as it is unless a
/// converter writes its own.
/// </summary>
public abstract class ValueConverter : IValueConverter
{
    public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

    public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
