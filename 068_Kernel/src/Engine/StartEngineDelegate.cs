namespace Kernel.Engine
{
    /// <summary>
    /// <see cref="EngineBase"/> delegate called when the engine must start.
    /// </summary>
    /// <param name="engine">The engine name</param>
    public delegate void StartEngineDelegate(string engine);
}
