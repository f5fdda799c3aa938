/*
 * A WPF value converter that makes an element visible only when the bound value's string form
 * appears in the List<string> passed as the converter parameter; otherwise the element collapses.
 * ConvertBack performs no reverse mapping.
 */
using DriverEditor.Helpers;
using Kernel.Helpers.Drivers;
using Memento;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime;
using System.Security.Cryptography;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using WPFHelpers;
using static System.Collections.Specialized.BitVector32;
using CommandBinding = System.Windows.Input.CommandBinding;
using Application = System.Windows.Application;

namespace DriverEditor.Helpers
{
    public class DriverConfigurationVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value collapses the element before ToString is called.
            if (value == null)
                return Visibility.Collapsed;

            // Any parameter that is not a List<string>, such as a plain string, becomes null here
            // and collapses the element. Matching is case-sensitive, so "abc" does not match
            // "ABC".
            var whitelist = parameter as List<string>;
            if (whitelist == null || !whitelist.Contains(value.ToString()))
                return Visibility.Collapsed;

            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns Visible regardless of input.
            return Visibility.Visible;
        }
    }
}
