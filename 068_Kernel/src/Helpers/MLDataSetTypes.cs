/*
 * Where a machine learning data set comes from: database or CSV.
 */
namespace Kernel.Helpers
{
    public enum MLDataSetTypes
    {
        Database,
        CSV
    }
}
