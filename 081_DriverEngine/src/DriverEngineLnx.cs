/*
 * Connects driver documents to external driver assemblies through reflection, and routes the
 * results and editor events back to tags. ConnectDriver starts a connection either on the calling
 * thread or on a pool thread. CreateDriverItem splits a tag's communication string into an
 * "SvDrivers.DriverItem" instance whose properties are set by name. It records which tags or
 * TagManagers each driver item serves in tagsByObject and TagManagersByItem, and stores per-tag
 * Div/Add numbers in tagValues and previousTagValues. WriteTagValues and ProcessDriverItemsResult
 * update tag quality and comm status, and log only for driver groups configured as logger sources.
 * OnEvent turns editor events into writes, reads, enable and disable steps, and subscription
 * changes.
 */
namespace DriverEngine
{
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using ConfigSuite.ProjectSettings.LogLevel;
    using DriverEditor;
    using Editors;
    using Kernel;
    using Kernel.Engine;
    using Kernel.Helpers;
    using Kernel.Helpers.Drivers;
    using Kernel.Messages;
    using Kernel.Tag;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;

    //funcoes de acesso a interface de driver
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Starts the connection for one document. When isAutoReadEnabledChanged is true it
        /// connects synchronously, so the caller waits until ConnectDriverSync ends. Otherwise it
        /// starts ConnectDriverAsync and returns at once. A null document does nothing.
        /// </summary>
        public void ConnectDriver(DriverDocument doc, bool tryReconnect, bool isAutoReadEnabledChanged)
        {
            if (doc == null) return;

            // The driver status is updated before the changedPaths check, so a document whose key
            // is in changedPaths still gets this status even though no connection follows.
            this.UpdateDriverStatus(doc.GetDriverKey(), 1, 0, null);

            var driverKey = doc.GetDriverKey();
            // A null changedPaths means no key is skipped; a listed driver key stops here without
            // connecting.
            if (this.changedPaths != null && this.changedPaths.Contains(driverKey))
            {
                return;
            }

            if (isAutoReadEnabledChanged)
            {
                ConnectDriverSync(doc, tryReconnect, isAutoReadEnabledChanged);
            }
            else
            {
                // The returned task is not awaited, so this method returns before the connection
                // has finished.
                ConnectDriverAsync(doc, tryReconnect, isAutoReadEnabledChanged);
            }
        }

        /// <summary>
        /// Connects the driver of the document on a pool thread (ConnectDriverSync), so the caller is not blocked.
        /// </summary>
        public async Task ConnectDriverAsync(DriverDocument doc, bool tryReconnect, bool isAutoReadEnabledChanged)
        {
            await Task.Run(() => ConnectDriverSync(doc, tryReconnect, isAutoReadEnabledChanged));
        }

