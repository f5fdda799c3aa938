/*
 * Declares a settable tag name, a read-only ITag and two flags.
 */
namespace Kernel.Tag
{
    public interface ITagReference
    {
        string TagName { get; set; }
        ITag Tag { get; }
        bool NeedsReload { get; }
        bool NeedsSubscription { get; set; }
    }
}
