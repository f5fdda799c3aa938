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
        DateTime
    }
}
