/*
 * Kinds of database connection failure, with None as the zero default.
 */
namespace Kernel.DataBaseHelper
{
    public enum DatabaseConnectionFailureKind
    {
        None = 0,
        Timeout = 1,
        ConnectionUnavailable = 2,
        Generic = 3
    }
}
