namespace Kernel.Helpers
{
    /// <summary>
    /// Defines how the array node will be created.
    /// </summary>
    public enum ArrayBrowseModeEnum
    {
        /// <summary>
        /// Each element of the array will be a new variable.
        /// </summary>
        NodePerElement,

        /// <summary>
        /// A single array node is created with all the elements in it.
        /// </summary>
        SingleArrayNode
    }
}
