namespace Kernel.Tag
{
    /// <summary>
    /// How an engine event reaches its target: Asynchronous events are queued and set later,
    /// Synchronous events are handled within the call that raises them.
    /// </summary>
    public enum TagEventType
    {
        Asynchronous = 0,
        Synchronous = 1
    }
}
