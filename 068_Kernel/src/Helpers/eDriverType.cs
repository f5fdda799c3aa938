namespace Kernel.Helpers
{
    /// <summary>
    /// The Modbus data types, by the names a Modbus item stores (DriverModbusURI.TypeIndex is the position of the name),
    /// in the order of the old numeric codes the driver documents convert (0 "bit" ... 4 "Float").
    /// </summary>
    public enum eDriverType
    {
        bit,
        Word,
        DWord,
        String,
        Float
    }
}
