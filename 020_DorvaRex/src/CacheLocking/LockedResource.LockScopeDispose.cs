using System;
using System.Threading;

namespace CacheLocking
{
	internal sealed partial class LockedResource
	{
		internal sealed partial class LockScope
		{
			/// <summary>
			/// Leaves the lock this scope entered (read or write), once; a second Dispose does nothing.
			/// </summary>
			public void Dispose()
			{
				if (Interlocked.Exchange(ref lockHandle, null) is ReaderWriterLockSlim lockSlim)
				{
					if (isWriteLock) lockSlim.ExitWriteLock();
					else lockSlim.ExitReadLock();
				}
			}
		}
	}
}
