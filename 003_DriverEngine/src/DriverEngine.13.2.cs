/*
 * Keeps a queue of integer request numbers for each owner object so that requests for the same
 * owner take turns, and tears down the engine's cached driver state. EnqueueForKey adds a number
 * once, DequeueForKey removes it, and IsBlocked tells a caller to wait when the owner has an entry
 * in lastUpdateTimes or another number heads its queue. ClearAllCaches disconnects each extern
 * driver and empties the caches.
 */
using Kernel;
using Kernel.Engine;
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite;
using DriverEditor;
using System.Collections;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Threading;
using Kernel.Tag;
using DriverEditor.Objects;

namespace DriverEngine
{
	public partial class DriverEngine : AbstractEngine
	{
		private void EnqueueForKey(int i, object o)
		{
			Queue item;
			lock (QueuesByOwner)
			{
				// An owner's queue is created on first use by any of these methods.
				if (!QueuesByOwner.TryGetValue(o, out item))
				{
					item = new Queue();
					QueuesByOwner.Add(o, item);
				}
			}

			lock (QueuesByOwner)
			{
				// A repeated enqueue does nothing, so a number holds at most one place in the
				// queue.
				if (!item.Contains(i))
				{
					item.Enqueue(i);
				}
			}
		}

		private void DequeueForKey(int i, object o)
		{
			Queue item;
			lock (QueuesByOwner)
			{
				if (!QueuesByOwner.TryGetValue(o, out item))
				{
					item = new Queue();
					QueuesByOwner.Add(o, item);
				}
			}

			lock (QueuesByOwner)
			{
				// Only this request's number is removed; the order of the others is kept.
				if (item.Contains(i))
				{
					// Queue cannot remove from the middle, so it is rebuilt. For example, 5,7,9
					// with i=7 becomes 5,9.
					var remaining = item.ToArray().Where(x => !i.Equals(x)).ToArray();
					item.Clear();
					foreach (var x in remaining)
						item.Enqueue(x);
				}
			}
		}

		private bool IsBlocked(int i, object o)
		{
			Queue item;
			lock (QueuesByOwner)
			{
				if (!QueuesByOwner.TryGetValue(o, out item))
				{
					item = new Queue();
					QueuesByOwner.Add(o, item);
				}
			}

			bool result = lastUpdateTimes.ContainsKey(o);
			if (result)
			{
				return result;
			}

			if (item.Count > 0)
			{
				object head = item.Peek();
				// A non-int head makes every caller wait.
				if (!(head is int))
				{
					return true;
				}

				return (int)head != i;
			}

			return false;
		}

		private bool HasQueuedItems(object i)
		{
			bool result = true;
			lock (QueuesByOwner)
			{
				Queue item;
				// Gives false only when the owner's queue exists and holds at least one number; a
				// missing or empty queue gives true.
				if (QueuesByOwner != null && QueuesByOwner.TryGetValue(i, out item) && item.Count > 0)
				{
					result = false;
				}
			}

			return result;
		}

		private void ClearAllCaches()
		{
			// With the empty catch, an exception in one step silently skips all later clears.
			try
			{
				if (externDlls != null)
				{
					foreach (KeyValuePair<string, DriverExternDll> keyValuePair in externDlls)
					{
						DisconnectDriver(keyValuePair.Key, keyValuePair.Value);
					}

					Dictionary<string, DriverExternDll> dictionary = externDlls;
					if (dictionary != null)
					{
						dictionary.Clear();
					}

					// Once this is null, a second call skips the disconnect loop.
					externDlls = null;
				}

				if (tagScales != null)
				{
					tagScales.Clear();
					tagScales = null;
				}

				if (tagOffsets != null)
				{
					tagOffsets.Clear();
					tagOffsets = null;
				}

				if (ActiveReadKeys != null)
				{
					ActiveReadKeys.Clear();
					ActiveReadKeys = null;
				}

				if (readOnlyItemsByDocument != null)
				{
					readOnlyItemsByDocument.Clear();
					readOnlyItemsByDocument = null;
				}

				if (ReconnectTimers != null)
				{
					foreach (KeyValuePair<string, Timer> keyValuePair2 in ReconnectTimers)
					{
						keyValuePair2.Value.Dispose();
					}

					// The timers are disposed and removed, but the dictionary itself is kept,
					// unlike the caches above.
					ReconnectTimers.Clear();
				}
			}
			catch
			{
			}
		}
	}
}
