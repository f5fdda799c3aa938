namespace Kernel.Helpers
{
    // Whether the script and query editors of the suite (LogicDlg, DataGridQueryDlg, MessageDlg, the report editor) open
    // their completion lists while typing; read by them, declared nowhere else. On unless a host turns it off.
    public static partial class Constants
    {
        public static bool CanUseAutocomplete { get; set; } = true;

        // The number format the editors parse and show floats with (decimal and thousands separators): the current
        // culture's.
        public static System.Globalization.NumberFormatInfo CurrentFloatFormat => System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
    }
}
