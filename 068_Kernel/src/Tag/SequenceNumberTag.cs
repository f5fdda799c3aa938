namespace Kernel.Tag
{
    /// <summary>
    /// The viewer's sequence-number tag.
    /// </summary>
    internal static class SequenceNumberTag
    {
        /// <summary>
        /// The integer tag that holds the sequence number.
        /// </summary>
        internal class Counter : TagInteger
        {
        }
    }
}
