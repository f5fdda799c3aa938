
/*
 * Converts a raw value read for a named device property into a typed .NET value, choosing the
 * target type from the property name. ConvertDeviceValue matches the name against a fixed set of
 * case-sensitive strings and produces a string, a uint, an int or a bool. Names it does not list,
 * and a null value, give null. Conversion errors are not handled here and propagate to the caller.
 */
namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        /// <summary>
        /// i must be the property name as a string: a non-string throws InvalidCastException at the
        /// switch rather than returning null. o is the raw value. The result is boxed, so callers
        /// must cast to the type the matching case produces, for example uint for
        /// "Vendor_Identifier".
        /// </summary>
        static object ConvertDeviceValue(object i, object o)
        {
            // Stays null unless a listed case assigns it, so a null o and an unknown name both
            // return null and the caller cannot tell them apart.
            object t = null;
            try
            {
                if (o != null)
                {
                    // Matching is exact and case-sensitive, so "object_name" falls to default. A
                    // null i also reaches default instead of throwing.
                    switch ((string)i)
                    {
                        case "Object_Identifier":
                            // Text and list properties are all flattened with ToString, so a list
                            // or date object yields whatever its own type's ToString returns.
                            t = o.ToString();
                            break;
                        case "Object_Name":
                            t = o.ToString();
                            break;
                        case "Object_Type":
                            // Convert.ToUInt32 parses strings and narrows numbers: "42" gives 42,
                            // the double 2.5 rounds to even giving 2, and 3.5 gives 4. A negative
                            // value such as -1 throws OverflowException, and an object that is not
                            // IConvertible throws InvalidCastException.
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Description":
                            t = o.ToString();
                            break;
                        case "Profile_Name":
                            t = o.ToString();
                            break;

                        case "Location":
                            t = o.ToString();
                            break;
                        case "Local_Date":
                            t = o.ToString();
                            break;
                        case "Local_Time":
                            t = o.ToString();
                            break;
                        case "Model_Name":
                            t = o.ToString();
                            break;
                        case "Vendor_Name":
                            t = o.ToString();
                            break;
                        case "Object_List":
                            t = o.ToString();
                            break;
                        case "Structured_Object_List":
                            t = o.ToString();
                            break;
                        case "Configuration_Files":
                            t = o.ToString();
                            break;
                        case "Last_Restore_Time":
                            t = o.ToString();
                            break;
                        case "Firmware_Revision":
                            t = o.ToString();
                            break;
                        case "Device_Address_Binding":
                            t = o.ToString();
                            break;
                        case "Time_Of_Device_Restart":
                            t = o.ToString();
                            break;
                        case "Active_Cov_Subscriptions":
                            t = o.ToString();
                            break;
                        case "Protocol_Services_Supported":
                            t = o.ToString();
                            break;
                        case "Application_Software_Version":
                            t = o.ToString();
                            break;
                        case "Restart_Notification_Supported":
                            t = o.ToString();
                            break;
                        case "Protocol_Object_Types_Supported":
                            t = o.ToString();
                            break;
                        case "Time_Synchronization_Recipients":
                            t = o.ToString();
                            break;
                        case "Utc_Time_Synchronization_Recipients":
                            t = o.ToString();
                            break;

                        case "Vendor_Identifier":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Protocol_Version":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Protocol_Revision":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Database_Revision":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Apdu_Timeout":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Apdu_Segment_Timeout":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Number_Of_APDU_Retries":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Max_APDU_Length_Accepted":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Max_Segments_Accepted":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Segmentation_Supported":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Backup_Failure_Timeout":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Interval_Offset":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Last_Restart_Reason":
                            t = System.Convert.ToUInt32(o);
                            break;
                        case "Time_Synchronization_Interval":
                            t = System.Convert.ToUInt32(o);
                            break;

                        // These two use signed Int32, so a negative Utc_Offset such as -60
                        // converts to -60 instead of overflowing as it would in the unsigned cases
                        // above.
                        case "System_Status":
                            t = System.Convert.ToInt32(o);
                            break;
                        case "Utc_Offset":
                            t = System.Convert.ToInt32(o);
                            break;

                        // Convert.ToBoolean accepts "True" or "false" strings regardless of case
                        // and maps numbers by zero versus nonzero: 0 gives false, while 1 or 5
                        // gives true. Any other string throws FormatException.
                        case "Align_Intervals":
                            t = System.Convert.ToBoolean(o);
                            break;
                        case "Daylight_Savings_Status":
                            t = System.Convert.ToBoolean(o);
                            break;

                        // Any name not listed above yields null, so the raw value o is dropped
                        // rather than passed through.
                        default:
                            t = null;
                            break;

                    }
                }
            }
            catch (System.Exception)
            {
                // The bare throw keeps the original stack trace, so callers see the cast or
                // Convert exception exactly where it arose.
                throw;
            }

            // Returns the boxed typed value, or null for a null value or an unlisted name.
            return t;
        }
    }
}
