using System;

namespace SvDrivers;

public partial class BacnetConverterHelper
{
    /// <summary>
    /// Picks the converter by object kind; property is passed through unchanged so each kind's
    /// converter decides how to parse it. Returns null for any kind not listed.
    /// </summary>
    public static Object? ConvertValueToCorrectType(string type, string property, object value) {
        // Matching is exact and case-sensitive on the underscore-separated kind names, so
        // "analog_input" or "Analog Input" fall through to null.
        switch (type) {
            case "Analog_Input":
                return ConvertPropertyValue14(property, value);
            case "Analog_Value":
                return ConvertPropertyValue4(property, value);
            case "Analog_Output":
                return ConvertPropertyValue4(property, value);

            case "Binary_Input":
                return ConvertPropertyValue16(property, value);
            case "Binary_Value":
                return ConvertToBacnetValue(property, value);
            case "Binary_Output":
                return ConvertPropertyValue8(property, value);

            case "Multi_State_Input":
                return ConvertPropertyValue13(property, value);
            case "Multi_State_Value":
                return ConvertPropertyValue11(property, value);
            case "Multi_State_Output":
                return ConvertPropertyValue7(property, value);

            // Device and Program take their own converters rather than sharing one with the point
            // kinds above.
            case "Device":
                return ConvertPropertyValue6(property, value);
            case "Program":
                return ConvertBacnetValue(property, value);

            case "Event_Enrollment":
                return ParseEventProperty(property, value);
            case "Schedule":
                return ConvertPropertyValue3(property, value);
            case "Notification_Class":
                return ConvertEventPropertyValue(property, value);
            case "Loop":
                return ConvertPropertyValue5(property, value);
            case "Life_Safety_Point":
                return ConvertPropertyValue9(property, value);
            case "Life_Safety_Zone":
                return ConvertPropertyValue12(property, value);
            case "Command":
                return ConvertPropertyValue2(property, value);
            case "Accumulator":
                return ConvertBacnetValue2(property, value);
            case "Pulse_Converter":
                return ConvertPropertyValue10(property, value);
            case "File":
                return ParseFileProperty(property, value);
            case "Calendar":
                return ConvertFromBacnetValue(property, value);
            case "Group":
                return ConvertSimpleProperty(property, value);
            case "Averaging":
                return ConvertSimpleProperty(property, value);
            case "Trend_Log":
                return ConvertPropertyValue(property, value);
        }
        // Null here means the kind is unknown, but a listed kind's converter may also return null,
        // so callers cannot tell the two apart from the result alone.
        return null;
    }
}
