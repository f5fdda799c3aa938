namespace Kernel.Tag
{


    /// <summary>
    /// None is 0, so an uninitialized EnumTagType reads as None.
    /// </summary>
    public enum EnumTagType
    {
        None,
        Integer,
        String,
        Float,
        Boolean,
        DateTime,
        /// <summary>
        /// A number picked from a list of values (the driver tag grid lets it add a division, like String).
        /// </summary>
        NumberInList
    }
}
