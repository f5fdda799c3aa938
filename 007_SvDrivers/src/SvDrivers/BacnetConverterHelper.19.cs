/*
 * Turns a raw value into a typed result picked by a property name: a boolean, a string or an
 * unsigned 32-bit integer, or null when the value is null or the name is not matched.
 */
using System;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace SvDrivers
{
	public partial class BacnetConverterHelper
	{
		private static object ConvertPropertyValue6(object objectProperty, object getValue)
		{
			if (getValue == null)
			{
				return null;
			}
			try
			{
				if (objectProperty != null)
				{
		        	// A non-string name throws InvalidCastException, which is rethrown below.
		        	switch ((string)objectProperty)
					{
                    	case "All_Writes_Successful":
               		    case "In_Process":
                       		return Convert.ToBoolean(getValue);
               		    case "Action":
               		    case "Object_Name":
               		    case "Action_Text":
               		    case "Description":
               		    case "Profile_Name":
               		    case "Object_Identifier":
                       		return getValue.ToString();
               		    case "Object_Type":
               		    case "Present_Value":
                       		// Convert.ToUInt32 throws OverflowException for values such as -1.
                       		return Convert.ToUInt32(getValue);
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return null;
		}
	}
}
