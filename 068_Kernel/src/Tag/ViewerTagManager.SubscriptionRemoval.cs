/*
 * Removes tag subscriptions from the shared m_tdpDictionaryTags dictionary, locking that
 * dictionary with Monitor around each lookup or change. RemoveSubscription unregisters a key,
 * unsubscribes its string form through m_tstRTagActions and removes it. Then, for a key with
 * property index 0, it checks four keys with the same name and removes each one whose TagProperty
 * reports OnlyTagSubscribers. RemoveSubscriptionsWithoutExternalSubscribers applies that same test
 * to a batch of names. ClearTagSubscription removes every key with a matching name prefix, and a
 * named system mutex makes clears run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Clients;
using System.Threading;
using ServiceCommonTypes.Tags;

namespace Kernel.Tag
{
    public partial class ViewerTagManager
    {
        /// <summary>
        /// Takes an object array whose first element is the list of changed items. It disposes and
        /// clears that list, and a null list is ignored.
        /// </summary>
        private static void DisposeSubscriptions(object state)
        { 
            List<ChangedItemWithTypeServer> pendingSubscriptions = (state as object[])[0] as List<ChangedItemWithTypeServer>; 
              
            if (pendingSubscriptions == null)
                return;

            // The items reach AddPropertyToSubscribe with false while they are still undisposed.
            // An empty list skips that call but still reaches Clear.
            if (pendingSubscriptions.Count > 0)
                AddPropertyToSubscribe(pendingSubscriptions.ToArray(), false);

            for (int i = 0; i < pendingSubscriptions.Count; ++i) 
            { 
                if (pendingSubscriptions[i] != null) 
                { 
                    pendingSubscriptions[i].Dispose(); 
                    // Each slot is set to null after disposal, and Clear then leaves the caller's
                    // list empty rather than holding disposed items.
                    pendingSubscriptions[i] = null; 
                } 
            } 
            pendingSubscriptions.Clear(); 
        }
          
        /// <summary>
        /// Runs the same dispose, null and clear loop as DisposeSubscriptions, without the
        /// AddPropertyToSubscribe step.
        /// </summary>
        private static void DisposeChangedItemList(List<ChangedItemWithTypeServer> pendingSubscriptions) 
        { 
            if (pendingSubscriptions == null) 
                return; 
              
            for (int i = 0; i < pendingSubscriptions.Count; ++i) 
            { 
                if (pendingSubscriptions[i] != null) 
                { 
                    pendingSubscriptions[i].Dispose(); 
                    pendingSubscriptions[i] = null; 
                } 
            } 
            pendingSubscriptions.Clear(); 
        }

        /// <summary>
        /// Remove the specified tag from the viewer's subscription list.
        /// </summary>
        /// <param name="viewerTag">The tag to be removed.</param>
        public static void RemoveSubscription(TagKey viewerTag)
        {
            // Records whether Monitor.Enter ran, so the finally block only exits a lock this call
            // actually holds.
            bool flag = false;
            try
            {
                if (viewerTag != null)
                {
                    // A name that IsViewerTag accepts returns before the lock is taken, so flag
                    // stays false and DisposePropertySubscriptions never runs.
                    if (IsViewerTag(viewerTag.Name))
                        return;

                    Monitor.Enter(m_tdpDictionaryTags);
                    flag = true;
                    if (m_tdpDictionaryTags.ContainsKey(viewerTag))
                    {
                        // UnregisterKey runs whether or not the key is held. Only a held key is also
                        // unsubscribed by its string form and removed.
                        UnregisterKey(viewerTag);
                        m_tstRTagActions.Unsubscribe(viewerTag.ToString());
                        m_tdpDictionaryTags.Remove(viewerTag);
                    }
                    else
                    {
                        UnregisterKey(viewerTag);
                    }
                }
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(m_tdpDictionaryTags);
                }
            }
            // Runs after the lock is released. Each derived key is checked and removed under its
            // own separate lock acquisition, and a null key returns at once.
            DisposePropertySubscriptions(viewerTag);
        }
        
        private static void DisposePropertySubscriptions(TagKey key)
        {
            if(key != null)
            {
                // Only property index 0 cascades, to the same name with indexes 116, 4, 9 and 10.
                // For example, removing a key with index 0 leads to up to four more
                // RemoveSubscription calls. None of those keys has index 0, so they do not cascade
                // further.
                switch(key.PropertyIndex)
                {
                    case 0:
                        DisposeSubscription(new TagKey(key.Name, (byte)116)); 
                        DisposeSubscription(new TagKey(key.Name, (byte)4)); 
                        DisposeSubscription(new TagKey(key.Name, (byte)9)); 
                        DisposeSubscription(new TagKey(key.Name, (byte)10)); 
                        break;  
                }
            }
            
            return;
        }

        /// <summary>
        /// Removes the key only if the dictionary holds it with a TagProperty whose
        /// OnlyTagSubscribers is true. Any exception during the check is swallowed and leaves
        /// canRemove false.
        /// </summary>
        private static void DisposeSubscription(TagKey key)
        {
            if (key == null || m_tdpDictionaryTags == null)
                return;
              
            bool lockAcquired = false;
            bool canRemove = false;
            try
            {
                Monitor.Enter(m_tdpDictionaryTags);
                
                lockAcquired = true; 
                canRemove = m_tdpDictionaryTags.TryGetValue(key, out ITagProperty property) && property is TagProperty tagProperty && tagProperty.OnlyTagSubscribers(); 
            }
            catch {}
            finally
            {
                if (lockAcquired)
                    Monitor.Exit(m_tdpDictionaryTags);
            }
            // The removal happens outside this lock, and RemoveSubscription takes the lock again
            // itself.
            if (canRemove)
                RemoveSubscription(key); 
              
            return;
        }

        /// <summary>
        /// Removes viewer subscriptions for tags that no longer have external subscribers.
        /// </summary>
        /// <param name="names">A collection of tag names to check.</param>
        public static void RemoveSubscriptionsWithoutExternalSubscribers(IEnumerable<string> names)
        {
            // A null name collection or a null dictionary does nothing.
            if (names == null || m_tdpDictionaryTags == null) return;

            List<TagKey> tagKeysToRemove = new List<TagKey>();
            foreach (string name in names)
            {
                if (string.IsNullOrWhiteSpace(name)) continue;

                TagKey tagKey;
                // Names that the TagKey constructor rejects are skipped, so one bad name does not
                // stop the rest of the batch.
                try
                {
                    tagKey = new TagKey(name);
                }
                catch
                {
                    continue;
                }

                if (IsRemovable(tagKey))
                    tagKeysToRemove.Add(tagKey);
            }

            // Keys are removed only after every name has been checked. Distinct uses TagKey
            // equality, so a name listed twice is removed once.
            foreach (TagKey tagKey in tagKeysToRemove.Distinct())
                RemoveSubscription(tagKey);
        }
        
        /// <summary>
        /// Applies the same test as DisposeSubscription, but exceptions from the lookup or from
        /// OnlyTagSubscribers reach the caller.
        /// </summary>
        private static bool IsRemovable(TagKey key)
        {
            if (key == null || m_tdpDictionaryTags == null)
                return false;

            bool lockAcquired = false;
            try
            {
                Monitor.Enter(m_tdpDictionaryTags);
                lockAcquired = true;

                return m_tdpDictionaryTags.TryGetValue(key, out ITagProperty property) &&
                    property is TagProperty tagProperty &&
                    tagProperty.OnlyTagSubscribers();
            }
            finally
            {
                if (lockAcquired)
                    Monitor.Exit(m_tdpDictionaryTags);
            }
        }

        /// <summary>
        /// Clears the Viewer Tags.
        /// </summary>
        /// <param name="name">The filter to be used in clearing the tags.</param>
        public static void ClearTagSubscription(string name)
        {
             Mutex safeClearMutex = null;
             bool safeClear = true;
              
             try
             { 
                 // Asks for initial ownership of the named mutex. safeClear comes back true only
                 // when this call created the mutex and so already owns it.
                 safeClearMutex = new Mutex(true, CLEAR_LOCK_MUTEX_NAME, out safeClear); 
                   
                 if (!safeClear)
                 { 
                     // Otherwise waits up to 1000 ms. On timeout it returns, and the finally block
                     // disposes the mutex without releasing it.
                     safeClear = safeClearMutex.WaitOne(1000); 
                     if (!safeClear)
                         return;
                 } 
                   
                 Monitor.Enter(m_tdpDictionaryTags); 
                   
                 // A key matches when its stored name starts with the upper-cased formatted name.
                 // A prefix P therefore also matches longer names that merely begin with P.
                 string str = ServiceCommonTypes.Tags.TagKey.FormatTagName(GetFullTagName(name)); 
                 // Keys are collected first and removed in a second pass, because removing entries
                 // while enumerating Keys would invalidate the enumerator.
                 List<TagKey> toRemove = new List<TagKey>(); 
                 IEnumerator<TagKey> enumerator1 = m_tdpDictionaryTags.Keys.GetEnumerator(); 
                   
                 try 
                 { 
                     while (enumerator1.MoveNext()) 
                     { 
                         TagKey current = enumerator1.Current; 
                         if (current.Name.StartsWith(str.ToUpper())) 
                             toRemove.Add(current); 
                     } 
                 } 
                 finally 
                 { 
                     enumerator1.Dispose(); 
                 } 
                   
                 IEnumerator<TagKey> enumerator3 = toRemove.GetEnumerator(); 
                 try 
                 { 
                     while (enumerator3.MoveNext()) 
                     { 
                         TagKey current = enumerator3.Current; 
                           
                         // Follows RemoveSubscription's order: UnregisterKey-style cleanup, then
                         // unsubscribe, then drop the key.
                         UnregisterKey(current); 
                           
                         m_tstRTagActions.Unsubscribe(current.ToString()); 
                           
                         m_tdpDictionaryTags.Remove(current); 
                     } 
                 } 
                 finally 
                 { 
                     enumerator3.Dispose(); 
                 } 
             } 
             catch {} 
             finally 
             { 
                 // The mutex release and Monitor.Exit both depend on safeClear, which is true once
                 // mutex ownership has been obtained.
                 if (safeClearMutex != null && safeClear) 
                 { 
                     safeClearMutex.ReleaseMutex(); 
                     Monitor.Exit(m_tdpDictionaryTags); 
                 } 
                 if (safeClearMutex != null) 
                     safeClearMutex.Dispose(); 
             } 
        }
    }
}
