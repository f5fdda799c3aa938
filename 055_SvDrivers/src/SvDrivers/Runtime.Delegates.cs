namespace SvDrivers
{
    // The handlers of the Runtime's events, in the shape the driver engine binds them: Driver_ReadFinishEvent(item),
    // Driver_WriteFinishEvent(item) and Driver_SendLogEvent(severity, message).
    public partial class Runtime
    {
        public delegate void ReadFinishHandler(DriverItem item);
        public delegate void WriteFinishHandler(DriverItem item);
        public delegate void SendLogHandler(int severity, string message);
    }
}
