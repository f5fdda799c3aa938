/*
 * Converts a color's alpha byte to a percentage string and back, as a WPF binding value converter.
 */
using System;
using System.Windows.Data;

namespace WPFHelpers.Controls.ColorPicker
{
    public sealed class AlphaConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed byte; for example 128 gives 128 / 255 * 100, about 50.2.
            float alpha = System.Convert.ToSingle(((byte)value)) / 255;
            alpha = alpha * 100;
            return alpha.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string sValue = value as string;
            if (sValue == null)
            {
                return (byte)0;
            }
            else
            {
                // Convert.ToByte rounds, so "50" gives 127.5 and then 128; a null or non-string
                // value gives 0 instead.
                return System.Convert.ToByte((System.Convert.ToSingle(sValue) / 100 * 255));
            }
        }
    }
}
