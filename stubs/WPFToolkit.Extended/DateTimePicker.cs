// Stand-in for Microsoft.Windows.Controls.DateTimePicker of the Extended WPF Toolkit v1 (not served): a text box whose
// text is the bindable Value (a nullable DateTime), parsed with the current culture when it loses the focus.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Windows.Controls
{
    public class DateTimePicker : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?), typeof(DateTimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>The culture the value is shown and read with (the current culture when not set).</summary>
        public CultureInfo CultureInfo { get; set; }

        /// <summary>The format the value is shown with (the culture's general format when not set).</summary>
        public string FormatString { get; set; }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (DateTimePicker)d;
            picker.Text = e.NewValue == null ? string.Empty : ((DateTime)e.NewValue).ToString(picker.FormatString, picker.CultureInfo ?? CultureInfo.CurrentCulture);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            if (string.IsNullOrWhiteSpace(Text))
                Value = null;
            else if (DateTime.TryParse(Text, CultureInfo ?? CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime value))
                Value = value;
        }
    }
}

namespace Microsoft.Windows.Controls.PropertyGrid.Attributes
{
    /// <summary>Shows the property in the property grid as an object whose own properties can be expanded.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ExpandableObjectAttribute : Attribute
    {
    }
}
