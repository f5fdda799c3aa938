/*
 * Converts a raw value for a named trend-log property into a typed value. Counts, intervals and
 * enumerations become 32-bit unsigned integers, the COV increment becomes a float, flags become
 * booleans, and status or event bit sets become a BacnetBitString. Names and composite fields stay
 * as text, and start and stop times become a DateTime.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {

        /// <summary>
        /// Key is cast to string, so a non-string key throws InvalidCastException. A null key
        /// matches no case and returns null.
        /// </summary>
        static object ConvertPropertyValue(object Key, object Value)
        {
            if (Value == null)
            {
                return null;
            }

            try
            {
                // Example: Key "Log_Interval" with Value "900" returns 900u. A value of "-5"
                // throws OverflowException, and "abc" throws FormatException.
                switch ((string)Key)
                {
                    case "Last_Notify_Record":
                        {
                            return Convert.ToUInt32(Value);
                        }

                    case "Log_Interval":
                    case "Interval_Offset":
                        {
                            return Convert.ToUInt32(Value);
                        }


                    case "Client_Cov_Increment":
                        {
                            return Convert.ToSingle(Value);
                        }

                    case "Enable":
                    case "Trigger":
                    case "Align_Intervals":
                    case "Stop_When_Full":
                    case "Event_Detection_Enable":
                        {
                            // A string value must read "True" or "False" in any case, and text
                            // such as "1" throws FormatException. A numeric value is true when it
                            // is nonzero.
                            return Convert.ToBoolean(Value);
                        }

                    case "Status_Flags":
                    case "Event_Enable":
                    case "Acked_Transitions":
                        {
                            return System.IO.BACnet.BacnetBitString.Parse(Value.ToString());
                        }

                    case "Notification_Class":
                    case "Notification_Threshold":
                    case "Records_Since_Notification":
                    case "Total_Record_Count":
                    case "Cov_Resubscription_Interval":
                        {

                            return Convert.ToUInt32(Value);
                        }

                    case "Profile_Name":
                    case "Description":
                    case "Object_Name":
                    case "Event_Message_Texts_Config":
                    case "Object_Identifier":
                    case "Log_Device_Object_Property":
                    case "Event_Time_Stamps":
                    case "Event_Message_Texts":
                        {
                            // These properties are passed on as their ToString text, with no
                            // structured parsing.
                            return Value.ToString();
                        }


                    case "Stop_Time":
                    case "Start_Time":
                        {
                            // DateTime.Parse reads the text with the current culture's date
                            // format.
                            return DateTime.Parse(Value.ToString());
                        }


                    case "Record_Count":
                    case "Logging_Type":
                        {
                            return Convert.ToUInt32(Value);
                        }
                    case "Event_State":
                    case "Notify_Type":
                    case "Object_Type":
                    case "Reliability":
                        {
                            return Convert.ToUInt32(Value);
                        }
                    case "Buffer_Size":
                        {
                            return Convert.ToUInt32(Value);
                        }

                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception)
            {
                // Any conversion exception is rethrown with its original stack trace.
                throw;
            }

            // This line is reached only through the default case, when the key is not recognised.
            return null;
        }


    }    
}
