/*
 * What fires an event: trigger, calendar, interval or condition.
 */
namespace Kernel.Helpers
{
    public enum EventTypes
    {
        Trigger,
        Calendar, 
        Interval,
        Condition,
    }
}
