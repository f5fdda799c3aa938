/*
 * Converts a raw BACnet property value into a typed .NET value, choosing the type from the
 * property name passed in i. Names, identifiers, lists and times become strings, two properties
 * become Int32, timeouts, counts and revisions become UInt32, and two flags become Boolean.
 */
using System;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        private static object ConvertPropertyValue12(object i, object o)
        {
            object objectValue = null;
            try
            {
                // Returning here, before i is cast, means a null value never reaches the switch,
                // so even a non-string i yields null instead of throwing.
                if (o == null)
                {
                    return null;
                }
                // A null i matches no case and falls to default, giving null. A non-string i
                // throws InvalidCastException.
                switch ((string)i)
                {
                    case "Object_Identifier":
                    case "Active_Cov_Subscriptions":
                    case "Configuration_Files":
                    case "Device_Address_Binding":
                    case "Firmware_Revision":
                    case "Local_Time":
                    case "Local_Date":
                    case "Last_Restore_Time":
                    case "Model_Name":
                    case "Object_List":
                    case "Object_Name":
                    case "Protocol_Object_Types_Supported":
                    case "Application_Software_Version":
                    case "Protocol_Services_Supported":
                    case "Restart_Notification_Supported":
                    case "Utc_Time_Synchronization_Recipients":
                    case "Vendor_Name":
                    case "Profile_Name":
                    case "Structured_Object_List":
                    case "Time_Synchronization_Recipients":
                    case "Time_Of_Device_Restart":
                    case "Description":
                    case "Location":
                        // Lists and identifiers are kept only as whatever their ToString returns.
                        objectValue = o.ToString();
                        break;
                    case "Utc_Offset":
                    case "System_Status":
                        // Signed, so a negative offset such as -60 survives. Text like "abc"
                        // throws FormatException.
                        objectValue = Convert.ToInt32(o);
                        break;
                    case "Object_Type":
                    case "Apdu_Timeout":
                    case "Apdu_Segment_Timeout":
                    case "Backup_Failure_Timeout":
                    case "Database_Revision":
                    case "Interval_Offset":
                    case "Last_Restart_Reason":
                    case "Max_APDU_Length_Accepted":
                    case "Max_Segments_Accepted":
                    case "Number_Of_APDU_Retries":
                    case "Protocol_Revision":
                    case "Protocol_Version":
                    case "Segmentation_Supported":
                    case "Time_Synchronization_Interval":
                    case "Vendor_Identifier":
                        // Negative inputs such as -1 throw OverflowException here.
                        objectValue = Convert.ToUInt32(o);
                        break;
                    case "Align_Intervals":
                    case "Daylight_Savings_Status":
                        // Accepts "True" or "false" text. For numbers, any nonzero value becomes
                        // true.
                        objectValue = Convert.ToBoolean(o);
                        break;

                    // Property names not listed leave objectValue null.
                    default:
                        break;
                 
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace, so callers see the Convert
                // exception unchanged.
                throw;
            }
            
            // The ! only silences the nullable warning. Null is still returned for unknown names.
            return objectValue!;
        }

        
    }
}
