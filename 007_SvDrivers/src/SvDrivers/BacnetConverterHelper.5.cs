/*
 * Translates a property name given as text into its BACnet property identifier from the
 * System.IO.BACnet enumeration. It uses a fixed table of names written in Capitalized_Underscore
 * form, and names outside the table fall back to the object identifier property.
 */
using System.IO.BACnet;

namespace SvDrivers
{
	public partial class BacnetConverterHelper
	{
		/// <summary>
		/// Takes object rather than string, so callers can pass any value, but only a string whose
		/// content matches a case label exactly selects a specific property.
		/// </summary>
		private static BacnetPropertyIds GetPropertyId3(object name)
		{
			// Each case is a constant pattern tested against an object, so matching is ordinal and
			// case-sensitive: "Present_Value" maps to PROP_PRESENT_VALUE, while "present_value", a
			// boxed number or null all reach the default.
			switch (name)
			{
				case "Active_Text": return BacnetPropertyIds.PROP_ACTIVE_TEXT;
				case "Inactive_Text": return BacnetPropertyIds.PROP_INACTIVE_TEXT;
				case "Acked_Transitions": return BacnetPropertyIds.PROP_ACKED_TRANSITIONS;
				case "Description": return BacnetPropertyIds.PROP_DESCRIPTION;
				case "Event_Enable": return BacnetPropertyIds.PROP_EVENT_ENABLE;
				case "Event_Message_Texts": return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS;
				case "Event_Message_Texts_Config": return BacnetPropertyIds.PROP_EVENT_MESSAGE_TEXTS_CONFIG;
				case "Event_State": return BacnetPropertyIds.PROP_EVENT_STATE;
				case "Time_Delay": return BacnetPropertyIds.PROP_TIME_DELAY;
				case "Change_Of_State_Time": return BacnetPropertyIds.PROP_CHANGE_OF_STATE_TIME;
				case "Change_Of_State_Count": return BacnetPropertyIds.PROP_CHANGE_OF_STATE_COUNT;
				case "Time_Of_State_Count_Reset": return BacnetPropertyIds.PROP_TIME_OF_STATE_COUNT_RESET;
				case "Elapsed_Active_Time": return BacnetPropertyIds.PROP_ELAPSED_ACTIVE_TIME;
				case "Minimum_On_Time": return BacnetPropertyIds.PROP_MINIMUM_ON_TIME;
				case "Minimum_Off_Time": return BacnetPropertyIds.PROP_MINIMUM_OFF_TIME;

				// These names join the same table, and their order has no effect because every
				// label is distinct.
				case "Out_Of_Service": return BacnetPropertyIds.PROP_OUT_OF_SERVICE;
				case "Time_Of_Active_Time_Reset": return BacnetPropertyIds.PROP_TIME_OF_ACTIVE_TIME_RESET;
				case "Object_Identifier": return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
				case "Object_Name": return BacnetPropertyIds.PROP_OBJECT_NAME;
				case "Object_Type": return BacnetPropertyIds.PROP_OBJECT_TYPE;
				case "Polarity": return BacnetPropertyIds.PROP_POLARITY;
				case "Present_Value": return BacnetPropertyIds.PROP_PRESENT_VALUE;
				case "Priority_Array": return BacnetPropertyIds.PROP_PRIORITY_ARRAY;
				case "Relinquish_Default": return BacnetPropertyIds.PROP_RELINQUISH_DEFAULT;
				case "Event_Detection_Enable": return BacnetPropertyIds.PROP_EVENT_DETECTION_ENABLE;
				case "Notification_Class": return BacnetPropertyIds.PROP_NOTIFICATION_CLASS;
				case "Time_Delay_Normal": return BacnetPropertyIds.PROP_TIME_DELAY_NORMAL;
				case "Event_Time_Stamps": return BacnetPropertyIds.PROP_EVENT_TIME_STAMPS;
				case "Notify_Type": return BacnetPropertyIds.PROP_NOTIFY_TYPE;
				case "Reliability": return BacnetPropertyIds.PROP_RELIABILITY;
				case "Device_Type": return BacnetPropertyIds.PROP_DEVICE_TYPE;
				case "Status_Flags": return BacnetPropertyIds.PROP_STATUS_FLAGS;
				case "Feedback_Value": return BacnetPropertyIds.PROP_FEEDBACK_VALUE;
				case "Profile_Name": return BacnetPropertyIds.PROP_PROFILE_NAME;
				// Unknown or non-string input raises no error and yields PROP_OBJECT_IDENTIFIER,
				// the same result as "Object_Identifier", so the return value alone cannot show
				// whether the name was recognised.
				default: return BacnetPropertyIds.PROP_OBJECT_IDENTIFIER;
			}
		}
	}
}
