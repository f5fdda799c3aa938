/*
 * Builds a lookup key for a BACnet point from a three-part address: an object-type code, a middle
 * value passed through unchanged, and a property index. The type code picks a table name. The
 * index then picks a property name from the items JsonHelper returns for the current DriverType
 * and that table. The property name in turn picks a numeric data-type code, and the four parts are
 * joined with the "¨" character.
 */
using Kernel.Helpers.Drivers;

namespace DriverEditor
{
    public partial class DriverDocument
    {
        /// <summary>
        /// Expects exactly three entries: [0] is the object-type code as decimal text, [1] goes
        /// into the key as is, and [2] is the property index. A null array or any other length
        /// returns an empty string with no lookup.
        /// </summary>
        private string BuildObjectKey(string[] str)
        {
            var key = string.Empty;
            if (str == null || str.Length != 3)
            {
                return key;
            }

            var property = string.Empty;
            var table = string.Empty;
            // A code outside "0" to "24" leaves table empty, but the lookup and key building still
            // run with that empty name.
            switch (str[0])
            {
                case "0":
                    table = "Accumulator";
                    break;
                case "1":
                    table = "Analog_Input";
                    break;
                case "2":
                    table = "Analog_Output";
                    break;
                case "3":
                    table = "Analog_Value";
                    break;
                case "4":
                    table = "Averaging";
                    break;
                case "5":
                    table = "Binary_Input";
                    break;
                case "6":
                    table = "Binary_Output";
                    break;
                case "7":
                    table = "Binary_Value";
                    break;
                case "8":
                    table = "Calendar";
                    break;
                case "9":
                    table = "Command";
                    break;
                case "10":
                    table = "Device";
                    break;
                case "11":
                    table = "Event_Enrollment";
                    break;
                case "12":
                    table = "File";
                    break;
                case "13":
                    table = "Group";
                    break;
                case "14":
                    table = "Life_Safety_Point";
                    break;
                case "15":
                    table = "Life_Safety_Zone";
                    break;
                case "16":
                    table = "Loop";
                    break;
                case "17":
                    table = "Multi_State_Input";
                    break;
                case "18":
                    table = "Multi_State_Output";
                    break;
                case "19":
                    table = "Multi_State_Value";
                    break;
                case "20":
                    table = "Notification_Class";
                    break;
                case "21":
                    table = "Program";
                    break;
                case "22":
                    table = "Pulse_Converter";
                    break;
                case "23":
                    table = "Schedule";
                    break;
                case "24":
                    table = "Trend_Log";
                    break;
            }

            // The property list depends on both the driver type and the table, so the same index
            // can name different properties in different tables.
            var items = JsonHelper.GetItemsDepedentValue(DriverType, table);
            // An index that fails to parse or is not below items.Count leaves property empty,
            // which then falls to the default data type 1.
            if (int.TryParse(str[2], out var index) && items.Count > index)
            {
                property = items[index];
            }

            int dataType;
            // Only the names listed here get a code other than 1, and matching is exact and
            // case-sensitive.
            switch (property)
            {
                case "Prescale":
                case "Limit_Enable":
                case "Last_Restore_Time":
                case "Time_Of_Device_Restart":
                case "Time_Of_Active_Time_Reset":
                case "Time_Of_State_Count_Reset":
                    dataType = 2;
                    break;
                case "Event_Enable":
                case "Acked_Transitions":
                case "Event_Time_Stamps":
                case "Event_Message_Texts":
                case "Device_Address_Binding":
                case "Event_Message_Texts_Config":
                    dataType = 3;
                    break;
                case "Status_Flags":
                case "Object_Property_Reference":
                    dataType = 4;
                    break;
                case "Protocol_Services_Supported":
                    dataType = 44;
                    break;
                case "Protocol_Object_Types_Supported":
                    dataType = 60;
                    break;
                case "Object_List":
                    dataType = 61;
                    break;
                default:
                    dataType = 1;
                    break;
            }

            // The key also starts with the separator. For example, {"1","7","2"} where items[2] is
            // "Status_Flags" gives "¨Analog_Input¨7¨Status_Flags¨4".
            key = string.Concat(new[] { "¨", table, "¨", str[1], "¨", property, "¨", dataType.ToString() });
            return key;
        }
    }
}
