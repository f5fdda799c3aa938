/*
 * Lets an alarm expose whether it is enabled as a tag property.
 */
using Kernel.Tag;

namespace Kernel.Alarm
{
    public interface IAlarmEnabled
    {
        ITagProperty IsEnabled { get; }
    }
}
