/*
 * Converts a setup value into the .NET type expected for a named BACnet property. Text properties
 * become strings, enumerated and counter properties unsigned integers, flag properties bit
 * strings, Out_Of_Service a boolean, and the remaining value properties signed integers or floats.
 */
namespace SvDrivers
{
	using System;
	using System.IO.BACnet;
	using System.IO.BACnet.Serialize;

	/// <summary>
	/// Класс помощник конвертирующий параметры из строкового представления в значения типа BacnetValue
	/// </summary>
	public partial class BacnetConverterHelper
	{
		/// <summary>
		/// Метод конвертирует значения параметра из строкового представления в значения BacnetValue.
		/// </summary>
		private static object ConvertPropertyValue4(object propertyValue, object setupValue)
		{
			// A null setup value yields null before the property name is even examined.
			if (setupValue == null)
				return null;

			object value_BacnetValue = null;

			try
			{
				if (propertyValue == null)
					return value_BacnetValue;

				// The match is case-sensitive, and a non-string property name throws
				// InvalidCastException.
				switch ((string)propertyValue)
				{
					case "Object_Identifier":
					case "Object_Name":
					case "Description":
					case "Device_Type":
					case "Event_Message_Texts":
					case "Event_Message_Texts_Config":
					case "Event_Time_Stamps":
					case "State_Text":
					case "Profile_Name":
					case "Priority_Array":
					case "Current_Command_Priority":
						value_BacnetValue = setupValue.ToString();
						break;

					case "Reliability":
					case "Notification_Class":
					case "Object_Type":
					case "Event_State":
					case "Notify_Type":
					case "Number_Of_States":
					case "Time_Delay_Normal":
						// For example, "3" becomes 3u, while "-1" throws OverflowException.
						value_BacnetValue = (uint)System.Convert.ToUInt32(setupValue);
						break;

					case "Status_Flags":
					case "Event_Enable":
					case "Acked_Transitions":
						value_BacnetValue = (BacnetBitString)BacnetBitString.Parse(setupValue.ToString());
						break;

					case "Out_Of_Service":
						value_BacnetValue = System.Convert.ToBoolean(setupValue);
						break;

					//Feedback_Value
					//Time_Delay
					case "Feedback_Value":
					case "Time_Delay":
						value_BacnetValue = System.Convert.ToInt32(setupValue);
						break;

					//Present_Value
					//Relinquish_Default
					case "Present_Value":
					case "Relinquish_Default":
						// Text is parsed with the current culture, so the decimal separator
						// depends on the host settings.
						value_BacnetValue = System.Convert.ToSingle(setupValue);
						break;
				}

				// Property names that match no case fall through and return null.
				return value_BacnetValue;
			}
			catch (Exception ex)
			{
				// Conversion errors such as FormatException reach the caller unchanged.
				throw;
			}
		}
	}
}
