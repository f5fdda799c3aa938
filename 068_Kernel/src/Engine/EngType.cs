namespace Kernel.Engine
{
    /// <summary>
    /// the way the engine is run
    /// </summary>
    public enum EngType
    {
        /// <summary>
        /// Uses a timer to call the engine after it stops
        /// </summary>
        Timed,

        /// <summary>
        /// Uses a thread to call the engine after it stops
        /// </summary>
        Threaded,

        /// <summary>
        /// Goes by the caller of the method Event
        /// </summary>
        Passive,

        /// <summary>
        /// Uses the observing pattern trigger and a thread
        /// </summary>
        LnxThreaded
    }
}
