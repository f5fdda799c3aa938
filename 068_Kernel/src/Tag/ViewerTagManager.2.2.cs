/*
 * Keeps a shared map from tag keys to viewer tag properties in step with a tag server reached
 * through Pef4zYcSlf, with FpIFMw0oQ6 as both the map and the lock that guards it. To add
 * subscriptions, the code first serves any requested tags already present in FpIFMw0oQ6. It splits
 * the remaining names into size-limited batches and fetches them from the server, one thread per
 * batch when there are several. Those threads gather their results in a per-request list in
 * Qt8FdyOB68, keyed by an Interlocked id. The new properties go into both the returned dictionary
 * and FpIFMw0oQ6, and a background thread then runs DoAddPropertyToSubscribe with them.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Reflection;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Tag
{
    public partial class ViewerTagManager
    {
		public static void DownloadAllTags()
		{
			// Nothing is downloaded when Pef4zYcSlf is null.
			if (Pef4zYcSlf == null)
				return;
			var downloadedTags = Pef4zYcSlf.DownloadAllTags();
			foreach (var item in downloadedTags)
			{
				var key = new TagKey(item);
				// Items with no key are skipped, though their TagKey has already been built.
				if (item == null || string.IsNullOrEmpty(item.Key))
					continue;
				var prop = GetNewViewerTagProperty(item, key);
				bool lockTaken = false;
				// The lock is taken and released once per item, not across the whole loop.
				try
				{
					Monitor.Enter(FpIFMw0oQ6);
					lockTaken = true;
					// A key already in FpIFMw0oQ6 throws ArgumentException here, which is
					// swallowed, so AddPropertyToSubscribe is skipped for that duplicate.
					FpIFMw0oQ6.Add(key, prop);
					Pef4zYcSlf.AddPropertyToSubscribe(key.Name, key.PropertyIndex, false);
				}
				catch (ArgumentException)
				{ }
				finally
				{
					if (lockTaken)
						Monitor.Exit(FpIFMw0oQ6);
				}
			}
		}

		public static string ChangeTagsNameToValue(string expr)
        {
            // Delegates directly, with no null check on Pef4zYcSlf, unlike DownloadAllTags.
            return Pef4zYcSlf.ChangeTagsNameToValue(expr);
        }

        #region Add Subscription

        /// <summary>
        /// Instant ID Buffer by using interlocked feature of .Net.
        /// With this way, no lock will be needed because Interlocked guarentees Ids will be different always.
        /// </summary>
        private static long InstantIDBuffer()
        {
            // Each call returns the counter plus one, so concurrent requests each get their own
            // key into Qt8FdyOB68.
            return Interlocked.Increment(ref PxdFF3a56g);
        }

        /// <summary>
        /// Returns every requested tag's property, whether it was already subscribed or newly
        /// fetched. The new ones are also registered in FpIFMw0oQ6. The caller's list is emptied by
        /// SeparateBuffer.
        /// </summary>
        private static Dictionary<TagKey, ITagProperty> AddItemsToViewerTags(List<string> tags)
        {
            Dictionary<TagKey, ITagProperty> result = new Dictionary<TagKey, ITagProperty>();
            if (tags == null || tags.Count == 0)
                return result;

            #region Re-ordering

            //ve elimina els que ja tenen una propietat de la llista de subscripcions
            RemoveContainedPropertyFromList(tags, result);

            #endregion

            if (tags.Count > 0)
            {
                try
                {
                    //this is the queue we will process after getting items from server

                    List<ChangedItemWithTypeServer> properties = new List<ChangedItemWithTypeServer>();
                    var tagsSeparated = new List<List<string>>();
                    SeparateBuffer(tags, tagsSeparated, 0);

                    properties = GetItemsFromMultipleBuffers(tagsSeparated);

                    AddItemsToSubscribedTags(result, properties);

                    // The subscription thread is not joined, so the method returns before
                    // DoAddPropertyToSubscribe has finished.
                    var firstThread = new Thread(DoAddPropertyToSubscribe);
                    firstThread.SetApartmentState(ApartmentState.MTA);
                    firstThread.Priority = ThreadPriority.AboveNormal;
                    firstThread.Name = "DoAddPropertyToSubscribe Thread";
                    firstThread.Start(new object[] { properties });
                }
                catch (Exception ex)
                {
                    MessageData d = new MessageData(ex, "");
                    RuntimeLogger.Log(MessageSeverity.critical, d);
                }
            }

			return result;
		}

        /// <summary>
        /// Same flow as the overload above, except each tag name is paired with every byte in
        /// index, so one name can yield several keys.
        /// </summary>
        private static Dictionary<TagKey, ITagProperty> AddItemsToViewerTags(List<string> tags, List<byte> index)
        {
            Dictionary<TagKey, ITagProperty> result = new Dictionary<TagKey, ITagProperty>();
            if (tags == null || tags.Count == 0)
                return result;

            #region Re-ordering

            //ve elimina els que ja tenen una propietat de la llista de subscripcions
            RemoveContainedPropertyFromList(tags, index, result);

            #endregion

            if (tags.Count > 0)
            {
                try
                {
                    //this is the queue we will process after getting items from server

                    List<ChangedItemWithTypeServer> properties = new List<ChangedItemWithTypeServer>();
                    var tagsSeparated = new List<List<string>>();
                    // index.Count is passed as the starting buffer size, so each batch's byte
                    // budget is reduced by that many bytes.
                    SeparateBuffer(tags, tagsSeparated, index.Count);

                    properties = GetItemsFromMultipleBuffers(tagsSeparated, index);

                    AddItemsToSubscribedTags(result, properties);

                    var firstThread = new Thread(DoAddPropertyToSubscribe);
                    firstThread.SetApartmentState(ApartmentState.MTA);
                    firstThread.Priority = ThreadPriority.AboveNormal;
                    firstThread.Name = "DoAddPropertyToSubscribe Thread";
                    firstThread.Start(new object[] { properties });
                }
                catch (Exception ex)
                {
                    MessageData d = new MessageData(ex, "");
                    RuntimeLogger.Log(MessageSeverity.critical, d);
                }
            }

			return result;
		}

        /// <summary>
        /// Adds each fetched property with a non-empty key to both result and FpIFMw0oQ6. The lock
        /// is taken lazily on the first new key and then held until the loop ends.
        /// </summary>
        private static void AddItemsToSubscribedTags(Dictionary<TagKey, ITagProperty> result, List<ChangedItemWithTypeServer> properties)
        {
            bool lockTaken = false;
            try
            {
                for (int i = 0; i < properties.Count; i++)
                {
                    if (!string.IsNullOrEmpty(properties[i].Key))
                    {
                        var key = new TagKey(properties[i]);
                        if (!result.ContainsKey(key))
                        {
                            var prop = GetNewViewerTagProperty(properties[i], key);
                            if (!lockTaken)
                            {
                                Monitor.Enter(FpIFMw0oQ6);
                                lockTaken = true;
                            }
                            try
                            {
                                result.Add(key, prop);
                                // If FpIFMw0oQ6 already has the key, the ArgumentException is
                                // swallowed after result.Add has succeeded. The shared entry stays
                                // the old one, while result holds the newly built property.
                                FpIFMw0oQ6.Add(key, prop);
                            }
                            catch (ArgumentException)
                            { }
                        }
                        key = null;
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(FpIFMw0oQ6);
            }
        }

        /// <summary>
        /// Example: with tags [A, B, A] and only A in FpIFMw0oQ6, index 0 is copied into result and
        /// marked, index 1 is kept, and index 2 is marked because A is already in result. The list
        /// leaves as [B].
        /// </summary>
        private static void RemoveContainedPropertyFromList(List<string> tags, Dictionary<TagKey, ITagProperty> result)
        {
            int i = 0;
            //aprofitam que ja tenim la llista de tots els tags subscrits
            lock (FpIFMw0oQ6)
            if (FpIFMw0oQ6.Count > 0)
            {
                List<int> indexOfRemovePending = new List<int>();
                for (; i < tags.Count; i++)
                {
                    var key = new TagKey(TagKey.FormatTagName(tags[i]));
                    var needSubscribe = FpIFMw0oQ6.ContainsKey(key);
                    var alreadyAdded = result.ContainsKey(key);
                    if (needSubscribe && !alreadyAdded)
                    {
                        result.Add(key, FpIFMw0oQ6[key]);
                        indexOfRemovePending.Add(i);
                    }
                    else if (alreadyAdded)
                    {
                        indexOfRemovePending.Add(i);
                    }
                    key = null;
                }
                if (indexOfRemovePending.Count > 0 && indexOfRemovePending.Count < tags.Count)
                {
                    // Removal runs from the highest marked index down, so earlier indexes stay
                    // valid while the list shrinks.
                    for (int j = indexOfRemovePending.Count - 1; j >= 0; j--)
                        tags.RemoveAt(indexOfRemovePending[j]);
                }
                else if (indexOfRemovePending.Count == tags.Count)
                    tags.Clear();
            }
        }

        /// <summary>
        /// A name is dropped from tags only when all of its index keys were newly found, or all
        /// were already in result. Example: index [0, 1] with only T/0 subscribed gives counters 1
        /// and 0, so T stays in the list, even though T/0 has been added to result.
        /// </summary>
        private static void RemoveContainedPropertyFromList(List<string> tags, List<byte> index, Dictionary<TagKey, ITagProperty> result)
        {
            int i = 0;
            //aprofitam que ja tenim la llista de tots els tags subscrits
            lock (FpIFMw0oQ6)
            if (FpIFMw0oQ6.Count > 0)
            {
                List<int> indexOfRemovePending = new List<int>();
                for (; i < tags.Count; i++)
                {
                    byte trueDataCounter = 0, falseDataCounter = 0;
                    bool alreadyAdded = false;
                    foreach (byte x in index)
                    {
                        var key = new TagKey(tags[i], x);
                        var needSubscribe = FpIFMw0oQ6.ContainsKey(key);
                        alreadyAdded = result.ContainsKey(key);
                        if (needSubscribe && !alreadyAdded)
                        {
                            result.Add(key, FpIFMw0oQ6[key]);
                            trueDataCounter++;
                        }
                        else if (alreadyAdded)
                        {
                            falseDataCounter++;
                        }
                        key = null;
                    }
                    if (trueDataCounter == index.Count || falseDataCounter == index.Count)
                        indexOfRemovePending.Add(i);
                }
                if (indexOfRemovePending.Count > 0 && indexOfRemovePending.Count < tags.Count)
                {
                    for (int j = indexOfRemovePending.Count - 1; j >= 0; j--)
                        tags.RemoveAt(indexOfRemovePending[j]);
                }
                else if (indexOfRemovePending.Count == tags.Count)
                    tags.Clear();
            }
        }

        /// <summary>
        /// This method separates tags if its size if too big per petition.
        /// </summary>
        private static void SeparateBuffer(List<string> tags, List<List<string>> tagsSeparated, int kiloBuffer = 0)
        {
            int i = 0;
            int limitBuffer = 1000000 + (1000000 / 2);//1000 K bytes + (1000 K bytes / 2) = 1500Kbuffer
            while (i < tags.Count)
            {
                int sizeBuffer = kiloBuffer;
                int actualBufferSize = 0;
                var tagsForPetition = new List<string>();
                for (; sizeBuffer < limitBuffer && i < tags.Count; i++)
                {
                    actualBufferSize = tags[i].Length * 2; //caracters are UNICODE, 1 Type it takes 2 bytes.
                    if (sizeBuffer + actualBufferSize >= limitBuffer)
                        break;
                    sizeBuffer += actualBufferSize;
                    tagsForPetition.Add(TagKey.FormatTagName(tags[i]));
                    // The loop only increments i after an add, so a break leaves tags[i] to start
                    // the next batch.
                    tags[i] = null;
                }
                tagsSeparated.Add(tagsForPetition);
            }
            tags.Clear();
            tags = null;
        }

        /// <summary>
        /// Gets the items from server, requesting each buffer on its own thread when there is more than one.
        /// </summary>
        /// <returns>List of changed items from server.</returns>
        private static List<ChangedItemWithTypeServer> GetItemsFromMultipleBuffers(List<List<string>> tagsSeparated)
        {
            var returnValue = new List<ChangedItemWithTypeServer>();
            // More than one batch: one thread per batch, all writing into the list registered
            // under a fresh id. Join waits for every thread before that list is copied out and its
            // entry removed. One batch is requested directly on this thread. No batches yields an
            // empty list.
            if (tagsSeparated.Count > 1)
            {
                var InstantItemBufferId = InstantIDBuffer();
                Qt8FdyOB68.Add(InstantItemBufferId, new List<ChangedItemWithTypeServer>());
                using (var threadManager = new ThreadingManager(GetProperties, "GetProperties Thread"))
                {
                    foreach (var tagsForPetition in tagsSeparated)
                    {
                        threadManager.CreateThread(ApartmentState.MTA, ThreadPriority.Highest, new object[] { tagsForPetition, InstantItemBufferId });
                    }
                    // Only the outer list is cleared. Each thread still holds its own batch
                    // through its argument array.
                    tagsSeparated.Clear();
                    tagsSeparated = null;
                    threadManager.Start();
                    threadManager.Join();
                }
                returnValue.AddRange(Qt8FdyOB68[InstantItemBufferId]);
                Qt8FdyOB68[InstantItemBufferId].Clear();
                Qt8FdyOB68[InstantItemBufferId] = null;
                Qt8FdyOB68.Remove(InstantItemBufferId);
            }
            else if (tagsSeparated.Count == 1)
            {
                returnValue = Pef4zYcSlf.GetPropertiesFromTags(tagsSeparated[0].ToArray()).ToList();
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the items from server, requesting each buffer on its own thread when there is more than one.
        /// </summary>
        /// <returns>List of changed items from server.</returns>
        private static List<ChangedItemWithTypeServer> GetItemsFromMultipleBuffers(List<List<string>> tagsSeparated, List<byte> index)
        {
            var returnValue = new List<ChangedItemWithTypeServer>();
            if (tagsSeparated.Count > 1)
            {
                var InstantItemBufferId = InstantIDBuffer();
                Qt8FdyOB68.Add(InstantItemBufferId, new List<ChangedItemWithTypeServer>());
                using (var threadManager = new ThreadingManager(GetProperties, "GetProperties Thread"))
                {
                    foreach (var tagsForPetition in tagsSeparated)
                    {
                        threadManager.CreateThread(ApartmentState.MTA, ThreadPriority.Highest, new object[] { tagsForPetition, index, InstantItemBufferId });
                    }
                    tagsSeparated.Clear();
                    tagsSeparated = null;
                    threadManager.Start();
                    threadManager.Join();
                }
                returnValue.AddRange(Qt8FdyOB68[InstantItemBufferId]);
                Qt8FdyOB68[InstantItemBufferId].Clear();
                Qt8FdyOB68[InstantItemBufferId] = null;
                Qt8FdyOB68.Remove(InstantItemBufferId);
            }
            else
            {
                // Covers zero or one batch, since more than one takes the threaded branch.
                foreach (var item in tagsSeparated)
                {
                    returnValue.AddRange(Pef4zYcSlf.GetPropertyFromTags(item.ToArray(), index.ToArray()));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This is the method called by the threading manager. and the one that performs the petition to server.
        /// </summary>
        private static void GetProperties(object p)
		{
			try
			{
				object[] objec = p as object[];
				List<string> tagsSeparated;
				List<byte> index;
				ChangedItemWithTypeServer[] properties = null;
				long id = -1;
				if (objec.Length == 2)
				{
					tagsSeparated = (objec[0] as List<string>);
					id = (long)objec[1];
					properties = Pef4zYcSlf.GetPropertiesFromTags(tagsSeparated.ToArray());
					// The batch list is emptied once its request has returned.
					tagsSeparated.Clear();
					tagsSeparated = null;
				}
				else if (objec.Length == 3)
				{
					//has index
					tagsSeparated = (objec[0] as List<string>);
					index = (objec[1] as List<byte>);
					id = (long)objec[2];
					properties = Pef4zYcSlf.GetPropertyFromTags(tagsSeparated.ToArray(), index.ToArray());
					tagsSeparated.Clear();
					tagsSeparated = null;
				}

				if (properties != null)
				{
					var buffer = Qt8FdyOB68[id];
					lock (buffer)
						Qt8FdyOB68[id].AddRange(properties);
				}
			}
			catch (Exception e)
			{
				// A failed batch is only logged, so the caller still gets the results of the other
				// batches.
				RuntimeLogger.Log(MessageSeverity.critical, new MessageData(e, "ViewerTagManager"));
			}
		}

        #endregion

        #region Remove Subscription

        /// <summary>
        /// Unsubscribes from the server by the key's string form, then drops the local entry, both
        /// only when the key is present in FpIFMw0oQ6. Every exception is swallowed, so if
        /// Unsubscribe throws, the local entry remains.
        /// </summary>
        public static void RemoveSubscription(TagKey viewerTag)
        {
            try
            {
                if (viewerTag != null)
                {
                    lock (FpIFMw0oQ6)
					{
						if (FpIFMw0oQ6.ContainsKey(viewerTag))
						{
							Pef4zYcSlf.Unsubscribe(viewerTag.ToString());
							FpIFMw0oQ6.Remove(viewerTag);
						}
					}
                }
            }
            catch
            { }
        }

        #endregion
    }
}
