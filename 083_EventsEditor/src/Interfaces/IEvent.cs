using System;
using Kernel.Logic;
using Kernel.Tag;

namespace EventsEditor
{
    /// <summary>
    /// Kind of an event of an .events document; EventFactory.Create builds the event class of each kind.
    /// </summary>
    public enum EnumEventType
    {
        None,
        Trigger,
        Condition,
        Calendar,
        Interval
    }

    /// <summary>
    /// One event of an .events document (tag trigger, condition, calendar or interval) and its action:
    /// an expression (ActionTypeIndex 0, compiled into LogicalExpression) or a service (ActionTypeIndex 1).
    /// </summary>
    public interface IEvent : IReferencedObject, IDisposable
    {
        EnumEventType Type { get; }
        string Alias { get; set; }
        int ActionTypeIndex { get; set; }
        string ActionType { get; set; }
        double DeadBand { get; set; }
        string Expression { get; set; }
        string ErrorMessageExpression { get; set; }
        bool HasErrorExpression { get; set; }
        ILogicalUnit LogicalExpression { get; set; }
        string Service { get; set; }
        string TriggerValue { get; set; }
        string TriggerAction { get; set; }
    }

    /// <summary>
    /// An object that names its kind with a display text (the event type list of the editor).
    /// </summary>
    public interface ITypeString
    {
        string StringType { get; }
    }

    /// <summary>
    /// Holds the selected event of an editor row and replaces it when its EventType text changes.
    /// </summary>
    public interface IItemAllocator
    {
        string EventType { get; set; }
        object Selected { get; }
    }
}
