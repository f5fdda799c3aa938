using System.Threading;

namespace SvDrivers
{
    public partial class Runtime
    {
        private sealed partial class LockScope
        {
            /// <summary>
            /// Releases the endpoint lock once (a second Dispose does nothing) and logs how long it was held, in the
            /// format AcquireEndpointLock logs its waiting/acquired states.
            /// </summary>
            public void Dispose()
            {
                CacheLocking.LockedResource.LockScope held = Interlocked.Exchange(ref node, null);
                if (held == null)
                    return;
                held.Dispose();
                timer.Stop();
                owner?.LogInfo("Driver Siemens-TIA-TLS - Operation=" + name + " ChannelRuntimeId=" + owner.channelRuntimeId + " EndpointKey=" + category + " Lock=" + detail + " state=released heldMs=" + timer.ElapsedMilliseconds);
                owner = null;
            }
        }
    }
}