        /// <summary>
        /// Builds one driver item for one tag-like item and binds the tags it serves. The
        /// communication string is split on '¨'. Each segment is assigned to the DriverItem
        /// property named at the same index of configurationValues, and segments past that list go
        /// to StoreTagValue. The item is appended to the document's list in DriverItemsDic. Then a
        /// single tag, a DynamicVector element, a TagManager, or a range of vector elements is
        /// recorded against it. Items that are neither ITagComm nor DynamicVector return before any
        /// driver item is created.
        /// </summary>
        private void CreateDriverItem(DriverDocument doc, ITypeString item, DriverExternDll driverExternDll, Assembly assembly, List<string> configurationValues)
        {
            string commUri = null;
            // For documents that need recompiling, UpdateOldCommunication may supply a converted
            // string; a null or empty result falls back to the item's own CommUri.Item.
            if (doc.NeedRecompileDll)
                commUri = doc.UpdateOldCommunication(item);
            if (string.IsNullOrEmpty(commUri))
            {
                ITagComm tagComm = item as ITagComm;
                if (tagComm != null)
                {
                    commUri = tagComm.CommUri.Item;
                }
                else
                {
                    DynamicVector dynamicVector = item as DynamicVector;
                    if (dynamicVector == null)
                        return;
                    commUri = dynamicVector.CommUri.Item;
                }
            }
            // The instance comes from the loaded driver assembly by type name, so its properties
            // can only be found by reflection below.
            object driverItem = assembly.CreateInstance("SvDrivers.DriverItem");
            // A leading separator is dropped so that segment 0 lines up with
            // configurationValues[0]; for example "¨1¨40001" becomes "1¨40001" and splits into
            // ["1", "40001"].
            if (commUri.StartsWith("¨"))
                commUri = commUri.Substring(1);

            string[] values = commUri.Split('¨');
            int valueIndex = 0;
            // multiIndex is the segment position that holds the element count for multi-device
            // binding; -1 means the document has no such position.
            int multiIndex = JsonHelper.GetMultiIndex(doc.FullName);
            int multiCount = 1;

            foreach (string value in values)
            {
                string propertyName = null;
                // Segments beyond the configured names are extra numbers: with 3 configuration
                // values, segment 3 is handled as Div and segment 4 as Add by StoreTagValue.
                if (configurationValues.Count > valueIndex)
                    propertyName = configurationValues[valueIndex];
                else
                    this.StoreTagValue(value, item, configurationValues, valueIndex);
                if (!string.IsNullOrEmpty(propertyName))
                {
                    // The lookup ignores case and only finds public instance properties; a name
                    // the DriverItem type lacks is skipped without error.
                    PropertyInfo property = driverItem.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
                    if (property != null)
                    {
                        // The segment text is converted with the TypeConverter of the property's
                        // type, so it must be in a form that converter accepts.
                        object convertedValue = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromString(value);
                        property.SetValue(driverItem, convertedValue, (object[])null);
                    }
                    // multiCount is read only from a segment that has a configured name; a
                    // non-numeric value falls back to 1, because a failed TryParse leaves 0. For
                    // example a segment "4" binds four elements.
                    if (multiIndex != -1 && multiIndex == valueIndex && !int.TryParse(value, out multiCount))
                        multiCount = 1;
                }
                ++valueIndex;
            }

            List<object> objectList;
            // The dictionary is created lazily, and each document keeps one list of driver items
            // that grows across calls.
            if (driverExternDll.DriverItemsDic == null)
            {
                driverExternDll.DriverItemsDic = new Dictionary<DriverDocument, List<object>>();
                objectList = new List<object>();
                driverExternDll.DriverItemsDic.Add(doc, objectList);
            }
            else if (driverExternDll.DriverItemsDic.ContainsKey(doc))
            {
                objectList = driverExternDll.DriverItemsDic[doc];
            }
            else
            {
                objectList = new List<object>();
                driverExternDll.DriverItemsDic.Add(doc, objectList);  //adiciona dentro da função 
            }

            objectList.Add(driverItem);

            List<ITag> tagList = new List<ITag>();
            List<TagManager> tagManagerList = new List<TagManager>();

            // With a count of 1 the item binds directly: an ITag binds itself, a DynamicVector
            // binds its element 0, and a TagManager goes to the TagManager list.
            if (multiCount == 1)
            {
                ITag tag = item as ITag;
                if (tag != null)
                {
                    tagList.Add(tag);
                }
                else
                {
                    DynamicVector dynamicVector = item as DynamicVector;
                    if (dynamicVector != null)
                    {
                        // An empty vector is grown to one element so that index 0 exists before it
                        // is read.
                        if (dynamicVector.Size1.ValueInt < 1)
                        {
                            bool createdNew = false;
                            // The named mutex is created on first use with initial ownership. If
                            // this call did not create it, WaitOne takes ownership instead, so the
                            // finally block always releases a mutex this thread holds.
                            if (dynamicVector.mutex == null)
                                dynamicVector.mutex = new Mutex(true, dynamicVector.AtomicName, out createdNew);
                            if (!createdNew)
                                createdNew = dynamicVector.mutex.WaitOne();
                            try
                            {
                                // Checked again under the mutex, so concurrent binders grow it only once.
                                if (dynamicVector.Size1.ValueInt < 1)
                                    dynamicVector.Add(false, true);
                            }
                            finally
                            {
                                dynamicVector.mutex.ReleaseMutex();
                            }
                        }
                        // Element 0 is the tag bound to this driver item.
                        ITag itag = dynamicVector[0] as ITag;
                        if (itag != null)
                        {
                            tagList.Add(itag);
                            // With tag-changed writing on, the element is subscribed under its
                            // name so that its changes reach this engine as "TagChanged" events.
                            if (doc.IsTagChanged)
                                doc.SubscribeTag(itag, null, this, true, this.tagEventsByName, itag.Name.ValueString, "TagChanged");
                        }
                    }
                    else
                    {
                        TagManager tagManager = item as TagManager;
                        if (tagManager != null)
                            tagManagerList.Add(tagManager);
                    }
                }
            }
            else
            {
                // The base tag's stored Add and Div numbers are read so that they can be copied to
                // each element. TryGetValue leaves 0 when none is stored, and 0 then means "not
                // set".
                double tagAddValue = 0.0d;
                double tagDivValue = 0.0d;
                ITag itag = item as ITag;
                if (itag != null)
                {
                    this.previousTagValues.TryGetValue(itag, out tagAddValue);
                    this.tagValues.TryGetValue(itag, out tagDivValue);
                }
                int multipleDevice = -1;
                int multiChannel = -1;
                int multiGroup = -1;
                // GetTagName returns the logical name and fills in the device, channel and group
                // indices. A leading '@' is stripped and added back on the next line, so the
                // enumerator always gets exactly one.
                string logicalName = TagManager.GetTagName(item, ref multipleDevice, ref multiChannel, ref multiGroup);
                if (logicalName.StartsWith("@"))
                    logicalName = logicalName.Substring(1);
                GeneralTagEnumerator generalTagEnumerator = new GeneralTagEnumerator("@" + logicalName, null);
                // Binding goes on only when the first parsed entry reports NoError; otherwise only
                // the fallback after this block can bind the item.
                if (generalTagEnumerator.MoveNext() && generalTagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                {
                    ITypeString typeString = generalTagEnumerator.FindTag(generalTagEnumerator.Current);
                    if (typeString is DynamicVector)
                    {
                        DynamicVector dynamicVector = (DynamicVector)typeString;
                        // The vector is grown to multipleDevice + multiCount elements. For
                        // example, size 2 with multipleDevice 3 and multiCount 2 adds three
                        // elements to reach 5. This branch adds nothing to tagList, so binding
                        // then relies on the fallback below.
                        if (dynamicVector.Size1.ValueInt < multipleDevice + multiCount)
                        {
                            bool createdNew = false;
                            if (dynamicVector.mutex == null)
                                dynamicVector.mutex = new Mutex(true, dynamicVector.AtomicName, out createdNew);
                            if (!createdNew)
                                createdNew = dynamicVector.mutex.WaitOne();
                            try
                            {
                                // Size1 is read once when the loop starts, and one element is
                                // appended per missing slot.
                                for (int index = dynamicVector.Size1.ValueInt; index < multipleDevice + multiCount; ++index)
                                    dynamicVector.Add(false, true);
                            }
                            finally
                            {
                                dynamicVector.mutex.ReleaseMutex();
                            }
                        }
                    }
                    else
                    {
                        AbstractVector abstractVector = typeString as AbstractVector;
                        if (abstractVector != null)
                        {
                            List<AbstractTypeString> tags = abstractVector.GetTags();
                            // multiCount elements are taken from multipleDevice on, capped by the
                            // vector's actual length; with 10 tags, multipleDevice 2 and multiCount 4,
                            // indices 2 to 5 are taken.
                            int count = Math.Min(tags.Count, Math.Max(multipleDevice, 0) + multiCount);
                            // When the vector holds TagManagers, the whole group is subscribed
                            // once with the document's partial path. Tabs in that path are turned
                            // into '/' so that it can match the comm group in SubscribeTagChanges.
                            if (tags.Count > 0 && tags[0] is TagManager)
                            {
                                string partialPath = Paths.GetParcialPath(doc.FullName);
                                if (!string.IsNullOrEmpty(partialPath))
                                    partialPath = partialPath.Replace("\t", "/");
                                this.SubscribeTagChanges(doc, (TagManager)tags[0], partialPath, true, multiCount);
                            }
                            // A negative device index starts at 0, as the Math.Max in the count
                            // above already assumes.
                            if (multipleDevice < 0)
                            {
                                multipleDevice = 0;
                            }
                            for (int index = multipleDevice; index < count; ++index)
                            {
                                ITag tag = tags[index] as ITag;
                                if (tag != null)
                                {
                                    tagList.Add(tag);
                                    // The base tag's Add and Div numbers are copied only when
                                    // nonzero and only to elements that have none yet, so values
                                    // set per element are kept.
                                    if (tagAddValue != 0.0 && !this.previousTagValues.ContainsKey(tag))
                                        this.previousTagValues.Add(tag, tagAddValue);
                                    if (tagDivValue != 0.0 && !this.tagValues.ContainsKey(tag))
                                        this.tagValues.Add(tag, tagDivValue);
                                    if (doc.IsTagChanged)
                                        doc.SubscribeTag(tag, null, this, true, this.tagEventsByName, tag.Name.ValueString, "TagChanged");
                                }
                                else
                                {
                                    TagManager tagManager = tags[index] as TagManager;
                                    if (tagManager != null)
                                    {
                                        // documentTagManagers keeps each TagManager once per
                                        // document; FindDocumentForTypeString later searches it to
                                        // find a TagManager's document.
                                        List<TagManager> documentList;
                                        if (!this.documentTagManagers.TryGetValue(doc, out documentList))
                                        {
                                            documentList = new List<TagManager>();
                                            this.documentTagManagers.Add(doc, documentList);
                                        }
                                        if (!documentList.Contains(tagManager))
                                            documentList.Add(tagManager);
                                        tagManagerList.Add(tagManager);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // If nothing was bound, a plain ITag item binds itself.
            if (tagList.Count == 0 && item is ITag) 
                tagList.Add(item as ITag);
            // Results are keyed by the driver item object, so the result handlers can map an item
            // back to its tags.
            if (tagList.Count > 0 && !this.tagsByObject.ContainsKey(driverItem))
            {
                this.tagsByObject.Add(driverItem, tagList);
            }
            if (tagManagerList.Count > 0 && !this.TagManagersByItem.ContainsKey(driverItem))
            {
                this.TagManagersByItem.Add(driverItem, tagManagerList);
            }
        }

        /// <summary>
        /// Stores an extra numeric segment for an ITag. The position equal to
        /// configurationValues.Count is Div, and Count + 1 is Add. Positions further on are parsed
        /// but not stored. Empty values and non-ITag items are ignored.
        /// </summary>
        private void StoreTagValue(
          string value,
          ITypeString item,
          List<string> configurationValues,
          int indexValue)
        {
            if (string.IsNullOrEmpty(value))
                return;
            if (item is ITag tag)
            {
                // Either separator is changed to the current culture's decimal separator before
                // parsing; under a "." culture "2,5" becomes "2.5".
                if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    if (value.Contains(","))
                        value = value.Replace(",", ".");
                }
                else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," && value.Contains("."))
                    value = value.Replace(".", ",");
                double result;
                if (double.TryParse(value, out result))
                {
                    if (configurationValues.Count == indexValue)//check if is Div
                    {
                        // A zero divisor is refused with a warning, and any Div value stored
                        // earlier stays in place.
                        if (result == 0)
                        {                            
                            var debugName = tag.Name.ValueString; 
                            // Only the last path segment is logged; "Drv/Dev1/T1" is logged as
                            // "T1".
                            if (tag.Name.ValueString.Contains("/"))
                            {                                
                                debugName = tag.Name.ValueString.Split(new[] { '/' }).Last(); 
                            }
                            var message = string.Format(StringTable.Driver_Div_InvalidParam_0, debugName);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, message);
                            return; 
                        }

                        if (this.tagValues.ContainsKey(tag))
                        {
                            this.tagValues[tag] = result;
                        }
                        else
                        {
                            this.tagValues.Add(tag, result);
                        }
                        return;
                    }

                    if (configurationValues.Count + 1 == indexValue)
                    {
                        if (this.previousTagValues.ContainsKey(tag))
                        {
                            this.previousTagValues[tag] = result;
                        }
                        else
                        {
                            this.previousTagValues.Add(tag, result);
                        }
                        return;
                    }
                }
                else
                {
                    // Any position other than Count is named "Add" in the warning, including
                    // positions past Count + 1.
                    var mathOperator = configurationValues.Count == indexValue ? "Div" : "Add";
                    var debugName = tag.Name.ValueString;
                    if (tag.Name.ValueString.Contains("/"))
                    {
                        debugName = tag.Name.ValueString.Split(new[] { '/' }).Last();
                    }
                    var message = string.Format(StringTable.Driver_Div_InvalidParam, debugName, mathOperator);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, message);
                }
            }
        }

        /// <summary>
        /// Subscribes or unsubscribes a document to changes of a tag or vector under its logical
        /// name and indices. When adding, the item's comm group must equal path after '\' is turned
        /// into '/'. Removal skips that check. Items that are neither ITagComm nor DynamicVector
        /// have an empty group, so they can only be removed. A null document, a null item or an
        /// empty path does nothing.
        /// </summary>
        private void SubscribeTagChanges(DriverDocument doc, ITypeString item, string path, bool add, int multiCount = -1)
        {
            if (doc == null || item == null || string.IsNullOrEmpty(path))
                return;

            string group;
            ITagComm tagComm = item as ITagComm;
            if (tagComm != null)
            {
                group = tagComm.CommUri.Group;
            }
            else
            {
                DynamicVector dynamicVector = item as DynamicVector;
                group = dynamicVector != null ? dynamicVector.CommUri.Group : "";
            }

            if (add && group.Replace("\\", "/") != path.Replace("\\", "/"))
                return;

            int multipleDevice = -1;
            int multiChannel = -1;
            int multiGroup = -1;
            string tagName = TagManager.GetTagName(item, ref multipleDevice, ref multiChannel, ref multiGroup);
            if (tagName.StartsWith("@"))
                tagName = tagName.Substring(1);

            doc.SubscribeTag(this, add, this.tagEventsByName, tagName, "TagChanged", multipleDevice, multiChannel, multiGroup, multiCount);
        }

        #region Private Methods

        /// <summary>
        /// Handles one finished write for a tag. It sets the quality to 192, optionally clears the
        /// comm status, and logs a debug line with the written value when the tag's group is
        /// configured. The value comes from the result's ValuesWrited queue, else from its
        /// flattened Values list, else from the tag's current value, and it is used only in that
        /// log message.
        /// </summary>
        private void WriteTagValues(ITag tag, object result, int index, bool resetStatus)
        {
            if (tag == null || result == null)
                return;

            // Quality is set before the group check, so unconfigured groups still get 192.
            tag.Quality.Value = 192;

            if (resetStatus)
                UpdateTagCommStatus(tag, 0, false);

            if (!IsDriverGroupConfigured(tag.CommUri.Group))
                return;

            // Pega o nome do device porque pode haver mais de um na mesma dll
            string deviceName = (tag.Name.ValueString.Contains("/")) ? tag.Name.ValueString.Split('/')[1] : tag.AtomicName;

            object value = null;
            // The result type is checked by reflection. Values is read only when the type has no
            // ValuesWrited property at all, not when that property returns null.
            var drLog = result.GetType().GetProperty("ValuesWrited");

            if (drLog != null)
            {
                var vpd = drLog.GetValue(result) as Queue<object>;

                // Dequeue removes the head of the queue, not the item at that index. index only sets the
                // minimum count, so with index = 2 a queue of three items still yields the first one.
                if (vpd != null && vpd.Count > index)
                {
                    value = vpd.Dequeue();
                }
            }
            else
            {
                var proj = result.GetType().GetProperty("Values");
                if (proj != null)
                {
                    var vp = proj.GetValue(result) as List<object>;
                    if (vp != null)
                    {
                        // Nested lists are flattened so that index counts the leaf values. For
                        // example, [[1,2],[3]] becomes [1,2,3], and index = 2 selects 3.
                        List<object> s = FlattenList(vp);

                        if (s.Count > index)
                        {
                            value = s[index];
                        }
                    }
                }
            }

            // When no written value was found, the tag's own value is logged instead.
            if (value == null)
                value = tag.Value.Value;

            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Driver, string.Format(StringTable.DriverExternDll_WriteFinished, deviceName, value));
        }

        /// <summary>
        /// Make a flat list of nested lists
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static List<object> FlattenList(List<object> input)
        {
            // Recurses only into List<object> elements; arrays or other collections stay as single
            // values, and an empty input gives an empty list.
            List<object> ret = new();
            foreach (var o in input)
            {
                if (o is List<object> l)
                    ret.AddRange(FlattenList(l));
                else
                    ret.Add(o);
            }
            return ret;
        }

        /// <summary>
        /// Trata o erro que vem da dll externa (quando acontece)
        /// </summary>
        /// <param name="driverItem">O objeto que retornou com erro</param>
        /// <param name="errorCode">As flags de erro</param>
        /// <param name="tags">Lista de tags comunicantes</param>
        /// <param name="isRead">Se falso, o retorno foi de write, caso contrário, foi de read</param>
        private void ProcessDriverItemsResult(object driverItem, object errorCode, List<ITagComm> tags, bool isRead)
        {
            // Handles an error returned for one driver item. It finds the extern dll that owns the
            // item, gets the error text once, and sets every tag's comm status to the error code.
            // It logs the error for configured groups and sets quality 0 on each tag, or on each
            // ITag inside a TagManager. An item that no dll owns changes nothing.
            if (externDlls == null)
                return;

            DriverExternDll owner = null;
            bool stopSearch = false;
            if (externDlls != null)
            {
                // Finds the extern dll whose item lists contain driverItem. The inner break only leaves the
                // inner loop and stopSearch is never set, so the scan goes on and the last
                // matching dll wins.
                foreach (var dexd in externDlls.Values)
                {
                    if (stopSearch)
                        break;

                    if (dexd != null && dexd.DriverItemsDic != null)
                    {
                        foreach (var dicList in dexd.DriverItemsDic.Values)
                        {
                            if (dicList.Contains(driverItem))
                            {
                                owner = dexd;
                                break;
                            }
                        }
                    }
                }
            }

            if(owner != null)
            {
                // The error text is looked up once and then reused for every tag in tags.
                var ems = GetDriverErrorInfo(owner, errorCode);

                foreach (var loopTag in tags)
                {
                    // Convert.ToInt32 turns the boxed error code into the int status; a null code
                    // becomes 0.
                    UpdateTagCommStatus(loopTag, Convert.ToInt32(errorCode), (isRead));

                    // Write text and source are the defaults, and read results switch both to the
                    // read variants.
                    string errorWhat = StringTable.DriverExternDll_WriteFinish_Error;
                    RuntimeSource everySource = RuntimeSource.Driver;

                    if (isRead)
                    {
                        errorWhat = StringTable.DriverExternDll_ReadFinish_Error;
                        everySource = RuntimeSource.DriverRead;
                    }

                    // Filtra grupos para não mostrar erros para TagManager.
                    // TagManager pode possuir um grupo com mesmo id de outro driver com dlls
                    if (IsDriverGroupConfigured(loopTag.CommUri.Group))
                    {
                        string deviceName = null;

                        if(loopTag is ITag t)
                            deviceName = t.Name.ValueString.Contains("/") ? t.Name.ValueString.Split('/')[1] : t.AtomicName;
                        else if(loopTag is TagManager tm)
                        {
                            deviceName = Paths.GetParcialPath(tm.Name);
                        }

                        if (string.IsNullOrEmpty(deviceName))
                            continue;

                        RuntimeLogger.Log(MessageSeverity.Error, everySource, string.Format(errorWhat, deviceName, ems));
                    }

                    if (loopTag is ITag tag)
                        SetTagQuality(tag, 0);
                    else if(loopTag is TagManager tg)
                    {
                        foreach (var eTag in tg.FlatTags)
                        {
                            if(eTag is ITag localTag)
                                SetTagQuality(localTag, 0);
                        }
                    }
                }   
            }            
        }

        /// <summary>
        /// Checks whether a document's driver and device are logger sources. When no driver sources
        /// are configured, every document counts as configured, while a null document does not. The
        /// key is cut after the first separator only when that separator is not at index 0.
        /// </summary>
        private bool IsDriverConfiguredForDocument(DriverDocument document)
        {
            string key = null;
            var ret = false;

            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured is null)
                return true;// Caso só tenha Enginees logando.

            if (document == null)
                return ret;

            key = document.FullNameDocument;

            // Either separator is cut, so "Modbus/Dev1" and "Modbus\Dev1" both become "Dev1".
            if (key != null && key.IndexOfAny(new[] { '/', '\\' }) > 0)
                key = key.Substring(key.IndexOfAny(new[] { '/', '\\' }) + 1);

            ret = HasConfiguredDriverItem(document.DriverType, key);

            return ret;
        }

        /// <summary>
        /// Splits a group such as "Modbus/Dev1" into driver "Modbus" and device "Dev1". An empty
        /// group or one without a separator is not configured. A separator at index 0 gives an
        /// empty driver name.
        /// </summary>
        private bool IsDriverGroupConfigured(string group)
        {
            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured is null)
                return true; // Caso só tenha Enginees logando.

            if (!string.IsNullOrEmpty(group))
            {
                var separatorIndex = 0;
                separatorIndex = group.IndexOfAny(new[] { '/', '\\' });

                if (separatorIndex >= 0)
                {
                    var header = group.Substring(0, separatorIndex);
                    string ext = group.Substring(separatorIndex + 1);

                    return HasConfiguredDriverItem(header, ext);
                }
            }

            return false;
        }

        /// <summary>
        /// A trailing "Lnx" is removed so that "ModbusLnx" uses the "Modbus" entry. The device must
        /// match an entry exactly, and string list lookup is case-sensitive. A null device is never
        /// configured.
        /// </summary>
        private bool HasConfiguredDriverItem(string key, string ext)
        {
            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured is null)
                return true; // Caso só tenha Enginees logando.

            if (key.EndsWith("Lnx"))
                key = key.Substring(0, key.Length - 3);

            if (ext == null)
                return false;

            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured.TryGetValue(key, out List<string> s))
            {
                return s.IndexOf(ext) >= 0;
            }

            return false;
        }
        /// <summary>
        /// Maps the driver's numeric severity to a logger level: 0 CriticalError, 1 Error, 2
        /// Warning, 3 Info, and 4 or any other number Debug.
        /// </summary>
        public void Driver_SendLogEvent(int severity, string message)
        {
            MessageSeverity level;
            switch (severity)
            {
                case 0:
                    level = MessageSeverity.CriticalError;
                    break;
                case 1:
                    level = MessageSeverity.Error;
                    break;
                case 2:
                    level = MessageSeverity.Warning;
                    break;
                case 3:
                    level = MessageSeverity.Info;
                    break;
                case 4:
                default:
                    level = MessageSeverity.Debug;
                    break;
            }

            // Messages that arrive while the engine is not running are dropped.
            if(IsRunning)
                RuntimeLogger.Log(level, RuntimeSource.Driver, message);

        }

