namespace Kernel.Helpers
{
    /// <summary>
    /// Drag connection orientation.
    /// </summary>
    public enum DragConnectionOrientation
    {
        /// <summary>
        /// None is 0 and is the default.
        /// </summary>
        None,
        DraggingSink,
        DraggingSource
    }
}
