namespace Kernel.Helpers
{
    /// <summary>
    /// The Modbus areas, by the names a Modbus item stores (DriverModbusURI.IOIndex is the position of the name), in the
    /// order of the old numeric codes the driver documents convert (0 coils ... 3 holding registers).
    /// </summary>
    public enum eDriverIO
    {
        CoilStatus,
        InputStatus,
        InputRegister,
        HoldingRegister
    }
}
