namespace Kernel.Tag
{
    /// <summary>
    /// Tag holding a text value.
    /// </summary>
    public interface ITagString : ITag
    {
    }
}
