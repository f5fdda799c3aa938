namespace SvDrivers
{
    // Connection settings of the Modbus-Schneider driver (declared nowhere): Connect copies every property by name to the
    // Modbus driver's Configuration, so these are the Modbus driver's settings.
    public class Configuration
    {
        public string Type { get; set; }

        public string Ip { get; set; }

        public int Port { get; set; }

        public int SlaveId { get; set; }

        public int Timeout { get; set; }

        public string ByteSwap { get; set; }
    }
}
