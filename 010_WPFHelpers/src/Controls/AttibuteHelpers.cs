using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
namespace WPFHelpers.Controls
{
	/// <summary>
	/// Attribute lookups on types and on properties, optionally walking base types and then
	/// interfaces.
	/// </summary>
	public static class AttibuteHelpers
	{
		/// <summary>
		/// Returns type's custom attributes of the type specified
		/// </summary>
		/// <typeparam name="T">The type of the attribute</typeparam>
		/// <param name="type"></param>
		/// <returns></returns>
		public static T[] GetCustomAttributes<T>(this Type type) where T : Attribute
		{
			return (from x in AttibuteHelpers.GetCustomAttributes(type, typeof(T), false)
					select (T)x).ToArray<T>();
		}

		/// <summary>
		/// Returns type's custom attributes of the type specified
		/// </summary>
		/// <typeparam name="T">The type of the attribute</typeparam>
		/// <param name="type"></param>
		/// <param name="inherit"></param>
		/// <returns></returns>
		public static T[] GetCustomAttributes<T>(this Type type, bool inherit) where T : Attribute
		{
			return (from x in AttibuteHelpers.GetCustomAttributes(type, typeof(T), inherit)
					select (T)x).ToArray<T>();
		}

		/// <summary>
		/// With inherit, results come from the type and each base type first, then from every
		/// interface the type implements. The array follows that order.
		/// </summary>
		private static object[] GetCustomAttributes(Type type, Type attributeType, bool inherit)
		{
			if (!inherit)
			{
				return type.GetCustomAttributes(attributeType, false);
			}
			Collection<object> attributes = new Collection<object>();
			Type type2 = type;
			while (type2 != null)
			{
				type2.GetCustomAttributes(attributeType, false).ForEach(new Action<object>(attributes.Add));
				type2 = type2.BaseType;
			}
			// GetInterfaces also returns interfaces inherited from base types, so those are
			// covered here too.
			Type[] interfaces = type.GetInterfaces();
			for (int i = 0; i < interfaces.Length; i++)
			{
				AttibuteHelpers.GetCustomAttributes(interfaces[i], attributeType, true).ForEach(new Action<object>(attributes.Add));
			}
			object[] array = new object[attributes.Count];
			attributes.CopyTo(array, 0);
			return array;
		}
		private static void ForEach<T>(this IEnumerable<T> self, Action<T> action)
		{
			foreach (T obj in self)
			{
				action(obj);
			}
		}

		/// <summary>
		/// Returns a property's custom attributes of the type specified
		/// </summary>
		/// <typeparam name="T">The type of the attribute</typeparam>
		/// <param name="type"></param>
		/// <param name="prop"></param>
		/// <returns></returns>
		public static T GetCustomAttribute<T>(this Type type, PropertyInfo prop) where T : Attribute
		{
			return AttibuteHelpers.GetCustomAttributeCore(type, typeof(T), prop, false) as T;
		}

		/// <summary>
		/// Returns a property's custom attributes of the type specified and inheritance chain
		/// </summary>
		/// <typeparam name="T">The type of the attribute</typeparam>
		/// <param name="type"></param>
		/// <param name="prop"></param>
		/// <param name="inherit"></param>
		/// <returns></returns>
		public static T GetCustomAttribute<T>(this Type type, PropertyInfo prop, bool inherit) where T : Attribute
		{
			return AttibuteHelpers.GetCustomAttributeCore(type, typeof(T), prop, inherit) as T;
		}

		public static Attribute GetCustomAttribute(this Type type, Type attributeType, PropertyInfo prop)
		{
			return AttibuteHelpers.GetCustomAttributeCore(type, attributeType, prop, false) as Attribute;
		}

		public static Attribute GetCustomAttribute(this Type type, Type attributeType, PropertyInfo prop, bool inherit)
		{
			return AttibuteHelpers.GetCustomAttributeCore(type, attributeType, prop, inherit) as Attribute;
		}

		/// <summary>
		/// Returns the first match in this order: the property as found on type, then each base
		/// type, then each interface. Returns null when nothing matches.
		/// </summary>
		private static object GetCustomAttributeCore(Type type, Type attributeType, object prop, bool inherit)
		{
			if (!inherit)
			{
				// Without inherit only the given property is read, and type is not used.
				return Attribute.GetCustomAttribute((MemberInfo)prop, attributeType);
			}
			object customAttribute = null;
			// The property is looked up on type by name and property type. It only counts as the
			// same property when readability and writability also match; otherwise type's own
			// attributes are skipped.
			PropertyInfo prop2 = type.GetProperty(((MemberInfo)prop).Name, ((PropertyInfo)prop).PropertyType);
			if (prop2 != null && prop2.CanRead == ((PropertyInfo)prop).CanRead && prop2.CanWrite == ((PropertyInfo)prop).CanWrite)
			{
				customAttribute = Attribute.GetCustomAttribute(prop2, attributeType);
				if (customAttribute != null)
				{
					return customAttribute;
				}
			}
			Type baseType = type.BaseType;
			while (baseType != null && customAttribute == null)
			{
				customAttribute = AttibuteHelpers.GetCustomAttribute(baseType, attributeType, (PropertyInfo)prop, true);
				baseType = baseType.BaseType;
			}
			if (customAttribute != null)
			{
				return customAttribute;
			}
			Type[] interfaces = type.GetInterfaces();
			for (int i = 0; i < interfaces.Length; i++)
			{
				customAttribute = AttibuteHelpers.GetCustomAttribute(interfaces[i], attributeType, (PropertyInfo)prop, true);
				if (customAttribute != null)
				{
					return customAttribute;
				}
			}
			return null;
		}
	}
}
