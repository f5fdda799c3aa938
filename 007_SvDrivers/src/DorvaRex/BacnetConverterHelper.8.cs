/*
 * Converts a raw value for a named BACnet property into the .NET type used for that property:
 * unsigned or signed integers, text, booleans, or a bit string parsed from the value's text.
 */
using System;
using System.IO.BACnet;

namespace DorvaRex
{
    public partial class BacnetConverterHelper
    {
        private static Object ConvertPropertyValue13(Object name, Object value)
        {
			// A null value returns null before the name is looked at.
			if (value == null)
			{
				return null;
			}

			try
			{
				// A name that is not a string throws InvalidCastException; a null name matches no
				// case and yields null.
				switch ((string)name)
				{
					case "Reliability":
					case "Notify_Type":
					case "Object_Type":
					case "Time_Delay":
					case "Time_Delay_Normal":
					case "Event_State":
					case "Alarm_Value":
					case "Notification_Class":
					case "Time_Of_State_Count_Reset":
				                    // Throws OverflowException for negative numbers such as -1,
				                    // and FormatException for non-numeric text.
				                    return Convert.ToUInt32(value);
					case "Description":
					case "Device_Type":
					case "Profile_Name":
					case "Active_Text":
					case "Inactive_Text":
					case "Event_Message_Texts_Config":
					case "Event_Message_Texts":
					case "Event_Time_Stamps":
					case "Change_Of_State_Time":
					case "Change_Of_State_Count":
					case "Object_Name":
					case "Object_Identifier":
					case "Time_Of_Active_Time_Reset":
				                    return $"{value}";
					case "Event_Detection_Enable":
					case "Out_Of_Service":
							// Numbers map nonzero to true; strings must read "True" or "False",
							// ignoring case.
							return Convert.ToBoolean(value);
					case "Elapsed_Active_Time":
							return Convert.ToUInt32(value);
					case "Present_Value":
							return Convert.ToUInt32(value);
					case "Polarity":
                            return Convert.ToInt32(value);
					case "Event_Enable":
					case "Acked_Transitions":
					case "Status_Flags":
							return BacnetBitString.Parse($"{value}");
				}
			}
			catch (Exception)
			{
				throw;
			}

			// Reached for any property name not listed above.
			return null;
		}
	}
}
