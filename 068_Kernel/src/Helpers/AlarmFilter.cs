/*
 * Alarm fields a filter can match on, such as tag or priority.
 */
namespace Kernel.Helpers
{
    public enum AlarmFilter
    {
        Tag,
        Type,
        Priority,
        Group,
        Status,
        Message
    }
}
