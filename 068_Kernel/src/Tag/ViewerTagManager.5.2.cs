/*
 * Static facade through which viewer code reads tag properties, subscribes tags and edits dynamic
 * vectors, handing almost all of the work to the shared tag client `_tagClient`. Subscribed
 * properties are cached in the shared `_tagProperties` dictionary, keyed by TagKey. A lookup
 * reuses a cached entry and otherwise adds a subscription only while CanAddSubscriptions is true.
 * The dynamic-size methods lock `_tagProperties` with Monitor while they check, create and
 * register size properties, so the cache and the client's subscription list stay in step. Removal
 * from a dynamic vector is serialized per vector name and process by a named Mutex, and the index
 * is checked against the current size before the client is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.Internationalization;
using ConfigSuite.RuntimeConfiguration;
using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Interfaces;
using Kernel.Messages;
using ServiceCommonTypes.Tags;
using ServicesDefinition;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using ServiceCommonTypes.Communication;
using ServiceCommonTypes.Communication.TRes;
using ServiceCommonTypes.Serializables;
using Kernel.Services.Communication.CommunicationProtocol.ContractFirst.UI;
using Kernel.Services.Communication.CommunicationProtocol;
using System.Threading;
using ConfigSuite.ProjectSettings.ProgramElements.Archestra;

namespace Kernel.Tag
{
    public partial class ViewerTagManager
    {
        /// <summary>
        /// Returns the cached property for tagKey, subscribing it first when allowed. Returns null
        /// on a null key, when subscriptions are closed or when the subscription fails.
        /// syncSubscription is forwarded unchanged to AddNewSubscription.
        /// </summary>
        public static ITagProperty GetTagProperty(TagKey tagKey, bool syncSubscription = false)
        {
            ITagProperty tagProp = null;
            try
            {
                if (tagKey == null)
                {
                    return null;
                }

                // Short-circuit: a cached key is read directly without subscribing. Otherwise
                // AddNewSubscription must report success before the indexer below is used.
                if (_tagProperties.ContainsKey(tagKey) ||
                    (CanAddSubscriptions && AddNewSubscription(tagKey, syncSubscription)))
                {
                    tagProp = _tagProperties[tagKey];
                }
            }
            catch (Exception e)
            {
                // Exceptions are swallowed and null is returned. A log entry is written only when
                // the exception wraps an inner one, and it records only that inner stack trace.
                if (e.InnerException != null)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Tags, "ViewerTagManager.GetTagProperty: " + e.InnerException.StackTrace);
                }
            }
            return tagProp;
        }

        /// <summary>
        /// Subscribes the chosen property indexes of one tag name through _AddSubscription and
        /// returns the result keyed by int. Returns null when subscriptions are closed or on any
        /// exception.
        /// </summary>
        public static Dictionary<int, ITagProperty> GetTagProperties(string name, List<byte> propertiesIndexes)
        {
            try
            {
                if (!CanAddSubscriptions)
                {
                    return null;
                }
                return _AddSubscription(name, propertiesIndexes);
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Tags, "ViewerTagManager.GetTagProperties: " + e.InnerException.StackTrace);
                }
                return null;
            }
        }


        /// <summary>
        /// Batch form for several tag names, with the same null result when subscriptions are
        /// closed and the same swallowed exceptions as the single-name overload.
        /// </summary>
        public static Dictionary<TagKey, ITagProperty> GetTagsProperties(List<string> names)
        {
            try
            {
                if (!CanAddSubscriptions)
                {
                    return null;
                }
                return _AddSubscription(names);
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Tags, "ViewerTagManager.GetTagProperties: " + e.InnerException.StackTrace);
                }
                return null;
            }
        }

        /// <summary>
        /// Batch form that also limits the subscription to the given property indexes.
        /// </summary>
        public static Dictionary<TagKey, ITagProperty> GetTagsProperties(List<string> names, List<byte> properties)
        {
            try
            {
                if (!CanAddSubscriptions)
                {
                    return null;
                }
                return _AddSubscription(names, properties);
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Tags, "ViewerTagManager.GetTagProperties: " + e.InnerException.StackTrace);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the property that holds a dynamic vector's size, creating and subscribing it on
        /// first use. Returns null when the client or cache is missing, when the client gives no
        /// size property name, or on any exception.
        /// </summary>
        public static ITagProperty GetDynamicVectorSize(string name)
        {
            if (_tagClient == null || _tagProperties == null)
            {
                return null;
            }

            try
            {
                ITagProperty tagProp = null;
                // The lock covers the check, the Add and AddPropertyToSubscribe, so two threads
                // cannot both pass the ContainsKey test for the same key and both create it.
                Monitor.Enter(_tagProperties);

                TagKey key = new TagKey(_tagClient.GetSizePropertyName(name));
                // An empty size name leaves tagProp null, so the method returns null without
                // touching the cache.
                if (!String.IsNullOrEmpty(key.Name))
                {
                    if (!_tagProperties.ContainsKey(key))
                    {
                        tagProp = _CreateTagPropertyFromChangedItem(_tagClient.SubscribeDynamicSize(name), key);

                        _tagProperties.Add(key, tagProp);
                        // The new cache entry is registered with the client right after it is
                        // added, so later updates for key.Name and PropertyIndex find a matching
                        // cached property.
                        _tagClient.AddPropertyToSubscribe(key.Name, key.PropertyIndex, false);
                    }
                    else
                    {
                        tagProp = _tagProperties[key];
                    }
                }
                key = null;
                return tagProp;
            }
            catch
            {
                return null;
            }
            finally
            {
                // The guard keeps Exit from being called on a null dictionary.
                if (_tagProperties != null)
                {
                    Monitor.Exit(_tagProperties);
                }
            }
        }

        /// <summary>
        /// Subscribes the size property of every dynamic tag the client lists and returns the newly
        /// created properties. When returnSubscribedProps is true it also returns the ones already
        /// cached. retrieveDatatype is passed to RetrieveDynamicTagsNames, and with no catch,
        /// client exceptions propagate to the caller.
        /// </summary>
        public static List<ITagProperty> SubscribeDynamicVectorsSizes(bool returnSubscribedProps, bool retrieveDatatype)
        {
            List<ITagProperty> ret = new List<ITagProperty>();
            try
            {
                Monitor.Enter(_tagProperties);

                string[] dynamicTags = _tagClient.RetrieveDynamicTagsNames(retrieveDatatype);
                if (dynamicTags != null)
                {
                    ITagProperty tagProp = null;
                    foreach (string name in dynamicTags)
                    {
                        TagKey key = new TagKey(_tagClient.GetSizePropertyName(name));
                        if (!String.IsNullOrEmpty(key.Name))
                        {
                            if (!_tagProperties.ContainsKey(key))
                            {
                                ChangedItemWithTypeServer value = _tagClient.SubscribeDynamicSize(name);

                                // Builds the TagProperty inline, with the same mapping as
                                // _CreateTagPropertyFromChangedItem.
                                tagProp = new TagProperty(key, (EnumTagType)value.Type, value.PropertyIndex, value.Value);

                                _tagProperties.Add(key, tagProp);
                                _tagClient.AddPropertyToSubscribe(key.Name, key.PropertyIndex, false);

                                ret.Add(tagProp);
                            }
                            else
                            {
                                // Example: if tag A is new and tag B is already cached, the list
                                // is [A] when this flag is false and [A, B] when it is true.
                                if (returnSubscribedProps)
                                {
                                    ret.Add(_tagProperties[key]);
                                }
                            }
                        }
                        key = null;
                    }
                }
            }
            finally
            {
                Monitor.Exit(_tagProperties);
            }
            return ret;
        }

        /// <summary>
        /// Collects cached properties whose name starts with the vector name followed by "[". For
        /// example, "Vec" matches "Vec[0]" and "Vec[3].X" but not "Vector[0]" or "Vec" itself. Only
        /// members already subscribed are found, since nothing is subscribed here.
        /// </summary>
        public static List<ITagProperty> GetSubscribedDynamicVectorMembers(string dynamicVectorName)
        {
            List<ITagProperty> ret = new List<ITagProperty>();

            try
            {
                Monitor.Enter(_tagProperties);

                ret = _tagProperties.Where(x => x.Key != null && x.Key.Name != null && x.Key.Name.StartsWith(dynamicVectorName + "["))
                                    .Select(x => x.Value)
                                    .ToList();
            }
            finally
            {
                Monitor.Exit(_tagProperties);
            }

            return ret;
        }

        /// <summary>
        /// Casts the untyped client result. A value of any other type throws InvalidCastException,
        /// which the catch-all in GetDynamicVectorSize turns into a null result.
        /// </summary>
        private static ITagProperty _CreateTagPropertyFromChangedItem(object value, object address)
        {
            ChangedItemWithTypeServer itemClient = (ChangedItemWithTypeServer)value;

            return new TagProperty(address, (EnumTagType)itemClient.Type, itemClient.PropertyIndex, itemClient.Value);
        }

        /// <summary>
        /// The same mapping, applied to download items.
        /// </summary>
        private static ITagProperty _CreateTagPropertyFromChangedItemForDownload(object value, object address)
        {
            ChangedItemDownload itemClient = (ChangedItemDownload)value;

            return new TagProperty(address, (EnumTagType)itemClient.Type, itemClient.PropertyIndex, itemClient.Value);
        }

        /// <summary>
        /// Asks the client for the property text of a tag and normalizes it with
        /// TagKey.FormatTagName. Returns an empty string when there is no client.
        /// </summary>
        public static string GetPropertyFromName(string tagName)
        {
            if (_tagClient != null)
            {
                return TagKey.FormatTagName(_tagClient.GetPropertyFromName(tagName));
            }
            return "";
        }

        /// <summary>
        /// With no client these lookups return empty arrays rather than null, so callers such as
        /// GetTagAllMembers can read Length directly.
        /// </summary>
        public static string[] GetTagValues(string tagName, string members)
        {
            if (_tagClient != null)
            {
                return _tagClient.GetTagValues(tagName, members);
            }
            return new string[0];
        }

        public static string[] GetTagMembers(string tagName)
        {
            if (_tagClient != null)
            {
                return _tagClient.GetTagMembers(tagName);
            }
            return new string[0];
        }

        /// <summary>
        /// Recursively flattens a tag's member tree into its leaf names. A tag with members
        /// contributes the leaves of its members, and a tag without members contributes itself.
        /// Example: S has members S.a and S.b, and S.b has members S.b.x and S.b.y, so the result
        /// is [S.a, S.b.x, S.b.y]. With no client the result is [tagName].
        /// </summary>
        public static List<string> GetTagAllMembers(string tagName)
        {
            List<string> ret = new List<string>();

			string[] subTags = GetTagMembers(tagName);

            if (subTags.Length > 0)
            {
                foreach (string subTag in subTags)
                {
                    ret.AddRange(GetTagAllMembers(subTag));
                }
            }
            else
            {
                ret.Add(tagName);
            }

            return ret;
        }

        /// <summary>
        /// Expands a tag name into value names through the client, then subscribes them all through
        /// GetTagsProperties. Returns an empty dictionary when there is no client, or null when
        /// subscriptions are closed.
        /// </summary>
        public static Dictionary<TagKey, ITagProperty> GetTagsPropertiesFromTagName(string tagName)
        {
            List<string> tagsStr = GetTagValues(tagName, "").ToList();

            if (_tagClient == null)
            {
                return new Dictionary<TagKey, ITagProperty>();
            }
            return GetTagsProperties(tagsStr);
        }

        /// <summary>
        /// Returns an empty array when there is no client.
        /// </summary>
        public static int[] GetAlarmPropsIndex(string tagName, string prop)
        {
            if (_tagClient != null)
            {
                return _tagClient.GetAlarmPropsIndex(tagName, prop);
            }
            return new int[0];
        }

        public static string GetTagType(string tagName)
        {
            if (_tagClient != null)
            {
                return _tagClient.GetTagType(tagName);
            }
            return "";
        }

        /// <summary>
        /// Does nothing when there is no client.
        /// </summary>
        public static void ChangeTagProperty(string propertyName, object value)
        {
            if (_tagClient == null)
            {
                return;
            }

            _tagClient.ChangeTagProperty(propertyName, value);
        }

        /// <summary>
        /// Forwards all name/value pairs to the client in one call.
        /// </summary>
        public static void ChangeTagProperty(Dictionary<string, object> properties)
        {
            _tagClient.ChangeTagProperty(properties);
        }

        /// <summary>
        /// Returns the client's int result unchanged, and both flags are forwarded as given.
        /// </summary>
        public static int AddTagToDynamicVector(String vectorName, Dictionary<string, object> properties,
                                                bool canPauseUnpause = true, bool canSaveManager = true)
        {
            return _tagClient.AddTagToDynamicVector(vectorName, properties, canPauseUnpause, canSaveManager);
        }

        /// <summary>
        /// Removes one element of a dynamic vector after checking index against the vector's
        /// current size. An index out of range logs a warning and removes nothing.
        /// </summary>
        public static void RemoveTagFromDynamicVector(String vectorName, int index, bool isRemovingTun,
                                                      bool canPauseUnpause = true)
        {
            Mutex mut = null;
            try
            {
                // The mutex name joins the vector name and the process Guid, so removals of the
                // same vector queue behind each other while other vectors proceed in parallel.
                String mutName = vectorName + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
                bool createdMyOwn = false;
                // With initiallyOwned set to true, a call that creates the mutex already owns it.
                // Otherwise the call does not own it and must wait.
                mut = new Mutex(true, mutName, out createdMyOwn);

                if (!createdMyOwn)
                {
                    //Aguarda o termino da remoção do outro usuario
                    mut.WaitOne();
                }

                // The size is read only after the mutex is held, so it includes any removal that
                // finished just before. Example: size 3 accepts indexes 0 to 2, while 3 and -1 are
                // rejected.
                int dynamicLength = GetTagSize(vectorName, 0);

                if (index < 0 || index >= dynamicLength)
                {
                    MessageData message = new MessageData(
                        String.Format(StringTable.RemoveDynamicVector_InvalidIndex, vectorName), "");
                    RuntimeLogger.Log(MessageSeverity.Warning, message);
                    return;
                }

                _tagClient.RemoveTagFromDynamicVector(vectorName, index, isRemovingTun, canPauseUnpause);
            }
            finally
            {
                // Released in finally, so the early return for a bad index also frees the mutex
                // for the next waiter.
                if (mut != null)
                {
                    mut.ReleaseMutex();
                    mut.Dispose();
                    mut = null;
                }
            }
        }

        /// <summary>
        /// Forwards directly to the client.
        /// </summary>
        public static int DynamicLength(string tagName)
        {
            return _tagClient.DynamicLength(tagName);
        }

        public static int GetTagSize(string tagName, int dim)
        {
            return _tagClient.GetTagSize(tagName, dim);
        }

        /// <summary>
        /// Clears only when dimension 0 holds at least one element, so an empty vector causes no
        /// client call.
        /// </summary>
        public static void ClearDynamicVector(String vectorName, bool isRemovingTun, bool canPauseUnpause = true)
        {
            if (GetTagSize(vectorName, 0) > 0)
            {
                _tagClient.ClearDynamicVector(vectorName, isRemovingTun, canPauseUnpause);
            }
        }

        /// <summary>
        /// Forwards the data source and column paths to the client.
        /// </summary>
        public static MultiTagViewerRowConfig[] GetMTVRowConfiguration(string dataSource, string[] columnsPaths)
        {
            return _tagClient.GetMTVRowConfiguration(dataSource, columnsPaths);
        }

        public static string[] GetMTVColumnsFields(string dataSource, string[] columnsPaths)
        {
            return _tagClient.GetMTVColumnsFields(dataSource, columnsPaths);
        }

        public static List<TagPickerFeederItem> RetrieveFeederItems()
        {
            return _tagClient.RetrieveFeederItems();
        }

        public static string GetFullTagName(string tagName)
        {
            return _tagClient.GetFullTagName(tagName);
        }

        /// <summary>
        /// Returns the client's validation text. With no client it returns the engine-error string,
        /// so callers get a message rather than null.
        /// </summary>
        public static string IsValidTag(string tagName, string type, bool adressesITag, bool acceptTagIndex,
                                        bool acceptsScreenTag, bool acceptsDynamicVector)
        {
            if (_tagClient != null)
            {
                return _tagClient.IsValidTag(tagName, type, adressesITag, acceptTagIndex, acceptsScreenTag,
                                             acceptsDynamicVector);
            }
            return StringTable.ViewerTagManager_EngineError;
        }

        /// <summary>
        /// With no client it returns a one-element array holding the engine-error text, not an
        /// empty array.
        /// </summary>
        public static string[] GetChartCategoryTagNames(string tagName)
        {
            if (_tagClient != null)
            {
                return _tagClient.GetChartCategoryTagNames(tagName);
            }
            return new string[] { StringTable.ViewerTagManager_EngineError };
        }

        /// <summary>
        /// Same fallback as GetChartCategoryTagNames when there is no client.
        /// </summary>
        public static string[] GetChartValuesName(string tagName, int chartType, string serieName)
        {
            if (_tagClient != null)
            {
                return _tagClient.GetChartValuesName(tagName, chartType, serieName);
            }
            return new string[] { StringTable.ViewerTagManager_EngineError };
        }
    }
}
