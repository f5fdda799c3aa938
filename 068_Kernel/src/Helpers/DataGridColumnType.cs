/*
 * Column sources for data grids, splitting Table into table and free query.
 */
namespace Kernel.Helpers
{
    public enum DataGridColumnType
    {
        Audit,
        Table_TableQuery,
        Table_FreeQuery,
        History,
        CSV
    }
}
