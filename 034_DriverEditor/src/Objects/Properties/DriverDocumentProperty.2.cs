/*
 * Holds one driver document property: a name, a type string, a string value and two connection
 * flags, serialized through its private fields. Only Value raises events: PropertyChanging before
 * the assignment and PropertyChanged after it, and neither fires when the new value equals the old
 * one. The event accessors update the handler fields with lock-free compare-and-swap loops. The
 * Register methods drop any existing handler with the same method before adding, so repeated
 * registration leaves one subscription per method, and they do nothing while the LogicalCompiler's
 * ValidatingApplication flag is set.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Threading;

namespace DriverEditor.Objects.Properties;

[DataContract(Name = nameof(DriverDocumentProperty), Namespace = "DriverEditor.Objects.Properties")]
public class DriverDocumentProperty : INotifyPropertyChanged, INotifyPropertyChanging
{
	/// <summary>
	/// May stay null after deserialization or construction, which is why the Value getter
	/// substitutes an empty string.
	/// </summary>
	[DataMember(Name = "Value")]
	string _value;

	[DataMember(Name = "Name")]
	string _name;

	[DataMember(Name = "Type")]
	string _type;

	[DataMember(Name = "isConnection")]
	bool _isConnection;

	[DataMember(Name = "connectionEnabled")]
	bool _connectionEnabled;

	PropertyChangedEventHandler _propertyChanged;

	PropertyChangingEventHandler _propertyChanging;

	public string Value
	{
		get => _value ?? "";
		set
		{
			// Ordinal string equality, so no events are raised for a same-text assignment.
			if (_value == value)
				return;
			// Changing is raised before the field is written so handlers can still read the old
			// value through the getter.
			SetChanging(nameof(Value));
			_value = value;
			SetChanged(nameof(Value));
		}
	}

	public string Name
	{
		get => _name;
		set => _name = value;
	}

	public string Type
	{
		get => _type;
		set => _type = value;
	}

	public bool IsConnection
	{
		get => _isConnection;
		set => _isConnection = value;
	}

	public bool ConnectionEnabled
	{
		get => _connectionEnabled;
		set => _connectionEnabled = value;
	}
	
	public event PropertyChangedEventHandler PropertyChanged
	{
		add
		{
			PropertyChangedEventHandler orig;
			PropertyChangedEventHandler current;
			// Combines against a snapshot and writes only if the field still holds that snapshot;
			// if another thread changed it meanwhile, the loop retries with the fresh value.
			do
			{
				orig = _propertyChanged;
				PropertyChangedEventHandler value2 = orig + value;
				current = Interlocked.CompareExchange(ref _propertyChanged, value2, orig);
			}
			while (current != orig);
		}
		remove
		{
			PropertyChangedEventHandler orig;
			PropertyChangedEventHandler current;
			do
			{
				orig = _propertyChanged;
				PropertyChangedEventHandler value2 = orig - value;
				current = Interlocked.CompareExchange(ref _propertyChanged, value2, orig);
			}
			while (current != orig);
		}
	}

	public void SetChanged(string name)
	{
		// With no subscribers the call is a no-op.
		if (_propertyChanged == null)
			return;
		_propertyChanged(this, new PropertyChangedEventArgs(name));
	}

	public virtual void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
	{
		// While validating, no handler is attached at all.
		if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
			return;
		if (_propertyChanged != null)
			UnregisterOnPropertyChanged(handler);
		PropertyChanged += handler;
	}

	public virtual void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
	{
		if (_propertyChanged == null)
			return;
		Delegate[] invocationList = _propertyChanged.GetInvocationList();
		for (int i = 0; i < invocationList.Length; i++)
		{
			var @delegate = invocationList[i];
			// Compares only the target method, not the target object, so handlers of the same
			// method bound to other instances are removed as well.
			if (@delegate.Method == handler.Method)
				PropertyChanged -= (PropertyChangedEventHandler)@delegate;
		}
	}

	public event PropertyChangingEventHandler PropertyChanging
	{
		add
		{
			PropertyChangingEventHandler orig;
			PropertyChangingEventHandler current;
			do
			{
				orig = _propertyChanging;
				var value2 = orig + value;
				current = Interlocked.CompareExchange(ref _propertyChanging, value2, orig);
			}
			while (current != orig);
		}
		remove
		{
			PropertyChangingEventHandler orig;
			PropertyChangingEventHandler current;
			do
			{
				orig = _propertyChanging;
				var value2 = orig - value;
				current = Interlocked.CompareExchange(ref _propertyChanging, value2, orig);
			}
			while (current != orig);
		}
	}

	public void SetChanging(string name)
	{
		if (_propertyChanging == null)
			return;
		_propertyChanging(this, new PropertyChangingEventArgs(name));
	}

	public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
	{
		if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
			return;
		// Same removal as UnregisterOnPropertyChanging, done inline before adding, so the method
		// ends with exactly one subscription from this handler.
		if (_propertyChanging != null)
		{
			Delegate[] invocationList = _propertyChanging.GetInvocationList();
			for (int i = 0; i < invocationList.Length; i++)
			{
				var @delegate = invocationList[i];
				if (@delegate.Method == handler.Method)
					PropertyChanging -= (PropertyChangingEventHandler)@delegate;
			}
		}
		PropertyChanging += handler;
	}

	public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
	{
		if (_propertyChanging == null)
			return;
		Delegate[] invocationList = _propertyChanging.GetInvocationList();
		for (int i = 0; i < invocationList.Length; i++)
		{
			var @delegate = invocationList[i];
			if (@delegate.Method == handler.Method)
				PropertyChanging -= (PropertyChangingEventHandler)@delegate;
		}
	}
}
