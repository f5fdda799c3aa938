/*
 * Data grid sources: audit, table, history or CSV.
 */
namespace Kernel.Helpers
{
    public enum DataGridType
    {
        Audit,
        Table,
        History,
        CSV
    }
}
