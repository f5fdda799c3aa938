using System.Collections.Generic;

namespace SvDrivers
{
    /// <summary>
    /// Connection settings of a Siemens-TIA-TLS document, set by the driver engine from the document's properties:
    /// the PLC address, the user and password of the protected connection, and the connect timeout in ms (0 = 5000).
    /// </summary>
    public class Configuration
    {
        public string IP { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public int Timeout { get; set; }
    }

    /// <summary>
    /// One tag of a Siemens-TIA-TLS document: its symbolic Address; SVType is the tag type GetPLCTags reports;
    /// Values and Status carry the result (0 = good).
    /// </summary>
    public class DriverItem
    {
        public string Address { get; set; }
        public string SVType { get; set; }
        public List<object> Values { get; set; }
        public int Status { get; set; }
    }
}
