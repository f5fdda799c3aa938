namespace Kernel.Tag
{
    /// <summary>
    /// The viewer's sequence-number tag of the base model, held as text.
    /// </summary>
    internal static class BaseModelSequenceNumberTag
    {
        /// <summary>
        /// The string tag that holds the base model's sequence number.
        /// </summary>
        internal class Counter : TagString
        {
        }
    }
}
