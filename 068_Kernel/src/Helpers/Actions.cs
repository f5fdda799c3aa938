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
        WriteRead
    }
}
