using Kernel.Tag;

namespace Kernel.Engine
{
    /// <summary>
    /// Interface that describes an Engine
    /// </summary>
    public interface IEngine
    {
        /// <summary>
        /// Run method 
        /// </summary>
        /// <returns>T/F</returns>
        bool Run(EngType type);

        /// <summary>
        /// Stop method 
        /// </summary>
        void Stop();

        /// <summary>
        /// Sets an event on the specified engine.
        /// </summary>
        bool SetEvent(IEvent ev);

        /// <summary>
        /// Processes the events
        /// </summary>
        void ProcessEvents();

        /// <summary>
        /// Processes the tasks
        /// </summary>
        void ProcessTasks();

        /// <summary>
        /// Receives an event 
        /// </summary>
        void OnEvent(IEvent ev);

        /// <summary>
        /// Creates an engine event depending on the type
        /// </summary>
        IEvent CreateEvent(EngEventType type, TagEventType tagEventType = TagEventType.Asynchronous);

        /// <summary>
        /// Engine is running if true
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Engine is started, but can be paused..
        /// </summary>
        bool Started { get; }

        /// <summary>
        /// Gets the engine name.
        /// </summary>
        string EngineName { get; }

        /// <summary>
        /// Gets the exact original name of the engine including capital letters
        /// for XCommObject engines
        /// </summary>
        string TrueEngineName { get; }

        /// <summary>
        /// Gets a value indicating whether the engine is waiting for changes on TagManager
        /// through WaitEvent method.
        /// </summary>
        bool ListensTagManagerChanges { get; }

        /// <summary>
        /// If its a CommEngine then return true
        /// </summary>
        /// <returns></returns>
        bool IsCommEngine();

        /// <summary>
        /// Gets the pause state.
        /// </summary>
        EnginePauseState EnginePauseState { get; }

        /// <summary>
        /// Gets the listener rule.
        /// </summary>
        IListenerRule ListenerRule { get; }

        /// <summary>
        /// Gets a value indicating if the engine is in a mandatory synchronous update
        /// </summary>
        bool IsSyncUpdate { get; }

        /// <summary>
        /// Starts the engine on its own thread; an engine that already runs goes on after a pause.
        /// </summary>
        void Start()
        {
            if (IsRunning)
                AbstractEngine.Unpause();
            else
                Run(EngType.Threaded);
        }

        /// <summary>
        /// Pauses this engine (it keeps its queued events until the pause ends).
        /// </summary>
        void Pause()
        {
            AbstractEngine.Pause(EngineName);
        }
    }
}
