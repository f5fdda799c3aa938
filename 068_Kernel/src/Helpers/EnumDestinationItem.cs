/*
 * Direction to move an item: up or down.
 */
namespace Kernel.Helpers
{
    public enum EnumDestinationItem
    {
        Up,
        Down
    }
}
