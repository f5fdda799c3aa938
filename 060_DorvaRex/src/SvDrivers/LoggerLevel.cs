namespace SvDrivers
{
    // The severities the runtime passes to SendLogEvent (the engine maps 0 critical, 1 error, 2 warning, 3 info, 4 debug).
    public static class LoggerLevel
    {
        public const int Exception = 1;

        public const int Info = 3;
    }
}
