namespace SvDrivers
{
    // The events' delegates, as the driver engine binds them by name (declared nowhere in this part).
    public partial class Runtime
    {
        public delegate void ReadFinishHandler(DriverItem item);

        public delegate void WriteFinishHandler(DriverItem item);

        public delegate void SendLogHandler(int severity, string message);
    }
}
