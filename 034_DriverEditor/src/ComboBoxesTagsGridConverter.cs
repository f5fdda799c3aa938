/*
 * Picks a list of strings for a WPF multi-binding. values[0] is a dictionary of per-driver-item
 * maps, values[1] is the driver item and values[2] is the inner key. The result is the list stored
 * under that item and key. Missing or mistyped inputs return Binding.DoNothing, and converting
 * back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace DriverEditor
{
    public class ComboBoxesTagsGridConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            IDictionary<Kernel.Helpers.Drivers.IDriverItem, Dictionary<string, List<string>>> dictionary;
            Kernel.Helpers.Drivers.IDriverItem driverItem;
            string jsonItemKey;

            if (values != null)
            {
                dictionary = values[0] as IDictionary<Kernel.Helpers.Drivers.IDriverItem, Dictionary<string, List<string>>>;
                driverItem = values[1] as Kernel.Helpers.Drivers.IDriverItem;
                jsonItemKey = values[2] as string;

                if (dictionary != null)
                {
                    if (driverItem != null)
                    {
                        if ((jsonItemKey != null) && dictionary.ContainsKey(driverItem))
                        {
                            return dictionary[driverItem][jsonItemKey];
                        }
                    }
                }
            }

            // Binding.DoNothing keeps the target's current value rather than setting it to null.
            return Binding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding is one-way only, so any write back from the target throws.
            throw new NotSupportedException();
        }
    }
}
