using Kernel.Tag;

namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// A row of a driver's tag grid: the tag name, its driver item (address) and the check whether
    /// a tag's communication settings differ from the row.
    /// </summary>
    public interface IDriverItem
    {
        string Tag { get; set; }
        string Item { get; set; }
        bool hasChangeConfig(ITag tag);
    }
}
