namespace Kernel.Helpers
{
    public enum DriverTypes
    {
        /// <summary>
        /// Bacnet is 0 and is the default. Other is at 7; the older kinds follow it.
        /// </summary>
        Bacnet,
        Modbus,
        Mqtt,
        Snmp,
        Siemens,
        AB,
        GESRTP,
        Other,
        // Older kinds that DriverDocument.Deserialized still migrates (to the property-based kind).
        SiemensS7,
        ModbusTCP,
        ModbusRTU,
        BACnet,
        Dnp35,
        OPC
    }
}
