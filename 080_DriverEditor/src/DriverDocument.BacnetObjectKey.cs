/*
 * Builds a delimited data key for an object from three item values: a numeric object-type code, an
 * instance index passed through unchanged, and a property position. The type code is mapped to an
 * object type name, and the position picks a property name from a list fetched for the current
 * driver type and that object type. The property name then selects a numeric id, and all four
 * parts are joined into one string.
 */
using Editors;
using Kernel.Helpers;
using System.Collections.Generic;
using Kernel.Helpers.Drivers;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        /// <summary>
        /// Returns the key for one item, or an empty string when the input does not have the
        /// expected shape.
        /// </summary>
        private string ResolveObjectKey(string[] itemValues)
        {
            string dataKey = string.Empty;

            // A null array or any length other than three skips all work and yields the empty key.
            if (itemValues != null && itemValues.Length == 3)
            {
                string type = itemValues[0];
                string index = itemValues[1];
                string name = string.Empty;
                int ioId;

                string target = string.Empty;

                // Codes outside 0 to 24 leave the target empty, and the empty name is still used
                // for the lookup and written into the key.
                switch (type)
                {
                    case "0": target = "Accumulator"; break;
                    case "1": target = "Analog_Input"; break;
                    case "2": target = "Analog_Output"; break;
                    case "3": target = "Analog_Value"; break;
                    case "4": target = "Averaging"; break;
                    case "5": target = "Binary_Input"; break;
                    case "6": target = "Binary_Output"; break;
                    case "7": target = "Binary_Value"; break;
                    case "8": target = "Calendar"; break;
                    case "9": target = "Command"; break;
                    case "10": target = "Device"; break;
                    case "11": target = "Event_Enrollment"; break;
                    case "12": target = "File"; break;
                    case "13": target = "Group"; break;
                    case "14": target = "Life_Safety_Point"; break;
                    case "15": target = "Life_Safety_Zone"; break;
                    case "16": target = "Loop"; break;
                    case "17": target = "Multi_State_Input"; break;
                    case "18": target = "Multi_State_Output"; break;
                    case "19": target = "Multi_State_Value"; break;
                    case "20": target = "Notification_Class"; break;
                    case "21": target = "Program"; break;
                    case "22": target = "Pulse_Converter"; break;
                    case "23": target = "Schedule"; break;
                    case "24": target = "Trend_Log"; break;

                    default: target = ""; break;
                }

                // The property list depends on both DriverType and the resolved object type, so
                // the same position can name different properties.
                List<string> values = JsonHelper.GetItemsDepedentValue(DriverType, target);

                // A non-numeric position, or one not below the list's count, leaves the name
                // empty, which later falls to id 1.
                if (int.TryParse(itemValues[2], out int tarIndex))
                {
                    if (values.Count > tarIndex)
                    {
                        name = values[tarIndex];
                    }
                }

                // Only the names listed get a special id; every other name, including an empty
                // one, gets 1.
                switch (name)
                {
                    case "Prescale":
                    case "Limit_Enable":
                    case "Last_Restore_Time":
                    case "Time_Of_Device_Restart":
                    case "Time_Of_Active_Time_Reset":
                    case "Time_Of_State_Count_Reset":
                        ioId = 2; break;
                    case "Event_Enable":
                    case "Acked_Transitions":
                    case "Event_Time_Stamps":
                    case "Event_Message_Texts":
                    case "Device_Address_Binding":
                    case "Event_Message_Texts_Config":
                        ioId = 3; break;
                    case "Status_Flags":
                    case "Object_Property_Reference":
                        ioId = 4; break;
                    case "Protocol_Services_Supported":
                        ioId = 44; break;
                    case "Protocol_Object_Types_Supported":
                        ioId = 60; break;
                    case "Object_List":
                        ioId = 61; break;

                    default: ioId = 1; break;
                }

                // For values {"1","5","0"}, if entry 0 of the list were "Present_Value", the key
                // would be "¨Analog_Input¨5¨Present_Value¨1".
                dataKey = $"¨{target}¨{index}¨{name}¨{ioId}";

            }

            return dataKey;
        }
    }
}
