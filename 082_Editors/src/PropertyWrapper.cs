/*
 * Wraps each browsable public property of an object as a bindable row for a property editor.
 * CreateItemsList reads the category, hide and order attributes through TypeDescriptor and returns
 * the wrappers sorted by order. Each wrapper listens to the owning object and to the property's
 * current value when they implement INotifyPropertyChanged, and reports either change as a
 * ContentValue notification. Writes through ContentValue are converted to the property type, and
 * the notification is suppressed while the write runs. Dispose detaches both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using ConfigSuite.Internationalization;
using System.Xml.Serialization;
using ConfigSuite.AttributeHelper;

namespace Editors
{
	public class PropertyWrapper : INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// One static list, shared by all wrappers, returned by Items when the value is not an
		/// IPropertyContainer.
		/// </summary>
		static List<object> _empty = new List<object>();

		public static List<object> CreateItemsList(object obj)
		{
			List<object> properties = new List<object>();

			foreach (PropertyInfo info in obj.GetType().GetProperties())
			{
				// A property is kept only if TypeDescriptor lists it under the
				// BrowsableAttribute.Yes filter; the lookup is by the reflected name.
				if (TypeDescriptor.GetProperties(obj,new Attribute[]{BrowsableAttribute.Yes})[info.Name] != null)
				{
					AttributeCollection ac = TypeDescriptor.GetProperties(obj, new Attribute[] { BrowsableAttribute.Yes })[info.Name].Attributes;

					string category = null;
					bool boolsHide = false;
					int? numOrder = null;

					foreach (Attribute a in ac)
					{
						// If several category or order attributes appear, the one later in the
						// collection overwrites the earlier ones.
						if (a is CategoryAttribute) category = (a as CategoryAttribute).Category;

						if (a is HidePropertyAttribute) boolsHide = true;

						if (a is PropertyOrderAttribute) numOrder = (a as PropertyOrderAttribute).Order;
						else if (a is OrderAttribute) numOrder = (a as OrderAttribute).Order;
					}

					// Properties without an order attribute keep the default 999999, so they sort
					// after ordered ones. OrderBy is stable, so orders 2, none and 1 come out as
					// 1, 2 and none.
					if (!boolsHide)
						if (numOrder == null)
							properties.Add(new PropertyWrapper(obj, category, info));
						else
							properties.Add(new PropertyWrapper(obj, category, info, (int)numOrder));
				}
			}

			return properties.Cast<object>().OrderBy(oProp => ((PropertyWrapper)oProp).Order).ToList();
		}

		/// <summary>
		/// Raises a property-changed notification for the given object
		/// </summary>
		public static void SetChanged(object obj, PropertyChangedEventHandler handler, string name)
		{
			if (handler != null)
				handler(obj, new PropertyChangedEventArgs(name));
		}

		object _obj;

		string _category;
		PropertyInfo _property;
		/// <summary>
		/// True only during a ContentValue write, so the change raised by the wrapper's own write
		/// does not come back as a ContentValue notification.
		/// </summary>
		bool _bLetFire;
		/// <summary>
		/// Default order used when no order attribute is given.
		/// </summary>
		int _nOrder = 999999;
		INotifyPropertyChanged _item;

		public PropertyWrapper(object obj, string category, PropertyInfo prop)
		{
			_obj = obj;
			_category = category;
			_property = prop;

			{
				INotifyPropertyChanged item = _obj as INotifyPropertyChanged;
				if (item != null)
					item.PropertyChanged += new PropertyChangedEventHandler(_obj_PropertyChanged);
			}

			{
				// Also subscribes to the property's current value, so changes inside a nested
				// object surface as a ContentValue change.
				_item = _property.GetValue(_obj, null) as INotifyPropertyChanged;
				if (_item != null)
				{
					_item.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
				}
			}
		}

		public PropertyWrapper(object obj, string category, PropertyInfo prop, int nOrder)
		{
			_obj = obj;
			_category = category;
			_property = prop;
			_nOrder = nOrder;

			{
				INotifyPropertyChanged item = _obj as INotifyPropertyChanged;
				if (item != null)
					item.PropertyChanged += new PropertyChangedEventHandler(_obj_PropertyChanged);
			}

			{
				_item = _property.GetValue(_obj, null) as INotifyPropertyChanged;
				if (_item != null)
				{
					_item.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
				}
			}
		}

		void _obj_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// When the owner reports this property replaced, the handler moves from the old value
			// to the new one before raising. Removal with a new delegate works because delegate
			// equality compares target and method.
			if (e.PropertyName == Name)
			{
				if (_item != null)
					_item.PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
				_item = _property.GetValue(_obj, null) as INotifyPropertyChanged;
				if (_item != null)
					_item.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
				Changed();
			}
		}

		void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			Changed();
		}

		void Changed()
		{
			if (_handlers == null) return;

			if (_bLetFire) return;

			// Always reports "ContentValue", whichever inner property changed.
			_handlers(this, new PropertyChangedEventArgs("ContentValue"));
		}

		public string Name
		{
			get
			{
				return _property.Name;
			}
		}

		public string Category
		{
			get
			{
				// Properties without a CategoryAttribute are grouped under the localized "Others"
				// string.
				if (_category == null)
					return StringTable.PropertyWrapper_Others;

				return _category;
			}
		}

		public object ContentValue
		{
			get
			{
				return _property.GetValue(_obj, null);
			}

			set
			{
				_bLetFire = true;
				try
				{
					// The view may hand back a value of another type, such as text, so it is
					// converted to the property type first.
					_property.SetValue(_obj, ConvertToPropertyType(value), null);
				}
				finally
				{
					_bLetFire = false;
				}

			}
		}

		/// <summary>
		/// For Nullable&lt;T&gt;, null passes through and other values convert to T, so "42" for an
		/// int? becomes 42. Enums accept a name string or an underlying numeric value; everything
		/// else goes through Convert.ChangeType, which throws for values it cannot convert.
		/// </summary>
		object ConvertToPropertyType(object value)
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
			return System.Convert.ChangeType(value, type);
		}

		public int Order {
			get { return _nOrder; }
			set { _nOrder = value; }
		}

		#region Items

		public IList<object> Items
		{
			get
			{
				// Reads the property's current value on every call, so the result follows
				// replacements of the container.
				IPropertyContainer container = _property.GetValue(_obj, null) as IPropertyContainer;

				if (container == null) return _empty;

				return container.Items;
			}
		}
		#endregion

		/// <summary>
		/// returns the parent controlled property
		/// </summary>
		public PropertyInfo Property
		{
			get
			{
				return _property;
			}
		}

		#region INotifyPropertyChanged Members

		private PropertyChangedEventHandler _handlers;

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler oldHandler;
				// Lock-free add: it retries Delegate.Combine until CompareExchange finds _handlers
				// unchanged by another thread; remove follows the same loop.
				PropertyChangedEventHandler currentHandler = _handlers;
				do
				{
					oldHandler = currentHandler;
					PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
					currentHandler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _handlers, newHandler, oldHandler);
				} while (currentHandler != oldHandler);
			}
			remove
			{
				PropertyChangedEventHandler oldHandler;
				PropertyChangedEventHandler currentHandler = _handlers;
				do
				{
					oldHandler = currentHandler;
					PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
					currentHandler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _handlers, newHandler, oldHandler);
				} while (currentHandler != oldHandler);
			}
		}

		#endregion

		#region IDisposable Members

		public virtual void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected bool _disposed;

		/// <summary>
		/// Detaching happens only when disposing is true, and _disposed is set only on that path. A
		/// second Dispose call does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					INotifyPropertyChanged item = _obj as INotifyPropertyChanged;
					if (item != null)
						item.PropertyChanged -= new PropertyChangedEventHandler(_obj_PropertyChanged);
					if (_item != null)
						_item.PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
					_item = null;
					_obj = null;

					_category = null;
					_property = null;

					_disposed = true;
				}
			}
		}

		#endregion //IDisposable
	}
}
