/*
 * Converts a raw property value into a typed value chosen by its BACnet property name, and exposes
 * a shared static instance through a null check and a getter. The converter boxes each result as
 * object: text properties become strings, counts, enumerations and intervals become UInt32, flags
 * become Boolean, one increment becomes Single, bit strings are parsed, and start and stop times
 * become DateTime.
 */
using System;

namespace SvDrivers;

public partial class BacnetConverterHelper
{
    /// <summary>
    /// Shared instance read by IsInstanceNull and GetInstance, which both return what it holds at
    /// the time of the call.
    /// </summary>
    private static BacnetConverterHelper instance;

    /// <summary>
    /// Matching on the name is exact and case-sensitive, so "object_name" falls to the default
    /// branch. Conversion failures are not caught here: Convert throws FormatException for text
    /// such as "abc" and OverflowException for "-1" as UInt32.
    /// </summary>
    private static object ConvertPropertyValue14(object propertyName, object value)
    {
        // A null value yields null before the name is looked at.
        if (value == null)
        {
            return null;
        }
        if (propertyName != null)
        {
            switch ((string)propertyName)
            {
                case "Object_Identifier":
                    return value.ToString();
                case "Object_Name":
                    return value.ToString();
                case "Object_Type":
                    // Convert.ToUInt32 rounds a double to the nearest even integer, so 2.5 gives 2
                    // and 3.5 gives 4.
                    return Convert.ToUInt32(value);
                case "Event_Message_Texts_Config":
                    return value.ToString();
                case "Stop_When_Full":
                    // Convert.ToBoolean accepts "True" or "false" as text, and treats any nonzero
                    // number as true.
                    return Convert.ToBoolean(value);
                case "Buffer_Size":
                    return Convert.ToUInt32(value);
                case "Log_Interval":
                    return Convert.ToUInt32(value);
                case "Cov_Resubscription_Interval":
                    return Convert.ToUInt32(value);
                case "Client_Cov_Increment":
                    return Convert.ToSingle(value);
                case "Notification_Class":
                    return Convert.ToUInt32(value);
                case "Event_Enable":
                    // The bit string is rebuilt from the value's text form, so the value's
                    // ToString must produce text that Parse accepts.
                    return System.IO.BACnet.BacnetBitString.Parse(value.ToString());
                case "Acked_Transitions":
                    return System.IO.BACnet.BacnetBitString.Parse(value.ToString());
                case "Notify_Type":
                    return Convert.ToUInt32(value);
                case "Event_Detection_Enable":
                    return Convert.ToBoolean(value);
                case "Total_Record_Count":
                    return Convert.ToUInt32(value);
                case "Profile_Name":
                    return value.ToString();
                case "Logging_Type":
                    return Convert.ToUInt32(value);
                case "Status_Flags":
                    return System.IO.BACnet.BacnetBitString.Parse(value.ToString());
                case "Start_Time":
                    // DateTime.Parse reads the text using the current culture, so the same string
                    // can parse differently on machines with different culture settings.
                    return DateTime.Parse(value.ToString());
                case "Trigger":
                    return Convert.ToBoolean(value);
                case "Align_Intervals":
                    return Convert.ToBoolean(value);
                case "Interval_Offset":
                    return Convert.ToUInt32(value);
                case "Last_Notify_Record":
                    return Convert.ToUInt32(value);
                case "Records_Since_Notification":
                    return Convert.ToUInt32(value);
                case "Record_Count":
                    return Convert.ToUInt32(value);
                case "Enable":
                    return Convert.ToBoolean(value);
                case "Stop_Time":
                    return DateTime.Parse(value.ToString());
                case "Log_Device_Object_Property":
                    return value.ToString();
                case "Description":
                    return value.ToString();
                case "Event_State":
                    return Convert.ToUInt32(value);
                case "Notification_Threshold":
                    return Convert.ToUInt32(value);
                case "Reliability":
                    return Convert.ToUInt32(value);
                case "Event_Time_Stamps":
                    return value.ToString();
                case "Event_Message_Texts":
                    return value.ToString();
                // An unknown name returns null, the same result as a null value, so callers cannot
                // tell the two cases apart.
                default:
                    return null;
            }
        }
        return null;
    }

    /// <summary>
    /// Lets callers find out whether GetInstance would return null before they use its result.
    /// </summary>
    internal static bool IsInstanceNull()
    {
        return instance == null;
    }

    internal static BacnetConverterHelper GetInstance()
    {
        return instance;
    }
}
