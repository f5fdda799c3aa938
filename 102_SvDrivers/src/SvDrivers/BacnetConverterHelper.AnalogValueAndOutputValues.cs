/*
 * Converts a raw value for an analog value or analog output property to the CLR type used for it,
 * chosen by the property's name: float, uint, bool, string or a parsed BACnet bit string.
 */
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Returns null for a null value or for a name with no matching case. A type that is not a
        /// string makes the cast throw.
        /// </summary>
        private static object ConvertAnalogValueOrOutputValue(object type, object value)
        {
            if (value == null)
            {
                return null;
            }
            switch ((string)type)
            {
                case "Present_Value":
                case "High_Limit":
                case "Low_Limit":
                case "Max_Pres_Value":
                case "Min_Pres_Value":
                case "Deadband":
                case "Resolution":
                case "Cov_Increment":
                case "Relinquish_Default":
                    {
                        // A numeric string such as "21.5" becomes 21.5f. Text that cannot be
                        // parsed throws FormatException.
                        return System.Convert.ToSingle(value);
                    }
                case "Units":
                case "Time_Delay":
                case "Reliability":
                case "Notify_Type":
                case "Event_State":
                case "Object_Type":
                case "Notification_Class":
                    {
                        // Negative or too-large inputs throw OverflowException rather than
                        // wrapping.
                        return System.Convert.ToUInt32(value);
                    }
                case "Out_Of_Service":
                    {
                        return System.Convert.ToBoolean(value);
                    }
                case "Object_Name":
                case "Device_Type":
                case "Description":
                case "Profile_Name":
                case "Priority_Array":
                    {
                        return value.ToString();
                    }
                case "Limit_Enable":
                case "Acked_Transitions":
                case "Status_Flags":
                case "Event_Enable":
                    {
                        // The value is first turned into text, so the bit string is parsed from
                        // its string form.
                        return BacnetBitString.Parse(value.ToString());
                    }
                case "Object_Identifier":
                case "Event_Time_Stamps":
                    {
                        return value.ToString();
                    }
            }
            return null;
        }
    }
}
