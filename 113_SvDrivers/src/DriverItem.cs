using System.Collections.Generic;

namespace SvDrivers
{
    /// <summary>
    /// One step of a TxRx sequence, as Runtime.Read uses it: steps run in Order; a "Tx(Send)" step sends the tag's value,
    /// an "Rx(Receive)" step receives Length bytes into Values. The engine fills the properties from the tag's item text
    /// in the order of DriversConfiguration/TxRx.json.
    /// </summary>
    public class DriverItem
    {
        public int Order { get; set; }

        /// <summary>"Tx(Send)" or "Rx(Receive)".</summary>
        public string Tx_Rx { get; set; }

        /// <summary>"Byte(8 bits)", "Int16(16 bits)", "Int32(32 bits)", "Int64(64 bits)", "String(x Bytes)", "String(ASCII)".</summary>
        public string Type { get; set; }

        public int Length { get; set; }

        public List<object> Values { get; set; }

        /// <summary>0 is good; otherwise a key of Errors.TableOfErrors.</summary>
        public int Status { get; set; }
    }
}
