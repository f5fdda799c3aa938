/*
 * Decides whether a data grid column is shown by turning an integer column type and a keyword
 * parameter into a WPF Visibility. Convert parses the bound value's text as an integer and
 * uppercases the parameter. It then picks a branch by the parameter's length and requires an exact
 * keyword match before it tests the column type. A missing value, a non-integer value, a null
 * parameter or an unknown keyword yields Collapsed, and ConvertBack passes nothing back to the
 * source.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using WPFHelpers.Converters;

namespace WPFHelpers.Converters
{
    public class DataGridColumnTypeConverter : ValueConverter
    {

        /// <summary>
        /// The result starts as Collapsed and is only ever changed to Visible, so every path that
        /// fails to match leaves the column hidden.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility result = Visibility.Collapsed;
            int columnType = 0;
            string parameterString = null;
            int length = 0;
            char firstChar;


            // A null value, value text that is not an integer such as "abc", or a null parameter
            // each return Collapsed before any keyword is read.
            if (value == null)
            {
                return result;   
            }
            if (!int.TryParse(value.ToString(), out columnType))
            {
                return result;
            }
            if (parameter == null)
            {
                return result;
            }
            // Uppercasing makes the keyword case-insensitive, so "csv" and "Csv" both match CSV.
            // The length then acts as a quick first filter, and any length not listed below falls
            // through to Collapsed.
            parameterString = parameter.ToString().ToUpper();
            length = parameterString.Length;

            switch (length)
            {
                case 3: //CSV
                    {
                        if (parameterString == "CSV")
                        {
                            if (columnType == 4)
                            {
                                result = Visibility.Visible;
                            }
                        }
                        break;
                    }
                // This is the inverse of CSV: value "4" with "-csv" stays Collapsed, while "2"
                // with "-CSV" becomes Visible.
                case 4: //-CSV
                    {
                        if (parameterString == "-CSV")
                        {
                            if (columnType != 4)
                            {
                                result = Visibility.Visible;
                            }
                        }
                        break;
                    }
                case 5: //AUDIT
                    {
                        if (parameterString == "AUDIT")
                        {
                            if (columnType == 0)
                            {
                                result = Visibility.Visible;
                            }
                        }
                        break;
                    }
                case 7: //HISTORY
                    {
                        if (parameterString == "HISTORY")
                        {
                            if (columnType == 3)
                            {
                                result = Visibility.Visible;
                            }
                        }
                        break;
                    }
                case 9: //AUDIT+CSV
                    {
                        if (parameterString == "AUDIT+CSV")
                        {
                            if (columnType == 0 || columnType == 4)
                            {
                                result = Visibility.Visible;
                            }
                        }
                        break;
                    }
                // Two keywords are fifteen characters long, so the first character chooses which
                // one to compare in full. "TABLE_FREEQUERY" shows only type 2, while
                // "AUDIT+TABLE+CSV" shows types 0, 2 and 4.
                case 15: //AUDIT+TABLE+CSV, TABLE_FREEQUERY
                    {
                        firstChar = parameterString[0];
                        if (firstChar == 'A')
                        {
                            if (parameterString == "AUDIT+TABLE+CSV")
                            {
                                if (columnType == 0 || columnType == 2 || columnType == 4)
                                {
                                    result = Visibility.Visible;
                                }
                            }
                        }
                        else
                        {
                            if (firstChar == 'T')
                            {
                                if (parameterString == "TABLE_FREEQUERY")
                                {
                                    if (columnType == 2)
                                    {
                                        result = Visibility.Visible;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case 16: //TABLE_TABLEQUERY
                    {
                        if (parameterString == "TABLE_TABLEQUERY")
                        {
                            if (columnType == 1)
                            {
                                result = Visibility.Visible;
                            }
                        }
                        break;
                    }
           }
            return result;
        }
        /// <summary>
        /// Returning Binding.DoNothing means a change on the target is never written back to the
        /// source.
        /// </summary>
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
      
    }
}
