/*
 * Which driver status to report: overall, read or write.
 */
namespace Kernel.Helpers
{
    public enum DriverStatusTypeEnum 
    { 
        Status, 
        StatusRead, 
        StatusWrite 
    }
}
