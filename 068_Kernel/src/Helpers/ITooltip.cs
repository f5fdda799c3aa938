/*
 * Object that can refresh its own tooltip on request.
 */
namespace Kernel.Helpers
{
    public interface ITooltip
    {
        void UpdateTooltip();
    }
}
