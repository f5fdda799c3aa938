/*
 * Supplies the list of allowed string values for one field of one driver item, to fill a combobox
 * inside a tags grid through a multi-binding. The first bound value maps each item to its fields'
 * option lists, the second is the item and the third is the field name. A null array or any value
 * of the wrong type returns Binding.DoNothing, so the combobox keeps its current items.
 */
using Kernel.Helpers.Drivers;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace DriverEditor
{
    /// <summary>
    /// Converter comboboxes with enums in tags datagrids in driver editor
    /// </summary>
    public class ComboBoxesTagsGridConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
        {
            // The three bound values are read by position in the order map, item, field name.
            if (values == null)
                return Binding.DoNothing;
            IDictionary<IDriverItem, Dictionary<string, List<string>>> dictionary = values[0] as IDictionary<IDriverItem, Dictionary<string, List<string>>>;
            if(dictionary == null)
                return Binding.DoNothing;
            IDriverItem driverItem = values[1] as IDriverItem;
            if (driverItem == null)
                return Binding.DoNothing;
            string fieldName = values[2] as string;
            if (fieldName == null)
                return Binding.DoNothing;
            // Only the item key is checked here; the inner list is then indexed directly by the
            // field name.
            if(dictionary.ContainsKey(driverItem))
                return dictionary[driverItem][fieldName];

            return Binding.DoNothing;
        }

        /// <summary>
        /// Conversion is one way, so a combobox selection is never passed back through this
        /// converter.
        /// </summary>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
