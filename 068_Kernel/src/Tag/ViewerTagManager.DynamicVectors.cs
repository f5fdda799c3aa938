/*
 * Manages the size properties of dynamic vectors, and a string-keyed subscription registry, for
 * the viewer's tag dictionary. A size lookup turns a vector name into its size-property key
 * through m_tstRTagActions. It then reuses the entry already in m_tdpDictionaryTags, or subscribes
 * the key on the server, stores it and queues it with AddPropertyToSubscribe, all while holding a
 * monitor on that dictionary. The registry helpers keep three HashSets of key strings under
 * m_oLock, a lock separate from the dictionary's. RefreshMarkedKeys drains the refresh set,
 * reloads those properties without subscribing, and then empties every set.
 */
using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Messages;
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
		#region Public methods

		/// <summary>
		/// Returns null when CanAddSubscriptions is false or when the indexed lookup throws. A
		/// thrown exception is logged only when it carries an inner exception, and then only that
		/// inner stack trace is written.
		/// </summary>
		public static Dictionary<TagKey, ITagProperty> GetTagsProperties(
			List<string> names,
			List<byte> properties)
		{
			try
			{
				if (!CanAddSubscriptions)
				{
					Dictionary<TagKey, ITagProperty> result = null;
					return result;
				}
				return ViewerTagManager.GetIndexedTagProperties(names, properties);
			}
			catch (Exception ex)
			{
				if (ex.InnerException != null)
				{
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Tags, "ViewerTagManager.GetTagProperties: " + ex.InnerException.StackTrace);
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the size property for one dynamic vector, creating and queuing it on the first
		/// request so that later calls get the same cached instance. Returns null when either
		/// static field is unset, when the size-property name is null or empty, or when any step
		/// throws.
		/// </summary>
		public static ITagProperty GetDynamicVectorSize(string name)
		{
			TagKey tagKey = null;
			ITagProperty result;
			if (ViewerTagManager.m_tstRTagActions == null || ViewerTagManager.m_tdpDictionaryTags == null)
			{
				return null;
			}
			try
			{
				Monitor.Enter(ViewerTagManager.m_tdpDictionaryTags);
				ITagProperty tagProperty = null;
				tagKey = new TagKey(ViewerTagManager.m_tstRTagActions.GetSizePropertyName(name));
				if (!string.IsNullOrEmpty(tagKey.Name))
				{
					// A key not yet in the dictionary is subscribed on the server, wrapped as a
					// property and queued. Holding the dictionary lock keeps two callers from both
					// adding the key, which Add would reject with an exception.
					if (!ViewerTagManager.m_tdpDictionaryTags.ContainsKey(tagKey))
					{
						tagProperty = ViewerTagManager.CreatePropertyFromServerItem(ViewerTagManager.m_tstRTagActions.SubscribeDynamicSize(name), tagKey);
						ViewerTagManager.m_tdpDictionaryTags.Add(tagKey, tagProperty);
						ViewerTagManager.AddPropertyToSubscribe(tagKey, false);
					}
					else
					{
						tagProperty = ViewerTagManager.m_tdpDictionaryTags[tagKey];
					}
				}
				tagKey = null;
				result = tagProperty;
			}
			catch
			{
				result = null;
			}
			finally
			{
				if (ViewerTagManager.m_tdpDictionaryTags != null)
				{
					Monitor.Exit(ViewerTagManager.m_tdpDictionaryTags);
				}
			}
			return result;
		}

		/// <summary>
		/// Subscribes the size property of every dynamic vector name reported by m_tstRTagActions.
		/// It returns the newly created properties and, when returnSubscribedProps is true, the
		/// already cached ones as well. A null name array yields an empty list. Unlike
		/// GetDynamicVectorSize, exceptions reach the caller once the lock is released.
		/// </summary>
		public static List<ITagProperty> SubscribeDynamicVectorsSizes(bool returnSubscribedProps, bool retrieveDatatype)
		{
			List<ITagProperty> list = new List<ITagProperty>();
			try
			{
				Monitor.Enter(ViewerTagManager.m_tdpDictionaryTags);
				string[] array = ViewerTagManager.m_tstRTagActions.RetrieveDynamicTagsNames(retrieveDatatype);
				bool flag = array == null;
				if (!flag)
				{
					ITagProperty tagProperty = null;
					foreach (string name in array)
					{
						TagKey tagKey = new TagKey(ViewerTagManager.m_tstRTagActions.GetSizePropertyName(name));
						if (!string.IsNullOrEmpty(tagKey.Name))
						{
							if (!ViewerTagManager.m_tdpDictionaryTags.ContainsKey(tagKey))
							{
								tagProperty = ViewerTagManager.CreatePropertyFromServerItem(ViewerTagManager.m_tstRTagActions.SubscribeDynamicSize(name), tagKey);
								ViewerTagManager.m_tdpDictionaryTags.Add(tagKey, tagProperty);
								ViewerTagManager.AddPropertyToSubscribe(tagKey, false);
								list.Add(tagProperty);
							}
							else
							{
								if (returnSubscribedProps)
								{
									list.Add(ViewerTagManager.m_tdpDictionaryTags[tagKey]);
								}
							}
						}
						tagKey = null;
					}
				}
			}
			finally
			{
				Monitor.Exit(ViewerTagManager.m_tdpDictionaryTags);
			}
			return list;
		}

		/// <summary>
		/// Collects the cached properties whose key, with the object reference stripped, equals
		/// dynamicVectorName and whose full name ends in a digit. Keys that match the name but end
		/// in any other character are left out.
		/// </summary>
		public static List<ITagProperty> GetSubscribedDynamicVectorMembers(string dynamicVectorName)
		{
			List<ITagProperty> list = new List<ITagProperty>();
			try
			{
				Monitor.Enter(ViewerTagManager.m_tdpDictionaryTags);
				list = (from kvp in ViewerTagManager.m_tdpDictionaryTags.Cast<KeyValuePair<TagKey, ITagProperty>>()
				where kvp.Key.GetNameWithoutObjectReference() == dynamicVectorName && char.IsDigit(kvp.Key.Name[kvp.Key.Name.Length - 1])
				select kvp.Value).ToList<ITagProperty>();
			}
			finally
			{
				Monitor.Exit(ViewerTagManager.m_tdpDictionaryTags);
			}
			return list;
		}
		#endregion

		#region Private members

		/// <summary>
		/// Server change items and download items are mapped the same way: Type is cast to
		/// EnumTagType and combined with the key, the property index and the value.
		/// </summary>
		private static ITagProperty CreatePropertyFromServerItem(ChangedItemWithTypeServer data, TagKey key)
		{
			return new TagProperty(key, (EnumTagType)data.Type, data.PropertyIndex, data.Value);
		}

		private static ITagProperty CreatePropertyFromDownload(ChangedItemDownload data, TagKey key)
		{
			return new TagProperty(key, (EnumTagType)data.Type, data.PropertyIndex, data.Value);
		}
		#endregion

		#region Extenssions
		// The subscription-key registry: every registered key, the keys still pending for the server and the keys
		// marked for a refresh (RegisterKey, ClearPendingKeys, MarkForRefresh). Created by the static constructor.
		private static HashSet<string> registeredKeys;
		private static HashSet<string> pendingKeys;
		private static HashSet<string> refreshKeys;

		/// <summary>
		/// Adds the key's string form to both the registered and the pending sets. A null key is
		/// ignored, and a repeated key leaves both sets unchanged.
		/// </summary>
		private static void RegisterKey(TagKey key)
		{
			if (key != null)
			{
				Monitor.Enter(ViewerTagManager.m_oLock);
				try
				{
					ViewerTagManager.registeredKeys.Add(key.ToString());
					ViewerTagManager.pendingKeys.Add(key.ToString());
				}
				finally
				{
					Monitor.Exit(ViewerTagManager.m_oLock);
				}
			}
		}

		private static bool IsRegistered(TagKey key)
		{
			bool result;
			if (key != null)
			{
				result = ViewerTagManager.IsRegistered(key.ToString());
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Null, empty or whitespace keys count as unregistered, and the lock is not taken for
		/// them.
		/// </summary>
		private static bool IsRegistered(string key)
		{
			bool result;
			if (string.IsNullOrWhiteSpace(key))
			{
				result = false;
			}
			else
			{
				Monitor.Enter(ViewerTagManager.m_oLock);
				try
				{
					result = ViewerTagManager.registeredKeys.Contains(key);
				}
				finally
				{
					Monitor.Exit(ViewerTagManager.m_oLock);
				}
			}
			return result;
		}

		private static bool UnregisterKey(TagKey key)
		{
			bool result;
			if (key != null)
			{
				result = ViewerTagManager.UnregisterKey(key.ToString());
			}
			else
			{
				result = false;
			}
			return result;
		}

		private static bool UnregisterKey(string key)
		{
			bool result;
			if (string.IsNullOrWhiteSpace(key))
			{
				result = false;
			}
			else
			{
				Monitor.Enter(ViewerTagManager.m_oLock);
				try
				{
					// The non-short-circuit | makes all three Remove calls run, so the key leaves
					// every set. The result is true if any of the sets held it.
					result = ViewerTagManager.registeredKeys.Remove(key) | ViewerTagManager.pendingKeys.Remove(key) | ViewerTagManager.refreshKeys.Remove(key);
				}
				finally
				{
					Monitor.Exit(ViewerTagManager.m_oLock);
				}
			}
			return result;
		}

		/// <summary>
		/// Only the pending set is emptied; the registered and refresh keys stay.
		/// </summary>
		private static void ClearPendingKeys()
		{
			Monitor.Enter(ViewerTagManager.m_oLock);
			try
			{
				ViewerTagManager.pendingKeys.Clear();
			}
			finally
			{
				Monitor.Exit(ViewerTagManager.m_oLock);
			}
		}

		private static void ClearAllKeys()
		{
			Monitor.Enter(ViewerTagManager.m_oLock);
			try
			{
				ViewerTagManager.registeredKeys.Clear();
				ViewerTagManager.pendingKeys.Clear();
				ViewerTagManager.refreshKeys.Clear();
			}
			finally
			{
				Monitor.Exit(ViewerTagManager.m_oLock);
			}
		}

		/// <summary>
		/// Empties the viewer's caches: the subscription-key registry and the property-name cache.
		/// </summary>
		private static void ResetViewerCaches()
		{
			ViewerTagManager.ClearAllKeys();
			ViewerTagManager.RefreshCache();
		}

		/// <summary>
		/// Waits up to a second for a clear that still holds this process's clear-lock mutex, so a stop does not
		/// return while a clear runs, then lets the mutex go.
		/// </summary>
		private static void ClearLockCleanupMutex()
		{
			Mutex mutex;
			// With no such mutex there is no clear to wait for.
			if (!Mutex.TryOpenExisting(ViewerTagManager.CLEAR_LOCK_MUTEX_NAME, out mutex))
			{
				return;
			}
			using (mutex)
			{
				try
				{
					// If the 1000 ms wait times out, the mutex is not owned here, so it is not
					// released.
					if (mutex.WaitOne(1000))
					{
						mutex.ReleaseMutex();
					}
				}
				catch (AbandonedMutexException)
				{
					// The wait took over a mutex whose owner ended without releasing it.
					mutex.ReleaseMutex();
				}
			}
		}

		/// <summary>
		/// Only keys that are already registered can be marked. The method returns false for a null
		/// or unregistered key.
		/// </summary>
		private static bool MarkForRefresh(TagKey key)
		{
			bool result;
			if (key == null)
			{
				result = false;
			}
			else
			{
				string text = key.ToString();
				Monitor.Enter(ViewerTagManager.m_oLock);
				try
				{
					if (!ViewerTagManager.registeredKeys.Contains(text))
					{
						result = false;
					}
					else
					{
						ViewerTagManager.refreshKeys.Add(text);
						result = true;
					}
				}
				finally
				{
					Monitor.Exit(ViewerTagManager.m_oLock);
				}
			}
			return result;
		}

		/// <summary>
		/// Runs a refresh only when the given key is among the marked ones. Under the lock it takes
		/// a snapshot of all marked keys and empties the refresh set. Outside the lock it loads
		/// their properties with GetTagPropertiesWithoutSubscribe and passes them to
		/// ClearViewerOpenSyncedTags. The result tells whether the given key came back in the
		/// loaded dictionary.
		/// </summary>
		private static bool RefreshMarkedKeys(TagKey key)
		{
			if (key == null)
			{
				return false;
			}
			List<string> list = null;
			Monitor.Enter(ViewerTagManager.m_oLock);
			try
			{
				if (!ViewerTagManager.refreshKeys.Contains(key.ToString()) || ViewerTagManager.refreshKeys.Count == 0)
				{
					return false;
				}
				list = ViewerTagManager.refreshKeys.ToList<string>();
				ViewerTagManager.refreshKeys.Clear();
			}
			finally
			{
				Monitor.Exit(ViewerTagManager.m_oLock);
			}
			Dictionary<TagKey, ITagProperty> dictionary = null;
			bool result;
			try
			{
				dictionary = ViewerTagManager.GetTagPropertiesWithoutSubscribe(list);
				ViewerTagManager.ClearViewerOpenSyncedTags(dictionary);
				result = dictionary != null && dictionary.ContainsKey(key);
			}
			finally
			{
				// Whether or not the load succeeds, all three sets are cleared afterwards. Keys
				// registered by other threads while the load ran are dropped as well.
				Monitor.Enter(ViewerTagManager.m_oLock);
				try
				{
					ViewerTagManager.registeredKeys.Clear();
					ViewerTagManager.pendingKeys.Clear();
					ViewerTagManager.refreshKeys.Clear();
				}
				finally
				{
					Monitor.Exit(ViewerTagManager.m_oLock);
				}
			}
			return result;
		}
		#endregion
	}
}
