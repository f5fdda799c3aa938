/*
 * Turns a three-part property key into one string that describes a single driver property. The
 * first part is a numeric code that is mapped to an object type name. That name and the document's
 * DriverType select a list of property names from JsonHelper. The third part indexes that list,
 * and the chosen property name picks a numeric value kind. The second part is copied through
 * unchanged.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using WPFHelpers;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        /// <summary>
        /// Returns an empty string unless exactly three parts are given. Otherwise it always
        /// returns four fields, each preceded by '¨', even when a lookup fails.
        /// </summary>
        private string BuildPropertyKey(string[] keyParts)
        {
            string result = string.Empty;
            if (keyParts == null || keyParts.Length != 3)
            {
                return result;
            }

            // Both names start empty so that an unmatched code or index leaves that field empty
            // instead of failing.
            string propertyName = "";
            string objectTypeName = "";
            // Only the codes 0 through 24 are recognised, and they are compared as exact strings,
            // so "01" or " 1" leave the type name empty.
            switch (keyParts[0])
            {
                case "0":
                    objectTypeName = "Accumulator";
                    break;
                case "1":
                    objectTypeName = "Analog_Input";
                    break;
                case "2":
                    objectTypeName = "Analog_Output";
                    break;
                case "3":
                    objectTypeName = "Analog_Value";
                    break;
                case "4":
                    objectTypeName = "Averaging";
                    break;
                case "5":
                    objectTypeName = "Binary_Input";
                    break;
                case "6":
                    objectTypeName = "Binary_Output";
                    break;
                case "7":
                    objectTypeName = "Binary_Value";
                    break;
                case "8":
                    objectTypeName = "Calendar";
                    break;
                case "9":
                    objectTypeName = "Command";
                    break;
                case "10":
                    objectTypeName = "Device";
                    break;
                case "11":
                    objectTypeName = "Event_Enrollment";
                    break;
                case "12":
                    objectTypeName = "File";
                    break;
                case "13":
                    objectTypeName = "Group";
                    break;
                case "14":
                    objectTypeName = "Life_Safety_Point";
                    break;
                case "15":
                    objectTypeName = "Life_Safety_Zone";
                    break;
                case "16":
                    objectTypeName = "Loop";
                    break;
                case "17":
                    objectTypeName = "Multi_State_Input";
                    break;
                case "18":
                    objectTypeName = "Multi_State_Output";
                    break;
                case "19":
                    objectTypeName = "Multi_State_Value";
                    break;
                case "20":
                    objectTypeName = "Notification_Class";
                    break;
                case "21":
                    objectTypeName = "Program";
                    break;
                case "22":
                    objectTypeName = "Pulse_Converter";
                    break;
                case "23":
                    objectTypeName = "Schedule";
                    break;
                case "24":
                    objectTypeName = "Trend_Log";
                    break;
            }

            // The list depends on both the driver type and the object type name, so the third key
            // part means something only for that pair.
            List<string> items = JsonHelper.GetItemsDepedentValue(DriverType, objectTypeName);
            int index;
            // A non-numeric third part, or an index equal to or beyond the list count, leaves
            // propertyName empty, and the name then falls to the default kind 1.
            if (int.TryParse(keyParts[2], out index) && items.Count > index)
            {
                propertyName = items[index];
            }

            int valueKind;
            // Names are matched case-sensitively. Any name not listed here, including an empty
            // one, gets kind 1.
            switch (propertyName)
            {
                case "Prescale":
                case "Limit_Enable":
                case "Last_Restore_Time":
                case "Time_Of_Device_Restart":
                case "Time_Of_Active_Time_Reset":
                case "Time_Of_State_Count_Reset":
                    valueKind = 2;
                    break;
                case "Event_Enable":
                case "Acked_Transitions":
                case "Event_Time_Stamps":
                case "Event_Message_Texts":
                case "Device_Address_Binding":
                case "Event_Message_Texts_Config":
                    valueKind = 3;
                    break;
                case "Status_Flags":
                case "Object_Property_Reference":
                    valueKind = 4;
                    break;
                case "Protocol_Services_Supported":
                    valueKind = 44;
                    break;
                case "Protocol_Object_Types_Supported":
                    valueKind = 60;
                    break;
                case "Object_List":
                    valueKind = 61;
                    break;
                default:
                    valueKind = 1;
                    break;
            }

            // For example, the parts {"1","7","2"}, where items[2] is "Status_Flags", give
            // "¨Analog_Input¨7¨Status_Flags¨4". The second part is inserted as given, without
            // parsing.
            result = string.Concat(new string[] { "¨", objectTypeName, "¨", keyParts[1], "¨", propertyName, "¨", valueKind.ToString() });
            return result;
        }
    }
}
