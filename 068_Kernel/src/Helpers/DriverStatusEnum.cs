/*
 * Driver connection states; Disabled and Disconnected are negative, Connected is zero.
 */
namespace Kernel.Helpers
{
    public enum DriverStatusEnum
    {
        Disabled = -2,
        Disconnected = -1,
        Connected = 0,
        Connecting = 1,
        Disconnecting = 2
    }
}
