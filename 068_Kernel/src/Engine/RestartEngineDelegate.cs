namespace Kernel.Engine
{
    /// <summary>
    /// <see cref="EngineBase"/> delegate called when the engine must restart.
    /// </summary>
    /// <param name="engine">The engine name</param>
    public delegate void RestartEngineDelegate(string engine);
}
