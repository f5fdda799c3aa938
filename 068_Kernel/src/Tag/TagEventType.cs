namespace Kernel.Tag
{
    /// <summary>
    /// How an engine event reaches its target: Asynchronous events are queued and set later,
    /// Synchronous events are handled within the call that raises them.
    /// </summary>
    public enum TagEventType
    {
        Asynchronous = 0,
        Synchronous = 1,

        /// <summary>
        /// The id the OPC server plug-in (095 AppPlugin) gives the events of a dynamic vector's size, to tell them from
        /// its value events.
        /// </summary>
        VectorsSize = 2
    }
}
