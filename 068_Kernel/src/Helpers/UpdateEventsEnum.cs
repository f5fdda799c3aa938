/*
 * Update event kinds: save or remove.
 */
namespace Kernel.Helpers
{
    public enum UpdateEventsEnum
    {
        Save,
        Remove
    }
}
