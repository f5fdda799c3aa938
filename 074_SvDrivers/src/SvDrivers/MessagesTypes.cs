namespace SvDrivers
{
    // The severities the runtime passes to its log handler (the engine maps 1 error, 4 debug) and the good item status
    // (declared nowhere; named as Runtime.DisconnectAndTimeValues.cs uses them).
    public static class MessagesTypes
    {
        public const int Error = 1;

        public const int Debug = 4;
    }

    public static class DriverItemStatus
    {
        public const int Good = 0;
    }
}
