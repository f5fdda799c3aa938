/*
 * Turns a TunDirection into an arrow string for display, or into its integer value when the target
 * type is Object, and turns an integer back into a TunDirection. The class also serves as a XAML
 * markup extension that hands out one shared converter instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using ConfigSuite;
using System.Windows.Controls;

namespace TunnelingEditor {
	using System.Windows;
	using System.Windows.Data;
	using System.Windows.Markup;

	public sealed class TunItemDirectionConverter : MarkupExtension, IValueConverter {
		private static TunItemDirectionConverter _converter = null;

		public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture) {
			var location = (TunDirection)value;
			if (targetType == typeof(Object)) {
				return ((int)location);
			}
			if(location == TunDirection.FromTo) {
				return ("->");
			}
			if (location == TunDirection.ToFrom) {
				return ("<-");
			}
			if (location == TunDirection.Both) {
				return ("<->");
			}
			// Any value other than the three named directions shows as an empty string.
			return ("");
		}

		public Object ConvertBack(Object value, Type targetType,
								 Object parameter, System.Globalization.CultureInfo culture)
			=> System.Enum.ToObject(typeof(TunDirection), (int)value);

		public override Object ProvideValue(IServiceProvider serviceProvider) {
			// The first call creates the shared instance, and every later call reuses it.
			return (_converter ?? (_converter = new TunItemDirectionConverter()));
		}
	}
}
