namespace Kernel.Engine
{
    /// <summary>
    /// The pause state of the engine.
    /// </summary>
    public enum EnginePauseState
    {
        /// <summary>
        /// This engine is paused
        /// </summary>
        Paused,

        /// <summary>
        /// This engine is in the middle of the unpause process, this state
        /// is necessary to avoid control access.
        /// </summary>
        Unpausing,

        /// <summary>
        /// This engine is running.
        /// </summary>
        Running
    }
}
