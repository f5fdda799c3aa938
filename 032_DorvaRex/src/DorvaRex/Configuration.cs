/*
 * Holds the settings that a caller assigns for the driver: the connection address, port, timeout,
 * TIA project path and switches for symbol handling.
 */
namespace DorvaRex
{
    public class Configuration
    {
        // Variable to assing input values to driver
        public string IP { get; set; }
        public int PortNr { get; set; }
        public int Timeout { get; set; }
        public string TiaProjectPath { get; set; }
        public bool UpdateSettings { get; set; }
        public string ConnType { get; set; }
        public string GetSymbols { get; set; }

        public bool ForceDonwloadPoints { get; set; }
    }
}
