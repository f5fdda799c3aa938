/*
 * Converts a raw value for a named BACnet property into the .NET type stored for that property,
 * one method for event enrollment objects and one for file objects. Each switches on the property
 * name and returns an int, uint, bool, string, bit string or device object property reference.
 */
using System;
using System.IO.BACnet;
using System.Security.Cryptography.X509Certificates;

namespace SvDrivers
{
	public partial class BacnetConverterHelper
	{
	    private static object ParseEventProperty(object i, object o)
	    {
	    	// A null name or value yields null, the same result as an unrecognised name, so
	    	// callers cannot tell the two apart.
	    	if (o == null || i == null)
	    	{
	    		return null;
	    	}
	    	// The name must be a string; any other type throws InvalidCastException here instead
	    	// of returning null.
	    	switch ((string)i)
	    	{
	    		case "Event_Type":
	    		case "Fault_Type":
	    		case "Time_Delay_Normal":
	    			// Text such as "abc" throws FormatException, and values outside the Int32
	    			// range throw OverflowException.
	    			return Convert.ToInt32(o);
	    		case "Event_State":
	    		case "Notify_Type":
	    		case "Reliability":
	    		case "Object_Type":
	    		case "Notification_Class":
	    			return Convert.ToUInt32(o);
	    		case "Object_Name":
	    		case "Description":
	    		case "Profile_Name":
	    		case "Event_Parameters":
	    		case "Fault_Parameters":
	    		case "Event_Time_Stamps":
	    		case "Object_Identifier":
	    		case "Event_Message_Texts":
	    		case "Event_Message_Texts_Config":
	    			return o.ToString();
	    		case "Event_Enable":
	    		case "Status_Flags":
	    		case "Acked_Transitions":
	    			// These flag sets are parsed from the value's text form.
	    			return BacnetBitString.Parse(o.ToString());
	    		case "Event_Detection_Enable":
	    			return Convert.ToBoolean(o);
	    		case "Object_Property_Reference":
	    			return BacnetDeviceObjectPropertyReference.Parse(o.ToString());
	    		default:
	    			return null;
	    	}
	    }
	    private static object ParseFileProperty(object i, object o)
	    {
	    	if (o == null || i == null)
	    	{
	    		return null;
	    	}
	    	switch ((string)i)
	    	{
	    		case "Archive":
	    		case "Read_Only":
	    			// A string must read "True" or "False" in any casing, while a number converts
	    			// as true when nonzero.
	    			return Convert.ToBoolean(o);
	    		case "File_Size":
	    		case "Record_Count":
	    		case "File_Access_Method":
	    			return Convert.ToInt32(o);
	    		case "Object_Type":
	    			return Convert.ToUInt32(o);
	    		case "File_Type":
	    		case "Object_Name":
	    		case "Description":
	    		case "Profile_Name":
	    		case "Modification_Date":
	    		case "Object_Identifier":
	    			return o.ToString();
	    		default:
	    			return null;
	    	}
	    }
	}
}
