/*
 * Whether a report table is dynamic or static.
 */
namespace Kernel.Helpers
{
    public enum ReportTableType
    {
        Dynamic,
        Static
    }
}
