using Editors;
using EventsEditor;

namespace EventsEngine
{
    /// <summary>
    /// The engine of one event of an .events document (tag trigger, interval, condition or calendar), as EvEngine
    /// drives it: subscribed with its index, its logic units added to the Triggers compiler, executed when its
    /// condition holds, stopped with the engine.
    /// </summary>
    public interface IEventEngine
    {
        IEvent Ev { get; }
        IDocument Document { get; }
        void Execute();
        bool CheckCondition();
        void EnableChanged();
        void Subscribe(Kernel.Engine.IEngine eng, object data, int id, bool activate);
        void AddLogics();
        void RemoveLogics();
        void StopEngine();
    }
}
