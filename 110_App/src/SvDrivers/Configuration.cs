using System.Collections.Generic;

namespace SvDrivers
{
    /// <summary>
    /// Connection settings of a Siemens document, set by the driver engine from the document's properties.
    /// IP is "address,rack,slot" (S7_200: "address,localTSAP,remoteTSAP"); Model is S7_200, S7_300, S7_400, S7_1200 or
    /// S7_1500; TypeConnection is PG, OP or BASIC.
    /// </summary>
    public class Configuration
    {
        public string IP { get; set; }
        public string Model { get; set; }
        public string TypeConnection { get; set; }
    }

    /// <summary>
    /// One tag of a Siemens document: Address (DB1.DBW0, MW10, I0.1, T5, C3, ...) and DataType (Bool, Byte, Word, Int,
    /// DWord, DInt, Real, LReal, SInt, UDInt, USInt, Date, String); Values and Status carry the result (0 = good).
    /// </summary>
    public class DriverItem
    {
        public string Address { get; set; }
        public string DataType { get; set; }
        public List<object> Values { get; set; }
        public int Status { get; set; }
    }

    /// <summary>
    /// Texts of the codes Runtime returns and sets as item Status (GetErrorInfo).
    /// </summary>
    public class Errors
    {
        public static Dictionary<int, string> TableOfErrors = new Dictionary<int, string>()
        {
            { 1, "No configuration" },
            { 2, "Invalid IP address, rack/slot or TSAP" },
            { 10, "Unexpected exception on connect" },
            { 11, "Unexpected exception on disconnect" },
            { 13, "Unexpected exception on write" },
            { 14, "Error on read" },
            { 15, "Error on write" },
            { 16, "Invalid value to write" },
            { 18, "Invalid Bool value to write" },
            { 19, "Invalid Byte value to write" },
            { 20, "Invalid Date value to write" },
            { 21, "Invalid DInt value to write" },
            { 23, "Invalid Int value to write" },
            { 24, "Invalid LReal value to write" },
            { 25, "Invalid Real value to write" },
            { 26, "Invalid SInt value to write" },
            { 27, "Invalid UDInt value to write" },
            { 29, "Invalid Word value to write" },
        };
    }
}
