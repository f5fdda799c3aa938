/*
 * Names a logged item and its parent for runtime logging.
 */
namespace Kernel.Helpers
{
    public interface IRuntimeLoggerHelp
    {
        string ItemName { get; }
        string ParentName { get; }
    }

}
