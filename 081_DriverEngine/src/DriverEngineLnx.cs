namespace DriverEngine
{
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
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

    //funcoes de acesso a interface de driver
    public partial class DriverEngine : AbstractEngine
    {
        public void ConnectDriver(DriverDocument doc, bool tryReconnect, bool isAutoReadEnabledChanged)
        {
            if (doc == null) return;

            this.UpdateDriverStatus(doc.GetDriverKey(), 1, 0, null);

            var driverKey = doc.GetDriverKey();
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
                ConnectDriverAsync(doc, tryReconnect, isAutoReadEnabledChanged);
            }
        }

        private void CreateDriverItem(DriverDocument doc, ITypeString item, DriverExternDll driverExternDll, Assembly assembly, List<string> configurationValues)
        {
            string commUri = null;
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
            object driverItem = assembly.CreateInstance("SvDrivers.DriverItem");
            // Communication settings are a '¨'-separated list; a leading separator is dropped so
            // the first field lines up with index 0 of configurationValues.
            if (commUri.StartsWith("¨"))
                commUri = commUri.Substring(1);

            string[] values = commUri.Split('¨');
            int valueIndex = 0;
            int multiIndex = JsonHelper.GetMultiIndex(doc.FullName);
            int multiCount = 1;

            foreach (string value in values)
            {
                string propertyName = (string)null;
                // Fields past the end of configurationValues are not driver properties: the first
                // extra one is the divide factor and the second the add factor, handled by
                // StoreTagValue.
                if (configurationValues.Count > valueIndex)
                    propertyName = configurationValues[valueIndex];
                else
                    this.StoreTagValue(value, item, configurationValues, valueIndex);
                if (!string.IsNullOrEmpty(propertyName))
                {
                    PropertyInfo property = driverItem.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
                    if (property != (PropertyInfo)null)
                    {
                        // Conversion uses the property's TypeDescriptor converter, so a field that
                        // cannot be converted to the property type throws here and the item is not
                        // registered.
                        object convertedValue = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromString(value);
                        property.SetValue(driverItem, convertedValue, (object[])null);
                    }
                    // The field at the multi index holds how many consecutive devices this item
                    // covers; a non-numeric value falls back to a single device.
                    if (multiIndex != -1 && multiIndex == valueIndex && !int.TryParse(value, out multiCount))
                        multiCount = 1;
                }
                ++valueIndex;
            }

            List<object> objectList;
            // Driver items are grouped per document; the list is created on first use so later
            // items of the same document append to it.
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
                        // An empty dynamic vector gets one element so that index 0 below exists;
                        // the named mutex serializes the resize with other holders of the same
                        // atomic name.
                        if (dynamicVector.Size1.ValueInt < 1)
                        {
                            dynamicVector.mutex = new Mutex(true, dynamicVector.AtomicName, out bool createdNew);
                            // When the mutex already existed, initiallyOwned was not granted, so
                            // ownership must be taken with WaitOne before resizing and releasing.
                            if (!createdNew)
                                createdNew = dynamicVector.mutex.WaitOne();
                            dynamicVector.Add(false, true);
                            dynamicVector.mutex.ReleaseMutex();
                        }
                        ITag itag = dynamicVector[0] as ITag;
                        if (itag != null)
                        {
                            tagList.Add(itag);
                            if (doc.IsTagChanged)
                                doc.SubscribeTag(itag, (ITagComm)null, (IEngine)this, true, this.tagEventsByName, itag.Name.ValueString, "TagChanged");
                        }
                    }
                    else
                    {
                        TagManager tagManager = item as TagManager;
                        if (tagManager != (TagManager)null)
                            tagManagerList.Add(tagManager);
                    }
                }
            }
            else
            {
                // For a multi-device item, the scaling factors stored for the source tag are
                // copied to every expanded tag that has none yet; a factor of 0 means none and is
                // not copied.
                double tagAddValue = 0.0d;
                double tagDivValue = 0.0d;
                ITag itag = item as ITag;
                if (itag != null)
                {
                    this.tagAddDoubleValuePolyDict.TryGetValue(itag, out tagAddValue);
                    this.tagValues.TryGetValue(itag, out tagDivValue);
                }
                int multipleDevice = -1;
                int multiChannel = -1;
                int multiGroup = -1;
                string logicalName = TagManager.GetTagName(item, ref multipleDevice, ref multiChannel, ref multiGroup);
                // The name may come with a leading '@'; it is stripped and re-added so the
                // enumerator always receives exactly one.
                if (logicalName.StartsWith("@"))
                    logicalName = logicalName.Substring(1);
                GeneralTagEnumerator generalTagEnumerator = new GeneralTagEnumerator("@" + logicalName, (Dictionary<string, string>)null);
                if (generalTagEnumerator.MoveNext() && generalTagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.SUCCESS)
                {
                    ITypeString typeString = generalTagEnumerator.FindTag((ITagInfo)generalTagEnumerator.Current);
                    if (typeString is DynamicVector)
                    {
                        DynamicVector dynamicVector = (DynamicVector)typeString;
                        // The vector is grown until it has room for multipleDevice + multiCount
                        // elements; with multipleDevice 2 and multiCount 3, a vector of size 4
                        // gets one new element to reach 5.
                        if (dynamicVector.Size1.ValueInt < multipleDevice + multiCount)
                        {
                            dynamicVector.mutex = new Mutex(true, dynamicVector.AtomicName, out bool createdNew);
                            if (!createdNew)
                                createdNew = dynamicVector.mutex.WaitOne();
                            for (int index = dynamicVector.Size1.ValueInt; index < multipleDevice + multiCount; ++index)
                                dynamicVector.Add(false, true);
                            dynamicVector.mutex.ReleaseMutex();
                        }
                    }
                    else
                    {
                        AbstractVector abstractVector = typeString as AbstractVector;
                        if (abstractVector != null)
                        {
                            List<AbstractTypeString> tags = abstractVector.GetTags();
                            // At most multiCount elements are taken, capped by the vector's actual
                            // length; with 10 tags and multiCount 4, indices start at
                            // multipleDevice and stop before 4.
                            int count = Math.Min(tags.Count, multiCount);
                            // A vector of tag groups subscribes the whole group once, using the
                            // document's partial path with tabs turned into '/' as the group path.
                            if (tags.Count > 0 && tags[0] is TagManager)
                            {
                                string partialPath = Paths.GetParcialPath(doc.FullName);
                                if (!string.IsNullOrEmpty(partialPath))
                                    partialPath = partialPath.Replace("\t", "/");
                                this.SubscribeTagChanges(doc, (TagManager)tags[0], partialPath, true, multiCount);
                            }
                            // A negative device index means none was given, so iteration starts at
                            // the first element.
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
                                    if (tagAddValue != 0.0 && !this.tagAddDoubleValuePolyDict.ContainsKey(tag))
                                        this.tagAddDoubleValuePolyDict.Add(tag, tagAddValue);
                                    if (tagDivValue != 0.0 && !this.tagValues.ContainsKey(tag))
                                        this.tagValues.Add(tag, tagDivValue);
                                    if (doc.IsTagChanged)
                                        doc.SubscribeTag(tag, (ITagComm)null, (IEngine)this, true, this.tagEventsByName, tag.Name.ValueString, "TagChanged");
                                }
                                else
                                {
                                    TagManager tagManager = tags[index] as TagManager;
                                    if (tagManager != (TagManager)null)
                                    {
                                        List<TagManager> documentList;
                                        // Tag groups are also remembered per document, without
                                        // duplicates, independently of the per-item list below.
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
            // Falls back to the item itself when no tags were collected, so a tag whose multi
            // expansion found nothing is still linked to its driver item.
            if (tagList.Count == 0 && item is ITag) 
                tagList.Add(item as ITag);
            // Only the first tag list and tag group list registered for a driver item are kept;
            // later ones for the same object are ignored.
            if (tagList.Count > 0 && !this.tagsByObject.ContainsKey(driverItem))
            {
                this.tagsByObject.Add(driverItem, tagList);
            }
            if (tagManagerList.Count > 0 && !this.TagManagersByItem.ContainsKey(driverItem))
            {
                this.TagManagersByItem.Add(driverItem, tagManagerList);
            }
        }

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
                // The separator is swapped to the current culture's one before parsing, because
                // TryParse uses the current culture; "1,5" becomes "1.5" under a '.' culture.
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
                    // The field right after the configuration values is the divide factor; zero is
                    // rejected with a warning since it would be a division by zero.
                    if (configurationValues.Count == indexValue)//check if is Div
                    {
                        if (result == 0)
                        {                            
                            var debugName = tag.Name.ValueString; 
                            // Only the last path segment of the tag name is shown in the warning;
                            // "Area/Line/Temp" is logged as "Temp".
                            if (tag.Name.ValueString.Contains("/"))
                            {                                
                                debugName = tag.Name.ValueString.Split(new[] { '/' }).Last(); 
                            }
                            var message = string.Format(StringTable.Driver_Div_InvalidParam_0, debugName);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.Kernel, message);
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

                    // The second field after the configuration values is the add factor; zero is
                    // stored here as is, unlike the divide factor.
                    if (configurationValues.Count + 1 == indexValue)
                    {
                        if (this.tagAddDoubleValuePolyDict.ContainsKey(tag))
                        {
                            this.tagAddDoubleValuePolyDict[tag] = result;
                        }
                        else
                        {
                            this.tagAddDoubleValuePolyDict.Add(tag, result);
                        }
                        return;
                    }
                }
                else
                {
                    // An unparsable value is reported as Div or Add by its position; values at
                    // further positions are labelled Add.
                    var mathOperator = configurationValues.Count == indexValue ? "Div" : "Add";
                    var debugName = tag.Name.ValueString;
                    if (tag.Name.ValueString.Contains("/"))
                    {
                        debugName = tag.Name.ValueString.Split(new[] { '/' }).Last();
                    }
                    var message = string.Format(StringTable.Driver_Div_InvalidParam, debugName, mathOperator);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.Kernel, message);
                }
            }
        }

        private void SubscribeTagChanges(DriverDocument doc, ITypeString item, string path, bool add, int multiCount = -1)
        {
            // Without a document, item or path there is nothing to subscribe against, so the call
            // does nothing.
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
                // Items that are neither comm tags nor dynamic vectors get an empty group, which
                // never matches a non-empty path when adding.
                group = dynamicVector != null ? dynamicVector.CommUri.Group : "";
            }

            // When adding, only items whose communication group equals the path are subscribed,
            // comparing with '\' and '/' treated alike; removal skips this check.
            if (add && group.Replace("\\", "/") != path.Replace("\\", "/"))
                return;

            int multipleDevice = -1;
            int multiChannel = -1;
            int multiGroup = -1;
            string tagName = TagManager.GetTagName(item, ref multipleDevice, ref multiChannel, ref multiGroup);
            if (tagName.StartsWith("@"))
                tagName = tagName.Substring(1);

            // The device, channel and group indices from GetTagName stay -1 when the name carries
            // none, and are passed through unchanged.
            doc.SubscribeTag((IEngine)this, add, this.tagEventsByName, tagName, "TagChanged", multipleDevice, multiChannel, multiGroup, multiCount);
        }
    }
}
