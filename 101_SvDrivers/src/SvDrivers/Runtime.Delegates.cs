/*
 * Nested delegate types for completed item writes and reads and for log messages.
 */
namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Shares ReadFinishHandler's signature, but C# won't convert one delegate type to the
        /// other.
        /// </summary>
        public delegate void WriteFinishHandler(DriverItem item);
        public delegate void ReadFinishHandler(DriverItem item);
        public delegate void SendLogHandler(int severity, string message);
    }
}
