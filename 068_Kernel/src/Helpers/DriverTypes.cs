namespace Kernel.Helpers
{
    public enum DriverTypes
    {
        /// <summary>
        /// Bacnet is 0 and is the default. Other is last, at 7.
        /// </summary>
        Bacnet,
        Modbus,
        Mqtt,
        Snmp,
        Siemens,
        AB,
        GESRTP,
        Other
    }
}
