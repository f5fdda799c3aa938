/*
 * Maps a BACnet object type name and a property name to a BacnetPropertyIds value. It picks a
 * property-name converter for each object type and passes the property string to it unchanged. The
 * converter alone decides the result, so this method adds no checking of its own.
 */
using System;
using System.IO.BACnet;

namespace DorvaRex
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Both arguments are plain strings. The type string selects the branch and the property
        /// string is passed on untouched, so how an unrecognised property name is handled depends
        /// on the converter chosen.
        /// </summary>
        public static BacnetPropertyIds ConvertBacnetProperty(String type, String property)
        {
            // Matching is exact and case-sensitive. A null type matches no case label and goes to
            // the default branch instead of throwing here.
            switch (type)
            {
                // This converter is also used by the default branch, so unknown types are read as
                // Analog_Input.
                case "Analog_Input":
                    return ToPropertyId(property);

                case "Analog_Output":
                    return ToPropertyId4(property);

                case "Analog_Value":
                    return GetPropertyId2(property);

                case "Binary_Input":
                    return ToBacnetPropertyId(property);

                case "Binary_Output":
                    return GetPropertyId3(property);

                case "Binary_Value":
                    return ConvertPropertyName(property);

                case "Calendar":
                    return ConvertCalendarProperty(property);

                case "Command":
                    return ToPropertyId3(property);

                case "Device":
                    return ResolvePropertyId(property);

                case "Event_Enrollment":
                    return GetPropertyIdByName(property);

                case "File":
                    return ResolveFilePropertyId(property);

                case "Group":
                    return ParseCommonPropertyId(property);

                case "Life_Safety_Point":
                    return ParseExtendedPropertyId(property);

                case "Life_Safety_Zone":
                    return ToPropertyId2(property);

                case "Loop":
                    return ConvertLoopProperty(property);

                case "Multi_State_Input":
                    return ToPropertyId5(property);

                case "Multi_State_Output":
                    return ConvertMultiStateOutputProperty(property);

                case "Multi_State_Value":
                    return ParsePropertyId2(property);

                case "Notification_Class":
                    return ParseAlternatePropertyId(property);

                case "Program":
                    return ProgramPropertyFromName(property);

                case "Pulse_Converter":
                    return EventPropertyFromName(property);

                case "Schedule":
                    return ParsePropertyId(property);

                case "Trend_Log":
                    return ConvertTrendLogProperty(property);

                case "Accumulator":
                    return PropertyIdFromName(property);

                case "Averaging":
                    return GetPropertyId(property);

                // For example, "analog_input" (lowercase a) or "Structured_View" matches no label
                // and lands here, giving the same result as "Analog_Input".
                default: return ToPropertyId(property);
            }
        }
    }
}
