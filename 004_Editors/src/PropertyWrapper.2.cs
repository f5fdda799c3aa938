/*
 * Exposes each browsable, non-hidden public property of an object as a bindable row that reads and
 * writes the value through reflection and reports changes. CreateItemsList builds these wrappers
 * and sorts them by an order taken from attributes. Each wrapper subscribes to the owner's change
 * events and to those of the property's current value. When the owner reports that property
 * changed, the wrapper moves its value subscription to the new value. Both sources are forwarded
 * as a ContentValue change, except while the wrapper itself is writing. Dispose detaches both
 * subscriptions and clears the references.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ICSharpCode.AvalonEdit;
using System;
using System.Collections.Generic;
using Kernel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Editors
{
    public class PropertyWrapper : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Shared instance returned by Items whenever the property value is not an
        /// IPropertyContainer, so no list is allocated per call.
        /// </summary>
        private static List<object> s_EmptyList = new List<object>();

        public static List<object> CreateItemsList(object obj)
        {
            List<object> list = new List<object>();

            foreach (PropertyInfo prop in obj.GetType().GetProperties())
            {
                // skip invisible properties
                if (TypeDescriptor.GetProperties(obj, new Attribute[] { BrowsableAttribute.Yes })[prop.Name] == null)
                    continue;

                // get attribs for this property
                AttributeCollection attribs = TypeDescriptor.GetProperties(obj, new Attribute[] { BrowsableAttribute.Yes })[prop.Name].Attributes;

                // get category by attributes
                string category = null;
                bool hidden = false;
                int? order = null;
                // Category and order are overwritten by each matching attribute, so the last one
                // enumerated wins.
                foreach (Attribute a in attribs)
                {
                    if (a is CategoryAttribute)
                        category = (a as CategoryAttribute).Category;
                    if (a is HidePropertyAttribute)
                        hidden = true;
                    if (a is PropertyOrderAttribute)
                        order = (a as PropertyOrderAttribute).Order;
                    else if (a is ConfigSuite.AttributeHelper.OrderAttribute)
                        order = (a as ConfigSuite.AttributeHelper.OrderAttribute).Order;
                }

                if (!hidden)
                {
                    // Wrappers without an order attribute keep the default order of 999999.
                    if (order != null)
                        list.Add(new PropertyWrapper(obj, category, prop, (int)order));
                    else
                        list.Add(new PropertyWrapper(obj, category, prop));
                }
            }

            // OrderBy is stable, so equal orders keep reflection order; e.g. orders 2, none and 1
            // come out as 1, 2, then the unordered one at 999999.
            return list.Cast<object>().OrderBy(oProp => ((PropertyWrapper)oProp).Order).ToList();
        }

        /// <summary>
        /// Raises a change for the given name on obj; a null handler means no subscribers, and
        /// nothing happens.
        /// </summary>
        public static void SetChanged(object obj, PropertyChangedEventHandler handler, string name)
        {
            if (handler != null)
                handler(obj, new PropertyChangedEventArgs(name));
        }

        object m_Object;
        string m_Category;
        PropertyInfo m_Property;
        /// <summary>
        /// True only while the ContentValue setter runs, so the echo of the wrapper's own write is
        /// not re-raised.
        /// </summary>
        bool m_bSelfChanged = false;
        int m_nOrder = 999999;
        PropertyChangedEventHandler m_PropertyChanged;
        /// <summary>
        /// Current property value when it implements INotifyPropertyChanged, kept so its
        /// subscription can be removed when the value is replaced.
        /// </summary>
        INotifyPropertyChanged m_Child;
        
        /// <summary>
        /// Reads the property once at construction to hook the current value, so a throwing getter
        /// makes construction fail.
        /// </summary>
        public PropertyWrapper(object obj, string category, PropertyInfo prop)
        {
            m_Object = obj;
            m_Category = category;
            m_Property = prop;

            INotifyPropertyChanged oPropObj = m_Object as INotifyPropertyChanged;
            if (oPropObj != null)
                oPropObj.PropertyChanged += new PropertyChangedEventHandler(OnObjectPropertyChanged_Object);

            // Events weiterleiten wenn Property sich ändert, mit aktueller Property Liste
            m_Child = m_Property.GetValue(m_Object, null) as INotifyPropertyChanged;
            if (m_Child != null)
                m_Child.PropertyChanged += new PropertyChangedEventHandler(OnObjectPropertyChanged_Property);
        }

        public PropertyWrapper(object obj, string category, PropertyInfo prop, int nOrder)
        {
            m_Object = obj;
            m_Category = category;
            m_Property = prop;
            m_nOrder = nOrder;

            INotifyPropertyChanged oPropObj = m_Object as INotifyPropertyChanged;
            if (oPropObj != null)
                oPropObj.PropertyChanged += new PropertyChangedEventHandler(OnObjectPropertyChanged_Object);

            // Events weiterleiten wenn Property sich ändert, mit aktueller Property Liste
            m_Child = m_Property.GetValue(m_Object, null) as INotifyPropertyChanged;
            if (m_Child != null)
                m_Child.PropertyChanged += new PropertyChangedEventHandler(OnObjectPropertyChanged_Property);
        }

        public string Name
        {
            get
            {
                return m_Property.Name;
            }
        }

        /// <summary>
        /// Properties without a CategoryAttribute are grouped under a localized fallback name.
        /// </summary>
        public string Category
        {
            get
            {
                if (m_Category != null)
                    return m_Category;
                else
                    return StringTable.PropertyWrapper_Others;
            }
        }

        public object ContentValue
        {
            get
            {
                return m_Property.GetValue(m_Object, null);
            }
            // Converts the incoming value to the property's type before writing; the finally block
            // clears the suppression flag even if conversion or the setter throws.
            set
            {
                m_bSelfChanged = true;
                try
                {
                    m_Property.SetValue(m_Object, ConvertToPropertyType(value), null);
                }
                finally
                {
                    m_bSelfChanged = false;
                }
            }
        }

        public int Order
        {
            get
            {
                return m_nOrder;
            }
            set
            {
                m_nOrder = value;
            }
        }

        /// <summary>
        /// Re-reads the property on every call, so the returned list follows the current value.
        /// </summary>
        public IList<object> Items
        {
            get
            {
                var payloadOrItems = m_Property.GetValue(m_Object, null) as IPropertyContainer;
                return payloadOrItems == null ? s_EmptyList : payloadOrItems.Items;
            }
        }

        public PropertyInfo Property
        {
            get { return m_Property; }
        }

        private void OnObjectPropertyChanged_Object(object sender, PropertyChangedEventArgs e)
        {
            // Notifications for other property names are ignored. Removing with a new delegate
            // instance works because delegates with the same target and method compare equal.
            if (e.PropertyName == Name)
            {
                if (m_Child != null)
                    m_Child.PropertyChanged -= new PropertyChangedEventHandler(OnObjectPropertyChanged_Property);
                m_Child = m_Property.GetValue(m_Object, null) as INotifyPropertyChanged;
                if (m_Child != null)
                    m_Child.PropertyChanged += new PropertyChangedEventHandler(OnObjectPropertyChanged_Property);
                OnChanged();
            }
        }

        /// <summary>
        /// Any change inside the child value is reported as a ContentValue change of this wrapper,
        /// whatever property name it carries.
        /// </summary>
        private void OnObjectPropertyChanged_Property(object sender, PropertyChangedEventArgs e)
        {
            OnChanged();
        }

        /// <summary>
        /// For Nullable types, null passes through and conversion targets the underlying type.
        /// Example: an int? property given "5" resolves to int and yields 5.
        /// </summary>
        private object ConvertToPropertyType(object value)
        {
            Type type = m_Property.PropertyType;
            Type underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                if (value == null)
                    return null;
                type = underlying;
            }
            // Enums accept either a name string, parsed via Enum.Parse, or a numeric value, mapped
            // via Enum.ToObject.
            if (type.IsEnum && value != null)
                return value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, value);
            return Convert.ChangeType(value, type);
        }

        /// <summary>
        /// Suppressed when no one listens or when the change came from this wrapper's own
        /// ContentValue write.
        /// </summary>
        private void OnChanged()
        {
            if (m_PropertyChanged == null)
                return;

            if (!m_bSelfChanged)
                m_PropertyChanged(this, new PropertyChangedEventArgs("ContentValue"));
        }
        /// <summary>
        /// Add and remove are lock-free. They build the new delegate from a snapshot and retry when
        /// another thread replaced it before the swap.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler;
                PropertyChangedEventHandler exchangedHandler;
                PropertyChangedEventHandler current = this.m_PropertyChanged;

                do
                {
                    handler = current;
                    exchangedHandler = (PropertyChangedEventHandler)System.Delegate.Combine(handler, value);
                    // CompareExchange returns the prior value; when that equals the snapshot, the
                    // swap succeeded and the loop ends.
                    current = Interlocked.CompareExchange(ref this.m_PropertyChanged, exchangedHandler, handler);
                } while (current != handler);
            }
            remove
            {
                PropertyChangedEventHandler handler;
                PropertyChangedEventHandler exchangedHandler;
                PropertyChangedEventHandler current = this.m_PropertyChanged;

                do
                {
                    handler = current;
                    exchangedHandler = (PropertyChangedEventHandler)System.Delegate.Remove(handler, value);
                    current = Interlocked.CompareExchange(ref this.m_PropertyChanged, exchangedHandler, handler);
                } while (current != handler);
            }
        }

        #region IDisposable implementation
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns early once disposed. _disposed is set only on the disposing path, so a call with
        /// false does nothing and leaves it unset.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed)
                return;

            if (disposing)
            {
                INotifyPropertyChanged oPropObj = this.m_Object as INotifyPropertyChanged;
                if (oPropObj != null)
                    oPropObj.PropertyChanged -= new PropertyChangedEventHandler(OnObjectPropertyChanged_Object);
                if (m_Child != null)
                    m_Child.PropertyChanged -= new PropertyChangedEventHandler(OnObjectPropertyChanged_Property);
                // After this point Name, ContentValue and Items dereference a null m_Property.
                this.m_Child = null;

                this.m_Object = null;
                this.m_Category = null;
                this.m_Property = null;

                this._disposed = true;
            }
        }
        protected bool _disposed;
        #endregion
    }
}
