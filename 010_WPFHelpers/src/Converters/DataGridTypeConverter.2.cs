/*
 * Turns an integer index and a keyword parameter into Visible or Collapsed, so an element shows
 * only for the indexes its keyword lists. The value is read through its string form, and the
 * parameter is matched case-insensitively against six fixed keywords. Anything missing,
 * non-numeric or unmatched leaves the result Collapsed, and ConvertBack leaves the source alone.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace WPFHelpers.Converters
{
    public class DataGridTypeConverter : ValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Collapsed stays the result for a null value, a value whose text is not an integer, a
            // null parameter or an unknown keyword.
            Visibility visibility = Visibility.Collapsed;
            int index;

            if (value != null)
            {
                // Reading the value through ToString accepts both boxed numbers and numeric
                // strings, such as 2 or "2".
                if (int.TryParse(value.ToString(), out index))
                {
                    if (parameter != null)
                    {
                        // Upper-casing lets "table+history" match, but the comparison is otherwise
                        // exact, so surrounding spaces or other separators fall through to
                        // Collapsed.
                        string selectionState = parameter.ToString().ToUpper();

                        if (selectionState == "TABLE")
                        {
                            if (index == 1)
                            {
                                visibility = Visibility.Visible;
                            }
                        }

                        else if (selectionState == "AUDIT")
                        {
                            if (index == 0)
                            {
                                visibility = Visibility.Visible;
                            }
                        }

                        else if (selectionState == "TABLE+HISTORY")
                        {
                            // A combined keyword accepts any of its listed indexes: with
                            // TABLE+HISTORY, 1 or 2 gives Visible, while 0 or 3 stays Collapsed.
                            if (index == 1)
                            {
                                visibility = Visibility.Visible;
                            }

                            else if (index == 2)
                            {
                                visibility = Visibility.Visible;
                            }
                        }

                        else if (selectionState == "HISTORY")
                        {
                            if (index == 2)
                            {
                                visibility = Visibility.Visible;
                            }
                        }

                        else if (selectionState == "CSV")
                        {
                            if (index == 3)
                            {
                                visibility = Visibility.Visible;
                            }
                        }

                        else if (selectionState == "AUDIT+TABLE+CSV")
                        {
                            // Shows indexes 0, 1 and 3, the union of AUDIT, TABLE and CSV, and
                            // leaves 2 Collapsed.
                            if (index == 0)
                            {
                                visibility = Visibility.Visible;
                            }

                            else if (index == 1)
                            {
                                visibility = Visibility.Visible;
                            }

                            else if (index == 3)
                            {
                                visibility = Visibility.Visible;
                            }
                        }

                    }
                }
            }
            
            return visibility;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing makes the binding skip updating the source.
            return Binding.DoNothing;
        }
    }
}
