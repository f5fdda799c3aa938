/*
 * Turns a raw property value, paired with its property name, into a typed value: a string, uint,
 * bool, float or BacnetBitString. Two static methods hold separate name tables, a short one for
 * group-style objects and a longer one for life safety points. Both return null when either
 * argument is null or the name is not listed. Conversion errors are passed on to the caller.
 */
using System;
using System.CodeDom.Compiler;
using System.IO.BACnet;
using System.Net.Sockets;


namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// Because Key is typed object, each case matches only a string equal to its label, so a
        /// non-string key falls through to the final return just like an unlisted name.
        /// </summary>
        static object ConvertSimpleProperty(object Key, object Value)
        {
            try
            {
                if (Key != null && Value != null)
                {
                    switch (Key)
                    {
                        case "Object_Name":
                        case "Description":
                        case "Profile_Name":
                        case "List_Of_Group_Members":
                        case "Object_Identifier":
                            {
                                return Value.ToString();
                            }

                        // Convert.ToUInt32 accepts numeric types or numeric strings; a negative
                        // input throws OverflowException and a fractional one is rounded to even,
                        // e.g. 2.5 becomes 2 and 3.5 becomes 4.
                        case "Object_Type":
                            {
                                return Convert.ToUInt32(Value);
                            }

                        case "Present_Value":
                            {
                                return Value.ToString();
                            }
                    }
                }
            }

            catch (Exception ex)
            {
                // The bare throw keeps the original stack trace, so a FormatException or
                // OverflowException from a conversion reaches the caller unchanged.
                throw;
            }

            return default;
        }

        /// <summary>
        /// Enumerated and counted properties become uint, Out_Of_Service becomes a bool, flag sets
        /// become a BacnetBitString and readings become a float.
        /// </summary>
        static object ConvertLifeSafetyPointValue(object Key, object Value)
        {
            try
            {
                if (Key != null && Value != null)
                {
                    switch (Key)
                    {
                        case "Object_Name":
                        case "Description":
                        case "Profile_Name":
                        case "Device_Type":
                        case "Member_Of":
                            {
                                return Value.ToString();
                            }

                        case "Units":
                            {
                                return Convert.ToUInt32(Value);
                            }

                        case "Reliability":
                        case "Maintenance_Required":
                        case "Time_Delay":
                        case "Object_Type":
                        case "Notification_Class":
                        case "Silenced":
                        case "Event_State":
                        case "Notify_Type":
                        case "Alarm_Values":
                        case "Accepted_Modes":
                        case "Operation_Expected":
                            {
                                return Convert.ToUInt32(Value);
                            }

                        case "Out_Of_Service":
                            {
                                // On a string, Convert.ToBoolean accepts only "true" or "false" in
                                // any letter case, so "1" throws FormatException; a nonzero number
                                // gives true.
                                return Convert.ToBoolean(Value);
                            }

                        case "Fault_Values":
                        case "Object_Identifier":
                        case "Life_Safety_Alarm_Values":
                            {
                                return Value.ToString();
                            }

                        case "Mode":
                            {
                                return Convert.ToUInt32(Value);
                            }

                        case "Setting":
                            {
                                return Convert.ToUInt32(Value);
                            }

                        case "Event_Time_Stamps":
                            {
                                return Value.ToString();
                            }

                        case "Event_Enable":
                        case "Acked_Transitions":
                        case "Status_Flags":
                            {
                                // The value is turned into text first, so Parse always receives
                                // its ToString form, whatever the incoming type.
                                return BacnetBitString.Parse(Value.ToString());
                            }

                        case "Present_Value":
                        case "Direct_Reading":
                        case "Tracking_Value":
                            {
                                // A double input is narrowed to float and keeps only about seven
                                // significant digits.
                                return Convert.ToSingle(Value);
                            }
                    }
                }
            }

            catch (Exception ex)
            {
                throw;
            }

            // Reached when either argument is null or the name matches no case; default for object
            // is null.
            return default;
        }
    }
}
