/*
 * Extends IEvent with a tag object, an event type and a hiding Set.
 */
namespace Kernel.Tag
{
    public interface ITagEvent : IEvent
    {
        object Tag { get; set; }
        new void Set();
        TagEventType TagEventType { get; }
    }
}
