/*
 * Wraps one object and reads or writes its members by name through reflection. The constructor
 * takes a single snapshot of the public instance properties, their names and their types.
 * PropertyExists and GetPropertyType answer from that snapshot. The getters, setters and method
 * calls look members up again on the type for each call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Kernel.Helpers
{
public class ObjectReflector
{
    private object _object;
    private Type _type;
    private PropertyInfo[] _properties;
    private List<string> _propertyNames;
    private Dictionary<string, Type> _propertyTypes;

    private Type Type
    {
        get { return _type; }
        set { _type = value; }
    }

    /// <summary>
    /// A null argument fails at GetType, so the wrapped object must not be null.
    /// </summary>
    public ObjectReflector(object o)
    {
        _object = o;
        Type = _object.GetType();
        _properties = Type.GetProperties(BindingFlags.Instance | BindingFlags.Public);

        _propertyNames = new List<string>();
        _propertyTypes = new Dictionary<string, Type>();
        for (int i = 0; i < _properties.Length; i++)
        {
            PropertyInfo pi = _properties[i];
            _propertyNames.Add(pi.Name);
            _propertyTypes.Add(pi.Name, pi.PropertyType);
        }
    }

    public string GetPropertyNameAndTypeList()
    {
        StringBuilder s = new StringBuilder();
        for (int j = 0; j < _properties.Length; j++)
        {
            PropertyInfo pi = _properties[j];
            s.Append(string.Format("{0} ({1}){2}", pi.Name, pi.PropertyType, Environment.NewLine));
        }

        return s.ToString();
    }

    /// <summary>
    /// Returns the internal list itself, so changes a caller makes also change what PropertyExists
    /// reports.
    /// </summary>
    public List<string> GetPropertyNames()
    {
        return _propertyNames;
    }

    public string GetObjectShortName()
    {
        return _object.GetType().Name;
    }

    public string GetObjectLongName()
    {
        // Type.ToString includes the namespace, unlike the Name used by GetObjectShortName.
        return _object.GetType().ToString();
    }

    /// <summary>
    /// An unknown name makes GetProperty return null, and the call then fails. The cast must match
    /// the value's runtime type; a boxed value type only unboxes to its exact type.
    /// </summary>
    public T GetPropertyValue<T>(string propertyName)
    {
        return (T) Type.GetProperty(propertyName).GetValue(_object, null);
    }    
    
    /// <summary>
    /// Calls the property getter twice when the value is not null, and maps a null value to an
    /// empty string.
    /// </summary>
    public string GetPropertyValueAsString(string propertyName)
    {
        if (Type.GetProperty(propertyName).GetValue(_object, null)==null)
        {
            return "";
        }
        else
        {
            return Type.GetProperty(propertyName).GetValue(_object, null).ToString();
        }

    }

    /// <summary>
    /// GetMethod throws AmbiguousMatchException when the name is overloaded.
    /// </summary>
    public T GetMethodValue<T>(string methodName, Object[] parameters)
    {
        return (T) Type.GetMethod(methodName).Invoke(_object, parameters);
    }

    public int GetNumberOfProperties()
    {
        return _properties.Length;
    }

    public bool PropertyExists(string propertyName)
    {
        // The match is case-sensitive against the names captured at construction.
        return _propertyNames.Contains(propertyName);
    }

    public Type GetPropertyType(string propertyName)
    {
        return PropertyExists(propertyName) ? _propertyTypes[propertyName] : null;
    }

    /// <summary>
    /// The value must be assignable to the property's type, or SetValue throws.
    /// </summary>
    public void SetPropertyValue<T>(string propertyName, T value)
    {
        Type.GetProperty(propertyName).SetValue(_object, value, null);
    }    
}
}
