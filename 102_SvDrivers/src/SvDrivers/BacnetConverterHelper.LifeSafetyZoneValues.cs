/*
 * Turns one raw value for a named property of a life safety zone object into the .NET type stored
 * for that property, which is a string, uint, int, float, bool or parsed BACnet bit string. The
 * property name picks the conversion. A null value, or a name with no matching case, gives null.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// The first argument is the property name and the second is the raw value.
        /// </summary>
        static object ConvertLifeSafetyZoneValue(object i, object o)
        {
            object u = null;

            // A null value returns before the name is cast, so a non-string name only throws when
            // a value is present.
            if (o == null)
                return null;

            try
            {
                // A name that is not a string throws InvalidCastException. A null name matches no
                // case, so the result is null.
                switch ((string)i)
                {
                    case "Accepted_Modes": u = o.ToString(); break;
                    // The value's text form is parsed into a BACnet bit string.
                    case "Acked_Transitions": u = BacnetBitString.Parse(o.ToString()); break;
                    // Numeric text such as "5" parses to 5u. A negative value such as -1 throws
                    // OverflowException.
                    case "Alarm_Values": u = Convert.ToUInt32(o); break;

                    case "Description": u = o.ToString(); break;
                    case "Device_Type": u = o.ToString(); break;

                    case "Event_Enable": u = BacnetBitString.Parse(o.ToString()); break;
                    case "Event_State": u = Convert.ToUInt32(o); break;
                    case "Event_Time_Stamps": u = o.ToString(); break;
                    case "Event_Message_Texts": u = o.ToString(); break;
                    case "Event_Message_Texts_Config": u = o.ToString(); break;

                    case "Fault_Values": u = Convert.ToUInt32(o); break;

                    case "Life_Safety_Alarm_Values": u = o.ToString(); break;

                    case "Maintenance_Required": u = Convert.ToUInt32(o); break;
                    case "Member_Of": u = o.ToString(); break;
                    case "Mode": u = Convert.ToUInt32(o); break;

                    case "Notification_Class": u = Convert.ToUInt32(o); break;
                    case "Notify_Type": u = Convert.ToUInt32(o); break;

                    // Strings must read "true" or "false" in any case, so "1" throws
                    // FormatException. A nonzero number gives true.
                    case "Out_Of_Service":
                        u = Convert.ToBoolean(o);
                        break;

                    case "Object_Type":
                        u = Convert.ToUInt32(o);
                        break;
                    // Both names share the text conversion.
                    case "Object_Name":
                    case "Object_Identifier":
                        u = o.ToString();
                        break;
                    case "Operation_Expected":
                        u = Convert.ToUInt32(o);
                        break;

                    case "Present_Value":
                        u = Convert.ToSingle(o);
                        break;
                    case "Profile_Name":
                        u = o.ToString();
                        break;

                    case "Reliability":
                        u = Convert.ToUInt32(o);
                        break;

                    case "Silenced":
                        u = Convert.ToUInt32(o);
                        break;
                    case "Status_Flags":
                        u = BacnetBitString.Parse(o.ToString());
                        break;

                    // This converts to signed int, unlike the uint used for Time_Delay_Normal
                    // below.
                    case "Time_Delay":
                        u = Convert.ToInt32(o);
                        break;
                    case "Time_Delay_Normal":
                        u = Convert.ToUInt32(o);
                        break;
                    case "Tracking_Value":
                        u = Convert.ToSingle(o);
                        break;

                    case "Zone_Members":
                        u = o.ToString();
                        break;
                }

            }
            catch (Exception)
            {
                // Conversion failures reach the caller unchanged.
                throw;
            }

            // This stays null when no case matched.
            return u;
        }

    }
}
