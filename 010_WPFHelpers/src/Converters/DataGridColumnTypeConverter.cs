/*
 * Maps a query type and a mode string, given as the converter parameter, to the Visibility of a
 * DataGrid column. The result starts as Visible and is then rewritten by a fixed sequence of
 * checks, so a later matching check overrides an earlier one: first the exact-mode hide rules,
 * then the prefix-based show rules, then the switch on parameter length, and last the switch on
 * the first letter. A null value, a non-numeric value or a null parameter leaves the column
 * Visible. ConvertBack does not write anything back to the source.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using static WPFHelpers.ExportHelper;

namespace WPFHelpers.Converters
{
    public class DataGridColumnTypeConverter : ValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is the result when no rule below matches, including null or unparsable input.
            var ret = Visibility.Visible;

            if (value != null)
            {
                var x = 0;

                // The value is compared through its string form, so a boxed int or a numeric
                // string both work; text such as "AUDIT" fails to parse and leaves the column
                // Visible.
                if (int.TryParse(value.ToString(), out x))
                {
                    if (parameter != null)
                    {
                        // blocca la DataGridColumn x dei risultati nelle query in modalità "AUDIT+CSV"
                        var stringParameter = parameter.ToString().ToUpper();
                        // The hide rules compare the upper-cased parameter exactly, so the casing
                        // of the XAML parameter is irrelevant, but a longer text such as
                        // "AUDIT+CSV+X" does not match.
                        if (x is (int)QUERY_TYPE.AUDIT &&
                            stringParameter == "AUDIT+CSV")
                            ret = Visibility.Hidden;

                        // blocca la DataGridColumn x dei risultati nelle query in modalità "HISTORY"
                        if (x is (int)QUERY_TYPE.HISTORY && stringParameter == "HISTORY")
                            ret = Visibility.Hidden;

                        // blocca la DataGridColumn x dei risultati nelle query in modalità "TABLE_TABLEQUERY"
                        if (x is (int)QUERY_TYPE.TABLE_TABLEQUERY && stringParameter == "TABLE_TABLEQUERY")
                            ret = Visibility.Hidden;

                        // blocca la DataGridColumn x dei risultati nelle query in modalità "TABLE_FREEQUERY"
                        if (x is (int)QUERY_TYPE.TABLE_FREEQUERY && stringParameter == "TABLE_FREEQUERY")
                            ret = Visibility.Hidden;
                    }
                    if (parameter != null)
                    {
                        var stringParameter = parameter.ToString().ToUpper();
                        // This runs after the hide rules and uses an ordinal prefix test, so any
                        // parameter starting with this text turns an audit column Visible.
                        if (x is (int)QUERY_TYPE.AUDIT && stringParameter.StartsWith("AUDIT+TABLE+CSV", StringComparison.Ordinal))
                            ret = Visibility.Visible;
                    }
                    if (parameter != null)
                    {
                        var stringParameter = parameter.ToString().ToUpper();
                        if (x is (int)QUERY_TYPE.TABLE_TABLEQUERY && stringParameter.StartsWith("TABLE_TABLEQUERY+CSV", StringComparison.Ordinal))
                            ret = Visibility.Visible;
                    }
                    if (parameter != null)
                    {
                        var len = parameter.ToString().Length;
                        // Switching on the parameter length narrows which exact string can match,
                        // and each case then checks the upper-cased text.
                        switch (len)
                        {
                            case 3:
                                // For "CSV", both audit and history types are hidden, even if an
                                // earlier rule made the column Visible.
                                if (parameter.ToString().ToUpper() == "CSV")
                                {
                                    // blocca la DataGridColumn x dei risultati nelle query in modalità "CSV"
                                    if (x is (int)QUERY_TYPE.AUDIT || x is (int)QUERY_TYPE.HISTORY)
                                        ret = Visibility.Hidden;
                                }
                                break;

                            case 4:
                                if (parameter.ToString().ToUpper() == "-CSV")
                                {
                                    x = (int)QUERY_TYPE.AUDIT;
                                    if (x is (int)QUERY_TYPE.AUDIT || x is (int)QUERY_TYPE.HISTORY)
                                        ret = Visibility.Visible;
                                }
                                break;

                            case 5:
                                if (parameter.ToString().ToUpper() == "AUDIT")
                                {
                                    if (x is (int)QUERY_TYPE.AUDIT || x is (int)QUERY_TYPE.TABLE_FREEQUERY || x is (int)QUERY_TYPE.HISTORY)
                                        ret = Visibility.Visible;
                                }
                                break;

                            case 15:
                                // The length here is exactly 15, so this Substring covers the
                                // whole parameter and only "AUDIT+TABLE+CSV" itself matches, in
                                // any casing; longer parameters with that prefix are handled only
                                // by the StartsWith check above.
                                if (parameter.ToString().ToUpper().Substring(0, 15) == "AUDIT+TABLE+CSV")
                                {
                                    if (x is (int)QUERY_TYPE.AUDIT || x is (int)QUERY_TYPE.TABLE_FREEQUERY || x is (int)QUERY_TYPE.HISTORY)
                                        ret = Visibility.Visible;
                                }
                                break;
                        }

                        // This last pass is keyed on the first upper-cased character and can only
                        // make a column Visible, and only for an exact "AUDIT" or
                        // "TABLE_TABLEQUERY".
                        switch (parameter.ToString().ToUpper()[0])
                        {
                            case 'A':
                                switch (parameter.ToString().ToUpper())
                                {
                                    case "AUDIT":
                                        if (x is (int)QUERY_TYPE.AUDIT)
                                            ret = Visibility.Visible;
                                        break;

                                }
                                break;

                            case 'T':
                                switch (parameter.ToString().ToUpper())
                                {
                                    case "TABLE_TABLEQUERY":
                                        if (x is (int)QUERY_TYPE.TABLE_TABLEQUERY)
                                            ret = Visibility.Visible;
                                        break;

                                }
                                break;

                        }
                    }
                }
            }
            return ret;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing tells WPF to leave the source unchanged, so this conversion works
            // one way only.
            return Binding.DoNothing;
        }
    }
}
