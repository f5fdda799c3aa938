/*
 * Polls at a fixed interval until cancellation or until the owner enters retry mode. Each pass
 * checks read timeouts and takes a snapshot of the auto-read items with valid addresses. It then
 * initializes each of those items that is not already a key in the owner's readTags map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ValroLio_Bradley;
using libplctag;

namespace DorvaRex
{
    public partial class Runtime
    {
        private sealed partial class AutoReadLoopContext
        {
            private async Task PollAsync()
            {
                // The interval has a floor of 1000 ms, so 250 becomes 1000 and 5000 stays 5000.
                var delayMs = Math.Max(1000, Owner.AutoReadIntervalMs);

                while (!CancelToken.IsCancellationRequested && !Owner.RetryOnFailure)
                {
                    try
                    {
                        await Task.Delay(delayMs, CancelToken);
                    }
                    catch
                    {
                        // Task.Delay throws on cancellation, and any exception here ends the loop.
                        return;
                    }

                    // Checked again because cancellation or retry mode may have begun during the
                    // wait.
                    if (CancelToken.IsCancellationRequested || Owner.RetryOnFailure)
                        return;

                    if (Owner.readTags is not null)
                        Owner.CheckTimeouts();

                    List<DriverItem> itemsToRead;
                    lock (Owner.AutoReadLock)
                    {
                        // The list is copied under AutoReadLock so the items can be initialized
                        // without holding that lock.
                        itemsToRead = Owner.AutoReadItems.Where(IsAddressValid).ToList();
                    }

                    foreach (var item in itemsToRead)
                    {
                        // Checked for each item because readTags may become null partway through
                        // the pass.
                        if (CancelToken.IsCancellationRequested || Owner.RetryOnFailure || Owner.readTags is null)
                            break;

                        bool alreadyRead;
                        var tags = Owner.readTags;
                        lock (tags)
                        {
                            alreadyRead = Owner.readTags.ContainsKey(item);
                        }

                        if (alreadyRead) continue;

                        item.triedAddRead = false;
                        Owner.InitializeItem(item, true);
                    }
                }
            }
        }
    }
}
