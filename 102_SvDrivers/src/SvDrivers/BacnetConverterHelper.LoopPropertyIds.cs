/*
 * Translates a textual property name into the BACnet library's BacnetPropertyIds value for a Loop
 * object. A single private static method holds the whole table as a string switch, so the lookup
 * keeps no state and needs no particular call order. Names outside the table are not rejected;
 * they resolve to the object-identifier property.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Takes the name as Object and casts it inside, so the argument must be a string or null.
        /// For example, "Setpoint" returns PROP_SETPOINT, while "setpoint" or "Setpoint " falls
        /// through to the default branch.
        /// </summary>
        private static BacnetPropertyIds LoopPropertyId(Object i)
        {
            // The explicit cast throws InvalidCastException for any non-string argument. A null
            // reference casts to null, matches no case and so takes the default branch. Matching
            // is exact and case-sensitive, with no trimming of spaces.
            switch ((string)i)
            {
                case "Acked_Transitions":
                    return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                case "Action":
                    return BacnetPropertyIds.PROP_ACTION;
                case "Bias":
                    return BacnetPropertyIds.PROP_BIAS;
                case "Controlled_Variable_Reference":
                    return BacnetPropertyIds.PROP_CONTROLLED_VARIABLE_REFERENCE;
                case "Controlled_Variable_Units":
                    return BacnetPropertyIds.PROP_CONTROLLED_VARIABLE_UNITS;
                case "Controlled_Variable_Value":
                    return BacnetPropertyIds.PROP_CONTROLLED_VARIABLE_VALUE;
                case "Cov_Increment":
                    return BacnetPropertyIds.PROP_COV_INCREMENT;
                case "Deadband":
                    return BacnetPropertyIds.PROP_DEADBAND;
                // Callers must send this key spelled exactly as written, "Derivate_Constant", and
                // the same holds for the units entry below. Both keys resolve to the library's
                // DERIVATIVE members.
                case "Derivate_Constant":
                    return BacnetPropertyIds.PROP_DERIVATIVE_CONSTANT;
                case "Derivate_Constant_Units":
                    return BacnetPropertyIds.PROP_DERIVATIVE_CONSTANT_UNITS;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Error_Limit":
                    return BacnetPropertyIds.PROP_ERROR_LIMIT;
                case "Event_Detection_Enable":
                    return BacnetPropertyIds.PROP_EVENT_DETECTION_ENABLE;
                case "Event_Enable":
                    return BacnetPropertyIds.PROP_EVENT_ENABLE;
                case "Event_Message_Texts":
                    return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS;
                case "Event_Message_Texts_Config":
                    return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG;
                case "Event_State":
                    return BacnetPropertyIds.PROP_EVENT_STATE;
                case "Event_Time_Stamps":
                    return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                case "Integral_Constant":
                    return BacnetPropertyIds.PROP_INTEGRAL_CONSTANT;
                case "Integral_Constant_Units":
                    return BacnetPropertyIds.PROP_INTEGRAL_CONSTANT_UNITS;
                case "Manipulated_Variable_Reference":
                    return BacnetPropertyIds.PROP_MANIPULATED_VARIABLE_REFERENCE;
                case "Maximum_Output":
                    return BacnetPropertyIds.PROP_MAXIMUM_OUTPUT;
                case "Minimum_Output":
                    return BacnetPropertyIds.PROP_MINIMUM_OUTPUT;
                case "Notification_Class":
                    return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                case "Notify_Type":
                    return BacnetPropertyIds.PROP_NOTIFY_TYPE;
                // This entry returns the same value as the default branch. A result of
                // PROP_OBJECT_IDENTIFIER alone therefore does not tell a caller whether the name
                // was recognised.
                case "Object_Identifier":
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                case "Object_Name":
                    return BacnetPropertyIds.PROP_OBJECT_NAME;
                case "Object_Type":
                    return BacnetPropertyIds.PROP_OBJECT_TYPE;
                case "Out_Of_Service":
                    return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                case "Output_Units":
                    return BacnetPropertyIds.PROP_OUTPUT_UNITS;
                case "Present_Value":
                    return BacnetPropertyIds.PROP_PRESENT_VALUE;
                case "Priority_For_Writing":
                    return BacnetPropertyIds.PROP_PRIORITY_FOR_WRITING;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Proportional_Constant":
                    return BacnetPropertyIds.PROP_PROPORTIONAL_CONSTANT;
                case "Proportional_Constant_Units":
                    return BacnetPropertyIds.PROP_PROPORTIONAL_CONSTANT_UNITS;
                case "Reliability":
                    return BacnetPropertyIds.PROP_RELIABILITY;
                case "Setpoint":
                    return BacnetPropertyIds.PROP_SETPOINT;
                case "Setpoint_Reference":
                    return BacnetPropertyIds.PROP_SETPOINT_REFERENCE;
                case "Status_Flags":
                    return BacnetPropertyIds.PROP_STATUS_FLAGS;
                case "Time_Delay":
                    return BacnetPropertyIds.PROP_TIME_DELAY;
                case "Time_Delay_Normal":
                    return BacnetPropertyIds.PROP_TIME_DELAY_NORMAL;
                case "Update_Interval":
                    return BacnetPropertyIds.PROP_UPDATE_INTERVAL;
                // Any unlisted name, an empty string or null lands here and maps to the
                // object-identifier property instead of throwing. A misspelled name therefore
                // yields a valid property id rather than an error.
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
