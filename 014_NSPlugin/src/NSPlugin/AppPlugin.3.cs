/*
 * Exposes tags from the tag manager as items of an OPC server and keeps them in sync in both
 * directions. CreateServerItems must run first: it creates the engine and the static Config,
 * decides between UA and classic mode, and may register every tag at once. Items are registered in
 * bulk at startup or on demand through ValidateItems; each one becomes a Config.Items entry whose
 * index is its handle. Each item also gets a queued subscription recorded in _subscribedHandle,
 * which ProcessEvent uses to push tag changes to item handles. WriteItems sends client writes back
 * to the tag manager in size-limited batches. The browse methods present tag managers as branches
 * and their tags as leaves.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA.Core.Error;
using ServiceCommonTypes.Helpers;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;

namespace NSPlugin
{

    /// <summary>
    /// Implements IEventHandler so the engine can call ProcessEvent for the tag subscriptions this
    /// class creates.
    /// </summary>
    public class AppPlugin : GenericServer, IEventHandler
    {
        /// <summary>
        /// Item table shared by every method that takes a handle. An item's position in Items is
        /// its handle, because items are only appended and the handle is taken from Count just
        /// before the append.
        /// </summary>
        internal static ConfigData Config = null;
        /// <summary>
        /// Set by CreateServerItems. ServerInstancesChange reports failure while it is null or
        /// while its runtime is not running.
        /// </summary>
        private OPCServerEngine _engine = null;
        /// <summary>
        /// Scratch list shared by BrowseItemIDs and Browse. Each of them clears it on entry, so its
        /// contents are valid only during one browse call.
        /// </summary>
        private List<string> branches = new List<string>();
        /// <summary>
        /// Maps a value-property tag key to the handles of every item fed by that tag. DoSubscribe
        /// adds to it, ProcessEvent reads it, and the dynamic vector branch removes from it. All
        /// access goes through a lock on the dictionary itself.
        /// </summary>
        private Dictionary<TagKey, List<int>> _subscribedHandle = new Dictionary<TagKey, List<int>>();

        /// <summary>
        /// Starts true and is set to false by the first browse up with an empty position. While it
        /// is true, BrowseChangePosition replaces the branch on a move down instead of appending to
        /// it.
        /// </summary>
        private bool isOPC3 = true; // Evita a playlist alemana quando browse da OPC 3      
        /// <summary>
        /// Set once in CreateServerItems from the entry assembly. It selects the engine type and
        /// forces bulk registration at startup. It also makes ValidateItems accept everything
        /// without registering anything, and stops ProcessTag from trimming the prefix.
        /// </summary>
        private bool isUA; // Si lo utiliza es para el server OPC UA


        /// <summary>
        /// Both arguments are ignored. The result reflects only whether the engine exists and its
        /// runtime is running.
        /// </summary>
        public int ServerInstancesChange(int action, int instanceHandle)
        {
            return _engine != null && _engine.IsRunningRuntime ? Constants.S_OK : Constants.E_FAIL;
        }

        /// <summary>
        /// Startup sequence: open the named semaphore, then start the engine, create Config, choose
        /// the mode and run the engine. After that it optionally registers all tags and queues the
        /// dynamic vector size subscriptions. The finally block runs on every exit path, including
        /// the early E_FAIL return.
        /// </summary>
        public int CreateServerItems(String pszParamas)
        {
            // Null when no semaphore with that name exists. In that case the release in finally is
            // skipped.
            Semaphore semaphore = null;
            try
            {
                try
                {
                    // OpenExisting throws when the semaphore is absent, and the empty catch lets
                    // startup continue without it.
                    semaphore = Semaphore.OpenExisting("WaitPhiOpcServerStarted");
                }
                catch { }
                _engine = new OPCServerEngine();
                // If the runtime did not come up, the engine is stopped and cleared so that
                // ServerInstancesChange reports failure. The semaphore is still released in
                // finally.
                if (_engine == null || !_engine.IsRunningRuntime)
                {
                    _engine.Stop();
                    _engine = null;
                    return Constants.E_FAIL;
                }
                // Config has to exist before ProcessTags runs below, because registration appends
                // to Config.Items.
                Config = new ConfigData('.');

                FileVersionInfo assemblyInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
                // The mode is taken from the internal name in the version info of the entry
                // executable, not from configuration.
                isUA = assemblyInfo.InternalName == "uaPLUS.Net4.exe";

                // The tag manager is initialised with the UA event type in both modes.
                ViewerTagManager.Init(TagEventType.UA);

                if (isUA)
                    _engine.Run(EngType.UA);
                else
                    _engine.Run(EngType.OpcServer);

                // In UA mode every tag is registered up front, because ValidateItems returns at
                // once there. In the other mode this happens only when the project setting asks
                // for it.
                if (isUA || ConfigSuite.ProjectSettings.ProjectSettingsHandler.AutomaticOPCServerInit)
                {
                    string[] tagNames = ViewerTagManager.RetrieveAllTagsName(false);
                    List<int> errors = new List<int>();
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    for (int i = 0; i < tagNames.Length; i++)
                    {
                        // The key is the formatted tag name used for lookups. The value is the
                        // client item id: slashes become dots and the text is upper-cased, so
                        // "Area/T1" becomes "AREA.T1".
                        dic.Add(TagKey.FormatTagName(tagNames[i]), tagNames[i].Replace('/', '.').ToUpper());
                        // Entries and the array are released before the forced collection in
                        // finally.
                        tagNames[i] = null;
                    }
                    tagNames = null;
                    ProcessTags(dic, ref errors);
                }

                // Queued so that startup returns without waiting for the dynamic vector
                // subscriptions to be made.
                ThreadPool.QueueUserWorkItem(SubscribeDynamicSizes);

            }
            finally
            {
                if (semaphore != null)
                    semaphore.Release();
                // Forces a full generation 2 collection on every exit path, including failures.
                GC.Collect(2);
            }
            return Constants.S_OK;
        }

        /// <summary>
        /// Subscribes to the size tag of each dynamic vector with event Id 4. ProcessEvent routes
        /// Id 4 to the branch that rebuilds the vector's elements. Any exception ends the loop
        /// silently, so the remaining sizes are not subscribed.
        /// </summary>
        private void SubscribeDynamicSizes(Object parameters)
        {
            try
            {
                List<ITagProperty> ltags = ViewerTagManager.SubscribeDynamicVectorsSizes(false, true); // OJO Si alguna otra aplicacion ha creado ese tag y el modo se incompatible esto falla
                for (int i = 0; i < ltags.Count; i++)
                {
                    ITagProperty tagProp = ltags[i];
                    ITagEvent ev = _engine.CreateEvent(EngEventType.Tag, TagEventType.UA) as ITagEvent;
                    ev.Id = 4;
                    // Stored upper-cased. ProcessEvent uses this string as the vector name and
                    // matches it with StartsWith against upper-cased item names.
                    ev.Tag = tagProp.Tag.ToString().ToUpper();
                    ev.Handler = this;
                    tagProp.Subscribe(ev, true, false);
                }
            }
            catch { }
        }

        /// <summary>
        /// For each handle, the item's name is looked up with GetItemInfo. Only failed lookups
        /// change anything: that item is set to a null value with BAD quality. The method returns
        /// S_OK either way.
        /// </summary>
        public int RefreshItems(int[] appHandles)
        {
            CacheItemInfo CacheItemInfo = new CacheItemInfo();
            foreach (int each in appHandles)
            {
                if (HRESULTS.Failed(GetItemInfo(Config.Items[each].name, out CacheItemInfo)))
                {
                    SetItemValue(each, null, Convert.ToInt16(OPCQuality.BAD), DateTime.Now);
                }
            }
            return Constants.S_OK;
        }

        /// <summary>
        /// OPC 2
        /// </summary>
        /// <param name="instanceHandle"></param>
        /// <param name="FullItemId"></param>
        /// <param name="reason"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public int ValidateItems(int instanceHandle, string[] FullItemId, int reason, out int[] err)
        {
            // One slot per requested id. Zero means the item was registered and 1 marks a failure.
            // In UA mode every slot stays zero.
            err = new int[FullItemId.Length];
            // Despues de una reserva en el server OPC UA se producen lecturas de la OPC con tags xxx/ por lo que hay que contemplar
            if (isUA)
                return Constants.S_OK;

            // The count of requested ids is returned, not S_OK.
            int ret = FullItemId.Length;
            // A single id goes through ProcessTag, which looks up one tag. Several ids go through
            // one bulk property lookup.
            if (FullItemId.Length == 1)
            {
                if (!ProcessTag(FullItemId[0]))
                    err[0] = 1;
            }
            else
            {
                List<int> errors = new List<int>();
                ProcessMultipleTags(FullItemId, ref errors);
                // By this point the error entries are positions in FullItemId, remapped by
                // ProcessMultipleTags.
                foreach (int err1 in errors)
                    err[err1] = 1;
            }
            return ret;
        }

        /// <summary>
        /// Strips everything up to and including the first '.', formats the rest and keeps only the
        /// first id for each resulting name. positions[n] is the FullItemId index of the n-th kept
        /// name. For example, "A.X", "A.Y", "B.X" keep X from index 0 and Y from index 1. The third
        /// id is dropped, so it gets neither an item nor an error.
        /// </summary>
        private bool ProcessMultipleTags(string[] FullItemId, ref List<int> lErrors)
        {
            int i = 0;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            List<int> positions = new List<int>();
            foreach (string clientTagId in FullItemId)
            {
                string tagName = clientTagId;
                if (clientTagId.IndexOf('.') != -1)
                {
                    tagName = clientTagId.Substring(clientTagId.IndexOf('.') + 1);
                }

                tagName = TagKey.FormatTagName(tagName);

                if (!dic.ContainsKey(tagName))
                {
                    dic.Add(tagName, clientTagId);
                    positions.Add(i);
                }
                tagName = null;
                i++;
            }
            // Only entries added by this call are remapped; any earlier entries in lErrors are
            // left as they are. For example, if ProcessTags adds 1 and positions is {0, 2}, the
            // entry becomes 2.
            int start = lErrors.Count;
            bool result = ProcessTags(dic, ref lErrors);
            for (int e = start; e < lErrors.Count; e++)
                lErrors[e] = positions[lErrors[e]];
            return result;
        }

        /// <summary>
        /// Fetches value, access, timestamp and quality for every name in one call. A name is
        /// registered only when both its value and access entries exist and are non-null and the
        /// access is not CONSTANT. Otherwise its enumeration index is added to lErrors. An
        /// exception before the loop returns false; an exception inside the loop marks only that
        /// name.
        /// </summary>
        private bool ProcessTags(Dictionary<string, string> dic, ref List<int> lErrors)
        {
            try
            {
                // The index of the OPCACCESS property is obtained from a fake analog tag.
                // ProcessTag and BrowseItemIDs obtain it the same way.
                byte scadaAccessType = (byte)((AbstractTag)ViewerTagManager.GetFakeTag(EnumTagType.Analog.ToString())).GetPropertyIndex("OPCACCESS");
                List<byte> _tmpPropList = new List<byte> { TagPropertyKey.VALUE, scadaAccessType, TagPropertyKey.TIMESTAMP, TagPropertyKey.QUALITY };
                Dictionary<TagKey, ITagProperty> dicKeys = ViewerTagManager.GetTagsProperties(dic.Keys.ToList(), _tmpPropList);
                int i = -1;
                foreach (string tagName in dic.Keys)
                {
                    try
                    {
                        i++;
                        ITagProperty tagVal = null;
                        ITagProperty tagType = null;
                        TagKey keyval = new TagKey(tagName, TagPropertyKey.VALUE);
                        TagKey keytype = new TagKey(tagName, scadaAccessType);
                        // i follows the enumeration order of dic.Keys, and that index is written
                        // to lErrors. ProcessMultipleTags drops duplicate names and maps these
                        // indexes back to the caller's FullItemId positions.
                        if (!dicKeys.ContainsKey(keyval) || !dicKeys.ContainsKey(keytype))
                        {
                            keyval = null;
                            keytype = null;
                            lErrors.Add(i);
                            continue;
                        }
                        tagVal = dicKeys[keyval];
                        if (tagVal == null)
                        {
                            lErrors.Add(i);
                            continue;
                        }
                        keyval = null;
                        tagType = dicKeys[keytype];
                        if (tagType == null)
                        {
                            lErrors.Add(i);
                            continue;
                        }
                        keytype = null;
                        if (tagType.ValueInt != ScsTagType.CONSTANT)
                        {
                            // k is the count before the append, so the new item lands at index k
                            // and k becomes its handle. With 5 items already present, the new
                            // handle is 5.
                            int k = Config.Items.Count;
                            string clientTagId = dic[tagName].Replace('/', '.');
                            // WRITEABLE and READWRITEABLE map to the matching OPC rights. Any
                            // other non-constant access type falls back to READABLE.
                            OPCAccess opca = OPCAccess.READABLE; // Scada_ReadOnly                       
                            if (tagType.ValueInt == ScsTagType.WRITEABLE)
                                opca = OPCAccess.WRITEABLE; // Scada_WriteOnly
                            else if (tagType.ValueInt == ScsTagType.READWRITEABLE)
                                opca = OPCAccess.READWRITEABLE; // Scada_ReadWrite
                            Config.Items.Add(Config.NewItem(clientTagId, k, opca, tagVal.Value, OPCQuality.GOOD));
                            // The name and value are read back from the item just appended at
                            // index k. The other arguments are fixed for every item.
                            AddItem(k, Config.Items[k].name, (short)opca, Config.Items[k].Value, 192, DateTime.Now, 500);
                            Subscribe(clientTagId, tagVal, true, k);
                        }
                        else
                        {
                            lErrors.Add(i);
                        }
                    }
                    catch
                    {
                        lErrors.Add(i);
                    }
                }
                // Clear empties the caller's dictionary, since it is the same object. Assigning
                // null affects only the local parameter.
                dic.Clear();
                dic = null;
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Single-tag version of ProcessTags. In non-UA mode the prefix up to the first '.' is
        /// trimmed. Returns true only when an item was created and its subscription queued. Missing
        /// keys throw inside the try, and the catch turns that into false.
        /// </summary>
        private bool ProcessTag(string clientTagId)
        {
            try
            {
                string tagName = clientTagId;
                if (!isUA)
                {
                    if (clientTagId.IndexOf('.') != -1)
                    {
                        tagName = clientTagId.Substring(clientTagId.IndexOf('.') + 1);
                    }
                }
                tagName = TagKey.FormatTagName(tagName);

                List<byte> _tmpPropList = new List<byte> { TagPropertyKey.VALUE, TagPropertyKey.TIMESTAMP, TagPropertyKey.QUALITY };
                byte scadaAccessType = (byte)((AbstractTag)ViewerTagManager.GetFakeTag(EnumTagType.Analog.ToString())).GetPropertyIndex("OPCACCESS");
                _tmpPropList.Add(scadaAccessType);
                // The result is keyed by property index. That is why the access entry is read with
                // scadaAccessType as the key.
                Dictionary<int, ITagProperty> dicKeys = ViewerTagManager.GetTagProperties(tagName, _tmpPropList);
                // An empty result means the tag manager has no such tag.
                if (dicKeys.Count == 0) { return false; }
                ITagProperty tagVal = dicKeys[0];
                if (tagVal == null) { return false; }
                ITagProperty tagType = dicKeys[scadaAccessType];
                if (tagType == null) { return false; }
                if (tagType.ValueInt != ScsTagType.CONSTANT)
                {
                    // Same handle rule as ProcessTags: the handle is the item count taken just
                    // before the append.
                    int i = Config.Items.Count;
                    string clientTagId_ = clientTagId.Replace('/', '.');
                    OPCAccess opca = OPCAccess.READABLE; // Scada_ReadOnly                       
                    if (tagType.ValueInt == ScsTagType.WRITEABLE)
                        opca = OPCAccess.WRITEABLE; // Scada_WriteOnly
                    else if (tagType.ValueInt == ScsTagType.READWRITEABLE)
                        opca = OPCAccess.READWRITEABLE; // Scada_ReadWrite
                    Config.Items.Add(Config.NewItem(clientTagId_, i, opca, tagVal.Value, OPCQuality.GOOD));
                    AddItem(i, Config.Items[i].name, (short)opca, Config.Items[i].Value, 192, DateTime.Now, 500);
                    // The subscription's dictionary key comes from tagVal.Tag, not from the string
                    // passed here.
                    Subscribe(tagName, tagVal, true, i);
                    return true;
                }
                return false;
            }
            catch { return false; }
        }

        /// <summary>
        /// The argument order in the array must match the indexes DoSubscribe reads: 1 is the
        /// property, 2 is the activate flag and 3 is the item handle. Because the work is queued,
        /// an item can already exist for a short time before its updates are wired up.
        /// </summary>
        private void Subscribe(String tagName, ITagProperty valProp, bool activate, int iItem)
        {
            Object[] parameters = { tagName, valProp, activate, iItem };
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSubscribe), parameters);
        }

        /// <summary>
        /// Any exception is swallowed. The item then stays registered but receives no pushed
        /// updates.
        /// </summary>
        private void DoSubscribe(Object parameters)
        {
            try
            {
                Object[] p = parameters as Object[];
                ITagProperty valProp = (ITagProperty)p[1];
                // Only the first item for a tag creates an engine subscription with event Id 1.
                // Later items only add their handle to the list that ProcessEvent fans out to. The
                // dictionary is shared by thread pool work items and is used under a lock.
                lock (_subscribedHandle)
                {
                    if (!_subscribedHandle.ContainsKey(valProp.Tag as TagKey))
                    {
                        ITagEvent ev = _engine.CreateEvent(EngEventType.Tag, TagEventType.UA) as ITagEvent;
                        ev.Id = 1;
                        ev.Tag = valProp.Tag;
                        ev.Handler = this;
                        ev.Info = null;
                        // The activate flag comes from the caller, and every caller in this file
                        // passes true.
                        valProp.Subscribe(ev, (bool)p[2], false);
                        _subscribedHandle.Add(valProp.Tag as TagKey, new List<int>() { (int)p[3] });
                    }
                    else
                    {
                        _subscribedHandle[valProp.Tag as TagKey].Add((int)p[3]);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Per-item results are returned through errors. The method result is S_OK whatever those
        /// contain.
        /// </summary>
        public int WriteItems(int instanceHandle, DeviceItemValue[] values, out int[] errors)
        {
            errors = null;
            SendChangedProperties(values, out errors);

            return Constants.S_OK;
        }

        /// <summary>
        /// Nulls every later entry whose item name, after the first '.', matches one seen earlier.
        /// The match is case-sensitive. The passed array is changed in place. For example, with
        /// handles for "A.X" and "B.X", only the first value is written and the second reports
        /// error 0.
        /// </summary>
        private DeviceItemValue[] RemoveDuplicates(DeviceItemValue[] values)
        {
            Dictionary<string, string> idsToWrite = new Dictionary<string, string>();
            for (int i = 0; i < values.Length; i++)
            {
                int j = values[i].Handle;
                string tagName = Config.Items[j].name;
                string tagName_ = tagName;
                if (tagName.IndexOf('.') != -1)
                {
                    tagName_ = tagName.Substring(tagName.IndexOf('.') + 1);
                }

                if (!idsToWrite.ContainsKey(tagName_))
                {
                    idsToWrite.Add(tagName_, tagName_);
                }
                else
                {
                    values[i] = null;
                }
            }
            idsToWrite.Clear();
            idsToWrite = null;
            return values;
        }

        /// <summary>
        /// Groups writes into dictionaries keyed "&lt;name&gt;.Value", ".Quality" and ".Timestamp"
        /// and sends each group with one ChangeTagProperty call. Each item's size is estimated as
        /// two bytes per key character plus GetObjectSize of each value. For tag "T1", "T1.Value"
        /// counts 16 bytes plus the value's size.
        /// </summary>
        private void SendChangedProperties(DeviceItemValue[] values, out int[] errors)
        {
            int i = 0;
            errors = new int[values.Length];
            // Must run before batching, because propValue.Add would throw if two items produced
            // the same key within one batch.
            RemoveDuplicates(values);
            while (i < values.Length)
            {
                Dictionary<string, object> propValue = new Dictionary<string, object>();
                int length = 0;
                int byteSize = 0;
                while (length < 1500000 && i < values.Length)
                {
                    // Reset first, so skipped duplicates and items that are written both report 0.
                    errors[i] = 0;
                    if (values[i] == null)
                    {
                        i++;
                        continue;
                    }
                    int j = values[i].Handle;
                    // Read-only items receive this error code and are left out of the batch.
                    if (Config.Items[j].itemDefs.accRight == OPCAccess.READABLE) // Scada_ReadOnly
                    {
                        errors[i] = -1073479674;
                        i++;
                        continue;
                    }
                    string tagName = Config.Items[j].name;
                    string tagName_ = tagName;
                    if (tagName.IndexOf('.') != -1)
                        tagName_ = tagName.Substring(tagName.IndexOf('.') + 1);
                    string _Valueitem = tagName_ + ".Value";
                    string _Qualityitem = tagName_ + ".Quality";
                    string _Timestampitem = tagName_ + ".Timestamp";
                    byteSize = _Valueitem.Length * 2;
                    byteSize += ServiceHelpers.GetObjectSize(values[i].Value);
                    if (values[i].QualitySpecified)
                        byteSize += _Qualityitem.Length * 2 + 2;
                    if (values[i].TimestampSpecified)
                        byteSize += _Timestampitem.Length * 2 + ServiceHelpers.GetObjectSize(values[i].Timestamp);
                    // The item is sized before its entries are added to propValue, so the item
                    // that triggers the break goes out only in the next batch. An item that is
                    // alone in its batch is always sent, whatever its estimate.
                    if (length > 0 && (length + byteSize) >= 1500000)
                    {
                        break;
                    }
                    propValue.Add(_Valueitem, values[i].Value);
                    if (values[i].QualitySpecified)
                        propValue.Add(_Qualityitem, values[i].Quality);
                    if (values[i].TimestampSpecified)
                        propValue.Add(_Timestampitem, values[i].Timestamp);
                    length += byteSize;
                    i++;
                }
                // Sent once per outer pass, even when every entry in that pass was skipped.
                ViewerTagManager.ChangeTagProperty(propValue);
            }

        }

        /// <summary>
        /// Convenience overload that uses instance handle 0.
        /// </summary>
        public int WriteItems(DeviceItemValue[] values, out int[] errors)
        {
            return WriteItems(0, values, out errors);
        }

        /// <summary>
        /// Returns parallel arrays at matching indexes: IDs[i], Names[i], Descriptions[i] and
        /// Values[i] describe one property. An item with no properties returns 1 and null arrays.
        /// ItemHandle indexes Config.Items directly.
        /// </summary>
        public int QueryProperties(int ItemHandle, out int numProp, out int[] IDs, out string[] Names, out string[] Descriptions, out object[] Values)
        {
            if (Config.Items[ItemHandle].itemDefs.properties.Count == 0)
            {
                numProp = 0;
                IDs = null;
                Names = null;
                Descriptions = null;
                Values = null;
                return 1;
            }
            numProp = Config.Items[ItemHandle].itemDefs.properties.Count;
            IDs = new int[numProp];
            Names = new string[numProp];
            Descriptions = new string[numProp];
            Values = new Object[numProp];
            for (int i = 0; i < numProp; i++)
            {
                IDs[i] = Config.Items[ItemHandle].itemDefs.properties[i].id;
                Names[i] = Config.Items[ItemHandle].itemDefs.properties[i].name;
                Descriptions[i] = Config.Items[ItemHandle].itemDefs.properties[i].descr;
                Values[i] = Config.Items[ItemHandle].itemDefs.properties[i].val;
            }
            return Constants.S_OK;
        }

        /// <summary>
        /// Linear search by property id. A null property list returns 1, and an id with no match
        /// returns the error code at the end.
        /// </summary>
        public int GetPropertyValue(int ItemHandle, int pID, out object Value)
        {
            Value = null;
            if (Config.Items[ItemHandle].itemDefs.properties == null)
            {
                return 1;
            }
            int numProperties = Config.Items[ItemHandle].itemDefs.properties.Count;
            for (int i = 0; i < numProperties; i++)
            {
                if (pID == Config.Items[ItemHandle].itemDefs.properties[i].id)
                {
                    Value = Config.Items[ItemHandle].itemDefs.properties[i].val;
                    return Constants.S_OK;
                }
            }
            return -1073479165;
        }

        /// <summary>
        /// Id 4 comes from SubscribeDynamicSizes and triggers a rebuild of the vector's elements.
        /// Every other id is treated as a value change and pushed to the subscribed item handles.
        /// Exceptions on the direct path are discarded; those in the queued rebuild are logged.
        /// </summary>
        public void ProcessEvent(IEvent ev)
        {
            try
            {
                ITagEvent tagEvent = ev as ITagEvent;

                if (ev.Id == 4)
                {
                    // BeginInvoke queues the rebuild on the current thread's dispatcher and
                    // returns at once, so nothing below runs inside this call.
                    Dispatcher.CurrentDispatcher.BeginInvoke((Action)(() =>
                           {
                               try
                               {
                                   // This is the upper-cased tag string set in
                                   // SubscribeDynamicSizes.
                                   string dynamicVectorName = tagEvent.Tag.ToString();
                                   ITagProperty dynVectorSize = ViewerTagManager.GetTagProperty(dynamicVectorName, TagPropertyKey.VALUE, false);
                                   if (dynVectorSize == null)
                                       return;
                                   // This selects configured items whose name part after the first
                                   // '.' starts with the vector name and contains '['. Item
                                   // names with no '.' are left out.
                                   List<ItemData> lDynamyElements = Config.Items.Cast<ItemData>().Where((data) => data.name.Contains('.') && data.name.Split('.')[1].ToUpper().StartsWith(dynamicVectorName) && data.name.Split('.')[1].ToUpper().Contains("[")).ToList();
                                   foreach (ItemData data in lDynamyElements)
                                   {
                                       int iIndex = -1;
                                       // Takes the text between the first '[' and the following
                                       // ']'. "AREA.VEC[7]" splits into "AREA.VEC", "7" and "",
                                       // which gives 7.
                                       int.TryParse(data.name.Split(new char[] { '[', ']' })[1], out iIndex);
                                       // Elements at or beyond the new size are marked BAD. With
                                       // size 5, element [7] is marked BAD and element [3] is left
                                       // alone.
                                       if (iIndex > -1 && (ScriptVar)iIndex >= dynVectorSize.ValueScript)
                                       {
                                           data.Quality = OPCQuality.BAD;
                                           SetItemValue(data.handle, data.Value, Convert.ToInt16(data.Quality), data.Timestamp);
                                       }
                                   }
                                   // Removing these handles from _subscribedHandle makes the next
                                   // DoSubscribe for each element create a fresh engine
                                   // subscription, instead of only appending a handle to the old
                                   // entry. The removal key is built from the formatted element
                                   // name and the VALUE property index.
                                   ViewerTagManager.ClearTagMembersSubscription(dynamicVectorName);
                                   lock (_subscribedHandle)
                                   {
                                       foreach (ItemData data in lDynamyElements)
                                           _subscribedHandle.Remove(new TagKey(TagKey.FormatTagName(data.name.Substring(data.name.IndexOf('.') + 1)), TagPropertyKey.VALUE));
                                   }

                                   // Entries have the form "<name>;<property index>". Only
                                   // elements whose value entry appears in this list are
                                   // subscribed again.
                                   string[] members = ViewerTagManager.GetTagValues(dynamicVectorName, "");
                                   if (members.Length != 0)
                                   {
                                       foreach (ItemData data in lDynamyElements)
                                       {
                                           string tagName = data.name.Substring(data.name.IndexOf('.') + 1);
                                           if (members.Contains(string.Format("{0};{1}", tagName, (int)TagPropertyKey.VALUE)))
                                           {
                                               tagName = TagKey.FormatTagName(tagName);
                                               List<byte> _tmpPropList = new List<byte> { TagPropertyKey.VALUE, TagPropertyKey.TIMESTAMP, TagPropertyKey.QUALITY };
                                               Dictionary<int, ITagProperty> dicKeys = ViewerTagManager.GetTagProperties(tagName, _tmpPropList);
                                               // A member with no properties is skipped, and the
                                               // remaining elements in the list are still
                                               // refreshed.
                                               if (dicKeys.Count == 0) { continue; }
                                               ITagProperty tagVal = dicKeys[0];
                                               ITagProperty tagTs = dicKeys[3];
                                               ITagProperty tagTQ = dicKeys[4];
                                               Subscribe(data.name, tagVal, true, data.handle);
                                               // Comparison is on the value's string form, the
                                               // quality and the timestamp. The item is pushed only
                                               // when one of them differs. The local item's quality
                                               // is then set to GOOD, whatever quality was pushed.
                                               if (data.Value.ToString() != tagVal.ValueString || Convert.ToInt16(data.Quality) != tagTQ.ValueInt || data.Timestamp != tagTs.ValueDateTime)
                                               {
                                                   SetItemValue(data.handle, tagVal.Value, Convert.ToInt16(tagTQ.Value), tagTs.ValueDateTime);
                                                   data.Timestamp = tagTs.ValueDateTime;
                                                   data.Quality = OPCQuality.GOOD;
                                               }
                                           }
                                       }
                                   }
                               }
                               catch (Exception ex) { RuntimeLogger.Log(LogLevel.MessageSeverity.Error, new MessageData(ex, "PHIOPCServer.ProcessEvent")); }
                           }));
                }
                else
                {
                    // The current value, timestamp and quality are read again from the tag manager
                    // instead of being taken from the event. If any of the three is missing, an
                    // error is logged and nothing is pushed.
                    TagKey tagName = tagEvent.Tag as TagKey;
                    List<byte> _tmpPropList = new List<byte> { TagPropertyKey.VALUE, TagPropertyKey.TIMESTAMP, TagPropertyKey.QUALITY };
                    Dictionary<int, ITagProperty> dicKeys = ViewerTagManager.GetTagProperties(tagName.Name, _tmpPropList);
                    if (dicKeys.Count == 0) { return; }
                    ITagProperty tagVal = dicKeys[0];
                    ITagProperty tagTs = dicKeys[3];
                    ITagProperty tagTQ = dicKeys[4];
                    if (tagVal == null || tagTs == null || tagTQ == null)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.PHIOPCServer, string.Format(ConfigSuite.Internationalization.StringTable.OPCServer_ProcesseEventError, tagName.Name));
                        return;
                    }
                    List<int> handles = null;
                    lock (_subscribedHandle)
                    {
                        if (_subscribedHandle.ContainsKey(tagName))
                            handles = new List<int>(_subscribedHandle[tagName]);
                    }
                    if (handles != null)
                        foreach (int i in handles)
                            SetItemValue(i, tagVal.Value, Convert.ToInt16(tagTQ.Value), tagTs.ValueDateTime);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Keeps currBranch as a dot-separated path. A move up with an empty position goes to the
        /// root, or fails if already there, and clears isOPC3. Any other empty position resets to
        /// the root. A move down replaces the branch while at the root or while isOPC3 is true;
        /// otherwise it appends. Example: branch "A" with position "B" gives "B" while isOPC3 is
        /// true, and "A.B" after it has been cleared.
        /// </summary>
        public int BrowseChangePosition(int dwBrowseDirection, string Position, ref string currBranch)
        {
            // Evita la playlist alemana: Bug en la OPC 3 que lo hace dos veces
            if (dwBrowseDirection == OPCBROWSEDIRECTION.OPC_BROWSE_UP && (Position == null || Position.Length == 0))
            {
                isOPC3 = false;
                if (currBranch != "")
                {
                    currBranch = "";
                    return Constants.S_OK;
                }
                else
                    return Constants.E_FAIL;
            }

            if (Position == null || Position.Length == 0) // We don't have a branch
            {
                currBranch = "";
                return Constants.S_OK;
            }
            if ((currBranch == "" || isOPC3) && dwBrowseDirection != OPCBROWSEDIRECTION.OPC_BROWSE_UP)
            {
                currBranch = Position;
            }
            else
            {
                // A move up with a non-empty position leaves the branch unchanged and still
                // returns S_OK.
                if (dwBrowseDirection != OPCBROWSEDIRECTION.OPC_BROWSE_UP)
                    currBranch += "." + Position;
            }
            return Constants.S_OK;
        }

        /// <summary>
        /// At the root, only a branch browse returns anything: the first '/' segment of each
        /// manager, without duplicates. Below the root, a leaf browse of a valid manager lists that
        /// manager's non-constant tags. A branch browse lists the child segments of managers under
        /// the branch, provided a matching folder exists under the tags path.
        /// </summary>
        public int BrowseItemIDs(int BrowseType, string FilterCriteria, Type DataTypeFilter, int AccessRightsFilter, string currBranch, out int NrItems, out string[] ItemIDs)
        {
            NrItems = 0;
            ItemIDs = null;
            branches.Clear();

            // Item names use '.' and manager names use '/', so the branch is converted before it
            // is compared with managers.
            string branch = currBranch.Replace('.', '/');
            if (currBranch == null || currBranch.Length == 0) // We don't have a branch
            {
                if (BrowseType == OPCBROWSETYPE.OPC_BRANCH) //Only branches to be returned
                {
                    foreach (string s in ViewerTagManager.GetManagers())
                    {
                        string dir = s;
                        if (s.Contains('/'))
                            dir = s.Substring(0, s.IndexOf('/'));
                        if (!branches.Contains(dir))
                            branches.Add(dir);
                    }

                    // NrItems is the number of filled slots in ItemIDs.
                    ItemIDs = new string[branches.Count];
                    foreach (string dir in branches)
                    {
                        ItemIDs[NrItems] = dir;
                        NrItems++;
                    }
                }
                else //Only leaves to be returned
                    return Constants.S_OK; //Do nothing
            }
            else
            {
                if (ViewerTagManager.IsManagerValid(branch.ToUpper()) && BrowseType == OPCBROWSETYPE.OPC_LEAF)
                {
                    IList<string> lTags = ViewerTagManager.RetrieveTagsNameByManager(branch.ToUpper(), true);
                    // When the first name equals the engine error text, the manager lookup is
                    // treated as failed and no leaves are returned.
                    if (lTags != null && lTags.Count > 0 && !lTags[0].ToUpper().Equals(ConfigSuite.Internationalization.StringTable.ViewerTagManager_EngineError.ToUpper()))
                    {
                        // Sized for every tag of the manager. Slots for skipped tags remain null
                        // at the end, and NrItems holds the real count.
                        ItemIDs = new string[lTags.Count];
                        byte scadaAccessType = (byte)((AbstractTag)ViewerTagManager.GetFakeTag(EnumTagType.Analog.ToString())).GetPropertyIndex("OPCACCESS");
                        List<byte> _tmpPropList = new List<byte> { scadaAccessType };
                        List<string> lTagNameNormalCase = new List<string>();
                        List<string> lTagNameFormat = new List<string>();
                        Dictionary<TagKey, ITagProperty> dicKeys;
                        foreach (string tagName in lTags)
                        {
                            // Formatted names are used for the bulk lookup, while the original
                            // names build the keys checked below and the returned leaf names.
                            string tagNameCase = TagKey.FormatTagName(tagName);
                            lTagNameNormalCase.Add(tagName);
                            lTagNameFormat.Add(tagNameCase);
                        }
                        dicKeys = ViewerTagManager.GetTagsProperties(lTagNameFormat.ToList(), _tmpPropList);
                        lTagNameFormat.Clear();
                        lTagNameFormat = null;
                        _tmpPropList.Clear();
                        _tmpPropList = null;
                        if (dicKeys.Count == 0)
                        {
                            return Constants.S_OK;
                        }

                        foreach (string tagName in lTagNameNormalCase)
                        {
                            TagKey keytype = new TagKey(tagName, scadaAccessType);
                            if (!dicKeys.ContainsKey(keytype))
                            {
                                keytype = null;
                                continue;
                            }
                            ITagProperty tagType = dicKeys[keytype];
                            keytype = null;
                            if (tagType == null) { continue; }
                            if (tagType.ValueInt != ScsTagType.CONSTANT)
                            {
                                // Only the part after the last '/' is returned. For example,
                                // "AREA/SUB/T1" is returned as "T1".
                                if (tagName.LastIndexOf('/') != -1)
                                    ItemIDs[NrItems] = tagName.Substring(tagName.LastIndexOf('/') + 1);
                                else
                                    ItemIDs[NrItems] = tagName;
                                NrItems++;
                            }
                        }
                        lTagNameNormalCase.Clear();
                        lTagNameNormalCase = null;
                        dicKeys.Clear();
                        dicKeys = null;
                    }
                    return Constants.S_OK;
                }

                // Reached for branch browses and for names that are not valid managers. The dotted
                // branch maps to nested folders under the tags path.
                String tagDir = Path.Combine(Paths.TagsPath, currBranch.Replace(".", "\\"));
                if (tagDir.Length > 0 && Directory.Exists(tagDir) && BrowseType == OPCBROWSETYPE.OPC_BRANCH) // Only Directories to be returned
                {
                    foreach (String s in ViewerTagManager.GetManagers()) //Search all directories to be shown
                    {
                        // Only managers that start with the branch followed by '/' are treated
                        // as children.
                        if (s.StartsWith(branch + "/") && s.Contains('/') && branch.Length < s.Length)
                        {
                            // Takes the next segment after the branch. With branch "A", manager
                            // "A/B/C" yields "B" and manager "A/D" yields "D".
                            int iIndex = s.Substring(branch.Length + 1).IndexOf('/');
                            String dir = "";
                            if (iIndex == -1)
                                dir = s.Substring(branch.Length + 1);
                            else
                                dir = s.Substring(branch.Length + 1).Substring(0, iIndex);

                            if (!branches.Contains(dir))
                                branches.Add(dir);
                        }
                    }

                    ItemIDs = new String[branches.Count];
                    foreach (String dir in branches) //Insert directories into array ItemIDs
                    {
                        ItemIDs[NrItems] = dir;
                        NrItems++;
                    }
                }
            }
            return Constants.S_OK;
        }

        /// <summary>
        /// At the root the name is returned unchanged. Otherwise the last dotted segment of the
        /// branch is replaced by the name: "A.B" with "X" gives "A.X". A branch without a dot is
        /// simply prefixed: "A" with "X" gives "A.X".
        /// </summary>
        public int BrowseGetFullItemID(string ItemName, string currBranch, out string FullItemID)
        {
            if (currBranch == "")
            {
                FullItemID = ItemName;
            }
            else if (currBranch.Contains('.'))
            {
                // LastIndexOf is taken on the original string. Replacing '/' with '.' keeps the
                // length, so the cut position is the same in both strings.
                FullItemID = currBranch.Replace('/', '.').Substring(0, currBranch.LastIndexOf('.')) + "." + ItemName;
            }
            else
            {
                FullItemID = currBranch.Replace('/', '.') + "." + ItemName;
            }
            return Constants.S_OK;
        }


        /// <summary>
        /// Paged browse. On input, continuationPoint names the entry to resume from: entries before
        /// it are skipped, and it is returned first. On output, it names the first entry that did
        /// not fit. nodes is sized to at most maxElements and only the first numNodes slots are
        /// filled. Branch nodes get Flags 1 and item nodes get Flags 2.
        /// </summary>
        public int Browse(String branch, int maxElements, int browseType, String nameFilter, String vendorFilter, ref String continuationPoint, out int numNodes, out BrowseNodeInfo[] nodes)
        {
            branches.Clear(); //Start with an empty list of branches
            numNodes = 0;

            string filter = continuationPoint;
            continuationPoint = string.Empty;
            // A maximum of zero means no limit.
            if (maxElements == 0)
                maxElements = int.MaxValue;

            if (string.IsNullOrEmpty(branch)) // We don't have a branch
            {
                if (browseType == BrowseType.Branch || browseType == BrowseType.Flat)
                {
                    foreach (String s in ViewerTagManager.GetManagers())
                    {
                        string dir = s;
                        if (s.Contains('/'))
                            dir = s.Substring(0, s.IndexOf('/'));
                        if (!branches.Contains(dir))
                            branches.Add(dir);
                    }

                    // Root browse: the branches are the first segments of the manager names,
                    // without duplicates.
                    nodes = new BrowseNodeInfo[Math.Min(maxElements, branches.Count)];
                    foreach (String dir in branches)
                    {
                        if (!string.IsNullOrEmpty(filter))
                        {
                            // Entries are skipped until one equals the resume point. The filter is
                            // then cleared so the rest are taken. With A, B, C, resume point "B"
                            // and a maximum of 1, this returns B and sets the continuation point
                            // to "C".
                            if (filter != dir)
                                continue;

                            filter = null;
                        }

                        if (CanAdd(dir, nameFilter))
                        {
                            if (numNodes >= maxElements)
                            {
                                // The entry that did not fit becomes the next resume point and is
                                // not added.
                                continuationPoint = dir;
                                break;
                            }
                            var node = new BrowseNodeInfo();
                            node.Name = dir;
                            node.ItemID = dir;
                            node.Flags = 1;
                            nodes[numNodes] = node;
                            numNodes++;
                        }
                    }

                    return Constants.S_OK;
                }
            }
            else
            {
                // For a valid manager, only Flat or Items browses return tags. A Branch browse of
                // a valid manager falls through to the empty result at the end.
                branch = branch.Replace(".", "/");
                if (ViewerTagManager.IsManagerValid(branch.ToUpper()))
                {
                    if (browseType == BrowseType.Flat || browseType == BrowseType.Items)
                    {
                        IList<string> lTags = ViewerTagManager.RetrieveTagsNameByManager(branch.ToUpper(), true);
                        if (lTags != null && lTags.Count > 0 && !lTags[0].ToUpper().Equals(ConfigSuite.Internationalization.StringTable.ViewerTagManager_EngineError.ToUpper()))
                        {
                            nodes = new BrowseNodeInfo[Math.Min(maxElements, lTags.Count)];
                            foreach (string el in lTags)
                            {
                                // Tag names are shown in normal case, while the manager lookup
                                // uses upper case.
                                string tagName = TagKey.FormatTagNameNormalCase(el); // NormalCase
                                if (CanAdd(tagName, nameFilter))
                                {
                                    string tagClientName;
                                    // The client item id is built from the dotted branch. The
                                    // resume point is compared with this id, not with the shown
                                    // name.
                                    BrowseGetFullItemID(tagName, branch.Replace("/", "."), out tagClientName);
                                    if (!string.IsNullOrEmpty(filter))
                                    {
                                        if (filter != tagClientName)
                                            continue;

                                        filter = null;

                                    }

                                    if (numNodes >= maxElements)
                                    {
                                        continuationPoint = tagClientName;
                                        break;
                                    }
                                    var node = new BrowseNodeInfo();
                                    node.Name = tagName;
                                    node.ItemID = tagClientName;
                                    node.Flags = 2;
                                    nodes[numNodes] = node;
                                    numNodes++;
                                }
                            }
                            return Constants.S_OK;
                        }
                    }
                }
                else if (browseType == BrowseType.Flat || browseType == BrowseType.Branch)
                {
                    string[] managers = ViewerTagManager.GetManagers();
                    List<string> lbranches = new List<string>();

                    foreach (String s in managers)
                    {

                        // Every manager under the branch is listed with its whole remaining path.
                        // Branch "A" with manager "A/B/C" gives the name "B/C" and the item id
                        // "A.B/C".
                        if (s.StartsWith(branch + "/"))
                        {
                            lbranches.Add(s);
                        }


                    }

                    nodes = new BrowseNodeInfo[Math.Min(maxElements, lbranches.Count)];
                    foreach (String dir in lbranches)
                    {

                        string temp = dir.Substring(branch.Length + 1);

                        if (CanAdd(temp, nameFilter))
                        {
                            if (!string.IsNullOrEmpty(filter))
                            {
                                if (filter != branch + "." + temp)
                                    continue;

                                filter = null;
                            }

                            if (numNodes >= maxElements)
                            {
                                continuationPoint = branch + "." + temp;
                                break;
                            }
                            var node = new BrowseNodeInfo();
                            node.Name = temp;
                            node.ItemID = branch + "." + temp;
                            node.Flags = 1;
                            nodes[numNodes] = node;
                            numNodes++;
                        }

                    }
                    return Constants.S_OK;
                }
            }
            // Cases that produce no list return an empty array with the result 1.
            nodes = new BrowseNodeInfo[0];
            numNodes = nodes.Length;
            return 1;
        }

        /// <summary>
        /// A null or empty filter accepts everything, and a filter with '*' is matched as a
        /// wildcard. Any other filter needs an exact, case-sensitive match, so "T1" does not match
        /// "t1".
        /// </summary>
        private bool CanAdd(string text, string filter)
        {
            if (string.IsNullOrEmpty(filter))
                return true;

            if (filter.Contains("*"))
            {
                return System.Text.RegularExpressions.Regex.IsMatch(text, WildCardToRegular(filter));
            }

            return filter.Equals(text);
        }

        private static string WildCardToRegular(string value)
        {
            // Escape turns '*' into "\*", which is then replaced by ".*", and the anchors force a
            // match on the whole name. For example, "T*1" becomes "^T.*1$" and matches "TANK1" but
            // not "TANK12".
            return "^" + System.Text.RegularExpressions.Regex.Escape(value).Replace("\\*", ".*") + "$";
        }

    }
}
