/*
 * Sends tag and structure values to an externally loaded driver through reflection, keeping
 * writers of the same item in line and writes to the same driver one at a time. WriteThread first
 * puts the calling thread's id in a wait queue for each item, waits up to the document timeout for
 * its turn, then locks the driver's dynamic class. Under that lock it turns each item's tags into
 * a name-to-value map, loads the values into the item's Values property and invokes the driver's
 * Write with the document's configuration. When a single structure member is written, some item
 * properties are rewritten for that call and restored afterwards; if the driver reports it is not
 * connected, tag quality is set to zero and nothing is sent. CombineWriteStructuresName,
 * FormatValueList and CollectTagValues build the member address, the log text and the nested value
 * lists, and EnqueueThread and DequeueThread maintain the wait queues.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Tag;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using DriverEditor;
using System.Linq;
using System.Runtime.Loader;
using Kernel.Helpers.Drivers;
using Kernel.Helpers;
using Kernel;
using Kernel.Engine;
using Kernel.Messages;
using System.Text.RegularExpressions;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Method that sending write tag, or full structure to driver for writing.
        /// It can run in a single instance (task), when isolated tag writing
        /// or in a thread collection (list of tasks) when document writing tags.
        /// System waits to write ends in isolated mode to
        /// update UI. In document mode system dont wait while task ends
        /// because system has a cyclic UI updating.
        /// </summary>
        /// <param name="doc">Driver tag's document.</param>
        /// <param name="items">Write items (<see cref="ITag"/> or <see cref="TagManager"/>).</param>
        /// <param name="singleTagName">Single tag name is null when document is writing.</param>
        public void WriteThread(DriverDocument doc, List<object> items, string singleTagName)
        {
            // With no document, a finishing document or a stopped engine, the method returns
            // before queueing anything.
            if (doc == null || doc.IsFinishing || IsStopped)
                return;

            // The managed thread id is this call's key in every item queue; the finally block
            // removes it again, so each return inside the try leaves no id behind.
            int threadId = Environment.CurrentManagedThreadId;
            try
            {
                // Every item is queued before the driver lookup, so a concurrent writer of the
                // same item already sees this thread in line.
                foreach (var item in items)
                {
                    EnqueueThread(threadId, item);
                }

                // Writing only happens when an external driver is registered under the document's
                // driver key; otherwise the call does nothing beyond queueing and dequeueing.
                var key = doc.GetDriverKey();
                if (externDlls != null && externDlls.ContainsKey(key))
                {
                    var dynamicClass = externDlls[key];

                    // Check if is tag or structure and assign object write array.
                    if (dynamicClass.RuntimeInstance == null || items == null)
                        return;

                    // IsConnected is an optional reflected method; when the driver has none, the
                    // write goes ahead without a connection check.
                    var isConnectedMethod = dynamicClass.IsConnected;
                    if (isConnectedMethod != null)
                    {
                        // The result is compared as upper-cased text, so only a value whose string
                        // form is FALSE, such as a boolean false, counts as disconnected; null or
                        // any other value lets the write proceed.
                        var isConnected = isConnectedMethod.Invoke(dynamicClass.RuntimeInstance, null);

                        if (isConnected != null && isConnected.ToString().ToUpper() == "FALSE")
                        {
                            // Every tag reached through the items gets quality 0, so readers see
                            // those values as not written.
                            foreach (var item in items)
                            {
                                if (tagsByObject.TryGetValue(item, out List<ITag>? referenceTags))
                                {
                                    foreach (var referenceTag in referenceTags)
                                    {
                                        // Tag write action.
                                        SetTagQuality(referenceTag, 0);
                                    }
                                }
                                else if (TagManagersByItem.TryGetValue(item, out List<TagManager>? tagManagers))
                                {
                                    // A structure item clears quality on all of its flat tags,
                                    // including those nested in records and arrays.
                                    foreach (TagManager tagManager in tagManagers)
                                    {
                                        foreach (ITag referenceTag in tagManager.FlatTags)
                                        {
                                            // Tag write action.
                                            SetTagQuality(referenceTag, 0);
                                        }
                                    }
                                }
                            }

                            // if document writing say that document cannot connect.
                            if (IsDriverConfiguredForDocument(doc))
                            {
                                // Several items mean a document write, logged once for the whole
                                // document; a single item is logged once per tag or per structure.
                                if (items.Count > 1)
                                {
                                    RuntimeLogger.Log(
                                            ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info,
                                            Kernel.Messages.RuntimeSource.Driver,
                                            $"Document: '{doc.Name}' write error - Not Connected");
                                }
                                else
                                {
                                    if (tagsByObject.TryGetValue(items[0], out List<ITag>? referenceTags))
                                    {
                                        foreach (var referenceTag in referenceTags)
                                        {
                                            // A tag name with a slash is logged by its second
                                            // segment, so 'Line1/Motor' gives 'Motor'; without a
                                            // slash the atomic name is used. The same rule names
                                            // the values sent in the write below.
                                            var tagName = referenceTag.Name.ValueString.Contains("/") ? referenceTag.Name.ValueString.Split('/')[1] : referenceTag.AtomicName;
                                            RuntimeLogger.Log(
                                            ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info,
                                                Kernel.Messages.RuntimeSource.Driver,
                                                $"Document: '{doc.Name}' | Item: '{tagName}' write error - Not Connected");
                                        }
                                    }

                                    // For this log both maps are checked, so an item present in
                                    // both is logged twice; the quality loop above uses only the
                                    // first map that matches.
                                    if (TagManagersByItem.TryGetValue(items[0], out List<TagManager>? tagManagers))
                                    {
                                        foreach (TagManager tagManager in tagManagers)
                                        {
                                            // Structures are logged by the partial path of the tag
                                            // manager's name.
                                            var tagName = Paths.GetParcialPath(tagManager.Name);
                                            RuntimeLogger.Log(
                                            ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info,
                                                Kernel.Messages.RuntimeSource.Driver,
                                                $"Document: '{doc.Name}' | Item: '{tagName}' write error - Not Connected");
                                        }
                                    }
                                }
                            }

                            // The finally block removes this thread from the item queues
                            // filled above.
                            return;
                        }
                    }

                    // Write is looked up by name once and cached on the dynamic class, so later
                    // calls skip the reflection; a driver with no Write method gets nothing sent.
                    var writeMethod = dynamicClass.WriteMethod;
                    if (writeMethod == null)
                    {
                        writeMethod = dynamicClass.RuntimeInstance.GetType().GetMethod("Write");
                        dynamicClass.WriteMethod = writeMethod;
                    }

                    if (writeMethod != null)
                    {
                        foreach (var item in items)
                        {
                            // Wait while another thread is first in the queue of the item, at most the document timeout.
                            // The wait is outside the driver lock below, so the thread first in the queue can take it meanwhile.
                            int waitStep = 10;
                            // The budget is the timeout plus one step: with Timeout 100 it starts
                            // at 110, and after at most 11 sleeps of 10 ms the thread goes on even
                            // if it is still not first in line.
                            int remainingTime = doc.Timeout + waitStep;
                            bool waiting = IsQueueHeadMismatch(threadId, item);
                            while (waiting)
                            {
                                Thread.Sleep(waitStep);
                                remainingTime -= waitStep;
                                if (remainingTime <= 0)
                                    break;

                                waiting = IsQueueHeadMismatch(threadId, item);
                            }
                        }

                        // Locking the dynamic class makes writes to one driver instance run one
                        // after another, and keeps the property rewriting and its restore below
                        // from overlapping between threads.
                        lock (dynamicClass)
                        {
                            // For each item whose structure properties are rewritten for a single
                            // member write, holds the property names and their prior values so the
                            // finally block can put them back.
                            Dictionary<object, (
                                                (string, object) GetStructureInfo,
                                                (string, object) Messages,
                                                (string, object) ExecutableTable)>? updateGetStructureInfo = null;

                            // The write list is a new instance of the Write method's second
                            // parameter type, which must have a parameterless constructor and
                            // implement IList for the Add calls below.
                            var tagsToWrite = Activator.CreateInstance(writeMethod.GetParameters()[1].ParameterType);
                            var valuesProperty = dynamicClass.ValuesProperty;
                            foreach (var item in items)
                            {
                                // useUcp only turns on debug logging of the sent values; with
                                // several tags, the group of the last tag decides.
                                bool useUcp = false;
                                // Maps the name each value is sent under to its value; adding the
                                // same name twice throws, and the outer catch then logs it and
                                // ends the call.
                                var dictionaryInstanceParameters = new Dictionary<string, object>();
                                // A plain tag item contributes one named value per referenced tag,
                                // after offset and factor scaling.
                                if (tagsByObject.TryGetValue(item, out List<ITag>? referenceTags))
                                {
                                    foreach (var referenceTag in referenceTags)
                                    {
                                        // Multiple items, write specific array positions, items with indexers.
                                        object referenceTagValue = referenceTag.Value.Value;

                                        // Item offset.
                                        if (previousTagValues.TryGetValue(referenceTag, out var fixedOffset))
                                        {
                                            // Calculate fixed offset.
                                            if (double.TryParse(referenceTagValue.ToString(), out double referenceTagValueDoubleFo))
                                                referenceTagValue = referenceTagValueDoubleFo - fixedOffset;
                                        }

                                        // Item factor.
                                        if (tagValues.TryGetValue(referenceTag, out var factor))
                                        {
                                            // A value that does not parse as a number is sent
                                            // unscaled. Example: value 50 with stored offset 10
                                            // becomes 40; factor 2 then gives 80, factor -4 gives
                                            // 40 / 4 = 10, and factor 0 leaves 40.
                                            if (double.TryParse(referenceTagValue.ToString(), out double referenceTagValueDouble))
                                            {
                                                // Calculate factor.
                                                if (factor != 0.0)
                                                {
                                                    if (factor > 0) // Multiplication
                                                    {
                                                        referenceTagValue = referenceTagValueDouble * factor;
                                                    }
                                                    else // Division
                                                    {
                                                        // A negative factor encodes a divisor, so -4 divides
                                                        // by 4.
                                                        factor = Math.Abs(factor);
                                                        referenceTagValue = referenceTagValueDouble / factor;
                                                    }

                                                    // Round when dealing with an integer value.
                                                    if (referenceTag.Type == EnumTagType.Integer)
                                                    {
                                                        // Integer tags are rounded to whole numbers with
                                                        // Math.Round's default round-half-to-even rule: 5 /
                                                        // 2 = 2.5 becomes 2, while 7 / 2 = 3.5 becomes 4.
                                                        if (double.TryParse(referenceTagValue.ToString(), out double referenceTagValueRounded))
                                                            referenceTagValue = Math.Round(referenceTagValueRounded, 0);
                                                    }
                                                }
                                            }
                                        }

                                        // Values are named by the segment after the first slash,
                                        // or by the atomic name when there is no slash.
                                        var tagName = referenceTag.Name.ValueString.Contains("/") ? referenceTag.Name.ValueString.Split('/')[1] : referenceTag.AtomicName;

                                        dictionaryInstanceParameters.Add(tagName, referenceTagValue);
                                        useUcp = IsDriverGroupConfigured(referenceTag.CommUri.Group);
                                    }
                                }
                                else if (TagManagersByItem.TryGetValue(item, out List<TagManager>? tagManagers))
                                {
                                    foreach (TagManager tagManager in tagManagers)
                                    {
                                        // Structure writing write complete structure (cannot write by array).
                                        if (string.IsNullOrEmpty(singleTagName))
                                        {
                                            // A document write sends the whole structure as one
                                            // nested value list under its partial path, so array
                                            // members are not written one by one.
                                            useUcp = IsDriverGroupConfigured(tagManager.CommUri.Group);

                                            var tagName = Paths.GetParcialPath(tagManager.Name);
                                            dictionaryInstanceParameters.Add(tagName, CollectTagValues(tagManager));
                                        }
                                        // Tag writing structures or arrays.
                                        else
                                        {
                                            // Created only on the single member path, because only
                                            // that path changes item properties that must be
                                            // restored.
                                            if (updateGetStructureInfo == null)
                                                updateGetStructureInfo = new Dictionary<object, ((string, object), (string, object), (string, object))>();

                                            // Single tag or single index tag writing.
                                            string dataCollectionFieldName = "";
                                            string messagesFieldName = "";
                                            string executableTableFieldName = "";

                                            object? oldDataCollectionValue = null;
                                            object? oldMessagesValue = null;
                                            object? oldExecutableTableValue = null;

                                            // GetStructureInfo is reflected once and cached like
                                            // Write; without it nothing is added for this item and
                                            // the loop ends.
                                            var getStructureInfoMethod = dynamicClass.GetStructureInfoMethod;
                                            if (getStructureInfoMethod == null)
                                            {
                                                getStructureInfoMethod = dynamicClass.RuntimeInstance.GetType().GetMethod("GetStructureInfo");
                                                dynamicClass.GetStructureInfoMethod = getStructureInfoMethod;
                                            }

                                            // Must know the specific structure information to be able to write tag.
                                            if (getStructureInfoMethod != null)
                                            {
                                                // Entries 0, 1 and 2 of the result name the address,
                                                // messages and executable table properties of the
                                                // item. A null result ends handling of this item's
                                                // structures, so the item is sent with no values.
                                                var getStructureInfo = getStructureInfoMethod.Invoke(dynamicClass.RuntimeInstance, null) as string[];
                                                if (getStructureInfo == null)
                                                    break;

                                                if (getStructureInfo.Length > 0)
                                                {
                                                    dataCollectionFieldName = getStructureInfo[0];

                                                    // The property name comes from the driver and is
                                                    // looked up on the item; if the item has no such
                                                    // property, the address is not rewritten.
                                                    PropertyInfo? driverStructureDataPropertyInfo = item.GetType().GetProperty(dataCollectionFieldName);

                                                    if (driverStructureDataPropertyInfo != null)
                                                    {
                                                        oldDataCollectionValue = driverStructureDataPropertyInfo.GetValue(item);
                                                        if (oldDataCollectionValue != null)
                                                        {
                                                            // Length is read by name from the item. When it is
                                                            // null the length stays 1, and text that is not an
                                                            // integer makes TryParse set it to 0; in both cases
                                                            // CombineWriteStructuresName carries over no index.
                                                            object? lengthSafelyObj = item.GetType().GetProperty("Length").GetValue(item);
                                                            int lengthSafely = 1;
                                                            if (lengthSafelyObj != null)
                                                            {
                                                                // Security instance switch. But any instance must have a Length property.
                                                                int.TryParse(lengthSafelyObj.ToString(), out lengthSafely);
                                                            }
                                                          
                                                            // Update driver structure data collection.
                                                            var newStructureName = CombineWriteStructuresName(oldDataCollectionValue.ToString(), singleTagName, lengthSafely);

                                                            // The address is pointed at the single member for
                                                            // this write: 'DB10' with tag 'Motor[3].Speed' and
                                                            // length 5 becomes 'DB10[3].Speed'. The old value
                                                            // was saved above so it can be restored.
                                                            driverStructureDataPropertyInfo.SetValue(item, newStructureName);
                                                        }
                                                    }

                                                    // The value sent comes from the runtime tag named by
                                                    // singleTagName, not from the tag manager's own
                                                    // tags; if no such tag exists, the item is sent with
                                                    // an empty value list.
                                                    ITag? referenceTag = TagManager.GetRuntimeTagFromTagName(singleTagName) as ITag;
                                                    if (referenceTag != null)
                                                    {
                                                        useUcp = IsDriverGroupConfigured(referenceTag.CommUri.Group);

                                                        var tagName = Paths.GetParcialPath(referenceTag.Name.ValueString);
                                                        dictionaryInstanceParameters.Add(tagName, referenceTag.Value.Value);
                                                    }
                                                }

                                                if (getStructureInfo.Length > 1)
                                                {
                                                    // The messages property is set to a path resolved
                                                    // from the structure definition, using the tag name
                                                    // segments after the first dot; for 'Motor[3].Speed'
                                                    // that is 'Speed'. An empty result leaves the
                                                    // property unchanged.
                                                    messagesFieldName = getStructureInfo[1];

                                                    PropertyInfo driverStructureMessagesPropertyInfo = item.GetType().GetProperty(messagesFieldName);
                                                    if (driverStructureMessagesPropertyInfo != null)
                                                    {
                                                        if (driverStructures.TryGetValue(tagManager.StringType, out DriverStructure? driverDocBase))
                                                        {
                                                            oldMessagesValue = driverStructureMessagesPropertyInfo.GetValue(item);

                                                            var tagNameStructureSplit = singleTagName.Split('.');
                                                            // Structure name is Position[0]\\Position[1].\\Position[2].
                                                            var structureMessageName = ResolveValuePath(driverDocBase, tagNameStructureSplit.Skip(1).ToArray());

                                                            // Update driver structure Message
                                                            if (!string.IsNullOrEmpty(structureMessageName))
                                                                driverStructureMessagesPropertyInfo.SetValue(item, structureMessageName);
                                                        }
                                                    }
                                                }

                                                if (getStructureInfo.Length > 2)
                                                {
                                                    // The executable table property is forced to 1 for
                                                    // this write, and its previous value is kept for the
                                                    // restore.
                                                    executableTableFieldName = getStructureInfo[2];

                                                    PropertyInfo driverStructurePortPropertyInfo = item.GetType().GetProperty(executableTableFieldName);
                                                    if (driverStructurePortPropertyInfo != null)
                                                    {
                                                        oldExecutableTableValue = driverStructurePortPropertyInfo.GetValue(item);

                                                        // Update driver structure ExecuteTable
                                                        driverStructurePortPropertyInfo.SetValue(item, 1);
                                                    }
                                                }

                                                // Blocking system to revert possible changes states in structure.
                                                updateGetStructureInfo.Add(item, (
                                                                                 new(dataCollectionFieldName, oldDataCollectionValue),
                                                                                 new(messagesFieldName, oldMessagesValue),
                                                                                 new(executableTableFieldName, oldExecutableTableValue)));


                                                // Records for each item the member name of its
                                                // latest single write, replacing any earlier name;
                                                // the lock is taken on the dictionary itself.
                                                lock (SingleTagNames)
                                                {
                                                    // Updating last instance tag name writed (the specific StructureTag).
                                                    if (SingleTagNames.ContainsKey(item))
                                                        SingleTagNames[item] = singleTagName;
                                                    else
                                                        SingleTagNames.Add(item, singleTagName);
                                                }
                                            }

                                            // A single member write handles only the first tag
                                            // manager of the item; the break also ends the loop
                                            // when GetStructureInfo is missing.
                                            break;
                                        }
                                    }
                                }

                                // The item's change time is reset to now whether or not it already
                                // had one. The thread id is dequeued under the same lock before
                                // Write runs, so the next queued writer of this item stops waiting
                                // and then blocks on the driver lock instead.
                                lock (ChangeTimes)
                                {
                                    // Indicate time to at minimum write next tag.
                                    if (!ChangeTimes.ContainsKey(item))
                                        ChangeTimes.Add(item, DateTime.Now);
                                    else
                                    {
                                        ChangeTimes.Remove(item);
                                        ChangeTimes.Add(item, DateTime.Now);
                                    }

                                    DequeueThread(threadId, item);
                                }

                                // The property is looked up on the first item that gets here and
                                // cached on the dynamic class, so every item of this driver is
                                // expected to have it; an item whose property cannot be found is
                                // not sent.
                                if (valuesProperty == null)
                                {
                                    valuesProperty = item.GetType().GetProperty("Values");
                                    dynamicClass.ValuesProperty = valuesProperty;
                                }

                                if (valuesProperty != null)
                                {
                                    // The driver receives only the values, without their names;
                                    // the names appear only in the debug log.
                                    var valuesList = new List<object>();

                                    foreach (var dictionaryInstanceParameter in dictionaryInstanceParameters)
                                    {
                                        // Value.
                                        valuesList.Add(dictionaryInstanceParameter.Value);

                                        if (useUcp)
                                        {
                                            // Structure values arrive as nested lists from
                                            // CollectTagValues and are logged in brace form, such
                                            // as {1, 2, {3, 4}}; single values use ToString.
                                            var value = dictionaryInstanceParameter.Value as List<object>;
                                            string valueList;

                                            if (value != null)
                                            {
                                                valueList = FormatValueList(value);
                                            }
                                            else
                                            {
                                                valueList = (dictionaryInstanceParameter.Value.ToString());
                                            }

                                            RuntimeLogger.Log(
                                                ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug,
                                                Kernel.Messages.RuntimeSource.Driver,
                                             string.Format(ConfigSuite.Internationalization.StringTable.DriverExternDll_Write, doc.Name, dictionaryInstanceParameter.Key, valueList));
                                        }
                                    }

                                    // Load values in property of instance (write cycle property values use in protocol and UCP).
                                    valuesProperty.SetValue(item, valuesList);
                                    ((IList)tagsToWrite).Add(item);
                                }
                            }

                            // Nothing is sent when no item was collected or the driver has no
                            // configuration for this document; the rewritten structure values
                            // are restored in any case.
                            try
                            {
                            // The driver's configuration is looked up by document name, and Write
                            // receives that configuration and the collected list as its two
                            // arguments.
                            if (((IList)tagsToWrite).Count > 0 && dynamicClass.ConfigurationInstance.ContainsKey(doc.Name))
                            {
                                object?[] parameters = new object[2];
                                parameters[0] = dynamicClass.ConfigurationInstance[doc.Name];
                                parameters[1] = tagsToWrite;

                                writeMethod.Invoke(dynamicClass.RuntimeInstance, parameters);
                            }
                            }
                            finally
                            {
                                // Reset changed data by driver (DataCollection, Messages and ExecutableTable).
                                if (updateGetStructureInfo != null)
                                {
                                    // A saved value is written back only when it has the expected
                                    // kind: the address and messages values when they were
                                    // strings, and the executable table value when it was an int.
                                    foreach (var updateGetStructureInfoKeyValue in updateGetStructureInfo)
                                    {
                                        object driverStructureInstance = updateGetStructureInfoKeyValue.Key;

                                        // Set DataCollection value
                                        var dataCollectionValue = updateGetStructureInfoKeyValue.Value.GetStructureInfo.Item2 as string;
                                        if (dataCollectionValue != null)
                                        {
                                            var driverStructureDataPropertyInfo = driverStructureInstance.GetType().GetProperty(updateGetStructureInfoKeyValue.Value.GetStructureInfo.Item1);
                                            // The restore runs after the Write attempt, also
                                            // when Write throws.
                                            if (driverStructureDataPropertyInfo != null)
                                                if (dataCollectionValue != null)
                                                    driverStructureDataPropertyInfo.SetValue(driverStructureInstance, dataCollectionValue);
                                        }

                                        // Set Messages value
                                        string messages = updateGetStructureInfoKeyValue.Value.Messages.Item2 as string;
                                        if (messages != null)
                                        {
                                            var driverStructureMessagesPropertyInfo = driverStructureInstance.GetType().GetProperty(updateGetStructureInfoKeyValue.Value.Messages.Item1);
                                            if (driverStructureMessagesPropertyInfo != null)
                                                if (messages != null)
                                                    driverStructureMessagesPropertyInfo.SetValue(driverStructureInstance, messages);
                                        }

                                        // Set ExecutableTable value
                                        if (updateGetStructureInfoKeyValue.Value.ExecutableTable.Item2 is int)
                                        {
                                            var executableTable = (int)updateGetStructureInfoKeyValue.Value.ExecutableTable.Item2;
                                            var driverStructurePortPropertyInfo = driverStructureInstance.GetType().GetProperty(updateGetStructureInfoKeyValue.Value.ExecutableTable.Item1);
                                            if (driverStructurePortPropertyInfo != null)
                                                driverStructurePortPropertyInfo.SetValue(driverStructureInstance, executableTable);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception, whether from reflection, from the driver's Write or from a
                // duplicate name, is logged only when the driver is configured for this document
                // and never reaches the caller.
                if (IsDriverConfiguredForDocument(doc))
                        RuntimeLogger.Log(
                            ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info,
                            Kernel.Messages.RuntimeSource.Driver,
                            exc);
            }
            finally
            {
                // Ids still queued by this call are released so later writers of these items do not wait on them.
                if (items != null)
                {
                    foreach (var item in items)
                        DequeueThread(threadId, item);
                }
            }
        }

        /// <summary>
        /// Builds the driver address of a single structure member from the structure's base address
        /// and the full tag name. The part after the first dot is appended, and when length is
        /// above 1 the bracket index before the dot replaces a trailing [..] in the address or is
        /// added to it. ('DB10', 'Motor[3].Speed', 5) and ('DB10[0]', 'Motor[3].Speed', 5) both
        /// give 'DB10[3].Speed', while length 1 gives 'DB10.Speed'.
        /// </summary>
        public string CombineWriteStructuresName(string address, string tagName, int length)
        {
            // An empty address falls back to the tag name, and a null tag name falls back to an
            // empty string.
            if (string.IsNullOrEmpty(address))
                return tagName ?? "";

            if (string.IsNullOrEmpty(tagName))
                return address;

            // A tag name with no dot, or one that ends with its first dot, names no member and is
            // returned whole.
            int dotIndex = tagName.IndexOf('.');
            if (dotIndex < 0)
                return tagName;

            // Everything after the first dot is kept, so 'A.B.C' appends 'B.C'.
            string end = tagName.Substring(dotIndex + 1);
            if (string.IsNullOrEmpty(end))
                return tagName;

            // Only arrays, with length above 1, carry an element index into the address.
            if (length > 1)
            {
                string aux = tagName.Substring(0, dotIndex);

                // Captures the bracket text at the end of the part before the dot: 'Motor[3]'
                // gives '3', and 'Motor' gives no match, so the address keeps its own index.
                var match = Regex.Match(aux, @"\[(.*?)\]$");
                string index = null;

                if (match.Success)
                    index = match.Groups[1].Value;

                if (!string.IsNullOrEmpty(index)) {
                    string pattern = @"\[(.*?)\]$";
                    if (Regex.IsMatch(address, pattern))
                        address = Regex.Replace(address, pattern, $"[{index}]");
                    else
                        address = $"{address}[{index}]";
                }
            }

            return address + "." + end;
        }

        /// <summary>
        /// Formats a possibly nested value list for the debug log as brace-wrapped, comma-separated
        /// text, recursing into inner lists: [1, "x", [2, 3]] gives {1, x, {2, 3}}. An empty list
        /// gives {}, and a null element adds nothing between its separators.
        /// </summary>
        private static string FormatValueList(List<object> valueList)
        {
            var sb = new StringBuilder();
            sb.Append("{");
            for (int i = 0; i < valueList.Count; i++)
            {
                // Strings are appended as they are, without quotes.
                var item = valueList[i] as string;
                if (item != null)
                {
                    sb.Append(item);
                }
                else
                {
                    var x = valueList[i] as List<object>;
                    if (x != null)
                        sb.Append(FormatValueList(x));
                    else
                        sb.Append(valueList[i]?.ToString());
                }

                if (i < valueList.Count - 1)
                {
                    sb.Append(", ");
                }
            }

            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Collects a structure's current tag values, in the order Tags yields them, as a nested
        /// list. A tag adds its value, a child TagManager adds its own nested list, and a vector's
        /// elements go straight into this list, with record elements still nested. Members of any
        /// other kind are skipped, and a null manager gives an empty list.
        /// </summary>
        private List<object> CollectTagValues(TagManager tagManager)
        {
            if (tagManager == null)
                return new List<object> { };

            List<object> objectList = new List<object>();
            foreach (var tag in tagManager.Tags)
            {
                ITag? iTag = tag as ITag;
                if (iTag != null)
                {
                    // its tag
                    objectList.Add(iTag.Value.Value);
                }
                else
                {
                    // its a tagmanager (record)
                    TagManager? localTagManager = tag as TagManager;
                    if (localTagManager != null)
                        objectList.Add(CollectTagValues(localTagManager));
                    else
                    {
                        // Vector elements are flattened into the current list rather than wrapped,
                        // so an array of three tags adds three values at this level.
                        AbstractVector? localAbstractVector = tag as AbstractVector;
                        if (localAbstractVector != null)
                        {
                            // Insert in flow array.
                            foreach (var tagOfVector in localAbstractVector.GetTags())
                            {
                                ITag? iTagFromVector = tagOfVector as ITag;
                                if (iTagFromVector != null)
                                {
                                    // its tag
                                    objectList.Add(iTagFromVector.Value.Value);
                                }
                                else
                                {
                                    // its a tagmanager (record)
                                    TagManager? localTagManagerFromVector = tagOfVector as TagManager;
                                    if (localTagManagerFromVector != null)
                                        objectList.Add(CollectTagValues(localTagManagerFromVector));
                                }
                            }
                        }
                    }
                }
            }

            return objectList;
        }

        /// <summary>
        /// Adds the thread id to the item's wait queue, creating the queue on first use. An id
        /// already queued for that item is not added again, so a thread holds at most one place per
        /// item.
        /// </summary>
        private void EnqueueThread(int threadId, object item)
        {
            Queue? myQueue;
            bool lockTaken = false;
            var localDict = PendingThreadQueues;
            // The lock is on the dictionary shared with DequeueThread, so creating and changing
            // the queues of all items happens one call at a time; lockTaken makes Exit run only if
            // Enter succeeded.
            Monitor.Enter(localDict, ref lockTaken);
            try
            {
                if (!PendingThreadQueues.TryGetValue(item, out myQueue))
                {
                    myQueue = new Queue();
                    PendingThreadQueues.Add(item, myQueue);
                }
                if (!myQueue.Contains(threadId))
                    myQueue.Enqueue(threadId);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(localDict);
            }
        }

        /// <summary>
        /// Removes every occurrence of the thread id from the item's queue and keeps the order of
        /// the other ids, so the next id becomes first. WriteThread calls it once an item's values
        /// are collected and again in its finally block; a repeated call changes nothing.
        /// </summary>
        private void DequeueThread(int threadId, object item)
        {
            Queue? myQueue;
            bool lockTaken = false;
            var localDict = PendingThreadQueues;
            Monitor.Enter(localDict, ref lockTaken);
            try
            {
                // A missing queue is created empty, so after this call the item always has an
                // entry.
                if (!PendingThreadQueues.TryGetValue(item, out myQueue))
                {
                    myQueue = new Queue();
                    PendingThreadQueues.Add(item, myQueue);
                }
                // Only this thread's id is removed; the order of the other ids is kept.
                if (myQueue.Contains(threadId))
                {
                    // The non-generic Queue cannot remove from its middle, so its contents are
                    // copied, filtered and enqueued again.
                    var remaining = myQueue.ToArray().Where(id => !threadId.Equals(id)).ToArray();
                    myQueue.Clear();
                    foreach (var id in remaining)
                        myQueue.Enqueue(id);
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(localDict);
            }
        }
    }
}
