using Kernel.Tag;

namespace Kernel.Engine
{
    /// <summary>
    /// IsValid is overloaded for a tag and for a dynamic vector, so every rule must answer both.
    /// </summary>
    public interface IListenerRule
    {
        /// <summary>
        /// Gets the listener name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the rule value
        /// </summary>
        object Value { get; }

        /// <summary>
        /// Checks if the tag rule is valid
        /// </summary>
        bool IsValid(ITag tag);

        /// <summary>
        /// Checks if the dynamic vector rule is valid
        /// </summary>
        bool IsValid(DynamicVector tag);
    }
}
