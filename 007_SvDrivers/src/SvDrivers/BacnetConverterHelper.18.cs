/*
 * Turns a raw value into the typed value used for one BACnet property, with the property chosen by
 * its name string. A null value or an unlisted name gives null. Names map either to text, to an
 * unsigned or signed integer, to a single-precision float, to a boolean, or to a BacnetBitString
 * parsed from the value's text form.
 */
using System;

using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// The name arrives as an object, but the switch casts it to string, so any other type
        /// throws InvalidCastException. A null name matches no case and falls to default.
        /// </summary>
        private static object ConvertBacnetValue2(object i, object o) {

            if (o == null)
                return null;

            switch ((string)i)
            {
                case "Object_Name":
                    return o.ToString();
                case "Description":
                    return o.ToString();
                case "Object_Type":
                    // Convert.ToUInt32 throws OverflowException for negative input and
                    // FormatException for non-numeric text; for example, "5" gives 5u.
                    return Convert.ToUInt32(o);

                case "Present_Value":
                    // When the value is a string, Convert.ToSingle parses it with the current
                    // culture, so "21.5" reads differently where the comma is the decimal
                    // separator.
                    return Convert.ToSingle(o);

                case "Priority_Array":
                    return o.ToString();
                case "Relinquish_Default":
                    return Convert.ToSingle(o);

                case "Inactive_Text":
                    return o.ToString();
                case "Active_Text":
                    return o.ToString();

                case "Acked_Transitions":
                    // The bit string is built from the value's ToString text, so the value's text
                    // form must be one that BacnetBitString.Parse accepts.
                    return BacnetBitString.Parse(o.ToString());

                case "Notification_Class":
                    return Convert.ToUInt32(o);

                case "Notify_Type":
                    return Convert.ToUInt32(o);
                case "Event_Enable":
                    return BacnetBitString.Parse(o.ToString());

                case "Event_State":
                    return Convert.ToUInt32(o);
                case "Event_Time_Stamps":
                    return o.ToString();

                case "Event_Message_Texts":
                    return o.ToString();

                case "Event_Message_Texts_Config":
                    return o.ToString();

                case "Event_Detection_Enable":
                    // Convert.ToBoolean accepts "True" or "False" text and any number, where
                    // nonzero means true; text such as "1" throws FormatException.
                    bool ee = Convert.ToBoolean(o);
                    return ee;

                case "Time_Of_State_Count_Reset":
                    return o.ToString();

                case "Change_Of_State_Time": // state change
                    return o.ToString();

                case "Change_Of_State_Count":
                    return Convert.ToUInt32(o);

                case "Minimum_On_Time":
                    int min_on = Convert.ToInt32(o);
                    return min_on;

                case "Minimum_Off_Time":
                    return Convert.ToInt32(o);

                case "Time_Delay_Normal":
                    return Convert.ToUInt32(o);

                case "Status_Flags":
                    return BacnetBitString.Parse(o.ToString());

                case "Reliability":
                    return Convert.ToUInt32(o);
  
                case "Time_Of_Active_Time_Reset":
                    return o.ToString();

                case "Elapsed_Active_Time":
                    return Convert.ToUInt32(o);

                case "Feedback_Value":
                    return Convert.ToInt32(o);

                case "Time_Delay":
                    return Convert.ToInt32(o);

                case "Object_Identifier":
                    return o.ToString();

                case "Profile_Name":
                    return o.ToString();

                case "Device_Type":
                    return o.ToString();

                case "Out_Of_Service":
                    bool ooss = Convert.ToBoolean(o);
                    return ooss;

                case "Polarity":
                    return Convert.ToInt32(o);

                // This null cannot be told apart from the null returned for a null value.
                default:
                    return null;
            }
        }
    }
}
