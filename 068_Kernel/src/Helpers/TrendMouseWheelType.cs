/*
 * What a trend's mouse wheel acts on: mouse, cursor or end date.
 */
namespace Kernel.Helpers
{
    public enum TrendMouseWheelType
    {
        Mouse,
        Cursor,
        EndDate
    }
}
