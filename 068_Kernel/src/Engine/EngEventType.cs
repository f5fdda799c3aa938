namespace Kernel.Engine
{
    /// <summary>
    /// the type of transport of the event
    /// </summary>
    public enum EngEventType
    {
        /// <summary>
        /// The event is one and will executes one time
        /// </summary>
        Simple,

        /// <summary>
        /// The event accumulates the number of calls until the engine run again
        /// </summary>
        Accumulated
    }
}
