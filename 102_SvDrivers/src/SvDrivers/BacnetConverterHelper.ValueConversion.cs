/*
 * Routes a BACnet-style object type name to a type-specific converter and returns whatever that
 * converter yields for the given property and value. Types with no matching case get null. The
 * converters are other members of the same partial class.
 */
using System;

namespace SvDrivers;

public partial class BacnetConverterHelper
{
    /// <summary>
    /// The type is matched by exact, case-sensitive string comparison, and the property and value
    /// go unchanged to the chosen converter. For example, "Analog_Input" is handled but
    /// "analog_input" is not.
    /// </summary>
    public static Object? ConvertValueToCorrectType(string type, string property, object value) {
        switch (type) {
            case "Analog_Input":
                return ConvertAnalogInputValue(property, value);
            case "Analog_Value":
                return ConvertAnalogValueOrOutputValue(property, value);
            // Analog_Value and Analog_Output share one converter, so a change to it affects both
            // types.
            case "Analog_Output":
                return ConvertAnalogValueOrOutputValue(property, value);

            case "Binary_Input":
                return ConvertBinaryInputValue(property, value);
            case "Binary_Value":
                return ConvertToBacnetValue(property, value);
            case "Binary_Output":
                return ConvertBinaryOutputValue(property, value);

            case "Multi_State_Input":
                return ConvertMultiStateInputValue(property, value);
            case "Multi_State_Value":
                return ConvertMultiStateValueValue(property, value);
            case "Multi_State_Output":
                return ConvertMultiStateOutputValue(property, value);

            case "Device":
                return ConvertDeviceValue(property, value);
            case "Program":
                return ConvertBacnetValue(property, value);

            case "Event_Enrollment":
                return ParseEventProperty(property, value);
            case "Schedule":
                return ConvertScheduleValue(property, value);
            case "Notification_Class":
                return ConvertEventPropertyValue(property, value);
            case "Loop":
                return ConvertLoopValue(property, value);
            case "Life_Safety_Point":
                return ConvertLifeSafetyPointValue(property, value);
            case "Life_Safety_Zone":
                return ConvertLifeSafetyZoneValue(property, value);
            case "Command":
                return ConvertCommandValue(property, value);
            case "Accumulator":
                return ConvertAccumulatorValue(property, value);
            case "Pulse_Converter":
                return ConvertPulseConverterValue(property, value);
            case "File":
                return ParseFileProperty(property, value);
            case "Calendar":
                return ConvertFromBacnetValue(property, value);
            // Group and Averaging both route to ConvertSimpleProperty.
            case "Group":
                return ConvertSimpleProperty(property, value);
            case "Averaging":
                return ConvertSimpleProperty(property, value);
            case "Trend_Log":
                return ConvertPropertyValue(property, value);
        }
        // This is reached only when no case matches, including when the type is null or spelled in
        // a different letter case.
        return null;
    }
}
