namespace Kernel.Helpers
{
    /// <summary>
    /// Result of the tag integration.
    /// </summary>
    public enum TagIntegrationReturnEnum
    {
        /// <summary>
        /// Only the unexpected case is negative. Success is 0 and every named failure is positive,
        /// so a result above 0 is a known failure.
        /// </summary>
        UnexpectedError = -1,

        /// <summary>
        /// Driver integration found succeed
        /// </summary>
        Success = 0,

        /// <summary>
        /// Integration not supported on driver version
        /// </summary>
        NotSupported = 1,

        /// <summary>
        /// Download not running
        /// </summary>
        NotConnected = 2,

        /// <summary>
        /// The device is not present on CsXWiizard
        /// </summary>
        WrongDriverDocument = 3,

        /// <summary>
        /// Not connected to runtime.
        /// </summary>
        NotViewerRunning = 4,

        TMNotExists = 5,

        NumberOfTagsExceeded = 6
    }
}
