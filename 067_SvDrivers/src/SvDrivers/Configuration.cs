namespace SvDrivers
{
    // Connection settings of the Modbus driver (declared nowhere): the engine sets each property from the driver
    // document by name; the Modbus-Schneider wrapper (057) copies its own by name as well.
    public class Configuration
    {
        public string Type { get; set; }

        public string Ip { get; set; }

        public int Port { get; set; }

        public int SlaveId { get; set; }

        public int Timeout { get; set; }

        // Register order of words and bytes, as Converters reads it ("big-endian", "little-endian", "...swap").
        public string ByteSwap { get; set; }
    }
}
