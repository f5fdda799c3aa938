using System.Collections.Generic;

namespace SvDrivers
{
    // One Schneider tag (declared nowhere; members as Runtime reads and fills them): Address is a Schneider address
    // (%MW.., %MD.., %MX..), Type a Schneider type (INT, BOOL...); both are turned into their Modbus forms when the item
    // is handed to the Modbus driver, and the other properties are copied by name.
    public class DriverItem
    {
        public string TagName { get; set; }

        public string Address { get; set; }

        public string Type { get; set; }

        public string SVType { get; set; }

        public int Length { get; set; }

        public List<object> Values { get; set; }

        public int Status { get; set; }
    }
}
