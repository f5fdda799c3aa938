namespace Kernel.Helpers
{
    /// <summary>
    /// Read mode of an OPC HDA item (HdaURI.Sync holds its name; SyncIndex is 0 for Synchronous).
    /// </summary>
    public enum eSync
    {
        Synchronous,
        Asynchronous
    }
}
