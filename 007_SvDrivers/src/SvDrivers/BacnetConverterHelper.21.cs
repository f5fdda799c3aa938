/*
 * Two static helpers convert a raw value into the .NET type used for a BACnet property, choosing
 * the conversion by the property's name given as a string. ConvertBasicProperty knows a short list
 * of names, mostly returned as text, with Object_Type returned as an unsigned integer.
 * ConvertTypedProperty covers a wider list and adds floats, booleans and BacnetBitString values.
 * Both return null for a null value, a null name or an unlisted name, and let conversion
 * exceptions reach the caller.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        private static object ConvertBasicProperty(object objectProperity, object objectValue)
        {
            if (objectValue == null) return null;

            try
            {
                if (objectProperity != null)
                {
                    object result;

                    // The name is cast to string, so a name that is not a string throws
                    // InvalidCastException, which the catch rethrows unchanged.
                    switch ((string)objectProperity)
                    {
                        case "Object_Name":
                        case "Description":
                        case "Profile_Name":
                        case "Present_Value":
                        case "Object_Identifier":
                        case "List_Of_Group_Members":
                            // Present_Value comes back as text here, whereas ConvertTypedProperty
                            // turns it into a float.
                            result = objectValue.ToString();
                            return result;
                        case "Object_Type":
                            // Negative or non-numeric input such as "-1" or "abc" throws instead
                            // of giving null.
                            result = Convert.ToUInt32(objectValue);
                            return result;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Unlisted names also end here, so null means either no value or an unknown property.
            return null;
        }

        private static object ConvertTypedProperty(object objectProperity, object objectValue)
        {
            if (objectValue == null) return null;

            try
            {
                if (objectProperity != null)
                {
                    object result;

                    switch ((string)objectProperity)
                    {
                        case "Mode":
                        case "Units":
                        case "Setting":
                        case "Silenced":
                        case "Time_Delay":
                        case "Notify_Type":
                        case "Reliability":
                        case "Event_State":
                        case "Object_Type":
                        case "Alarm_Values":
                        case "Accepted_Modes":
                        case "Notification_Class":
                        case "Operation_Expected":
                        case "Maintenance_Required":
                            // Enumerated properties like Units or Event_State come back as uint;
                            // both 62 and "62" give 62u.
                            result = Convert.ToUInt32(objectValue);
                            return result;
                        case "Member_Of":
                        case "Description":
                        case "Device_Type":
                        case "Object_Name":
                        case "Fault_Values":
                        case "Profile_Name":
                        case "Event_Time_Stamps":
                        case "Object_Identifier":
                        case "Life_Safety_Alarm_Values":
                            result = objectValue.ToString();
                            return result;
                        case "Status_Flags":
                        case "Event_Enable":
                        case "Acked_Transitions":
                            // The value's string form must be text that BacnetBitString.Parse
                            // accepts.
                            result = BacnetBitString.Parse(objectValue.ToString());
                            return result;
                        case "Present_Value":
                        case "Direct_Reading":
                        case "Tracking_Value":
                            result = Convert.ToSingle(objectValue);
                            return result;
                        case "Out_Of_Service":
                        // Both spellings share one conversion; the string "1" throws
                        // FormatException, while the integer 1 gives true.
                        case "Out_Of_Services":
                            result = Convert.ToBoolean(objectValue);
                            return result;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return null;
        }
    }
}
