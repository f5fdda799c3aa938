/*
 * Maps textual BACnet object type names to the BacnetObjectTypes enumeration of the
 * System.IO.BACnet library, and also exposes a few string constants. The conversion is a static
 * lookup that reads no fields, so it can be called without creating an instance. Names are matched
 * exactly, and any name outside the listed set returns the analog input type instead of raising an
 * error.
 */
using System.IO.BACnet;
using System.Text.RegularExpressions;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Each constant's value is the same text as its identifier, so comparing against the
        /// constant is the same as comparing against that literal string.
        /// </summary>
        public const string System_Parameters = "System_Parameters";
        public const string Write_Priority = "Write_Priority";
        public const string Time_Synchronize = "Time_Synchronize";

        static BacnetConverterHelper instance;

        /// <summary>
        /// Each accepted name becomes the enum member formed from OBJECT_ plus the name in upper
        /// case; for example, "Multi_State_Value" gives OBJECT_MULTI_STATE_VALUE.
        /// </summary>
        public static BacnetObjectTypes ConvertBacnetObject(string type)
            {
                // A C# switch on a string uses exact ordinal equality, so "analog_input" or "
                // Analog_Input" match no case. A null type also matches no case and reaches the
                // fallback without throwing.
                switch (type)
                    {
                        case "Accumulator":
                            return BacnetObjectTypes.OBJECT_ACCUMULATOR;
                        case "Analog_Input":
                            return BacnetObjectTypes.OBJECT_ANALOG_INPUT;
                        case "Analog_Output":
                            return BacnetObjectTypes.OBJECT_ANALOG_OUTPUT;
                        case "Analog_Value":
                            return BacnetObjectTypes.OBJECT_ANALOG_VALUE;
                        case "Averaging":
                            return BacnetObjectTypes.OBJECT_AVERAGING;
                        case "Binary_Input":
                            return BacnetObjectTypes.OBJECT_BINARY_INPUT;
                        case "Binary_Output":
                            return BacnetObjectTypes.OBJECT_BINARY_OUTPUT;
                        case "Binary_Value":
                            return BacnetObjectTypes.OBJECT_BINARY_VALUE;
                        case "Calendar":
                            return BacnetObjectTypes.OBJECT_CALENDAR;
                        case "Command":
                            return BacnetObjectTypes.OBJECT_COMMAND;
                        case "Device":
                            return BacnetObjectTypes.OBJECT_DEVICE;
                        case "Event_Enrollment":
                            return BacnetObjectTypes.OBJECT_EVENT_ENROLLMENT;
                        case "File":
                            return BacnetObjectTypes.OBJECT_FILE;
                        case "Group":
                            return BacnetObjectTypes.OBJECT_GROUP;
                        case "Life_Safety_Point":
                            return BacnetObjectTypes.OBJECT_LIFE_SAFETY_POINT;
                        case "Life_Safety_Zone":
                            return BacnetObjectTypes.OBJECT_LIFE_SAFETY_ZONE;
                        case "Loop":
                            return BacnetObjectTypes.OBJECT_LOOP;
                        case "Multi_State_Input":
                            return BacnetObjectTypes.OBJECT_MULTI_STATE_INPUT;
                        case "Multi_State_Output":
                            return BacnetObjectTypes.OBJECT_MULTI_STATE_OUTPUT;
                        case "Multi_State_Value":
                            return BacnetObjectTypes.OBJECT_MULTI_STATE_VALUE;
                        case "Notification_Class":
                            return BacnetObjectTypes.OBJECT_NOTIFICATION_CLASS;
                        case "Program":
                            return BacnetObjectTypes.OBJECT_PROGRAM;
                        case "Pulse_Converter":
                            return BacnetObjectTypes.OBJECT_PULSE_CONVERTER;
                        case "Schedule":
                            return BacnetObjectTypes.OBJECT_SCHEDULE;
                        // This is the one mapping where the enum member drops the underscore,
                        // giving OBJECT_TRENDLOG rather than OBJECT_TREND_LOG.
                        case "Trend_Log":
                            return BacnetObjectTypes.OBJECT_TRENDLOG;
                    }
                // This fallback covers unknown, misspelled, empty or null names, and callers
                // cannot tell its result apart from a genuine "Analog_Input" match.
                return BacnetObjectTypes.OBJECT_ANALOG_INPUT;
            }
        }
    }
