namespace Kernel.Engine
{
    /// <summary>
    /// <see cref="EngineBase"/> delegate called when the engine request the application
    /// is stopped.
    /// </summary>
    /// <param name="message">The message of the stop</param>
    public delegate void StopAppDelegate(string message);
}
