using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace WPFHelpers.MVVM.Helpers
{
    /// <summary>
    /// Helper methods for Dependency Properties
    /// </summary>
    internal static class ViewModelHelpers
    {
        /// <summary>
        /// Use reflection to find the Dependency Property that is in the given type
        /// </summary>
        /// <param name="type">class to find dependency property in</param>
        /// <param name="name">Name of the dependency property without "Property"</param>
        /// <returns>The Dependency Property or null if not found</returns>
        [RequiresUnreferencedCode("Uses Reflection")]
        [SuppressMessage("Style", "IDE0011:Add braces", Justification = "<Pending>")]
        internal static DependencyProperty? GetDependencyProperty(
            Type type,
            string name
        )
        {
            DependencyProperty? dependencyProperty = null;
            if( type != null )
            {
                // Only public static fields named "<name>Property" are found, so "Width" looks up
                // "WidthProperty". Static fields declared only on a base type are not returned
                // without FlattenHierarchy.
                System.Reflection.FieldInfo? field = type.GetField(name + "Property", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
                if(field != null)
                {
                    // A matching field that does not hold a DependencyProperty yields null, the
                    // same as no field.
                    dependencyProperty = field.GetValue(null) as DependencyProperty;
                }
            }
            return dependencyProperty;
        }

        /// <summary>
        /// Use reflection to find the Dependency Property that is in the given object
        /// </summary>
        /// <param name="source">Object to find dependency property in</param>
        /// <param name="name">Name of the dependency property without "Property"</param>
        /// <returns>The Dependency Property or null if not found</returns>
        [RequiresUnreferencedCode("Uses Reflection")]
        [SuppressMessage("Style", "IDE0011:Add braces", Justification = "<Pending>")]
        internal static DependencyProperty? GetDependencyPropertyOf(
            object? source,
            string name
        )
        {
            DependencyProperty? dp = null;
            if(source != null)
            {
                // The runtime type of the object is searched, not the declared type.
                dp = GetDependencyProperty(source.GetType(), name);
            }
            return dp;
        }

        /// <summary>
        /// Sets the value of the dependency property unless it already holds a local value.
        /// </summary>
        /// <param name="target">The dependency object to set the value on</param>
        /// <param name="property">The dependency property to set</param>
        /// <param name="value">New value</param>
        /// <returns>Returns true if set</returns>
        [SuppressMessage("Style", "IDE0038:Use pattern matching", Justification = "<Pending>")]
        internal static bool SetValueIfNotLocal<T>(
            this System.Windows.DependencyObject target,
            DependencyProperty property,
            T value
        )
        {
            // The check uses the compile-time type T, not the value's runtime type: a string
            // passed as object is rejected for a string property.
            if(!property.PropertyType.IsAssignableFrom(typeof(T)))
            {
                throw new ArgumentException("Type of dependency property is incompatible with value.");
            }
            // Only a value set directly on this object blocks the write. Defaults, styles and
            // inherited values are overridden by the local value set below.
            if (System.Windows.DependencyPropertyHelper.GetValueSource(target, property).BaseValueSource == BaseValueSource.Local)
            {
                return false;
            }
            target.SetValue(property, value);
            return true;
        }
    }
}
