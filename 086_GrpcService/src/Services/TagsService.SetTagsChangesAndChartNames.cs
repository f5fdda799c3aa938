/*
 * Applies client-written tag values to kernel tag properties, and serves change lists and chart
 * name lists over gRPC. SetTags matches each incoming item to an event in _subscribedEvents by
 * TagKey, checks numeric writes, writes values that differ under PermissionHandler's server-update
 * lock, and, if anything changed, appends one snapshot to every list in _stateInfoWithTypeServers.
 * GetChanges goes the other way: it registers or reuses those keyed events, counts their
 * references in _eventIdMap, and returns current values. The chart-name vector is sent in three
 * calls that share _importStream: InitGetChartValuesNameVector creates and fills it, and
 * FinalizeGetChartValuesNameVector releases it.
 */
using Grpc.AspNetCore.Server.Model;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Security;
using Kernel.Tag;
using ProtoBuf;
using Logger = Kernel.Helpers.Logger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Grpc.Core.Metadata;
using static Kernel.Tag.TagManager;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
        // TagManager.SavedVersion as last sent by GetChanges; a change marks the reply NeedsReload.
        private static int lastSentSavedVersion;

        #region Methods
        /// <summary>
        /// Always returns an empty reply. Accepted changes reach clients only through the snapshot
        /// queued in _stateInfoWithTypeServers.
        /// </summary>
        public override Task<SetTagsReply> SetTags(SetTagsRequest request, Grpc.Core.ServerCallContext context)
        {
            // A null or empty conversion result skips all work and goes straight to the empty
            // reply.
            ServiceCommonTypes.Tags.ChangedItem[]? values = HelpersGrpc.ConvertProtobuf.CovertToChangedItems(request.Items.ToArray<ChangedItemProto>());

            bool itemsHasChanged = false;

            if (values != null && values.Length > 0)
            {
                ServiceCommonTypes.Tags.StateInfoWithTypeServer newData = new ServiceCommonTypes.Tags.StateInfoWithTypeServer();
                // TagsData has one slot per request item, and slot i matches request item i. Slots
                // for skipped or rejected items stay null, so three items where only the second
                // changes give [null, entry, null].
                newData.TagsData = new ServiceCommonTypes.Tags.ChangedItemWithTypeServer[values.Length];

                // The static is updated at once, so only the first SetTags call after SavedVersion
                // moves gets NeedsReload true. Later calls at the same version get false.
                if (lastSentSavedVersion != TagManager.SavedVersion)
                {
                    newData.NeedsReload = true;
                    lastSentSavedVersion = TagManager.SavedVersion;
                }
                else
                    newData.NeedsReload = false;

                for (int i = 0; i < values.Length; i++)
                {

                    ServiceCommonTypes.Tags.ChangedItem item = values[i];

                    if (item != null && item.Key != null)
                    {
                        ServiceCommonTypes.Tags.TagKey key = new ServiceCommonTypes.Tags.TagKey(item);

                        // Items whose key has no event registered by GetChanges are ignored
                        // without any reply data.
                        if (_subscribedEvents != null && _subscribedEvents.Count > 0 && _subscribedEvents.ContainsKey(key))
                        {
                            IEvent evt = _subscribedEvents[key];

                            #region Kernel
                            if (evt.Info is ITagProperty)
                            {
                                ITagProperty tagProperty = evt.Info as ITagProperty;

                                // Viewer tags are skipped entirely. If Tag is not an ITag, the
                                // null-coalescing yields false, so the item is not skipped here.
                                if (!((tagProperty.Tag as ITag)?.IsViewerTag ?? false))
                                {
                                    if (tagProperty.Tag is ITagNumeric)
                                    {
                                        // Because && binds tighter than ||, this reads as (index 9
                                        // or 10 and MinMaxValueChanging refuses) or (index 0 and
                                        // ValueChanging refuses). Any other index is not checked.
                                        if ((tagProperty.Index == 9 ||
                                            tagProperty.Index == 10) &&
                                            !((TagNumeric)tagProperty.Tag).MinMaxValueChanging(tagProperty, 0, item.Value) ||
                                            tagProperty.Index == 0 &&
                                            !((TagNumeric)tagProperty.Tag).ValueChanging(tagProperty, 0, item.Value))
                                        {
                                            // sent event to client so he can set old value
                                            tagProperty.SendEvents();
                                            // continue leaves TagsData[i] null and does not set
                                            // itemsHasChanged, so a refused write adds nothing to
                                            // the snapshot.
                                            tagProperty = null;
                                            continue;
                                        }
                                    }

                                    if (tagProperty != null && tagProperty.Tag is ITag)
                                    {
                                        // A change is detected if the runtime types differ or the
                                        // string forms differ. A stored int 5 and an incoming
                                        // string "5" therefore count as changed even though both
                                        // print as 5.
                                        if ((tagProperty.Value.GetType() != item.Value.GetType()) ||
                                            tagProperty.Value.ToString() != item.Value.ToString())
                                        {
                                            itemsHasChanged = true;
                                            // IsServerUpdate is raised only around the write and
                                            // lowered again once the lock is released.
                                            PermissionHandler.IsServerUpdate = true;

                                            // The shared lock object is created lazily on first
                                            // use.
                                            if (PermissionHandler.ServerUpdateLocker == null)
                                                PermissionHandler.ServerUpdateLocker = new object();

                                            lock (PermissionHandler.ServerUpdateLocker)
                                            {
                                                object value = null;
                                                // DateTime properties are parsed through
                                                // ProtobufConverter and compared as DateTime. All
                                                // other types are compared as strings. When the
                                                // values are equal, value stays null and nothing is
                                                // written.
                                                if (tagProperty.Type == Kernel.Tag.EnumTagType.DateTime)
                                                {
                                                    System.DateTime dtValue = ProtobufConverter.ConvertToDatetime(item.Value.ToString());
                                                    if (tagProperty.ValueDateTime != dtValue)
                                                    {
                                                        value = dtValue;
                                                    }
                                                }
                                                else
                                                {
                                                    string stValue = Convert.ToString(item.Value);
                                                    if (tagProperty.ValueString != stValue)
                                                    {
                                                        value = stValue;
                                                    }
                                                }

                                                if (value != null)
                                                {
                                                    // The viewer id is passed as text, so the property
                                                    // write carries which client made it.
                                                    tagProperty.SetValueFromClient(value, item.ViewerId.ToString());
                                                }
                                            }

                                            PermissionHandler.IsServerUpdate = false;
                                            object itemValue = tagProperty.Tag;
                                            string tagName = (string)(tagProperty.Tag as ITag).Name.Value;

                                            // Keeps only the part after the last slash:
                                            // "Area/Sub/Pump1" becomes "Pump1".
                                            if (tagName.Contains('/'))
                                                tagName = tagName.Substring(tagName.LastIndexOf('/') + 1);

                                            // The event is set only when the property still
                                            // differs from the incoming value after the write.
                                            if (tagProperty.CompareTo(item.Value) != 0)
                                                evt.Set();

                                            newData.TagsData[i] = new ServiceCommonTypes.Tags.ChangedItemWithTypeServer();
                                            newData.TagsData[i].Key = item.Key;
                                            newData.TagsData[i].PropertyIndex = item.PropertyIndex;
                                            newData.TagsData[i].Type = (int)tagProperty.Type;
                                            newData.TagsData[i].ViewerId = item.ViewerId;
                                            // The snapshot echoes the client's value, not the
                                            // value read back from the property.
                                            newData.TagsData[i].Value = values[i].Value;
                                        }
                                    }

                                }

                                tagProperty = null;
                            }
                            #endregion

                        }

                        key = null;
                    }
                }

                // The same newData instance is added to every consumer's list, so all consumers
                // share one object.
                if (itemsHasChanged)
                {
                    lock (_stateInfoWithTypeServers)
                    {
                        foreach (KeyValuePair<string, List<ServiceCommonTypes.Tags.StateInfoWithTypeServer>> _changedItem in _stateInfoWithTypeServers)
                        {
                            _changedItem.Value.Add(newData);
                        }
                    }
                }

                if (values != null)
                    values = null;
            }

            return Task.FromResult(new SetTagsReply());
        }

        /// <summary>
        /// Yields one ChangedItem per requested property index, in dictionary order. Unresolved or
        /// dummy entries get Key "" so the counts still match: {"A":[0,1], "B":[0]} with B missing
        /// gives three items, the third with an empty key. It empties the caller's dictionary. On
        /// any exception it logs and returns an empty array.
        /// </summary>
        private ServiceCommonTypes.Tags.ChangedItem[] GetChanges(Dictionary<string, List<byte>> values, string consumerId)
        {
            List<ServiceCommonTypes.Tags.ChangedItem> sc = new List<ServiceCommonTypes.Tags.ChangedItem>();

            try
            {
                #region Kernel
                ITypeString changedTag = null;
                int actual = 0;
                foreach (string tagName in values.Keys)
                {
                    changedTag = GetRuntimeTagFromTagName(tagName);
                    // An entry is dummy when the name resolves to nothing, or resolves to an ITag
                    // that IsDummyTag flags.
                    bool isDummy = changedTag == null || (changedTag is ITag && IsDummyTag((ITag)changedTag));
                    List<byte> propIndices = values[tagName];

                    foreach (byte propIndex in propIndices)
                    {
                        // The item is added first and then filled through sc[actual]. Each branch
                        // increments actual exactly once, so actual always points at the item just
                        // added.
                        sc.Add(new ServiceCommonTypes.Tags.ChangedItem());
                        if (isDummy)
                        {
                            sc[actual].Key = "";
                            actual++;
                        }
                        else
                        {
                            ITagProperty propertyTag = null;
                            if (changedTag is ITag)
                            {
                                propertyTag = ((ITag)changedTag).GetProperty(propIndex);
                            }
                            else if (changedTag is DynamicVector)
                            {
                                if (propIndex == ((Vector1Dim)changedTag).Size1.Index)
                                    propertyTag = ((Vector1Dim)changedTag).Size1;
                            }

                            if (propertyTag == null || IsDummyTag(propertyTag.Tag as ITag))
                            {
                                sc[actual].Key = "";
                                actual++;

                                propertyTag = null;
                            }
                            else
                            {
                                ServiceCommonTypes.Tags.TagKey key = new ServiceCommonTypes.Tags.TagKey(tagName, propertyTag.Index);
                                IEvent evt = null;

                                // The lock keeps the check and the add together, so two consumers
                                // cannot both create an event for the same key.
                                lock (_subscribedEvents)
                                {
                                    if (!_subscribedEvents.ContainsKey(key))
                                    {
                                        // The first request for a key creates an asynchronous
                                        // event with a process-wide unique id, subscribes it to
                                        // the property, and starts its reference count at 1.
                                        evt = _tagsEngine.CreateEvent(Kernel.Engine.EngEventType.Simple, Kernel.Tag.TagEventType.Asynchronous);
                                        evt.Id = Interlocked.Increment(ref _eventIdCounter);
                                        evt.Info = propertyTag;

                                        if (evt.ViewerIds == null)
                                            evt.ViewerIds = new List<string>();

                                        evt.ViewerIds.Add(consumerId);

                                        propertyTag.Subscribe(evt, true, false);
                                        _subscribedEvents.Add(key, evt);
                                        _eventIdMap.Add(evt.Id, 1);
                                    }
                                    else
                                    {
                                        // Later requests reuse the event, raise its reference
                                        // count, and add the consumer to its viewer list.
                                        evt = _subscribedEvents[key];
                                        _eventIdMap[evt.Id]++;

                                        if (evt.ViewerIds == null)
                                            evt.ViewerIds = new List<string>();

                                        evt.ViewerIds.Add(consumerId);
                                    }
                                }

                                sc[actual].Key = key.Name;
                                sc[actual].PropertyIndex = key.PropertyIndex;
                                if (propertyTag.Type == EnumTagType.DateTime)
                                {
                                    // DateTime values are formatted with the project's separator
                                    // format in the invariant culture, so the text does not depend
                                    // on server culture.
                                    sc[actual].Value = propertyTag.ValueDateTime.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    // Non-DateTime values are passed on as the property's own
                                    // Value object.
                                    sc[actual].Value = propertyTag.Value;
                                }
                                // The client receives the event id in EventHashCode.
                                sc[actual].EventHashCode = evt.Id;

                                propertyTag = null;
                                key = null;
                                evt = null;

                                actual++;
                            }
                        }
                    }

                    changedTag = null;
                    propIndices = null;
                }
                #endregion

                // The caller's lists and dictionary are cleared here as a side effect, after all
                // entries have been read.
                foreach (KeyValuePair<string, List<byte>> old in values)
                {
                    old.Value.Clear();
                }
                values.Clear();
                values = null;

                return sc.ToArray();
            }
            catch (Exception ex)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex);
                // Items built before the failure are discarded, and an empty array is returned
                // instead.
                return new ServiceCommonTypes.Tags.ChangedItem[0];
            }
            finally
            {
                // ToArray has already copied the items, so clearing sc does not affect the
                // returned array.
                sc.Clear();
                sc = null;
            }
        }

        /// <summary>
        /// Resolves the requested name. A DynamicVector or any other non-ITag container gives the
        /// names of all ITags that GetAllITags collects. A plain ITag gives just the requested
        /// name. An unresolved name gives an empty list.
        /// </summary>
        public override Task<GetChartCategoryTagNamesReply> GetChartCategoryTagNames(GetChartCategoryTagNamesRequest request, Grpc.Core.ServerCallContext context)
        {
            string[]? tagNames = null;
            ITypeString runtimeTag = TagManager.GetRuntimeTagFromTagName(request.TagName);
            if (runtimeTag != null)
            {
                if (runtimeTag is DynamicVector)
                {

                    List<ITag> tags = new List<ITag>();
                    TagManager.GetAllITags(runtimeTag, tags);

                    tagNames = new string[tags.Count];
                    int actual = 0;
                    foreach (ITag tag in tags)
                    {
                        tagNames[actual] = tag.Name!.ValueString;
                        actual++;
                    }
                }
                else if (runtimeTag is ITag)
                {
                    // A single tag is returned under the name the client sent, not the tag's
                    // stored name.
                    tagNames = new string[1] { request.TagName };
                }
                else
                {
                    List<ITag> tags = new List<ITag>();
                    TagManager.GetAllITags(runtimeTag, tags);

                    tagNames = new string[tags.Count];
                    int actual = 0;
                    foreach (ITag tag in tags)
                    {
                        tagNames[actual] = tag.Name!.ValueString;
                        actual++;
                    }
                }
            }

            // A null name array collapses to an empty category list.
            return Task.FromResult(new GetChartCategoryTagNamesReply() { Categories = { tagNames ?? new string[0] } });
        }

        public override Task<GetChartValuesNameReply> GetChartValuesName(GetChartValuesNameRequest request, Grpc.Core.ServerCallContext context)
        {
            // When GetSerieItems returns null, the reply is sent with an empty Values list.
            string[]? result = GetSerieItems(request.TagName, request.SerieName);

            GetChartValuesNameReply reply;
            if (result == null)
                reply = new GetChartValuesNameReply();
            else
            {
                reply = new GetChartValuesNameReply();
                reply.Values.Add(result);
            }

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Flattens every requested entry into one name array. Strings that parse as double pass
        /// through unchanged; other strings expand through GetSerieItems, with "0" standing in when
        /// that returns null. ["1.5","T"] with T giving ["a","b"] becomes ["1.5","a","b"].
        /// </summary>
        public override Task<GrpcProto.Protos.InitGetChartValuesNameVectorReply> InitGetChartValuesNameVector(InitGetChartValuesNameVectorRequest request, Grpc.Core.ServerCallContext context)
        {
            string[] requestedNames = request.TagNames.ToArray();
            List<string[]> results = new List<string[]>();
            string[]? stringNames = null;
            int totalLength = 0;
            bool success = false;

            for (int i = 0; i < requestedNames.Length; i++)
            {
                string[]? names = null;
                string tempName = requestedNames[i];
                double isNumber = 0.0d;

                // Double.TryParse uses the current culture to decide what counts as a number.
                if (Double.TryParse(tempName, out isNumber))
                {
                    names = new string[] { tempName };
                }
                else
                {
                    names = GetSerieItems(tempName, request.SerieName);
                    if (names == null)
                        names = new string[1] { "0" };
                }

                results.Add(names);
                totalLength += names.Length;
            }

            // Lengths are summed in the first pass, so the flat array is allocated once at its
            // final size.
            stringNames = new string[totalLength];
            int acutal = 0;
            foreach (string[] names in results)
            {
                foreach (string name in names)
                {
                    stringNames[acutal] = name;
                    acutal++;
                }
            }

            try
            {
                // protobuf-net writes the array into a new stream, which is then rewound so
                // reading starts at the first byte. Any failure is reported as HasInitialized
                // false, not as an exception.
                _importStream = new System.IO.MemoryStream();
                Serializer.Serialize(_importStream, stringNames);
                _importStream.Seek(0, System.IO.SeekOrigin.Begin);
                success = true;
            }
            catch
            {
                success = false;
            }

            return Task.FromResult(new InitGetChartValuesNameVectorReply() { HasInitialized = success });
        }

        public override Task<ReadChartValuesNameVectorReply> ReadChartValuesNameVector(ReadChartValuesNameVectorRequest request, Grpc.Core.ServerCallContext context)
        {
            // When GetChartValuesNameStream returns null, the reply is sent with no bytes.
            byte[]? result = GetChartValuesNameStream();

            ReadChartValuesNameVectorReply reply;
            if (result == null)
                reply = new ReadChartValuesNameVectorReply();
            else
            {
                reply = new ReadChartValuesNameVectorReply();
                // ByteString.CopyFrom copies the bytes into an immutable protobuf buffer.
                reply.FileBytes = Google.Protobuf.ByteString.CopyFrom(result);
            }

            return Task.FromResult(reply);
        }

        public override Task<FinalizeGetChartValuesNameVectorReply> FinalizeGetChartValuesNameVector(FinalizeGetChartValuesNameVectorRequest request, Grpc.Core.ServerCallContext context)
        {
            // Finalize does nothing while _importStream is null, so repeated calls are harmless.
            // Otherwise it also drops _importBuffer together with the stream.
            if (_importStream != null)
            {
                _importStream.Flush();
                _importStream.Close();
                _importStream.Dispose();
                _importStream = null;
                _importBuffer = null;
            }

            return Task.FromResult(new FinalizeGetChartValuesNameVectorReply());
        }
        #endregion Methods
    }
}
