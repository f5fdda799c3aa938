/*
 * Wraps a non-recursive ReaderWriterLockSlim and hands out read or write scopes, each recording
 * how many milliseconds the caller blocked before entering the lock.
 */
#pragma warning disable
using System;
using System.Diagnostics;
using System.Threading;

namespace CacheLocking
{
	internal sealed partial class LockedResource
	{
		private readonly ReaderWriterLockSlim readerWriterLock;

	  [System.Runtime.CompilerServices.SpecialName]
	  internal bool IsWriteLockHeld()
	  {
	    return this.readerWriterLock.IsWriteLockHeld;
	  }

		internal LockedResource.LockScope AcquireReadLock()
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			// Blocks while a writer holds the lock; under NoRecursion, entering again on a thread
			// that already holds it throws LockRecursionException.
			this.readerWriterLock.EnterReadLock();
			stopwatch.Stop();
			// The stopwatch spans only the wait, so an uncontended lock reports about 0 ms.
			return new LockedResource.LockScope(this.readerWriterLock, false, stopwatch.ElapsedMilliseconds);
		}

		internal LockedResource.LockScope AcquireWriteLock()
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			this.readerWriterLock.EnterWriteLock();
			stopwatch.Stop();
			return new LockedResource.LockScope(this.readerWriterLock, true, stopwatch.ElapsedMilliseconds);
		}

		public LockedResource()
		{
			this.readerWriterLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
		}

		internal sealed partial class LockScope : IDisposable
		{
			private object lockHandle;

			private readonly bool isWriteLock;

			/// <summary>
			/// Whole milliseconds spent blocked before entry, as truncated by ElapsedMilliseconds.
			/// </summary>
			private readonly long waitMilliseconds;

			internal LockScope(ReaderWriterLockSlim lockSlim, bool isWrite, long waited)
			{
				lockHandle = lockSlim;
				isWriteLock = isWrite;
				waitMilliseconds = waited;
			}

		  [System.Runtime.CompilerServices.SpecialName]
		  internal long WaitMilliseconds()
		  {
		    return this.waitMilliseconds;
		  }
		}
	}
}
#pragma warning restore
