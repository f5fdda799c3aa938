/*
 * Event fields a filter can match: priority, group or message.
 */
namespace Kernel.Helpers
{
    public enum EventFilter
    {
        Priority,
        Group, 
        Message
    }
}
