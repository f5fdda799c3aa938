namespace SvDrivers
{
    /// <summary>
    /// Connection settings of the TxRx driver, as Runtime.Connect reads them. The engine sets each property from the
    /// driver document property of the same name (see DriversConfiguration/TxRx.json).
    /// </summary>
    public class Configuration
    {
        /// <summary>"TCP/IP", "UDP" or "Serial".</summary>
        public string Type { get; set; }

        public string Ip { get; set; }

        public int Port { get; set; }

        public string SerialPort { get; set; }

        public int BaudRate { get; set; }

        public int DataBits { get; set; }

        /// <summary>Converters.ConvertStringToParity: "None", "Odd", "Even", "Mark", "Space".</summary>
        public string Parity { get; set; }

        /// <summary>Converters.ConvertStringToStopBits.</summary>
        public string StopBits { get; set; }

        /// <summary>Converters.ConvertStringToRtsEnable.</summary>
        public string RtsControl { get; set; }

        /// <summary>Send/receive timeout in ms; zero or less means 10000.</summary>
        public int Timeout { get; set; }
    }
}
