/*
 * Exposes each browsable, non-hidden public property of an object as a bindable item for an
 * editor, sorted by an order value. CreateItemsList reads the category, hide and order attributes
 * through TypeDescriptor and builds one wrapper per visible property. Each wrapper listens to the
 * owning object and, when the property's current value also raises PropertyChanged, to that value
 * too, and re-raises both as a change of ContentValue. Writes through ContentValue convert the
 * input to the property type and suppress the echo of their own change. Dispose removes both
 * subscriptions.
 */
using ConfigSuite;
using ConfigSuite.AttributeHelper;
using ConfigSuite.Internationalization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Editors
{
    public class PropertyWrapper : INotifyPropertyChanged, IDisposable
    {
        #region Creation

        /// <summary>
        /// The same instance is returned by every wrapper whose property is not a container, so any
        /// change made to it would show in all of them.
        /// </summary>
        private static List<object> _emptyItemsList = new List<object>();
        public static List<object> CreateItemsList(object obj)
        {
            List<object> lstRetList = new List<object>();
            foreach (PropertyInfo objPropInfo in obj.GetType().GetProperties())
            {
                // Reflection lists every public property, but only those the Browsable-filtered
                // TypeDescriptor collection also returns are kept; a property marked
                // Browsable(false) yields null here and is skipped.
                if (TypeDescriptor.GetProperties(obj, new Attribute[] { BrowsableAttribute.Yes })[objPropInfo.Name] != null)
                {
                    AttributeCollection at = TypeDescriptor.GetProperties(obj, new Attribute[] { BrowsableAttribute.Yes })[objPropInfo.Name].Attributes;

                    // Get the category of the property
                    string strCategory = null;

                    // Get the HideProperty-Attribute
                    bool bHide = false;

                    // Get the Order-Attribute
                    int? nOrder = null;

                    // read the attributes...
                    foreach (Attribute attrib in at)
                    {
                        if (attrib is CategoryAttribute)
                            strCategory = (attrib as CategoryAttribute).Category;

                        // The mere presence of this attribute hides the property; no value on it
                        // is read.
                        if (attrib is HidePropertyAttribute)
                            bHide = true;

                        // If an object carries both order attributes, whichever the loop meets
                        // last sets the order.
                        if (attrib is PropertyOrderAttribute)
                            nOrder = (attrib as PropertyOrderAttribute).Order;
                        else if (attrib is OrderAttribute)
                            nOrder = (attrib as OrderAttribute).Order;
                    }

                    if (!bHide)
                    {
                        // A property without an order attribute gets the default of 999999 from
                        // the three-argument constructor.
                        if (nOrder.HasValue)
                            lstRetList.Add(new PropertyWrapper(obj, strCategory, objPropInfo, nOrder.Value));
                        else
                            lstRetList.Add(new PropertyWrapper(obj, strCategory, objPropInfo));
                    }
                }
            }

            // OrderBy is stable, so for orders 5, none and 1 the result is 1, 5, 999999, and equal
            // orders keep reflection order.
            return lstRetList.Cast<object>().OrderBy(oProp => (oProp as PropertyWrapper).Order).ToList();
        }

        /// <summary>
        /// Raises the given handler with obj as sender; a null handler means nothing happens.
        /// </summary>
        public static void SetChanged(
            object obj,
            PropertyChangedEventHandler handler,
            string name
        )
        {
            handler?.Invoke(obj, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Reads the property once here, so its getter runs during construction, and hooks both
        /// owner and current value; these handlers stay attached until Dispose.
        /// </summary>
        public PropertyWrapper(
            object obj,
            string category,
            PropertyInfo prop
        )
        {
            _object = obj;
            _category = category;
            _property = prop;
            // Large default so unordered properties sort after any ordered ones.
            _order = 999999;
            // get the notification interface...
            INotifyPropertyChanged pc = _object as INotifyPropertyChanged;
            if (pc != null)
                pc.PropertyChanged += OnObjectPropertyChanged;

            // ... and boths' child
            _child = _property.GetValue(_object, null) as INotifyPropertyChanged;
            if (_child != null)
                _child.PropertyChanged += OnChildPropertyChanged;
        }

        /// <summary>
        /// Same wiring as the other constructor, with an explicit order.
        /// </summary>
        public PropertyWrapper(
            object obj,
            string category,
            PropertyInfo prop,
            int nOrder
        )
        {
            _object = obj;
            _category = category;
            _property = prop;
            _order = nOrder;
            INotifyPropertyChanged pc = _object as INotifyPropertyChanged;
            if (pc != null)
                pc.PropertyChanged += OnObjectPropertyChanged;
            _child = _property.GetValue(_object, null) as INotifyPropertyChanged;
            if (_child != null)
                _child.PropertyChanged += OnChildPropertyChanged;
        }

        #endregion Creation

        #region Properties

        public string Name
        {
            get { return _property.Name; }
        }

        public string Category
        {
            get
            {
                // A null category falls back to the localized text for other properties.
                if (_category != null)
                    return _category;
                else
                    return StringTable.PropertyWrapper_Others;
            }
        }

        public object ContentValue
        {
            get
            {
                return _property.GetValue(_object, null);
            }
            set
            {
                // While set, NotifyContentValueChanged stays silent, so a change notification the
                // owner raises from inside SetValue is not echoed back; finally clears it even
                // when conversion or the setter throws.
                _isSettingValue = true;
                try
                {
                    _property.SetValue(_object, ConvertToPropertyType(value), null);
                }
                finally
                {
                    _isSettingValue = false;
                }
            }
        }

        public int Order
        {
            get { return _order; }
            set
            {
                if (value == _order)
                    return;
                _order = value;
            }
        }

        /// <summary>
        /// Reads the property value on every call and exposes its items only when it implements
        /// IPropertyContainer.
        /// </summary>
        public IList<object> Items
        {
            get
            {
                IPropertyContainer container = _property.GetValue(_object, null) as IPropertyContainer;
                if (container == null)
                    return _emptyItemsList;
                return container.Items;
            }
        }

        public PropertyInfo Property
        {
            get { return _property; }
        }

        #endregion Properties

        #region Events for Notifying the Object

        /// <summary>
        /// Only notifications naming this property matter; the old value is unhooked and the new
        /// one hooked, so a replaced value no longer triggers updates.
        /// </summary>
        private void OnObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Name)
            {
                if (_child != null)
                    _child.PropertyChanged -= OnChildPropertyChanged;
                _child = _property.GetValue(_object, null) as INotifyPropertyChanged;
                if (_child != null)
                    _child.PropertyChanged += OnChildPropertyChanged;
                NotifyContentValueChanged();
            }
        }

        private void OnChildPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyContentValueChanged();
        }

        private void NotifyContentValueChanged()
        {
            // Suppressed during a write through ContentValue.
            if (PropertyChanged != null && !_isSettingValue)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("ContentValue"));
            }
        }

        /// <summary>
        /// For Nullable&lt;T&gt; a null stays null and anything else is converted to T. Enums
        /// accept a name string through Enum.Parse or a number through Enum.ToObject; other values
        /// go through Convert.ChangeType, so "3" becomes 3 for an int property and null for a
        /// non-nullable value type throws.
        /// </summary>
        private object ConvertToPropertyType(object value)
        {
            Type type = _property.PropertyType;
            Type underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                if (value == null)
                    return null;
                type = underlying;
            }
            if (type.IsEnum && value != null)
                return value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, value);
            return Convert.ChangeType(value, type);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events for Notifying the Object

        #region Private Data

        private object _object;

        private string _category;

        private PropertyInfo _property;

        private bool _isSettingValue = false;

        private int _order;

        private INotifyPropertyChanged _child;

        #endregion Private Data

        #region Destruction

        protected bool _disposed;

        /// <summary>
        /// Runs the cleanup and skips finalization.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the first call does work; afterwards the property reference is null, so Name,
        /// ContentValue and Items would throw.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // If you need thread safety, use a lock around these  
            // operations, as well as in your methods that use the resource. 
            if (!_disposed)
            {
                if (disposing)
                {
                    INotifyPropertyChanged pc = _object as INotifyPropertyChanged;
                    if (pc != null)
                        pc.PropertyChanged -= OnObjectPropertyChanged;
                    if (_child != null)
                        _child.PropertyChanged -= OnChildPropertyChanged;
                    _child = null;
                    _object = null;
                    _category = null;
                    _property = null;
                }

                // Indicate that the instance has been disposed. 
                _disposed = true;
            }
        }

        #endregion Destruction
    }
}
