/*
 * Maps textual property names to BACnet property ids from the System.IO.BACnet library, using two
 * independent lookup tables. Each table is a private static method that switches on a string and
 * holds no state, so the methods can be called in any order. Both return PROP_OBJECT_IDENTIFIER
 * for null or unrecognised input, which means a caller cannot tell an unknown name from the
 * literal "Object_Identifier". The second table covers a smaller set of names and adds
 * "Date_List", which the first does not know.
 */
using System.IO.BACnet;


namespace SvDrivers
{
    /**
     * Helper for convert property string name to enum Ids
     * */
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Resolves a name against the larger table, which holds alarm, event, state-count and
        /// basic object properties. For example, "Priority_Array" gives PROP_PRIORITY_ARRAY and
        /// "Status_Flags" gives PROP_STATUS_FLAGS.
        /// </summary>
        private static BacnetPropertyIds ConvertPropertyName(object i)
        {
            // Null input skips the switch and drops to the fallback return at the end of the
            // method.
            if (null != i)
            { 
                // The cast throws InvalidCastException for any non-null argument that is not a
                // string. Matching is exact and ordinal, so "present_value" or "Present_Value "
                // match no case.
                switch ((string)i)
                {
                    case "Acked_Transitions":
                        return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
                    case "Active_Text":
                        return BacnetPropertyIds.PROP_ACTIVE_TEXT;
                    case "Alarm_Value":
                        return BacnetPropertyIds.PROP_ALARM_VALUE;
                    case "Event_Enable":
                        return BacnetPropertyIds.PROP_EVENT_ENABLE;
                    case "Elapsed_Active_Time":
                        return BacnetPropertyIds.PROP_ELAPSED_ACTIVE_TIME;
                    case "Event_Time_Stamps":
                        return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
                    case "Event_State":
                        return BacnetPropertyIds.PROP_EVENT_STATE;
                    case "Minimum_On_Time":
                        return BacnetPropertyIds.PROP_MINIMUM_ON_TIME;
                    case "Minimum_Off_Time":
                        return BacnetPropertyIds.PROP_MINIMUM_OFF_TIME;
                    case "Notification_Class":
                        return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
                    case "Notify_Type":
                        return BacnetPropertyIds.PROP_NOTIFY_TYPE;
                    case "Out_Of_Service":
                        return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
                    case "Priority_Array":
                        return BacnetPropertyIds.PROP_PRIORITY_ARRAY;
                    case "Profile_Name":
                        return BacnetPropertyIds.PROP_PROFILE_NAME;
                    case "Reliability":
                        return BacnetPropertyIds.PROP_RELIABILITY;
                    case "Relinquish_Default":
                        return BacnetPropertyIds.PROP_RELINQUISH_DEFAULT;
                    case "Status_Flags":
                        return BacnetPropertyIds.PROP_STATUS_FLAGS;
                    case "Time_Delay":
                        return BacnetPropertyIds.PROP_TIME_DELAY;
                    case "Inactive_Text":
                        return BacnetPropertyIds.PROP_INACTIVE_TEXT;
                    case "Change_Of_State_Count":
                        return BacnetPropertyIds.PROP_CHANGE_OF_STATE_COUNT;
                    case "Change_Of_State_Time":
                        return BacnetPropertyIds.PROP_CHANGE_OF_STATE_TIME;
                    case "Time_Of_Active_Time_Reset":
                        return BacnetPropertyIds.PROP_TIME_OF_ACTIVE_TIME_RESET;
                    case "Time_Of_State_Count_Reset":
                        return BacnetPropertyIds.PROP_TIME_OF_STATE_COUNT_RESET;
                    case "Object_Name":
                        return BacnetPropertyIds.PROP_OBJECT_NAME;
                    case "Object_Type":
                        return BacnetPropertyIds.PROP_OBJECT_TYPE;
                    case "Object_Identifier":
                        return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                    case "Present_Value":
                        return BacnetPropertyIds.PROP_PRESENT_VALUE;
                    case "Description":
                        return BacnetPropertyIds.PROP_DESCRIPTION;
                    // Any unmatched string, including a lowercase or misspelt name, lands here and
                    // gives the same id as "Object_Identifier".
                    default:
                        return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                }
            }
            // Reached only when the argument is null, and it uses the same fallback id as the
            // default case.
            return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
        }

        /// <summary>
        /// Lookup over a narrower set of seven names, of which "Date_List" appears only here. A
        /// name such as "Status_Flags", which the first method maps, falls through to the default
        /// in this method.
        /// </summary>
        private static BacnetPropertyIds toPropertyIdObject(object i)
        {
            if (null != i)
            {
                // This cast has the same rule as the first method: a non-string argument throws,
                // and matching is exact and case-sensitive.
                switch ((string)i)
                {
                    case "Date_List":
                        return BacnetPropertyIds.PROP_DATE_LIST;
                    case "Object_Name":
                        return BacnetPropertyIds.PROP_OBJECT_NAME;
                    case "Object_Type":
                        return BacnetPropertyIds.PROP_OBJECT_TYPE;
                    case "Description":
                        return BacnetPropertyIds.PROP_DESCRIPTION;
                    case "Profile_Name":
                        return BacnetPropertyIds.PROP_PROFILE_NAME;
                    case "Present_Value":
                        return BacnetPropertyIds.PROP_PRESENT_VALUE;
                    case "Object_Identifier":
                        return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                    // An unknown name collapses to PROP_OBJECT_IDENTIFIER, the same result as an
                    // explicit "Object_Identifier".
                    default:
                        return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
                }
            }
            // A null argument gives the same fallback id as an unknown name.
            return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
        }
    }
}
