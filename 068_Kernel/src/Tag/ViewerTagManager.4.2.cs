/*
 * Removes viewer tag subscriptions that match given tag names, and looks up tag properties by
 * name. Both clearing methods first take a named system mutex, giving up silently if it is not
 * obtained within one second. They then lock FpIFMw0oQ6, collect matching TagKey entries, and only
 * after enumeration call Pef4zYcSlf.Unsubscribe and remove each key. The name-based GetTagProperty
 * falls back to the array's base tag for indexed names, and reports an unknown tag by throwing
 * TagPropertyNotFoundException from its finally block.
 */
using System;
using Kernel.Protobuf.TagsData;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServiceCommonTypes.Tags;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel.Exceptions;
using Kernel.Clients;
using Kernel.Helpers;

namespace Kernel.Tag
{
    public partial class ViewerTagManager
    {
        #region VIEWER TAG CLEARING METHODS

        public static void ClearTagSubscription(string[] names)
        {
            Mutex mt = null;
            bool lockAcquired = false;

            try
            {
                // The out value is true only when this call created the mutex and so already owns
                // it; otherwise ownership has to be waited for below.
                mt = new Mutex(true, CLEAR_LOCK_MUTEX_NAME, out lockAcquired);

                if (!lockAcquired)
                    lockAcquired = mt.WaitOne(1000);

                // If another holder keeps the mutex past the 1000 ms wait, the method returns
                // without clearing or logging anything.
                if (!lockAcquired)
                    return;

                Console.WriteLine(">> Clearing Tag Subscription " + string.Concat(names));
                List<TagKey> toRemove = new List<TagKey>();

                lock (FpIFMw0oQ6)
                {
                    foreach (var name in names)
                    {
                        var formatedName = TagKey.FormatTagName(GetFullTagName(name));
                        var di = FpIFMw0oQ6.Keys.GetEnumerator();

                        try
                        {
                            while (di.MoveNext())
                            {
                                var k = di.Current;

                                // This is a prefix match on the upper-cased formatted name, so a
                                // name of "Pump" also selects a key named "PUMP1", not only the
                                // exact tag.
                                if (k.Name.StartsWith(formatedName.ToUpper()))
                                    toRemove.Add(k);
                            }
                        }
                        finally
                        {
                            di.Dispose();
                        }
                    }

                    // Removal happens only after every enumerator has been disposed, so the key
                    // collection is not changed while it is being enumerated.
                    foreach (var k in toRemove)
                    {
                        Pef4zYcSlf.Unsubscribe(k.ToString());
                        FpIFMw0oQ6.Remove(k);
                    }

                    Console.WriteLine(">> Cleared {0} Tags Subscription ", toRemove.Count);
                }
            }
            finally
            {
                // ReleaseMutex throws on a mutex the thread does not own, so it is called only
                // when ownership was gained; Dispose runs either way.
                if (mt != null && lockAcquired)
                    mt.ReleaseMutex();

                if (mt != null)
                    mt.Dispose();
            }
        }

        public static void ClearTagMembersSubscription(string[] names)
        {
            Mutex mt = null;
            bool lockAcquired = false;

            try
            {
                mt = new Mutex(true, CLEAR_LOCK_MUTEX_NAME, out lockAcquired);

                if (!lockAcquired)
                    lockAcquired = mt.WaitOne(1000);

                if (!lockAcquired)
                    return;

                Console.WriteLine(">> Clearing Tag Subscription " + string.Concat(names));
                List<TagKey> removeTagKeyList = new List<TagKey>();

                lock (FpIFMw0oQ6)
                {
                    for (int i = 0; i < names.Length; i++)
                    {
                        string n = TagKey.FormatTagName(GetFullTagName(names[i]));
                        var di = FpIFMw0oQ6.Keys.GetEnumerator();

                        try
                        {
                            while (di.MoveNext())
                            {
                                var k = di.Current;

                                // The tag itself is kept and only its members are removed. This
                                // comparison uses n without upper-casing, unlike the prefix test
                                // below.
                                if (k.Name.Equals(n))
                                    continue;

                                // Only keys that start with the upper-cased name and contain '['
                                // are removed. A key whose text before ';' is exactly the
                                // upper-cased name and whose text after it is "0" is kept anyway.
                                if (k.Name.StartsWith(n.ToUpper()) && k.Name.Contains("["))
                                {
                                    //is an array member
                                    if (k.Name.Contains(";") && k.Name.Split(';')[0].Equals(n.ToUpper()) && k.Name.Split(';')[1].Equals("0"))
                                        continue;

                                    removeTagKeyList.Add(k);
                                }
                            }
                        }
                        finally
                        {
                            di.Dispose();
                        }
                    }

                    foreach (var i in removeTagKeyList)
                    {
                        Pef4zYcSlf.Unsubscribe(i.ToString());
                        FpIFMw0oQ6.Remove(i);
                    }

                    Console.WriteLine(">> Cleared {0} Tags Subscription ", removeTagKeyList.Count);
                }
            }
            finally
            {
                if (mt != null && lockAcquired)
                {
                    mt.ReleaseMutex();
                }

                if (mt != null)
                    mt.Dispose();
            }
        }

        #endregion VIEWER TAG CLEARING METHODS

        /// <summary>
        /// This function always create a new instance of the tag key.
        /// </summary>
        public static ITagProperty GetTagProperty(string name, int index, bool syncSubscription = false)
        {
            // The int index is narrowed to byte, so in an unchecked context an index such as 256
            // becomes 0.
            return GetTagProperty(new TagKey(name, (byte)index), syncSubscription);
        }

        /// <summary>
        /// Retrieve a tag property
        /// </summary>
        public static ITagProperty GetTagProperty(string name, bool syncSubscription = false)
        {
            ITagProperty ret = null;
            string fullName = name;
            bool isValid = false;
            try
            {
                // fullName keeps the key's name for the exception message, even after name is
                // rewritten below.
                TagKey tempKey = new TagKey(name);
                fullName = tempKey.Name;
                ret = GetTagProperty(tempKey, syncSubscription);

                if (ret == null)
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        return null;
                    }

                    if (name.Contains("["))
                    {
                        // The bracket part is cut from the segment before the first ';', and the
                        // segment after it is kept, so "Motor[3];1" becomes "Motor;1". A name with
                        // no ';' makes the indexer throw, which the catch below handles.
                        name = string.Concat(name.Split(';')[0].Remove(name.Split(';')[0].IndexOf("[")), ";", name.Split(';')[1]);
                        ret = GetTagProperty(new TagKey(name), syncSubscription);

                        // The base array tag exists, so null is returned for the element without
                        // an exception being raised.
                        if (ret != null)
                        {
                            isValid = true;
                            ret = null;
                        }
                    }
                }

                return ret;
            }
            catch (Exception ex)
            {
                // Only the inner exception's stack trace is logged; an exception with no inner
                // exception is swallowed silently.
                if (ex.InnerException != null)
                {
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.ERROR, RuntimeSource.Tags, "ViewerTagManager.GetTagProperty: " + ex.InnerException.StackTrace);
                }

                return null;
            }
            finally
            {
                // An exception thrown here replaces the return value of the try or catch. A
                // non-empty name with no property and no base array tag therefore throws, even
                // after an exception was caught. A null or empty name yields null.
                if (!string.IsNullOrEmpty(name) && ret == null && !isValid)
                {
                    throw new TagPropertyNotFoundException(fullName, String.Format(StringTable.GetTagProperty_InvalidTag, fullName));
                }
            }
        }
    }
}
