/*
 * Routes a property value to a converter chosen by its BACnet object type name, passing the
 * property name and value through unchanged. Each of the twenty-five listed type names maps to
 * exactly one converter, and any other name yields null. A null result can therefore mean either
 * an unrecognized type or a null returned by the selected converter.
 */
using BACnet;

namespace DorvaRex
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Matching is exact and case-sensitive: "Analog_Input" reaches ConvertAnalogInputValue,
        /// while "analog_input" or "Analog Input" falls through to the default.
        /// </summary>
        public static object? ConvertValueToCorrectType(string type, string property, object? value)
		{
			switch (type)
			{
				case "Accumulator":
					return ConvertPropertyValue(property, value);
				case "Analog_Input":
					return ConvertAnalogInputValue(property, value);
				case "Analog_Output":
					return ConvertPropertyValue3(property, value);
				case "Analog_Value":
					return ConvertBacnetValue(property, value);
				case "Averaging":
					return ConvertPropertyValue5(property, value);
				case "Binary_Input":
					return ConvertPropertyValue13(property, value);
				case "Binary_Output":
					return ConvertBacnetValue2(property, value);
				case "Binary_Value":
					return ConvertPropertyValue9(property, value);
				case "Calendar":
					return ReadPropertyValue(property, value);
				case "Command":
					return ConvertPropertyValue6(property, value);
				case "Device":
					return ConvertPropertyValue12(property, value);
				case "Event_Enrollment":
					return ParseObjectPropertyValue(property, value);
				case "File":
					return ParseFilePropertyValue(property, value);
				case "Group":
					return ConvertBasicProperty(property, value);
				case "Life_Safety_Point":
					return ConvertTypedProperty(property, value);
				case "Life_Safety_Zone":
					return ConvertPropertyValue10(property, value);
				case "Loop":
					return ConvertPropertyValue11(property, value);
				case "Multi_State_Input":
					return ConvertPropertyValue2(property, value);
				case "Multi_State_Output":
					return ConvertPropertyValue4(property, value);
				case "Multi_State_Value":
					return ParsePropertyValue(property, value);
				case "Notification_Class":
					return ParseEventValue(property, value);
				case "Program":
					return ConvertPropertyValue15(property, value);
				case "Pulse_Converter":
					return ConvertPropertyValue8(property, value);
				case "Schedule":
					return ConvertPropertyValue7(property, value);
				case "Trend_Log":
					return ConvertPropertyValue14(property, value);
				// A null type string matches no case and also ends up here, so it returns null
				// instead of throwing.
				default:
					return null;
			}
		}
    }
}
