/*
 * Returns true only when the bound value's text parses to the audit query type and the parameter,
 * in any casing, is "HEADER". Every other case returns false, including a null value, unparsable
 * text, another query type or a different parameter. The result is a bool for a column property,
 * and ConvertBack leaves the source untouched.
 */
using System.Windows.Data;
using System;
using System.Globalization;
using static WPFHelpers.ExportHelper;

namespace WPFHelpers.Converters
{
    public class DataGridColumnTypeReadOnlyConverter : ValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var ret = false;

            if (value != null)
            {
                var x = 0;

                if (int.TryParse(value.ToString(), out x))
                {
                    if (parameter != null && parameter.ToString().ToUpper() == "HEADER")
                    {
                        // Any query type without a case here keeps the false default.
                        switch (x)
                        {
                            case (int)QUERY_TYPE.AUDIT:
                                // blocca la DataGridColumn x dei risultati nelle query in modalità "AUDIT"
                                ret = true;
                                break;

                        }
                    }
                }

            }
            else
            {
                ret = false;
            }


            return ret;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