        /// <summary>
        /// Processar e retorna o erro que veio na Mensagem
        /// </summary>
        /// <param name="externDll"></param>
        /// <param name="errorCode"></param>
        /// <returns>A descrição do erro</returns>
        private string GetDriverErrorInfo(DriverExternDll externDll, object errorCode)
        {
            // Asks the extern dll's runtime object for the text of an error code through its
            // GetErrorInfo method. The MethodInfo is cached on the DriverExternDll after the first
            // lookup. A missing dll, a null or non-integer code, a missing method or a null reply
            // gives Error_NotSpecified.
            string erro = null;

            if (externDll != null && errorCode != null && int.TryParse(errorCode.ToString(), out int code))
            {
                if (externDll.GetErrorInfoMethod == null)
                    externDll.GetErrorInfoMethod = externDll.RuntimeInstance.GetType().GetMethod("GetErrorInfo");

                if (externDll.GetErrorInfoMethod != null)
                {
                    object[] paramErr = { code };
                    object retErr = externDll.GetErrorInfoMethod.Invoke(externDll.RuntimeInstance, paramErr);
                    if (retErr != null)
                    {
                        erro = retErr.ToString();
                    }
                }
            }

            if (erro == null)
            {
                erro = StringTable.Error_NotSpecified;
            }

            return erro;
        }


