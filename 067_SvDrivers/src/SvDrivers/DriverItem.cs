using System.Collections.Generic;

namespace SvDrivers
{
    // One Modbus tag (declared nowhere; the members Memory and Converters use): Io is the area ("CoilStatus",
    // "InputStatus", "HoldingRegister", "InputRegister"), Address the 1-based register ("10", or "10.3" for bit 3).
    public class DriverItem
    {
        public string Io { get; set; }

        public string Address { get; set; }

        public string Type { get; set; }

        public int Length { get; set; }

        public List<object> Values { get; set; }

        public int Status { get; set; }
    }
}
