/*
 * Failover states between primary and secondary databases; Primary is the zero default.
 */
namespace Kernel.DataBaseHelper
{
    public enum DatabaseFailoverState
    {
        Primary = 0,
        PrimaryUnhealthy = 1,
        FailoverToSecondary = 2,
        RecoveringPrimary = 3
    }
}
