/*
 * Wraps one object and exposes its public instance properties and methods by name through
 * reflection. The constructor caches the property metadata once: the PropertyInfo array, a name
 * list and a name-to-type map. Existence and type lookups read that cache, while getting or
 * setting values and calling methods look the member up on the type again on each call. An unknown
 * name makes those reflection calls fail with an exception, because the value and method methods
 * never check first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;


namespace Kernel.Helpers
{
  /// <summary>
  /// Summary description for ObjectReflector.  
  /// </summary>
	public class ObjectReflector
	{
        private object m_Object;
        private System.Type m_ObjectType;
        private PropertyInfo[] m_Infos;
        private List<string> m_Properties;
        private Dictionary<string, Type> m_PropertiesAndTypes;

        //private.
        private System.Type p_ObjectType
        {
            get { return this.m_ObjectType; }
            set { this.m_ObjectType = value; }
        }

        public ObjectReflector(object o)
        {
            m_Properties = new List<string>();
            m_PropertiesAndTypes = new Dictionary<string, Type>();

            m_Object = o;
            // o must not be null, since GetType is called on it directly.
            p_ObjectType = m_Object.GetType();

            m_Infos = p_ObjectType.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            for (int i = 0; i < m_Infos.Length; i++)
            {
                PropertyInfo m_PI = m_Infos[i];
                m_Properties.Add(m_PI.Name);
                // Dictionary.Add throws if the same property name is reported twice.
                m_PropertiesAndTypes.Add(m_PI.Name, m_PI.PropertyType);
            }
        }

        public string GetPropertyNameAndTypeList()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < m_Infos.Length; i++)
            {
                PropertyInfo m_PI = m_Infos[i];
                // Each line reads like "Name (System.String)" followed by a newline.
                sb.Append(String.Format("{0} ({1}){2}", m_PI.Name, m_PI.PropertyType.ToString(), Environment.NewLine));
            }

            return sb.ToString();
        }

        public List<string> GetPropertyNames()
        {
            // This is the cached list itself, so a caller that changes it also changes what
            // PropertyExists reports.
            return m_Properties;
        }

        public string GetObjectShortName()
        {
            return m_Object.GetType().Name;
        }

        public string GetObjectLongName()
        {
            // Unlike GetObjectShortName, this includes the namespace, e.g.
            // "Kernel.Helpers.ObjectReflector" rather than "ObjectReflector".
            return m_Object.GetType().ToString();
        }

        public T GetPropertyValue<T>(string propertyName)
        {
            PropertyInfo m_PI = p_ObjectType.GetProperty(propertyName);
            // The cast unboxes directly, so an int property read as long throws
            // InvalidCastException; an unknown name gives a null PropertyInfo and a
            // NullReferenceException.
            return ((T)m_PI.GetValue(m_Object, null));
        }

        public string GetPropertyValueAsString(string propertyName)
        {
            // The getter runs twice, once for the null test and once for ToString; a null value
            // returns "".
            if ((p_ObjectType.GetProperty(propertyName).GetValue(m_Object, null)) != null)
            {
                return (p_ObjectType.GetProperty(propertyName).GetValue(m_Object, null)).ToString();
            }
            else
            {
                return "";
            }
        }

        public T GetMethodValue<T>(string methodName, object[] parameters)
        {
            // Overloaded names make GetMethod throw AmbiguousMatchException; parameters must match
            // the chosen method's signature.
            MethodInfo method = p_ObjectType.GetMethod(methodName);
            return ((T)method.Invoke(m_Object, parameters));
        }

        public int GetNumberOfProperties()
        {
            return m_Infos.Length;
        }

        public bool PropertyExists(string propertyName)
        {
            // The check is case-sensitive and uses only the names cached at construction.
            if (m_Properties.Contains(propertyName))
            { return true; }
            else
            { return false; }
        }

        public Type GetPropertyType(string propertyName)
        {
            if (PropertyExists(propertyName))
            {
                return m_PropertiesAndTypes[propertyName];
            }
            else return null;
        }

        public void SetPropertyValue<T>(string propertyName, T value)
        {
            // No conversion is done, so value must already be assignable to the property's type.
            p_ObjectType.GetProperty(propertyName).SetValue(m_Object, value, null);
        }
	}
}
