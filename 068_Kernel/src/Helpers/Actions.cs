namespace Kernel.Helpers
{
    public enum Actions
    {
        /// <summary>
        /// Read is 0 and is the default.
        /// </summary>
        Read,
        Write,
        ReadWrite,
        WriteRead,
        // States of the OPC UA client's connection (090 SVClientUaWrapper.CurrentAction).
        None,
        Error,
        Disconnect
    }
}
