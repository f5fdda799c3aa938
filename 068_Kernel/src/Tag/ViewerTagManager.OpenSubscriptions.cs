/*
 * Resolves tag properties for viewers and keeps the shared m_tdpDictionaryTags dictionary filled
 * with subscribed tags, adding tags on demand. Single lookups go through the string
 * GetTagProperty, which parses a TagKey and falls back from an indexed name to its base name; the
 * list lookups first check CanAddSubscriptions. Queued names are filtered and deduplicated, then
 * handed to a thread-pool worker. The worker locks the dictionary for each name, adds missing keys
 * and flushes them through m_tstRTagActions.SendPendingProperties, in batches sized and paced by
 * environment variables. The prefetch paths clear NeedsSync on each returned property and call
 * RemoveSubscription for its key.
 */
using System;
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.Clients;
using Kernel.Exceptions;
using Kernel.Helpers;
using Kernel.Messages;
using ServiceCommonTypes.Tags;
using System.Linq;
using System.Threading;

namespace Kernel.Tag
{
    public partial class ViewerTagManager
    {
        #region Métodos

        /// <summary>
        /// Returns the property, returns null, or throws TagPropertyNotFoundException. The throw
        /// comes from the finally block, so it also follows any exception that the catch has
        /// already logged.
        /// </summary>
        public static ITagProperty GetTagProperty(String name, bool syncSubscription = false)
        {
            // Holds the name parsed from the original input for the error message, because name
            // may be rewritten to its base form below.
            String newName = name;
            bool recursion = false;
            ITagProperty res = null;
            try
            {
                var key = new TagKey(name);
                newName = key.Name;
                res = GetTagProperty(key, syncSubscription);
                // The fallback strips the index from the part before ';'. For example,
                // "Motor[3];Speed" becomes "Motor" + ";" + "Speed" = "Motor;Speed". A name with no
                // ';' makes Split(';')[1] throw. A '[' only after the ';' gives IndexOf -1 and
                // Remove throws. Either exception is caught here, and the finally block then
                // throws not-found.
                if (!String.IsNullOrEmpty(name) && res == null && name.Contains("["))
                {
                    name = name.Split(';')[0].Remove(name.Split(';')[0].IndexOf("[")) + ";" + name.Split(';')[1];

                    res = GetTagProperty(new TagKey(name), syncSubscription);
                    // The base tag exists, so the indexed element is reported as null rather than
                    // as a missing tag. The recursion flag stops the finally block from throwing.
                    if (res != null)
                    {
                        recursion = true;
                        res = null;
                    }
                }
            }
            catch (Exception ex)
            {
                res = null;
                // The inner exception's stack trace is logged when there is one; otherwise the
                // exception itself is logged.
                if (ex.InnerException != null)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Tags, "ViewerTagManager.GetTagProperty: " + ex.InnerException.StackTrace);
                }
                else
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Tags, "ViewerTagManager.GetTagProperty: " + ex.ToString());
                }
            }
            finally
            {
                // A null or empty name never throws, so the caller gets null.
                if (!String.IsNullOrEmpty(name))
                {
                    if (res == null && !recursion)
                    {
                        throw new TagPropertyNotFoundException(newName, String.Format(StringTable.GetTagProperty_InvalidTag, newName));
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Returns the cached property when the key is already subscribed, and otherwise tries to
        /// subscribe it. The result is null for a null key, when subscriptions are not allowed,
        /// when SubscribeTag fails, or when any exception is thrown, which is logged.
        /// </summary>
        public static ITagProperty GetTagProperty(TagKey tagKey, bool syncSubscription = false)
        {
            ITagProperty res = null;
            bool hasSubscriptions = false;
            bool isPending = false;
            try
            {
                if (tagKey != null)
                {
                    hasSubscriptions = m_tdpDictionaryTags.ContainsKey(tagKey);
                    isPending = IsRegistered(tagKey);
                    // A key registered as pending but not yet in the dictionary gets one refresh,
                    // and is then checked again before a new subscription is attempted.
                    if (!hasSubscriptions && isPending && RefreshMarkedKeys(tagKey))
                    {
                        hasSubscriptions = m_tdpDictionaryTags.ContainsKey(tagKey);
                    }
                    if (!hasSubscriptions)
                    {
                        if (!CanAddSubscriptions)
                        {
                            return null;
                        }
                        if (!SubscribeTag(tagKey, syncSubscription))
                        {
                            return null;
                        }
                    }
                    res = m_tdpDictionaryTags[tagKey];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                res = null;
                if (ex.InnerException != null)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Tags, "ViewerTagManager.GetTagProperty: " + ex.InnerException.StackTrace);
                }
                else
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Tags, "ViewerTagManager.GetTagProperty: " + ex.ToString());
                }
            }
            return res;
        }

        /// <summary>
        /// Delegates to GetTagPropertiesByIndexes. When a caught exception has no inner exception,
        /// nothing is logged and null is returned silently.
        /// </summary>
        public static Dictionary<int, ITagProperty> GetTagProperties(String name, List<byte> propertiesIndexes)
        {
            try
            {
                if (!CanAddSubscriptions)
                {
                    return null;
                }

                return GetTagPropertiesByIndexes(name, propertiesIndexes);
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Tags, "ViewerTagManager.GetTagProperties: " + ex.InnerException.StackTrace);
                }
                return null;
            }
        }

        /// <summary>
        /// Subscribes the listed names through GetTagProperties. It returns null when subscriptions
        /// are disabled or on any exception, and logs only the inner exception's stack trace.
        /// </summary>
        public static Dictionary<TagKey, ITagProperty> GetTagsProperties(List<String> names)
        {
            try
            {
                if (!CanAddSubscriptions)
                {
                    return null;
                }

                return GetTagProperties(names);
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Tags, "ViewerTagManager.GetTagProperties: " + ex.InnerException.StackTrace);
                }
                return null;
            }
        }

        /// <summary>
        /// Like GetTagsProperties, but it goes through GetAndSubscribeTagProperties for the data
        /// watcher.
        /// </summary>
        public static Dictionary<TagKey, ITagProperty> GetDataWatcherTagsProperties(List<string> names)
        {
            try
            {
                if (!CanAddSubscriptions)
                {
                    return null;
                }

                return GetAndSubscribeTagProperties(names);
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Tags, "ViewerTagManager.GetDataWatcherTagsProperties: " + ex.InnerException.StackTrace);
                }

                return null;
            }
        }

        /// <summary>
        /// Subscribes and fetches the properties, then immediately clears their sync flag and
        /// subscription. The same dictionary is returned to the caller.
        /// </summary>
        public static Dictionary<TagKey, ITagProperty> PrefetchViewerOpenSubscriptions(List<String> names)
        {
            if (!CanPrefetchViewerOpenSubscriptions || names == null || names.Count == 0)
            {
                return null;
            }

            var properties = GetTagsProperties(names);
            ClearViewerOpenSyncedTags(properties);

            return properties;
        }

        /// <summary>
        /// Same as the prefetch above, but the values come from GetTagPropertiesWithoutSubscribe.
        /// </summary>
        public static Dictionary<TagKey, ITagProperty> PrefetchViewerOpenSubscriptionsCacheOnly(List<String> names)
        {
            if (!CanPrefetchViewerOpenSubscriptions || names == null || names.Count == 0)
            {
                return null;
            }

            var properties = GetTagPropertiesWithoutSubscribe(names);
            ClearViewerOpenSyncedTags(properties);

            return properties;
        }

        public static void QueueViewerOpenSubscriptions(List<String> names)
        {
            if (!CanPrefetchViewerOpenSubscriptions || names == null || names.Count == 0)
            {
                return;
            }

            // Blank names are dropped and duplicates are removed case-insensitively, keeping the
            // first spelling. For example, ["A", "a", " ", "B"] becomes ["A", "B"].
            var pendingNames = names
                .Where(name => !String.IsNullOrWhiteSpace(name))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

            if (pendingNames.Count == 0)
            {
                return;
            }

            // The batching settings are read now, at queue time, so later changes to the
            // environment do not affect work already queued.
            ThreadPool.QueueUserWorkItem(PendingOptimizedSubscriptions, new TagRequest(
                pendingNames,
                IsRemoteSubscribeBatchingEnabled(),
                GetRemoteSubscribeBatchSize(),
                GetRemoteSubscribeBatchDelay()));
        }

        /// <summary>
        /// The state may be a TagRequest or a bare List&lt;String&gt;. A bare list carries no
        /// options, so it is never batched. The list is emptied in the finally block whatever the
        /// outcome.
        /// </summary>
        private static void PendingOptimizedSubscriptions(object state)
        {
            var options = state as TagRequest;
            var pendingNames = options != null ? options.Names : state as List<String>;

            if (pendingNames == null)
            {
                return;
            }

            if (pendingNames.Count == 0 || m_tstRTagActions == null)
            {
                pendingNames.Clear();
                return;
            }

            // Batching applies only when there are more names than BatchSize. With a size of 1000,
            // exactly 1000 names take the single-pass path.
            var useBatches = options != null &&
                options.BatchingEnabled &&
                options.BatchSize > 0 &&
                pendingNames.Count > options.BatchSize;

            try
            {
                if (useBatches)
                {
                    ProcessPendingSubscriptionBatches(pendingNames, options);
                }
                else
                {
                    var changed = false;
                    foreach (var name in pendingNames)
                    {
                        // The call is written before || so that it runs for every name; writing
                        // changed first would short-circuit after the first addition.
                        changed = PendingOptimizedSubscription(name) || changed;
                    }

                    if (changed)
                    {
                        m_tstRTagActions.SendPendingProperties();
                    }
                }

                // This is reached only when no exception occurs; a failure skips clearing the
                // pending keys.
                ClearPendingKeys();
            }
            catch (Exception ex)
            {
                MessageData msg = new MessageData(ex, "");
                RuntimeLogger.Log(MessageSeverity.Error, msg);
            }
            finally
            {
                pendingNames.Clear();
            }
        }

        /// <summary>
        /// Names are processed in slices of BatchSize. For example, 2500 names with a size of 1000
        /// give [0,1000), [1000,2000) and [2000,2500). Pending properties are sent after each slice
        /// that added something. The thread sleeps between slices, never after the last one,
        /// because batchEnd &lt; Count is false there.
        /// </summary>
        private static void ProcessPendingSubscriptionBatches(List<String> pendingNames, TagRequest options)
        {
            for (var index = 0; index < pendingNames.Count; index += options.BatchSize)
            {
                var batchEnd = Math.Min(index + options.BatchSize, pendingNames.Count);
                var changed = false;

                for (var current = index; current < batchEnd; current++)
                {
                    changed = PendingOptimizedSubscription(pendingNames[current]) || changed;
                }

                if (changed)
                {
                    m_tstRTagActions.SendPendingProperties();
                }

                if (options.BatchDelay > 0 && batchEnd < pendingNames.Count)
                {
                    Thread.Sleep(options.BatchDelay);
                }
            }
        }

        /// <summary>
        /// The check and the add run under a lock on the dictionary object, so they cannot
        /// interleave with other code that locks the same object. lockTaken ensures Exit is called
        /// only after Enter succeeded.
        /// </summary>
        private static bool PendingOptimizedSubscription(String name)
        {
            bool lockTaken = false;
            var added = false;

            if (String.IsNullOrWhiteSpace(name) || m_tstRTagActions == null || m_tdpDictionaryTags == null)
            {
                return false;
            }

            try
            {
                Monitor.Enter(m_tdpDictionaryTags);
                lockTaken = true;
                if (NeedsTagPropertySubscription(name))
                {
                    AddPropertyToSubscribe(new TagKey(name), false);
                    added = true;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_tdpDictionaryTags);
                }
            }
            return added;
        }

        /// <summary>
        /// True while the property named is not yet in the subscribed properties.
        /// </summary>
        private static bool NeedsTagPropertySubscription(String name)
        {
            return !m_tdpDictionaryTags.ContainsKey(new TagKey(name));
        }

        private static bool IsRemoteSubscribeBatchingEnabled()
        {
            // Batching is on unless the variable is "false", "off" or "0" in any case. An unset or
            // unrecognised value leaves it enabled.
            var value = Environment.GetEnvironmentVariable("QUAMELIN_VIEWER_OPEN_REMOTE_SUBSCRIBE_BATCHING");

            return !(
                string.Equals(value, "false", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(value, "off", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(value, "0", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The default is 1000 names per batch. A value of zero, a negative value or an unparsable
        /// value also falls back to 1000.
        /// </summary>
        private static int GetRemoteSubscribeBatchSize()
        {
            return GetPositiveEnvironmentInt(
                "QUAMELIN_VIEWER_OPEN_REMOTE_SUBSCRIBE_BATCH_SIZE",
                1000);
        }

        /// <summary>
        /// The default delay is 100 ms and the value is capped at 5000. For example, "9000" yields
        /// 5000 and "0" disables the sleep.
        /// </summary>
        private static int GetRemoteSubscribeBatchDelay()
        {
            return Math.Min(
                GetNonNegativeEnvironmentInt(
                    "QUAMELIN_VIEWER_OPEN_REMOTE_SUBSCRIBE_BATCH_DELAY_MS",
                    100),
                5000);
        }

        private static int GetPositiveEnvironmentInt(
            string name,
            int fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            if (string.IsNullOrWhiteSpace(value))
            {
                return fallback;
            }

            // A value is accepted only if it parses as an integer greater than zero. For example,
            // "0" and "-5" both return the fallback.
            return int.TryParse(value, out var parsed) && parsed > 0
                ? parsed
                : fallback;
        }

        private static int GetNonNegativeEnvironmentInt(
            string name,
            int fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            if (string.IsNullOrWhiteSpace(value))
            {
                return fallback;
            }

            // Unlike the positive reader, this accepts "0", so a zero delay can be configured.
            return int.TryParse(value, out var parsed) && parsed >= 0
                ? parsed
                : fallback;
        }

        /// <summary>
        /// Entries with null values are skipped. Every other entry is marked as not needing sync
        /// and has its key passed to RemoveSubscription.
        /// </summary>
        private static void ClearViewerOpenSyncedTags(Dictionary<TagKey, ITagProperty> properties)
        {
            if (properties == null)
            {
                return;
            }

            foreach (var entry in properties)
            {
                if (entry.Value == null)
                {
                    continue;
                }

                entry.Value.NeedsSync = false;
                RemoveSubscription(entry.Key);
            }
        }

        #endregion
    }
}