        /// <summary>
        /// Searches plain items by document first, then the documents' TagManagers, and returns the
        /// first document whose list holds the item, or null. The search is linear over all
        /// documents.
        /// </summary>
        private DriverDocument FindDocumentForTypeString(ITypeString tag)
        {
            if (tag == null)
                return null;

            if (typeStringsByDocument != null)
                foreach (var item in typeStringsByDocument)
                {
                    if (item.Value.Contains(tag))
                        return item.Key;
                }
            
            if (documentTagManagers != null)
                foreach (var item in documentTagManagers)
                {
                    if (item.Value.Cast<ITypeString>().Contains(tag))
                        return item.Key;
                }

            return null;
        }

        #endregion

        /// <summary>
        /// 为编辑器提供事件处理。
        /// </summary>
        /// <param name="ev">事件体。</param>
        public override void OnEvent(IEvent ev)
        {
            // The first element of Info must be a DriverDocument. It is swapped for the instance
            // registered under the same path with '/' separators, so that state kept by this
            // engine is used.
            EngineEventTypes eventType = (EngineEventTypes)ev.Id;
            object[] info = ev.Info as object[];
            DriverDocument driverDocument = info == null || info.Length == 0 ? null : info[0] as DriverDocument;
            if (driverDocument == null)
                return;
            string documentKey = driverDocument.FullName.Replace('\\', '/');
            if (documentsByPath.ContainsKey(documentKey))
                driverDocument = documentsByPath[documentKey];
            bool readOnly = false;
            // The third element, when present, is parsed as a read-only flag; text that does not
            // parse leaves it false.
            if (info.Length > 2)
                bool.TryParse(info[2].ToString(), out readOnly);

            switch (eventType)
            {
                case EngineEventTypes.ValueChanged:
                    {
                        if (!driverDocument.IsEnable)
                            break;
                        // Events raised by this engine are ignored, so values it set itself are
                        // not written back to the driver.
                        if (ev.From != null && ev.From.Engine == this)
                            break;

                        ITagEvent tagEvent = ev as ITagEvent;
                        if (null == tagEvent)
                            break;

                        ITagComm tagComm = null;
                        // A TagManager passed as the second element takes priority over the tag
                        // carried by the event.
                        TagManager tagManager = info.Length > 1 ? info[1] as TagManager : null;
                        if (null != tagManager)
                            tagComm = tagManager as ITagComm;
                        else if (tagEvent.Tag is ITag tag)
                            tagComm = tag;

                        var obj = FindTagOwner(tagComm, driverDocument);
                        if (null == obj)
                            break;

                        string parcialPath = null;
                        // Outside block mode the changed tag's partial path is passed to Write; in
                        // block mode null is passed.
                        if (!driverDocument.WriteOnTagChangedInBlock && tagEvent.Tag is ITag changedTag)
                            parcialPath = Paths.GetParcialPath(changedTag.Name.ValueString);
                        Write(driverDocument, obj, parcialPath);
                        break;
                    }
                case EngineEventTypes.EnableChanged:
                    {
                        // The auto-read setting is read before the read-only check, and a
                        // read-only document stops without changing its enabled state.
                        bool autoRead = IsAutoReadEnabled(driverDocument);
                        if (readOnly)//独立打开文件  
                            break;

                        // EnableChanged updates the document's state first, and the branch below
                        // follows the new IsEnable value.
                        driverDocument.EnableChanged();
                        if (!driverDocument.IsEnable)
                        {
                            string driverkey = driverDocument.GetDriverKey();
                            // A failed registration sets the driver status to -2.
                            if (!RegisterDocument(driverkey, driverDocument))
                                UpdateDriverStatus(driverkey, -2, 0, null);

                            // On disable, auto-read documents finish their auto read, and the
                            // others drop their driver items and stop the refresh timer.
                            if (externDlls.TryGetValue(driverkey, out var ext) && ext.DriverItemsDic.TryGetValue(driverDocument, out var itemList))
                            {
                                if (autoRead)
                                    FinalizeAutoRead(driverDocument, ext);
                                else
                                    itemList.Clear();
                            }
                            if (!autoRead)
                                StopRefreshTimer(driverDocument);

                            if (driverDocument.IsTagChanged && null != typeStringsByDocument
                                && typeStringsByDocument.TryGetValue(driverDocument, out var driverItemList))
                            {
                                foreach (var item in driverItemList)
                                {
                                    string parcialPath = Paths.GetParcialPath(driverDocument.FullName) ?? "";
                                    // Tag-change subscriptions are removed with the same partial
                                    // path form used when they were added.
                                    SubscribeTagChanges(driverDocument, item, parcialPath.Replace("\t", "/"), false, -1);
                                }
                            }
                        }
                        else
                        {
                            // On enable, the driver is initialized, then reading starts as auto
                            // read or through the refresh timer. Tag-change subscriptions are
                            // added again, and values are bound when the document asks for an
                            // update on connect.
                            InitializeDriver(driverDocument, autoRead);
                            if (autoRead)
                            {
                                if (externDlls.TryGetValue(driverDocument.GetDriverKey(), out var ext))
                                    InvokeAutoRead(driverDocument, ext);
                            }
                            else
                                StartRefreshTimer(driverDocument);

                            if (driverDocument.IsTagChanged && null != typeStringsByDocument
                                && typeStringsByDocument.TryGetValue(driverDocument, out var driverItemList))
                            {
                                foreach (var item in driverItemList)
                                {
                                    string parcialPath = Paths.GetParcialPath(driverDocument.FullName) ?? "";
                                    SubscribeTagChanges(driverDocument, item, parcialPath.Replace("\t", "/"), true, -1);
                                }
                            }

                            if (ShouldUpdateValuesOnConnect(driverDocument))
                                BindDocumentValues(driverDocument);
                        }

                        // Both branches end here. When the document needs item subscription and
                        // its dll is registered, the runtime's Subscribe method is called with the
                        // new enabled state. That MethodInfo is cached after the first lookup.
                        if (!JsonHelper.NeedSubscribeItems(driverDocument.FullName))
                            break;

                        string key = driverDocument.GetDriverKey();
                        if (!externDlls.ContainsKey(key))
                            break;
                        var externDll = externDlls[key];

                        var method = externDll.SubscribeMethod;
                        if (null == method)
                        {
                            method = externDll.RuntimeInstance.GetType().GetMethod("Subscribe");
                            externDll.SubscribeMethod = method;
                        }
                        if (null != method)
                        {
                            method.Invoke(externDll.RuntimeInstance, new object[] { driverDocument.IsEnable });
                        }
                        break;
                    }
                case EngineEventTypes.TriggerChanged:
                    if (!driverDocument.IsEnable)
                        break;
                    // Trigger events carry the operation in Aux: "Write" writes the document, and
                    // "Read" reads it. Other values and disabled documents are ignored.
                    if (ev.Aux == "Write")
                    {
                        Write(driverDocument);
                        break;
                    }
                    if (ev.Aux == "Read")
                    {
                        Read(driverDocument, false, false);
                        break;
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
