/*
 * Names the states a connection can be in, from uninitialized to connected.
 */
namespace SvDrivers
{
    public enum ConnectionState
    {
        /// <summary>
        /// First member is zero, so an unassigned field holds NotInit.
        /// </summary>
        NotInit,
        DevOpened,
        DialedUp,
        InitAdapter,
        Connecting,
        Connected
    }
}
