namespace Kernel.Helpers
{
    /// <summary>
    /// Communication host interface
    /// </summary>
    public interface ICommHost
    {
        /// <summary>
        /// Gets the host name
        /// </summary>
        string HostName { get; }

        /// <summary>
        /// Gets the port
        /// </summary>
        int Port { get; }

        /// <summary>
        /// Indexer with the info
        /// </summary>
        string this[int index] { get; }
    }
}
