/*
 * Resolves viewer tag names, or tag names with property indexes, into ITagProperty objects.
 * Entries already in the shared m_tdpDictionaryTags cache are reused, and the rest are requested
 * from m_tstRTagActions. The list-based lookups first strip cached names, cut the remaining names
 * into batches under a size cap, and fetch those batches. With more than one batch they run in
 * parallel threads that gather results in m_log under a per-request key. New properties are then
 * added to both the result and the cache, and the server items are subscribed and disposed on a
 * background thread, subscribed inline, or only disposed, depending on the entry point. Callers'
 * name and index lists are changed in place, so they should not be reused after a call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Kernel.Clients;
using Kernel.Messages;
using Kernel.Helpers;
using ServiceCommonTypes.Tags;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Tag
{
    /// <summary>
    /// Tag manager for the viewer.
    /// </summary>
    public partial class ViewerTagManager
    {
     
        #region Methods of the tag manager

        /// <summary>
        /// Returns the properties of a tag for the requested indexes, downloading and subscribing the ones not yet known.
        /// </summary>
        private static Dictionary<int, ITagProperty> GetTagPropertiesByIndexes(string tagName, List<byte> indexes)
        {
            // Set once the cache lock is taken, so the lock is entered at most once however many
            // new properties arrive, and is released only in the finally block.
            var mustLock = false;
            Dictionary<int, ITagProperty> dicProperties = new Dictionary<int, ITagProperty>();
            if (indexes == null || indexes.Count == 0)
                return dicProperties;

            //Take the properties already downloaded
            int i = 0;
            // Moves every index already cached for this tag into the result and removes it from
            // the caller's list, so only unknown indexes go to the server. i advances only when
            // nothing was removed, because RemoveAt shifts the next item into position i; for
            // example indexes [1,2,3] with 2 cached leave [1,3].
            while (i < indexes.Count)
            {
                byte index = indexes[i];
                var key = new TagKey(tagName, index);
                if (m_tdpDictionaryTags.ContainsKey(key))
                {
                    dicProperties.Add(index, m_tdpDictionaryTags[key]);
                    indexes.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            try
            {
                if (indexes.Count > 0)
                {
                    // The tag name is upper-cased for the server request and for subscription,
                    // while the cache keys are built from the returned items.
                    var properties = m_tstRTagActions.GetPropertiesFromTag(tagName.ToUpper(), indexes.ToArray()).ToList();
                    for (int j = 0; j < properties.Count; j++)
                    {
                        // Items with an empty key are skipped here but are still disposed below.
                        if (!string.IsNullOrEmpty(properties[j].Key))
                        {
                            var key = new TagKey(properties[j]);
                            // Another caller may have cached this key since the first scan; in
                            // that case the cached object goes into the result instead of a new
                            // one.
                            if (!m_tdpDictionaryTags.ContainsKey(key))
                            {
                                ITagProperty property = CreatePropertyFromServerItem(properties[j], key);
                                if (!mustLock)
                                {
                                    Monitor.Enter(m_tdpDictionaryTags);
                                    mustLock = true;
                                }
                                try
                                {
                                    // An ArgumentException here means the index or the cache key
                                    // is already present. The catch then subscribes the property
                                    // only if the cache holds it and the server reports it as not
                                    // yet subscribed.
                                    dicProperties.Add(key.PropertyIndex, property);
                                    m_tdpDictionaryTags.Add(key, property);
                                    AddPropertyToSubscribe(tagName.ToUpper(), key.PropertyIndex, false);
                                }
                                catch (ArgumentException)
                                {
                                    if (m_tdpDictionaryTags.ContainsKey(key) && !m_tstRTagActions.IsPropertySubscribed(tagName.ToUpper(), key.PropertyIndex))
                                        AddPropertyToSubscribe(tagName.ToUpper(), key.PropertyIndex, false);
                                }
                            }
                            else
                            {
                                dicProperties.Add(key.PropertyIndex, m_tdpDictionaryTags[key]);
                            }
                        }
                        // Every server item is disposed and its slot cleared once handled, whether
                        // or not it led to a new property.
                        properties[j].Dispose();
                        properties[j] = null;
                    }
                    properties.Clear();
                }
            }
            finally
            {
                // The lock is only held if at least one new property reached the cache step.
                if (mustLock) Monitor.Exit(m_tdpDictionaryTags);
            }
            return dicProperties;
        }
        
        /// <summary>
        /// This method is used to download all the tags from the tag server and create the tag objects.
        /// </summary>
        public static void DownloadAllTags()
        {
            // Does nothing when no tag service client is set.
            if(m_tstRTagActions == null) return;
            var objChangedItemDownload = m_tstRTagActions.DownloadAllTags();
            if (objChangedItemDownload != null)
                for (int i = 0; i < objChangedItemDownload.Length; i++) 
                {
                    var c = objChangedItemDownload[i];
                    if(c == null || string.IsNullOrEmpty( c.Key))
                        continue;
                    var key = new TagKey(c);
                    ITagProperty value = CreatePropertyFromDownload(c, key);
                    // The cache lock is taken and released for each downloaded item, not once for
                    // the whole download.
                    var mustLock = false;
                    try
                    {
                        Monitor.Enter(m_tdpDictionaryTags);
                        mustLock = true;  
                        // If the key is already cached, Add throws and the exception is swallowed,
                        // which also skips the subscription below. Existing entries are therefore
                        // neither replaced nor resubscribed.
                        m_tdpDictionaryTags.Add(key, value);                        
                        AddPropertyToSubscribe(key, false);                              
                    }
                    catch (ArgumentException) { }
                    finally
                    {
                        if (mustLock) Monitor.Exit(m_tdpDictionaryTags);
                    }
                   
                }
        }

        /// <summary>
        /// This method change the tags expression to a combination of tags values.
        /// Then return the value of the expression.
        /// </summary>
        public static string ChangeTagsNameToValue(string expr)
        {
            // Expression evaluation is handed entirely to the tag service client.
            return m_tstRTagActions.ChangeTagsNameToValue(expr);
        }

        /// <summary>
        /// Interlocked increment gives each parallel fetch a distinct key into m_log, even when
        /// several threads request properties at once.
        /// </summary>
        private static long NextRequestKey()
        {
            return Interlocked.Increment(ref m_iCount);
        }
        #region NEW METHODS
        /// <summary>
        /// Returns properties for the given names from the cache plus a server fetch, and
        /// subscribes the newly fetched ones on a separate thread so the caller does not wait. The
        /// names list is emptied by the call. On an exception the error is logged and the
        /// dictionary holds whatever was resolved before the failure.
        /// </summary>
        private static Dictionary<TagKey, ITagProperty> GetTagProperties(List<string> registerdTags)
        {
            Dictionary<TagKey, ITagProperty> dicTags = new Dictionary<TagKey, ITagProperty>();
            if (registerdTags == null || registerdTags.Count == 0)
                return dicTags;

            //Search in the previews tag declarations
            TakeRegisteredTags(registerdTags, dicTags);

            //while there are tags we need to get requesting the service
            if (registerdTags.Count > 0)
            {
                try
                {
                    List<ChangedItemWithTypeServer> changedProperties = new List<ChangedItemWithTypeServer>(); 
                    //Format the tags with the size of the buffer 
                    var spliceList = new List<List<string>>();
                       

                    //Format list splice with buffer size
                    SplitByBufferSize(registerdTags, spliceList);

                    //We need to get the properties in batches.
                    changedProperties = FetchProperties(spliceList);

                    //Create and match the results with the tags
                    AddNewProperties(dicTags, changedProperties);

                    // The background thread takes over changedProperties: it subscribes them and
                    // then disposes every item, so this method must not touch the list after
                    // Start.
                    var objThread = new Thread(DoAddPropertyToSubscribe);
                    // Apartment state is only requested on Windows NT platforms.
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                        objThread.SetApartmentState(ApartmentState.MTA);
                    objThread.Priority = ThreadPriority.AboveNormal;
                    objThread.Name = "DoAddPropertyToSubscribe Thread";
                    objThread.Start(new object[] { changedProperties });
                }
                catch (Exception e)
                {
                    MessageData m = new MessageData(e, "");
                    RuntimeLogger.Log(MessageSeverity.Error, m);
                }

            }
            return dicTags;
        }

        /// <summary>
        /// Same lookup as GetTagProperties, but nothing is subscribed. The server items are
        /// disposed in the finally block once properties have been built from them, including after
        /// an error.
        /// </summary>
        private static Dictionary<TagKey, ITagProperty> GetTagPropertiesWithoutSubscribe(List<string> registerdTags)
        {
            Dictionary<TagKey, ITagProperty> dicTags = new Dictionary<TagKey, ITagProperty>();
            if (registerdTags == null || registerdTags.Count == 0)
                return dicTags;
            //Search in the previews tag declarations
            TakeRegisteredTags(registerdTags, dicTags);
            //while there are tags we need to get requesting the service
            if (registerdTags.Count > 0)
            {
                List<ChangedItemWithTypeServer> changedProperties = new List<ChangedItemWithTypeServer>();
                try
                {
                    //Format list splice with buffer size
                    var spliceList = new List<List<string>>();

                    SplitByBufferSize(registerdTags, spliceList);

                    //We need to get the properties in batches.
                    changedProperties = FetchProperties(spliceList);

                    //Create and match the results with the tags
                    AddNewProperties(dicTags, changedProperties);
                }
                catch (Exception e)
                {
                    MessageData m = new MessageData(e, "");
                    RuntimeLogger.Log(MessageSeverity.Error, m);
                }
                finally
                {
                    DisposeChangedItemList(changedProperties);
                }

            }
            return dicTags;
        }



        /// <summary>
        /// Fetches batches one after another on the calling thread and subscribes the results
        /// before returning, then disposes the server items.
        /// </summary>
        private static Dictionary<TagKey, ITagProperty> GetAndSubscribeTagProperties(List<string> registerdTags)
        {
            Dictionary<TagKey, ITagProperty> dicTags = new Dictionary<TagKey, ITagProperty>();
            if (registerdTags == null || registerdTags.Count == 0)
                return dicTags;

            //Search in the previews tag declarations
            TakeRegisteredTags(registerdTags, dicTags);

            // Returning here when every name was cached avoids any server call.
            if (registerdTags.Count == 0)
                return dicTags;
            List<ChangedItemWithTypeServer> changedProperties = new List<ChangedItemWithTypeServer>();
            try
            {
                //Format list splice with buffer size
                var spliceList = new List<List<string>>();


                SplitByBufferSize(registerdTags, spliceList);

                //We need to get the properties in batches.
                foreach (var sl in spliceList)
                {
                    // Null or empty batches are skipped, and a null reply from the server adds
                    // nothing.
                    if (sl == null || sl.Count == 0)
                        continue;

                    var props = m_tstRTagActions.GetPropertiesFromTags(sl.ToArray());
                    if (props != null)
                        changedProperties.AddRange(props);
                }

                AddNewProperties(dicTags, changedProperties);

                // Subscription must come before the finally block disposes the items, so these two
                // steps have to stay in this order.
                AddPropertyToSubscribe(changedProperties.ToArray(), false);

            }
            catch (Exception e)
            {
                MessageData m = new MessageData(e, "");
                RuntimeLogger.Log(MessageSeverity.Error, m);
            }
            finally
            {
                DisposeChangedItemList(changedProperties);
            }
            return dicTags;
        }



        /// <summary>
        /// Like GetTagProperties, but each name is paired with every index in registeredIndexes. A
        /// name whose indexes are all resolved from the cache is dropped before fetching.
        /// </summary>
        private static Dictionary<TagKey, ITagProperty> GetIndexedTagProperties(List<string> registerdTags, List<byte> registeredIndexes)
        {
            Dictionary<TagKey, ITagProperty> dicTags = new Dictionary<TagKey, ITagProperty>();
            if (registerdTags == null || registerdTags.Count == 0)
                return dicTags;

            //Search in the previews tag declarations
            TakeRegisteredIndexedTags(registerdTags, registeredIndexes, dicTags);

            //while there are tags we need to get requesting the service
            if (registerdTags.Count > 0)
            {
                try
                {
                    // Each batch starts its size count at the number of indexes; for example, with
                    // three indexes a batch begins at total 3 instead of 0.
                    List<ChangedItemWithTypeServer> changedProperties = new List<ChangedItemWithTypeServer>(); 
                    //Format the tags with the size of the buffer 
                    var spliceList = new List<List<string>>();


                    //Format list splice with buffer size
                    SplitByBufferSize(registerdTags, spliceList, registeredIndexes.Count);

                    //We need to get the properties in batches.
                    changedProperties = FetchIndexedProperties(spliceList, registeredIndexes);

                    //Create and match the results with the tags
                    AddNewProperties(dicTags, changedProperties);

                    // As in GetTagProperties, the started thread subscribes and then disposes the
                    // fetched items.
                    var objThread = new Thread(DoAddPropertyToSubscribe);
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                        objThread.SetApartmentState(ApartmentState.MTA);
                    objThread.Priority = ThreadPriority.AboveNormal;
                    objThread.Name = "DoAddPropertyToSubscribe Thread";
                    objThread.Start(new object[] { changedProperties });
                }
                catch (Exception e)
                {
                    MessageData m = new MessageData(e, "");
                    RuntimeLogger.Log(MessageSeverity.Error, m);
                }
            }
            return dicTags;
        }

        #endregion

        #region Headers of the protected methods

        /// <summary>
        /// Builds a property for each returned item whose key is not yet in dicTags and adds it to
        /// both dicTags and the shared cache. Repeated keys in the input are ignored after the
        /// first.
        /// </summary>
        private static void AddNewProperties(Dictionary<TagKey, ITagProperty> dicTags, List<ChangedItemWithTypeServer> properties)
        {
            var mustLock = false;
            try
            {

                for (int i = 0; i < properties.Count; i++)
                {
                    if (string.IsNullOrEmpty(properties[i].Key))
                        continue;
                    var item = new TagKey(properties[i]);

                    if (!dicTags.ContainsKey(item))
                    {
                        ITagProperty property = CreatePropertyFromServerItem(properties[i], item);
                        // The cache lock is taken lazily on the first new property and held until
                        // the finally block, so no lock is taken when nothing is new.
                        if (!mustLock)
                        {
                            Monitor.Enter(m_tdpDictionaryTags);
                            mustLock = true;
                        }
                        try
                        {
                            // If the shared cache already holds the key, dicTags.Add has succeeded
                            // before the cache Add throws. The result then maps the key to the new
                            // object while the cache keeps its existing one.
                            dicTags.Add(item, property);
                            m_tdpDictionaryTags.Add(item, property);
                        }
                        catch (ArgumentException) { }
                    }
                }
            }
            finally
            {
                if (mustLock) Monitor.Exit(m_tdpDictionaryTags);
            }
        }
        /// <summary>
        /// Copies cached entries for the given names into dicTags and removes those names from the
        /// list, leaving only names that still need fetching. Nothing changes when the cache is
        /// empty.
        /// </summary>
        private static void TakeRegisteredTags(List<string> registerdTags, Dictionary<TagKey, ITagProperty> dicTags)
        {

            int i = 0;
            // The whole scan runs under the cache lock, so no other thread holding the same lock
            // can change the cache between the lookup and the copy.
            lock (m_tdpDictionaryTags)
            if (m_tdpDictionaryTags.Count > 0)
            {
                var alreadyRegisteredIndexes = new List<int>();
                
                for (; i < registerdTags.Count; i++)
                {
                    // Names are normalised with TagKey.FormatTagName before the key is built, the
                    // same formatting SplitByBufferSize applies to names sent to the server.
                    var key = new TagKey(TagKey.FormatTagName(registerdTags[i]));
                    bool existKey = m_tdpDictionaryTags.ContainsKey(key);
                    bool existDicTag = dicTags.ContainsKey(key);
                    if (existKey && !existDicTag)
                    {
                        dicTags.Add(key, m_tdpDictionaryTags[key]);
                        alreadyRegisteredIndexes.Add(i);
                    }
                    else if (existDicTag)
                    {
                        // A name already in dicTags, including a repeat of an earlier name in the
                        // list, also counts as resolved.
                        alreadyRegisteredIndexes.Add(i);
                    }
                }


            // Positions are removed from the highest down so earlier positions stay valid; for
            // example, with names [A,B,C] and A and C cached, positions 2 then 0 are removed,
            // leaving [B].
            if (alreadyRegisteredIndexes.Count > 0 && alreadyRegisteredIndexes.Count < registerdTags.Count)
                {
                    for (int j = alreadyRegisteredIndexes.Count - 1; j >= 0; j--)
                    {
                        registerdTags.RemoveAt(alreadyRegisteredIndexes[j]);
                    }
                    return;
                }
                // When every name was resolved the list is cleared; when none was, it is left
                // unchanged.
                if (alreadyRegisteredIndexes.Count == registerdTags.Count)
                {
                    registerdTags.Clear();
                    return;
                }
            }
        }

        /// <summary>
        /// Indexed counterpart of TakeRegisteredTags: for each name it looks up one key per index
        /// and copies cached entries into dicTags.
        /// </summary>
        private static void TakeRegisteredIndexedTags(List<string> registerdTags,
                                                     List<byte> registeredIndexes,
                                                     Dictionary<TagKey, ITagProperty> dicTags)
        {

            int i = 0;
            lock (m_tdpDictionaryTags)
            if (m_tdpDictionaryTags.Count > 0)
            {
                var alreadyRegisteredIndexes = new List<int>();

                for (; i < registerdTags.Count; i++)
                {
                    // nbt counts indexes copied from the cache in this pass and nbf those already
                    // in dicTags; being bytes, they suit fewer than 256 indexes.
                    byte nbt = 0;
                    byte nbf = 0;
                    bool existDicTag = false;
                    
                    foreach (var idx in registeredIndexes)
                    {
                        // Names are used here as given, without TagKey.FormatTagName.
                        var key = new TagKey(registerdTags[i], idx);
                        bool existKey = m_tdpDictionaryTags.ContainsKey(key);
                        existDicTag = dicTags.ContainsKey(key);
                        if (existKey && !existDicTag)
                        {
                            dicTags.Add(key, m_tdpDictionaryTags[key]);
                            nbt++;
                        }
                        else if (existDicTag)
                        {
                            nbf++;
                        }
                    }
                    // A name is dropped only when all its indexes were copied now or all were
                    // already present. A mix, or any missing index, keeps the name for fetching
                    // even though some of its indexes are already in dicTags. For example, with
                    // indexes [1,2] and only index 1 cached, nbt is 1 and the name stays. With an
                    // empty index list both counters equal zero, so every name counts as resolved.
                    if (nbt == registeredIndexes.Count || nbf == registeredIndexes.Count)
                    {
                        alreadyRegisteredIndexes.Add(i);
                    }

                }


                // Same reverse-order removal, and clearing when all were resolved, as in
                // TakeRegisteredTags.
                if (alreadyRegisteredIndexes.Count > 0 && alreadyRegisteredIndexes.Count < registerdTags.Count)
                {
                    for (int j = alreadyRegisteredIndexes.Count - 1; j >= 0; j--)
                    {
                        registerdTags.RemoveAt(alreadyRegisteredIndexes[j]);
                    }
                    return;
                }
                if (alreadyRegisteredIndexes.Count == registerdTags.Count)
                {
                    registerdTags.Clear();
                    return;
                }
            }
        }

        /// <summary>
        /// Consumes the names into batches, each kept below 1,500,000 by a running total of name
        /// length times two, which is two bytes per UTF-16 character, starting from bufferSize.
        /// Names are formatted with TagKey.FormatTagName.
        /// </summary>
        private static void SplitByBufferSize(List<string> registerdTags,
                                                       List<List<string>> spliceList,
                                                       int bufferSize = 0)
        {
            int i = 0;
            while (i < registerdTags.Count)
            {
                int total = bufferSize;
                var buffer = 0;
                var spl = new List<string>();
                for (; total < 1500000 && i < registerdTags.Count; i++)
                {
                    buffer = registerdTags[i].Length * 2;
                    // A name that would bring the total to the cap or beyond ends the current
                    // batch and starts the next one. For example, two names of 400,000 characters
                    // cost 800,000 each: the first fits, the second would reach 1,600,000, so it
                    // goes into a new batch.
                    if (total + buffer >= 1500000)
                        break;
                    total += buffer;
                    spl.Add(TagKey.FormatTagName(registerdTags[i]));
                    // Each consumed entry is nulled and the list is cleared at the end, so the
                    // caller's list is empty afterwards.
                    registerdTags[i] = null;
                }
                spliceList.Add(spl);

            }
            registerdTags.Clear();
            registerdTags = null;
        }

        /// <summary>
        /// With more than one batch, each batch is fetched on its own thread and the results are
        /// gathered in a shared list registered in m_log under a fresh request key. A single batch
        /// is fetched directly on the calling thread, and no batches give an empty list.
        /// </summary>
        private static List<ChangedItemWithTypeServer> FetchProperties(List<List<string>> spliceList)
        {
           
            List<ChangedItemWithTypeServer> changedProperties = new List<ChangedItemWithTypeServer>();
            if (spliceList.Count > 1)
            {
                var key = NextRequestKey();
                m_log.Add(key, new List<ChangedItemWithTypeServer>());
                using (ThreadingManager objThreads = new ThreadingManager(FetchSublist, "GetProperties Thread"))
                {
                    foreach (var sl in spliceList)
                    {
                        // A two-element parameter array makes FetchSublist use the non-indexed
                        // request.
                        objThreads.CreateThread(ApartmentState.MTA, ThreadPriority.Highest, new object[] { sl, key });
                    }

                    spliceList.Clear();
                    spliceList = null;
                    objThreads.Start();
                    // Join waits for every batch thread, so the shared list is complete before it
                    // is copied out and its m_log entry is removed.
                    objThreads.Join();
                }

                changedProperties.AddRange(m_log[key]);
                m_log[key].Clear();
                m_log[key] = null;
                m_log.Remove(key);
            }
            else if (spliceList.Count == 1)
            {
                changedProperties = m_tstRTagActions.GetPropertiesFromTags(spliceList[0].ToArray()).ToList();
            }
            return changedProperties;
        }


        /// <summary>
        /// Indexed version of FetchProperties; the else branch covers both zero and one batch with
        /// sequential requests.
        /// </summary>
        private static List<ChangedItemWithTypeServer> FetchIndexedProperties(List<List<string>> spliceList, List<byte> registeredIndexes)
        {
           
            List<ChangedItemWithTypeServer> changedProperties = new List<ChangedItemWithTypeServer>();
            if (spliceList.Count > 1)
            {
                var key = NextRequestKey();
                m_log.Add(key, new List<ChangedItemWithTypeServer>());
                using (ThreadingManager objThreads = new ThreadingManager(FetchSublist, "GetProperties Thread"))
                {
                    foreach (var sl in spliceList)
                    {
                        // A three-element parameter array makes FetchSublist request each name
                        // with the given indexes.
                        objThreads.CreateThread(ApartmentState.MTA, ThreadPriority.Highest, new object[] { sl, registeredIndexes, key });
                    }

                    spliceList.Clear();
                    spliceList = null;
                    objThreads.Start();
                    objThreads.Join();
                }
                changedProperties.AddRange(m_log[key]);
                m_log[key].Clear();
                m_log[key] = null;
                m_log.Remove(key);
            }
            else
            {
                foreach (var sl in spliceList)
                {
                    changedProperties.AddRange(m_tstRTagActions.GetPropertyFromTags(sl.ToArray(), registeredIndexes.ToArray()));
                }
            }

            return changedProperties;
        }
      

        /// <summary>
        /// Thread body for one batch. The parameter array length selects the plain or indexed
        /// request, the batch list is cleared after the request, and the reply is appended to the
        /// m_log list for the request key. Any exception is logged and swallowed, so a failed batch
        /// simply adds nothing to the gathered results.
        /// </summary>
        private static void FetchSublist(object o)
        {
            
            try
            {
                object[] paramArray = o as object[];
                List<string> sl = null;
                List<ChangedItemWithTypeServer> p = null;
                List<byte> registeredIndexes = null;
                ChangedItemWithTypeServer[] changedProperties = null;
                long key = -1;
                if (paramArray != null)
                {

                    if (paramArray.Length == 2)
                    {

                        sl = paramArray[0] as List<string>;
                        key = (long)paramArray[1];
                        changedProperties = m_tstRTagActions.GetPropertiesFromTags(sl.ToArray());
                        sl.Clear();
                    }
                    //Has some registered indexes
                    else if (paramArray.Length == 3)
                    {
                        sl = paramArray[0] as List<string>;
                        registeredIndexes = paramArray[1] as List<byte>;
                        key = (long)paramArray[2];
                        changedProperties = m_tstRTagActions.GetPropertyFromTags(sl.ToArray(), registeredIndexes.ToArray());
                        sl.Clear();
                    }
                }

                // An unrecognised parameter array or a null reply leaves nothing to add.
                if (changedProperties == null)
                    return;

                p = m_log[key];

                var lockTaken = false;
                try
                {
                    // Batch threads share one list per request key, so appends are serialised by
                    // locking on that list.
                    Monitor.Enter(p, ref lockTaken);
                    m_log[key].AddRange(changedProperties);
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(p);
                }
            }
            catch (Exception err)
            {
                RuntimeLogger.Log(MessageSeverity.Error, new MessageData(err, "ViewerTagManager"));
            }
        }
        #endregion
        
        #endregion

		/// <summary>
		/// Subscribes the received properties on the engine and disposes them afterwards.
		/// </summary>
		private static void DoAddPropertyToSubscribe(object p)
		{
			// Expects an object array whose first element is the list of server items, as passed
			// to Thread.Start by the callers above.
			List<ChangedItemWithTypeServer> properties = (p as object[])[0] as List<ChangedItemWithTypeServer>;

			if (properties != null)
			{
				if (properties.Count > 0)
				{
					// All items are subscribed in one call, then each is disposed and the list
					// cleared, so neither the list nor its items can be used once this has run.
					m_tstRTagActions.AddPropertyToSubscribe(properties.ToArray(), false);
					for (int i = 0; i < properties.Count; i++)
					{
						if (properties[i] != null)
						{
							properties[i].Dispose();
							properties[i] = null;
						}
					}
				}
				properties.Clear();
			}
			properties = null;
		}
    }
}
