using Kernel.Tag;

namespace Kernel.Helpers
{
    /// <summary>
    /// Enum with the types that exists in a prioritary collection.
    /// </summary>
    public enum PrioritaryTypesEnum
    {
        /// <summary>
        /// Values are implicit: Alarm is 0, Event is 1 and History is 2.
        /// </summary>
        Alarm,
        Event,
        History
    }
}
