/*
 * Maps one analog-input property, named by a string, to the CLR type stored for it: float for
 * measured values and limits, bool for out-of-service, uint for enumerated or counted values,
 * BacnetBitString for flag sets, and string otherwise. A null value, a null property name or an
 * unlisted property name yields null, while a failed conversion throws to the caller.
 */
using System;
using System.IO.BACnet;

namespace SvDrivers
{
    public partial class BacnetConverterHelper
    {
        private static object ConvertAnalogInputValue(object Propert, object Value)
        {
            object val = null;
            // A null Value returns null before the property name is checked, so even an unknown
            // name gives null here.
            if (Value == null) return null;

            try
            {
                if (Propert == null) return null;
                    // The cast throws InvalidCastException if Propert is not a string; the match
                    // is exact and case-sensitive.
                    switch ((string)Propert)
                    {
                        // Convert.ToSingle parses strings with the current culture, so "12.5"
                        // gives 12.5f where '.' is the decimal separator.
                        case "Present_Value": val = Convert.ToSingle(Value); break;
                        // Convert.ToBoolean accepts numbers (0 gives false, anything else true)
                        // and "True"/"False" strings, but the string "1" throws FormatException.
                        case "Out_Of_Service": val = Convert.ToBoolean(Value); break;
	                    // Convert.ToUInt32 throws OverflowException for negative input, so -1
	                    // fails rather than wrapping.
	                    case "Object_Type": val = Convert.ToUInt32(Value); break;
                        case "Object_Name": val = Value.ToString(); break;
                        // Flag properties are parsed from the value's text, so a BacnetBitString
                        // passed in is round-tripped through ToString.
                        case "Status_Flags": val = System.IO.BACnet.BacnetBitString.Parse(Value.ToString()); break;
                        case "Event_State": val = Convert.ToUInt32(Value); break;
                        case "Reliability": val = Convert.ToUInt32(Value); break;
                        case "Event_Enable": val = System.IO.BACnet.BacnetBitString.Parse(Value.ToString()); break;
                        case "Notify_Type": val = Convert.ToUInt32(Value); break;
                        case "Event_Time_Stamps": val = Value.ToString(); break;

                        case "Limit_Enable": val = System.IO.BACnet.BacnetBitString.Parse(Value.ToString()); break;
                     
                     case "High_Limit": val = Convert.ToSingle(Value); break;
                    case "Low_Limit": val = Convert.ToSingle(Value); break;
                  
                    case "Notification_Class": val = Convert.ToUInt32(Value); break;
                    case "Device_Type": val = Value.ToString(); break;
                    case "Description": val = Value.ToString(); break;
                    case "Resolution": val = Convert.ToSingle(Value); break;
                       
                    case "Priority_Array": val = Value.ToString(); break;
                    
                    case "Cov_Increment": val = Convert.ToSingle(Value); break;
                    case "Time_Delay": val = Convert.ToUInt32(Value); break;
                    
                    case "Deadband": val = Convert.ToSingle(Value); break;

                case "Min_Pres_Value": val = Convert.ToSingle(Value); break;
                    case "Max_Pres_Value": val = Convert.ToSingle(Value); break;
              
                    case "Object_Identifier": val = Value.ToString(); break;
                    case "Update_Interval": val = Convert.ToUInt32(Value); break;
                    case "Units": val = Convert.ToUInt32(Value); break;
                    case "Profile_Name": val = Value.ToString(); break;
            
		            case "Acked_Transitions": val = System.IO.BACnet.BacnetBitString.Parse(Value.ToString()); break;
                    // Unknown names return null rather than passing the raw value through.
                    default: return null;
                }
            }
            catch (Exception)
            {
                // The rethrow keeps the original exception type and stack trace.
                throw;
            }

            return val;
        }
    }
}
