namespace Kernel.Engine
{
    /// <summary>
    /// <see cref="EngineBase"/> delegate called when the engine must stop
    /// </summary>
    /// <param name="engine">the engine name</param>
    public delegate void StopEngineDelegate(string engine);
}
