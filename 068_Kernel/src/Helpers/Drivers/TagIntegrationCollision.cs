namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// Represents a naming conflict for a tag name found in two sources.
    /// </summary>
    public sealed class TagIntegrationCollision
    {
        /// <summary>
        /// Init-only with no constructor, so any of the three values may stay null.
        /// </summary>
        public string TagName { get; init; }
        public string FirstSource { get; init; }
        public string SecondSource { get; init; }
    }
}
