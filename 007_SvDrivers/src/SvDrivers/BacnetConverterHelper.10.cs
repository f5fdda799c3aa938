/*
 * Translates a property name given as text into the BACnet library's BacnetPropertyIds value, as a
 * private static helper of BacnetConverterHelper. The name is matched exactly against a fixed
 * table of names: mostly properties of a loop-style controller object, such as PID constants,
 * setpoints and output limits, plus common event and status properties. Any name not in the table
 * resolves to the object identifier property instead of raising an error.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Takes the name as object and returns the matching property id. It never fails for an
        /// unknown string, so the result alone can't tell a misspelt name apart from a real
        /// Object_Identifier request.
        /// </summary>
        private static BacnetPropertyIds GetPropertyId(object i)
        {
            // The cast throws InvalidCastException if i holds a non-string value such as a boxed
            // number or enum. A null reference casts to a null string, matches no case and lands
            // on the default branch. Matching is ordinal and case-sensitive, so "present_value",
            // or "Present_Value " with a trailing space, returns PROP_OBJECT_IDENTIFIER rather
            // than PROP_PRESENT_VALUE.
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
                // The input keys here read Derivate_ rather than Derivative_, so callers must pass
                // exactly that spelling to reach the derivative constant ids.
                case "Derivate_Constant":
                    return BacnetPropertyIds.PROP_DERIVATIVE_CONSTANT;
                case "Derivate_Constant_Units":
                    return BacnetPropertyIds.PROP_DERIVATIVE_CONSTANT_UNITS;
                case "Description":
                    return BacnetPropertyIds.PROP_DESCRIPTION;
                case "Error_Limit":
                    return BacnetPropertyIds.PROP_ERROR_LIMIT;
                case "Event_Enable":
                    return BacnetPropertyIds.PROP_EVENT_ENABLE;
                case "Event_State":
                    return BacnetPropertyIds.PROP_EVENT_STATE;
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
                case "Update_Interval":
                    return BacnetPropertyIds.PROP_UPDATE_INTERVAL;
                // These event-reporting names follow Update_Interval rather than sitting in
                // alphabetical order. Case order has no effect on a string switch, so new names
                // can be added anywhere above the default label.
                case "Event_Time_Stamps":
                    return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                case "Profile_Name":
                    return BacnetPropertyIds.PROP_PROFILE_NAME;
                case "Event_Message_Texts":
                    return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS;
                case "Event_Message_Texts_Config":
                    return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG;
                case "Event_Detection_Enable":
                    return BacnetPropertyIds.PROP_EVENT_DETECTION_ENABLE;
                case "Time_Delay_Normal":
                    return BacnetPropertyIds.PROP_TIME_DELAY_NORMAL;
                // Object_Identifier shares the default label, so an explicit request and any
                // unmatched, empty or null name all yield PROP_OBJECT_IDENTIFIER.
                case "Object_Identifier":
                default:
                    return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
            }
        }
    }
}
