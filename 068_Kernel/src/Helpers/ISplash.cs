/*
 * Splash whose shown description can be changed.
 */
namespace Kernel.Helpers
{
    public interface ISplash
    {
        void UpdateDescription(string description);
    }
}
