/*
 * Chart kinds available; Column is the zero default.
 */
namespace Kernel.Helpers
{
    public enum ChartTypes
    {
        Column,
        Pie,
        Area,
        Bar,
        Scatter,
        Line,
        Radar
    }
}
