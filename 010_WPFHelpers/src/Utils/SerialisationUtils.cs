/*
 * Reads and writes named properties on an object through reflection, resolving each property on
 * the object's runtime type captured at construction.
 */
using System;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace WPFHelpers.Utils
{
    public interface IPropertyHandler
    {
        T GetPropertyValue<T>(string propertyName);
        void SetPropertyValue<T>(string propertyName, T value);
    }

    public class DelegatePropertyHandler : IPropertyHandler
    {
        private readonly object? transitionObject;

        private readonly Type? type;

        public DelegatePropertyHandler(object? obj)
        {
            this.transitionObject = obj;
            this.type = transitionObject?.GetType();
        }

        /// <summary>
        /// A null object, a missing property or a value that cannot be cast to T throws here at
        /// call time, not at construction.
        /// </summary>
        public T GetPropertyValue<T>(string propertyName) =>
            (T)this.type!.GetProperty(propertyName)!.GetValue(transitionObject, null)!;

        public void SetPropertyValue<T>(string propertyName, T value) =>
            this.type!.GetProperty(propertyName)!.SetValue(transitionObject, value, null);
    }

}
