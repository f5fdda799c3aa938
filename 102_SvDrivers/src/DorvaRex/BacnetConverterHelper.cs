/*
 * Turns a BACnet object type name and a property name into a BacnetPropertyIds value. One static
 * method picks a property parser by the type string and passes the property string to it. Types it
 * does not list go to ToBacnetPropertyId.
 */
using System.IO;
using System.IO.BACnet;
using System.Net.Sockets;
using System.IO.BACnet.Storage;
using System.Globalization;


namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        public static BacnetPropertyIds ConvertBacnetProperty(string type, string property)
        {
            // Matching is exact and case-sensitive, so "analog_value" misses AnalogValuePropertyId
            // and ends at the fallback below. A null type also falls through, since a switch on a
            // null string matches no case.
            switch (type)
            {
                // Accumulator, Binary_Input, Event_Enrollment, File, Group, Life_Safety_Point,
                // Multi_State_Input and Schedule use the same parser as the fallback, so their
                // cases give the same result as leaving them out.
                case "Accumulator":
                    return ToBacnetPropertyId(property);
                case "Analog_Output":
                    return AnalogOutputPropertyId(property);
                case "Analog_Value":
                    return AnalogValuePropertyId(property);
                case "Averaging":
                    return ParseAveragingPropertyId(property);
                case "Binary_Input":
                    return ToBacnetPropertyId(property);
                case "Binary_Output":
                    return BinaryOutputPropertyId(property);
                case "Binary_Value":
                    return BinaryValuePropertyId(property);
                case "Calendar":
                    return ParseCommonPropertyId(property);
                case "Command":
                    return ToPropertyId(property);
                case "Device":
                    return DevicePropertyId(property);
                case "Event_Enrollment":
                    return ToBacnetPropertyId(property);
                case "File":
                    return ToBacnetPropertyId(property);
                case "Group":
                    return ToBacnetPropertyId(property);
                case "Life_Safety_Point":
                    return ToBacnetPropertyId(property);
                case "Life_Safety_Zone":
                    return ResolvePropertyId(property);
                case "Loop":
                    return LoopPropertyId(property);
                case "Multi_State_Input":
                    return ToBacnetPropertyId(property);
                case "Multi_State_Output":
                    return ParsePropertyId(property);
                case "Multi_State_Value":
                    return LookupPropertyId(property);
                case "Notification_Class":
                    return NotificationClassPropertyId(property);
                case "Program":
                    return ProgramPropertyId(property);
                case "Pulse_Converter":
                    return GetPropertyId(property);
                case "Schedule":
                    return ToBacnetPropertyId(property);
                case "Trend_Log":
                    return TrendLogPropertyId(property);
            }
            // Reached for every type name without a case, such as "Analog_Input".
            return ToBacnetPropertyId(property);
        }
    }
}
