/*
 * Shows a DataGrid column only for history queries: the bound value's text is parsed as an integer
 * and compared with QUERY_TYPE.HISTORY. Any other type, unparsable text or a null value yields
 * Collapsed, which, unlike Hidden, also frees the column's layout space. The parameter is ignored,
 * and ConvertBack leaves the source unchanged.
 */
using System.Windows;
using System.Windows.Data;
using System;
using System.Globalization;
using static WPFHelpers.ExportHelper;

namespace WPFHelpers.Converters
{
    public class DatagridColumnTypeVisibilityConverter : ValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var ret = Visibility.Collapsed;

            if (value != null)
            {
                var x = 0;

                if (int.TryParse(value.ToString(), out x))
                {
                    switch (x)
                    {
                        case (int)QUERY_TYPE.HISTORY:
                            ret = Visibility.Visible;
                            break;

                    }
                }

            }
            else
            {
                // blocca l'header della prima colonna di CHECK.PARAMETER
                ret = Visibility.Collapsed;
            }


            return ret;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
