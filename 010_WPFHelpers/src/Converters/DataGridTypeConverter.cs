/*
 * Maps an integer data grid type code to a Visibility, using the converter parameter to name which
 * codes should be shown.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Kernel;

namespace WPFHelpers.Converters
{
    public class DataGridTypeConverter : ValueConverter
    {
        /// <summary>
        /// Codes are 0 for AUDIT, 1 for TABLE, 2 for HISTORY and 3 for CSV. The value is read
        /// through ToString, so both a boxed int and a numeric string parse.
        /// </summary>
        public override object Convert(object value,
            Type targetType, object parameter, CultureInfo culture)
        {
            // Collapsed is the result for a null or non-integer value, a null parameter, an
            // unrecognised parameter, or a code the parameter does not list.
            Visibility visibility = Visibility.Collapsed;
            int i;

            if (value != null && int.TryParse(value.ToString(), out i) && parameter != null)
            {
                // Upper-casing makes the parameter match regardless of case. Example: value 2 with
                // "table+history" becomes TABLE+HISTORY and yields Visible.
                string format = parameter.ToString().ToUpper();
                switch (format)
                {
                    case "AUDIT":
                        if (i == 0)
                            visibility = Visibility.Visible;
                        break;
                    case "TABLE":
                        if (i == 1)
                            visibility = Visibility.Visible;
                        break;
                    case "HISTORY":
                        if (i == 2)
                            visibility = Visibility.Visible;
                        break;
                    case "CSV":
                        if (i == 3)
                            visibility = Visibility.Visible;
                        break;
                    case "AUDIT+TABLE+HISTORY":
                        if (i >= 0 && i <= 2)
                            visibility = Visibility.Visible;
                        break;
                    case "TABLE+HISTORY":
                        if (i == 1 || i == 2)
                            visibility = Visibility.Visible;
                        break;
                    case "AUDIT+TABLE+CSV":
                        if (i == 0 || i == 1 || i == 3)
                            visibility = Visibility.Visible;
                        break;
                }
            }
            return visibility;
        }

        /// <summary>
        /// The conversion works one way only: returning Binding.DoNothing leaves the binding source
        /// untouched.
        /// </summary>
        public override object ConvertBack(object value,
            Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        public DataGridTypeConverter()
        {
        }
    }
}
