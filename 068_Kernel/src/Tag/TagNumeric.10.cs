namespace Kernel.Tag
{
    /// <summary>
    /// Class derived from AbstractTag grouping common attributes for all commun Tag Property
    /// </summary>
    public abstract partial class TagNumeric : AbstractTag, Kernel.Tag.ITagNumeric
    {
    }
}
