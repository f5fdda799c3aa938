/*
 * Removes tag subscriptions in bulk from the shared m_tdpDictionaryTags dictionary, and adds small
 * helpers for data-type documents, prefetch readiness and property lookup. Each clear method first
 * takes the named mutex CLEAR_LOCK_MUTEX_NAME, waiting up to one second, then locks the dictionary
 * with Monitor. It collects the matching keys, and for each one calls UnregisterKey, unsubscribes
 * it from m_tstRTagActions and removes it. Both locks are released in finally only when the mutex
 * was acquired, and exceptions are swallowed, so callers see no failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel;
using System.Threading;
using ServiceCommonTypes;
using ServiceCommonTypes.Tags;
using Kernel.Clients;

namespace Kernel.Tag
{
    public partial class ViewerTagManager
    {
        /// <summary>
        /// Clears the member entries of one tag: keys that start with the formatted name and
        /// contain '[' are removed, while the exact name stays. For example, for "PUMP", "PUMP[0]"
        /// is removed and "PUMP" and "PUMPX" stay, but "PUMP2[1]" is also removed because the match
        /// is by prefix.
        /// </summary>
        public static void ClearTagMembersSubscription(string name)
        {
            bool createdNew = true;
            Mutex mutex = null;
            try
            {
                // initiallyOwned is true, so when createdNew comes back true this thread already
                // holds the mutex; otherwise it still has to wait for it below.
                mutex = new Mutex(true, CLEAR_LOCK_MUTEX_NAME, out createdNew);

                // createdNew is reused to mean the mutex is held: WaitOne returns false after 1000
                // ms on timeout, and then nothing is cleared and nothing is released.
                if (!createdNew)
                    createdNew = mutex.WaitOne(1000);

                if (createdNew)
                {
                    // The monitor is entered only once the mutex is held, which matches finally,
                    // where Monitor.Exit runs only when createdNew is true.
                    Monitor.Enter(m_tdpDictionaryTags);

                    string test = TagKey.FormatTagName(GetFullTagName(name));
                    // Keys are gathered first and removed afterwards, because removing entries
                    // while enumerating Keys would throw.
                    List<TagKey> delList = new List<TagKey>();
                    foreach (TagKey k in m_tdpDictionaryTags.Keys)
                    {
                        if (k.Name.Equals(test))
                            continue;
                        // The prefix test uses test.ToUpper(), while the equality checks use test
                        // unchanged.
                        if (k.Name.StartsWith(test.ToUpper()) && k.Name.Contains("["))
                        {
                            if (k.Name.Contains(";"))
                            {
                                // A key whose part before ';' equals the formatted name and whose
                                // part after it is "0" is kept.
                                if (k.Name.Split(';')[0].Equals(test) && k.Name.Split(';')[1].Equals("0"))
                                    continue;
                            }
                            delList.Add(k);
                        }
                    }
                    foreach (TagKey k in delList)
                    {
                        UnregisterKey(k);
                        // Unsubscribe is given the key's ToString() form, not k.Name.
                        m_tstRTagActions.Unsubscribe(k.ToString());
                        m_tdpDictionaryTags.Remove(k);
                    }
                }

            }
            catch
            {
                // Any exception ends the call silently; the finally block still runs.
                return;
            }
            finally
            {
                if (mutex != null)
                {
                    if (createdNew)
                    {
                        mutex.ReleaseMutex();
                        Monitor.Exit(m_tdpDictionaryTags);
                    }
                    // Dispose also runs after a timed-out wait, when the mutex was never acquired
                    // and so is not released.
                    mutex.Dispose();
                }
            }
        }

        /// <summary>
        /// Unlike the member variants, this removes every key whose name starts with any of the
        /// formatted names, including the exact tag and keys without '['.
        /// </summary>
        public static void ClearTagSubscription(string[] names)
        {
            Mutex mutex = null;

            bool createdNew = true;
            try
            {
                mutex = new Mutex(true, CLEAR_LOCK_MUTEX_NAME, out createdNew);

                if (!createdNew)
                    createdNew = mutex.WaitOne(1000);

                if (createdNew)
                {
                    Monitor.Enter(m_tdpDictionaryTags);
                    // string.Concat joins the names with no separator, so {"A","B"} is logged as
                    // "AB".
                    System.Console.WriteLine(">> Clearing Tag Subscription " + string.Concat(names));

                    List<TagKey> delList = new List<TagKey>();
                    for (int nIndex = 0; nIndex < names.Length; nIndex++)
                    {
                        string test = TagKey.FormatTagName(GetFullTagName(names[nIndex]));
                        foreach (TagKey k in m_tdpDictionaryTags.Keys)
                        {
                            if (k.Name.StartsWith(test.ToUpper()))
                            {
                                delList.Add(k);
                            }
                        }
                    }

                    foreach (TagKey k in delList)
                    {
                        UnregisterKey(k);
                        m_tstRTagActions.Unsubscribe(k.ToString());
                        m_tdpDictionaryTags.Remove(k);
                    }

                    System.Console.WriteLine(">> Cleared {0} Tags Subscription ", delList.Count);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (mutex != null)
                {
                    if (createdNew)
                    {
                        mutex.ReleaseMutex();
                        Monitor.Exit(m_tdpDictionaryTags);
                    }
                    mutex.Dispose();
                }
            }
        }

        /// <summary>
        /// Array form of the single-name member clear, applying the same keep rules to each name;
        /// the removal pass runs once, after all names have been scanned.
        /// </summary>
        public static void ClearTagMembersSubscription(string[] names) 
        {
            Mutex mutex = null;
            bool createdNew = true;
            try
            {
                mutex = new Mutex(true, CLEAR_LOCK_MUTEX_NAME, out createdNew);

                if (!createdNew)
                    createdNew = mutex.WaitOne(1000);

                if (createdNew)
                {
                    Monitor.Enter(m_tdpDictionaryTags);
                    System.Console.WriteLine(">> Clearing Tag Subscription " + string.Concat(names));

                    List<TagKey> delList = new List<TagKey>();

                    string test = null;
                    for (int nIndex = 0; nIndex < names.Length; nIndex++)
                    {
                        string name = names[nIndex];
                        test = TagKey.FormatTagName(GetFullTagName(name));
                        foreach (TagKey k in m_tdpDictionaryTags.Keys)
                        {
                            if (k.Name.Equals(test))
                                continue;
                            if (k.Name.StartsWith(test.ToUpper()) && k.Name.Contains("["))
                            {
                                if (k.Name.Contains(";"))
                                {
                                    if (k.Name.Split(';')[0].Equals(test) && k.Name.Split(';')[1].Equals("0"))
                                        continue;
                                }
                                delList.Add(k);
                            }
                        }
                    }

                    foreach (TagKey k in delList)
                    {
                        UnregisterKey(k);
                        m_tstRTagActions.Unsubscribe(k.ToString());
                        m_tdpDictionaryTags.Remove(k);
                    }

                    System.Console.WriteLine(">> Cleared {0} Tags Subscription ", delList.Count);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (mutex != null)
                {
                    if (createdNew)
                    {
                        mutex.ReleaseMutex();
                        Monitor.Exit(m_tdpDictionaryTags);
                    }
                    mutex.Dispose();
                }
            }
        }

        public static bool CreateDataTypeDoc(string docName)
        {
            // Returns false rather than throwing when m_tstRTagActions is not set.
            if (m_tstRTagActions != null)
                return m_tstRTagActions.CreateDataTypeDoc(docName);
            else
                return false;
        }

        // FOR VEP PREFETCHING
        public static bool CanPrefetchViewerOpenSubscriptions
        {
            // The checks run in order, so false is returned at the first missing piece.
            get
            {
                // Prefetching needs m_tstRTagActions, m_tdpDictionaryTags and CanAddSubscriptions all available.
                if (m_tstRTagActions == null)
                    return false;
                if (m_tdpDictionaryTags == null)
                    return false;
                if (CanAddSubscriptions == false)
                    return false;

                return true;
            }
        }

        public static ITagProperty GetTagProperty(string name, int index, bool syncSubscription = false)
        {
            // The index is cast to byte, so in an unchecked context 256 becomes 0 and -1 becomes
            // 255.
            return GetTagProperty(new TagKey(name, (byte)index), syncSubscription);
        }

    }
}
