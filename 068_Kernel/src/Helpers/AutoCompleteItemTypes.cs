namespace Kernel.Helpers
{
    public enum AutoCompleteItemTypes
    {
        /// <summary>
        /// ITag is 0 and is the default item type.
        /// </summary>
        ITag,
        Property,

        /// <summary>
        /// Type used when item is Tag.Manager.
        /// </summary>
        TagManager,

        /// <summary>
        /// Type used when item is Tag.DynamicVector.
        /// </summary>
        Vector
    }
}
