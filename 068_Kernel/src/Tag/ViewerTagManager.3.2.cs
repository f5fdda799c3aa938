/*
 * Removes tag subscriptions by name prefix while holding a system-wide named mutex and a Monitor
 * lock on FpIFMw0oQ6. Each matching key is unsubscribed through Pef4zYcSlf and then taken out of
 * FpIFMw0oQ6. ClearTagSubscription removes the tag and everything under its prefix.
 * ClearTagMembersSubscription removes only bracketed member entries.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Kernel.Clients;
using ServiceCommonTypes.Tags;

namespace Kernel.Tag
{
    public partial class ViewerTagManager
    {
        public static void ClearTagSubscription(string name)
        {
            Mutex mutex = null;
            bool lockTaken = true;
            try
            {
                // Passing true asks for initial ownership, and lockTaken reports whether it was
                // granted. If another holder owns the named mutex, the call waits up to one second
                // and then returns without touching any subscription.
                mutex = new Mutex(true, CLEAR_LOCK_MUTEX_NAME, out lockTaken);
                if (!lockTaken)
                {
                    lockTaken = mutex.WaitOne(1000);
                    if (!lockTaken)
                    {
                        return;
                    }
                }

                // The Monitor is taken only after the mutex is owned, and the finally block
                // releases both together.
                Monitor.Enter(FpIFMw0oQ6);
                string n = TagKey.FormatTagName(GetFullTagName(name));
                List<TagKey> remove = new List<TagKey>();
                // Matching keys are collected first and removed afterwards, so FpIFMw0oQ6 is not
                // changed while its Keys are being enumerated. The match is a plain prefix: for a
                // formatted name "A", the keys "A", "A[1]" and "AB" all match.
                foreach (var tag in FpIFMw0oQ6.Keys)
                {
                    if (tag.Name.StartsWith(n.ToUpper()))
                    {
                        remove.Add(tag);
                    }
                }
                foreach (TagKey tag in remove)
                {
                    Pef4zYcSlf.Unsubscribe(tag.ToString());
                    FpIFMw0oQ6.Remove(tag);
                }
            }
            catch { }
            finally
            {
                // lockTaken starts as true, so the null check is what skips release when the Mutex
                // constructor throws.
                if (mutex != null & lockTaken)
                {
                    mutex.ReleaseMutex();
                    Monitor.Exit(FpIFMw0oQ6);
                }
            }
        }

        public static void ClearTagMembersSubscription(string name)
        {
            Mutex mutex = null;
            bool lockTaken = true;
            try
            {
                mutex = new Mutex(true, CLEAR_LOCK_MUTEX_NAME, out lockTaken);
                if (!lockTaken)
                {
                    lockTaken = mutex.WaitOne(1000);
                    if (!lockTaken)
                    {
                        return;
                    }
                }

                Monitor.Enter(FpIFMw0oQ6);
                string n = TagKey.FormatTagName(GetFullTagName(name));
                List<TagKey> remove = new List<TagKey>();
                // For the formatted name "A", the key "A[1]" is removed, while "A" (an exact
                // match) and "AB" (no '[') are kept.
                foreach (var tag in FpIFMw0oQ6.Keys)
                {
                    if (tag.Name.Equals(n))
                    {
                        continue;
                    }
                    if (!tag.Name.StartsWith(n.ToUpper()))
                    {
                        continue;
                    }
                    if (!tag.Name.Contains("["))
                    {
                        continue;
                    }
                    if (tag.Name.Contains(";"))
                    {
                        // A name whose first ';' part equals the formatted name and whose second
                        // part is "0" is kept.
                        if (tag.Name.Split(';')[0].Equals(n.ToUpper()))
                        {
                            if (tag.Name.Split(';')[1].Equals("0"))
                            {
                                continue;
                            }
                        }
                    }
                    remove.Add(tag);
                }
                foreach (TagKey tag in remove)
                {
                    Pef4zYcSlf.Unsubscribe(tag.ToString());
                    FpIFMw0oQ6.Remove(tag);
                }
            }
            catch { }
            finally
            {
                if (mutex != null & lockTaken)
                {
                    mutex.ReleaseMutex();
                    Monitor.Exit(FpIFMw0oQ6);
                }
                // The mutex handle is disposed whether or not ownership was obtained.
                if (mutex != null)
                {
                    mutex.Dispose();
                }
            }
        }
    }
}
