using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Documents;

namespace WPFHelpers.Converters
{
    /// <summary>
    /// Represents a type converter that converts text strings to <see cref="Inline"/> elements
    /// </summary>
    public class FormattedTextTypeConverter : TypeConverter
    {
        /// <summary>
        /// One FormattedTextConverter per instance, reused by every ConvertFrom call. Convert keeps
        /// its parse state in locals, so calls do not affect each other.
        /// </summary>
        private readonly FormattedTextConverter valueConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormattedTextTypeConverter"/>
        /// with a default <see cref="FormattedTextConverter"/>
        /// </summary>
        public FormattedTextTypeConverter()
        {
            this.valueConverter = new FormattedTextConverter();
        }

        /// <summary>
        /// Converts the value provided to a <see cref="IEnumerable{T}"/> or array of <see cref="Inline"/>s
        /// using the <see cref="FormattedTextConverter"/> initialized internally
        /// </summary>
        /// <param name="context">The <see cref="ITypeDescriptorContext"/> context to use</param>
        /// <param name="culture">The culture to use in the conversion</param>
        /// <param name="value">The <see cref="string"/> value to convert</param>
        /// <returns>A strongly-typed converted value for <see cref="ConvertFrom"/></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture,
            object value) => this.valueConverter.Convert(value, null, null, culture);

        /// <summary>
        /// Converts the <see cref="IEnumerable{T}"/> or array of <see cref="Inline"/>s to
        /// a single <see cref="string"/> value (Currently not supported and always returns <c>null</c>)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns><c>null</c></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
            object value, Type destinationType) => null;

        /// <summary>
        /// Determines whether the converter can convert from a particular <see cref="Type"/>
        /// </summary>
        /// <param name="context">The <see cref="ITypeDescriptorContext"/> context</param>
        /// <param name="sourceType">The <see cref="Type"/> to convert from</param>
        /// <returns><c>true</c> if the <paramref name="sourceType"/> is <see cref="string"/>;
        /// <c>false</c> otherwise</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // ConvertFrom passes the value straight to FormattedTextConverter.Convert, which casts
            // it to string and ignores targetType and parameter. Null or empty input yields
            // Binding.DoNothing instead of an Inline array.
            if (sourceType == typeof(string))
            {
                return true;
            }
            // Any other source type gets the base TypeConverter answer.
            return base.CanConvertFrom(context, sourceType);
        }
        
        /// <summary>
        /// Determines whether the converter can convert to a particular <see cref="Type"/>
        /// </summary>
        /// <param name="context">The <see cref="ITypeDescriptorContext"/> context</param>
        /// <param name="destinationType">The <see cref="Type"/> to convert to</param>
        /// <returns><c>true</c> if the <paramref name="destinationType"/> is <see cref="string"/>;
        /// <c>false</c> otherwise</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // A string destination is reported as supported, and ConvertTo returns null for every
            // value and destination.
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
    }
}
