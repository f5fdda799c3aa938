using System.Collections.Generic;

namespace SvDrivers
{
    // The wrapper's own error codes (declared nowhere; the codes Runtime returns): other codes are the Modbus driver's.
    public class Errors
    {
        public static Dictionary<int, string> TableOfErrors = new Dictionary<int, string>
        {
            { 101, "Modbus driver library (SvDriverModbus) not found" },
            { 102, "Invalid Schneider address" },
            { 103, "Invalid Schneider data type" }
        };
    }
}
