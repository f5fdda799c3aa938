/*
 * Objects a report can hold; None is the zero default.
 */
namespace Kernel.Helpers
{
    public enum ReportObjects
    {
        None,
        Text,
        Table,
        Image,
        Chart,
        Trend
    }
}
