/*
 * Exposes engine tags as items of a generic OPC-style server. Client item IDs are checked against
 * tag properties, turned into new entries of the shared Configuration.Items list, registered with
 * GenericServer, and then subscribed for change events on the thread pool. Tags2handleMap links
 * each subscribed tag to every item handle it feeds, so ProcessEvent can push one tag change to
 * all of them; events with Id 4 instead rebuild array-element items after a vector size change.
 * Writes go the other way, batched into property-change dictionaries. The browse methods show
 * manager names, split at '/', as a branch tree whose leaves are each manager's tags, and keep the
 * position in the caller's currBranch string or in a continuation point.
 */
using Kernel.Collections;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA.Core;
using OpcUaRuntime;
using ServiceCommonTypes;
using ServiceCommonTypes.Authentication;
using ServiceCommonTypes.Helpers;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;

namespace NSPlugin
{    
    public class AppPlugin : GenericServer, IEventHandler
    {
        /// <summary>
        /// Return codes handed back to the server layer, plus the branch, leaf, direction, filter
        /// and flag values that the browse methods compare their integer arguments against or write
        /// into results.
        /// </summary>
        private const int E_FAIL = -2147467259;
        private const int OPC_E_INVALIDPID = -1073479165;
        private const int OPC_E_BADRIGHTS = -1073479674;
        private const int OPC_BRANCH = 1;
        private const int OPC_LEAF = 2;
        private const int OPC_BROWSE_UP = 1;
        private const int OPC_BROWSE_FILTER_ALL = 1;
        private const int OPC_BROWSE_FILTER_BRANCHES = 2;
        private const int OPC_BROWSE_FILTER_ITEMS = 3;
        private const int OPC_BROWSE_HASCHILDREN = 1;
        private const int OPC_BROWSE_ISITEM = 2;
        /// <summary>
        /// Budget, in the estimated bytes summed by InternalWriteItems, for the properties sent in
        /// one ChangeTagProperty call.
        /// </summary>
        private const int MaxMessageSize = 1500000;
        /// <summary>
        /// Property indexes read next to index 0, the tag value, whenever a tag's value, timestamp
        /// and quality are fetched together.
        /// </summary>
        private const byte TimestampPropertyId = 3;
        private const byte QualityPropertyId = 4;

		/// <summary>
		/// Shared item table. An item's handle is its position in Items, because each new item is
		/// created with index Items.Count just before it is appended; every method here indexes
		/// Items directly with a handle.
		/// </summary>
		internal static ConfigData Configuration;
        
        /// <summary>
        /// Reports whether the engine is available: E_FAIL when no engine is attached or its
        /// runtime is not running, otherwise 0. The action and instance handle are not inspected.
        /// </summary>
        public int ServerInstancesChange(int action, int instanceHandle)
        {          
            if (this.m_ScanPlugin == null)
            {
                return E_FAIL;
            }
            if (this.m_ScanPlugin.IsRunTimeRunning() == false)
            {
                return E_FAIL;
            }
            return 0;
        }

        /// <summary>
        /// Engine that creates the tag events used for subscriptions and reports whether the
        /// runtime is running.
        /// </summary>
        private OpcUaEngine m_ScanPlugin;

        /// <summary>
        /// When set, ValidateItems accepts IDs without checking them or creating items, and the
        /// single-item check keeps the full ID.
        /// </summary>
        private bool m_ShouldRun;

        /// <summary>
        /// Scratch list of branch names, cleared at the start of each BrowseItemIDs and Browse call
        /// and used to drop duplicate names while keeping first-seen order.
        /// </summary>
        private List<string> m_Directories = new List<string>();

        /// <summary>
        /// Maps each subscribed tag to the handles of all items it feeds, so one subscription
        /// serves several items. Every access locks the dictionary itself, because thread-pool
        /// work, event delivery and WriteUpdatedValues all touch it.
        /// </summary>
        private Dictionary<ServiceCommonTypes.Tags.TagKey, List<int>> Tags2handleMap = new Dictionary<ServiceCommonTypes.Tags.TagKey, List<int>>();

        /// <summary>
        /// Starts true and is cleared only by an up move with an empty position in
        /// BrowseChangePosition; while it is true, down moves replace the branch instead of
        /// appending to it, and up moves with a position leave it unchanged.
        /// </summary>
        private bool isRootClient = true;

        /// <summary>
        /// Returns 0 whatever the outcome. Items that still resolve are left alone; only those
        /// whose GetItemInfo lookup fails are reset to a null value with BAD quality and the
        /// current time.
        /// </summary>
        public int RefreshItems(int[] appHandles)
        {
            for (int i = 0; i < appHandles.Length; i++)
            {
                CacheItemInfo item = new CacheItemInfo();
                // Each handle is used directly as an index into Configuration.Items, so it must be
                // a handle created by the validation methods.
                int rhandle = appHandles[i];
                if (HRESULTS.Failed(GetItemInfo(Configuration.Items[rhandle].name, out item)))
                {
                    GenericServer.SetItemValue(rhandle, null, System.Convert.ToInt16(OPCQuality.BAD), DateTime.Now);
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the number of IDs, with err sized to match. An entry stays 0 when its ID became
        /// a new item and is set to S_FALSE when the ID was rejected. When m_ShouldRun is set,
        /// nothing is checked or created, and 0 is returned with every err entry at 0.
        /// </summary>
        public int ValidateItems(int instanceHandle, string[] FullItemId, int reason, out int[] err)
        {
            err = new int[FullItemId.Length];
            if (m_ShouldRun)
            {
                return 0;
            }
            // A single ID takes the single-tag lookup; several IDs are resolved with one batched
            // property request.
            if (FullItemId.Length != 1)
            {
                List<int> lstSucceded = new List<int>();
                CheckValidityOfMultipleTagProperties(FullItemId, ref lstSucceded);
                // lstSucceded comes back holding the input positions that were rejected, not the
                // ones that were accepted.
                foreach (int nError in lstSucceded)
                {
                    err[nError] = VarEnumerations.S_FALSE;
                }
            }
            else
            {
                if (!CheckValidityOfSingleItemProps(FullItemId[0]))
                {
                    err[0] = VarEnumerations.S_FALSE;
                }
            }
            return FullItemId.Length;
        }

        /// <summary>
        /// Strips each ID up to its first '.', normalises the rest with FormatTagName and collapses
        /// duplicates, so each tag is validated once. Rejections reported per distinct tag are then
        /// expanded back to every input position that carries that tag.
        /// </summary>
        bool CheckValidityOfMultipleTagProperties(string[] FullItemIds, ref List<int> lstSucceded)
        {
            Dictionary<string, string> tagNames = new Dictionary<string, string>();
            List<string> positionNames = new List<string>();
            for (int i = 0; i < FullItemIds.Length; i++)
            {
                string FullItemId = FullItemIds[i];
                string itemName = FullItemId;
                if (FullItemId.IndexOf('.') != -1)
                {
                    // Example: "Srv.Tank/Level" leaves "Tank/Level" before formatting; an ID
                    // without a '.' is used whole.
                    itemName = FullItemId.Substring(FullItemId.IndexOf('.') + 1);
                }
                itemName = ServiceCommonTypes.Tags.TagKey.FormatTagName(itemName);
                positionNames.Add(itemName);
                // The first full ID for a name is kept; a later ID with the same name adds no item
                // of its own.
                if (!tagNames.ContainsKey(itemName))
                {
                    tagNames.Add(itemName, FullItemId);
                }
            }
            // Keys are captured before the call because CheckValidityOfTagProperties clears this
            // same dictionary at the end. Its counter walks tagNames.Keys in this same order, so a
            // reported index n names keys[n].
            List<string> keys = tagNames.Keys.ToList();
            bool result = CheckValidityOfTagProperties(tagNames, ref lstSucceded);
            // Example: inputs at positions 0 and 2 both reduce to the same name, which is stored
            // once at key index 0; if index 0 is rejected, positions 0 and 2 are both added below.
            List<string> rejected = lstSucceded.Select(n => keys[n]).ToList();
            lstSucceded.Clear();
            for (int i = 0; i < positionNames.Count; i++)
            {
                if (rejected.Contains(positionNames[i]))
                {
                    lstSucceded.Add(i);
                }
            }
            return result;
        }

        /// <summary>
        /// Fetches the value, OPCACCESS, timestamp and quality properties of all names in one
        /// request, then creates an item for each tag whose value and access properties exist and
        /// whose access value is not 3. nCounter is the name's position in tagNames.Keys, and that
        /// position goes into lstSucceded on rejection. Returns false only when the shared request
        /// itself throws; per-tag failures are caught and recorded as rejections.
        /// </summary>
        bool CheckValidityOfTagProperties(Dictionary<string, string> tagNames, ref List<int> lstSucceded)
        {
            try
            {
                // The OPCACCESS property index is read from a placeholder BATCH tag and then used
                // for every tag looked up.
                byte accessIndex = Convert.ToByte(((AbstractTag)ViewerTagManager.GetFakeTag(EnumTagType.BATCH.ToString())).GetPropertyIndex("OPCACCESS"));
                List<byte> propertiesToCreate = new List<byte>
                {
                    0,
                    accessIndex,
                    TimestampPropertyId,
                    QualityPropertyId
                };
                Dictionary<ServiceCommonTypes.Tags.TagKey, Kernel.Tag.ITagProperty> createdTagProperties = ViewerTagManager.GetTagsProperties(tagNames.Keys.ToList(), propertiesToCreate);
                int nCounter = -1;
                foreach (string tagName in tagNames.Keys)
                {
                    try
                    {
                        // Incremented first, so that a continue or an exception later in the body
                        // still records the right position.
                        nCounter++;
                        Kernel.Tag.ITagProperty tProp1 = null;
                        Kernel.Tag.ITagProperty tProp2 = null;
                        ServiceCommonTypes.Tags.TagKey tk1 = new ServiceCommonTypes.Tags.TagKey(tagName, 0);
                        ServiceCommonTypes.Tags.TagKey tk2 = new ServiceCommonTypes.Tags.TagKey(tagName, accessIndex);
                        // The dictionary holds keys only for properties that were created. A
                        // missing value or access key rejects the tag before any indexing, which
                        // would otherwise throw.
                        if (!createdTagProperties.ContainsKey(tk1) || !createdTagProperties.ContainsKey(tk2))
                        {
                            tk1 = null;
                            tk2 = null;
                            lstSucceded.Add(nCounter);
                            continue;
                        }
                        else
                        { 
                            tProp1 = createdTagProperties[tk1];
                            if (tProp1 == null)
                            {
                                lstSucceded.Add(nCounter);
                                continue;
                            }
                            tk1 = null;
                            tProp2 = createdTagProperties[tk2];
                            if (tProp2 == null)
                            {
                                lstSucceded.Add(nCounter);
                                continue;
                            }
                            tk2 = null;
                        }
                        // Access mapping: 1 gives WRITEABLE, 2 gives READWRITEABLE, 3 rejects the
                        // tag, and any other value stays READABLE.
                        if (tProp2.ValueInt != 3)
                        {
                            // The handle equals the list position the new item is about to take;
                            // slashes in the full ID become dots in the item name.
                            int newIndex = Configuration.Items.Count;
                            string assetId = tagNames[tagName].Replace('/', '.');
                            OPCAccess accessRights = OPCAccess.READABLE;
                            if (tProp2.ValueInt == 1)
                            {
                                accessRights = OPCAccess.WRITEABLE;
                            }
                            else if (tProp2.ValueInt == 2)
                            {
                                accessRights = OPCAccess.READWRITEABLE;
                            }
                            // The item is recorded in Configuration and registered with
                            // GenericServer under the same handle, then queued for subscription.
                            Configuration.Items.Add(Configuration.NewItem(assetId, newIndex, accessRights, tProp1.Value, OPCQuality.GOOD));
                            GenericServer.AddItem(newIndex, Configuration.Items[newIndex].name, (short)accessRights, Configuration.Items[newIndex].Value, 192, DateTime.Now, 500);
                            // Subscription runs later on the thread pool, so the item's value
                            // follows the tag only after SubscribeTagProperty has run.
                            AddTagsIfNotPresent(assetId, tProp1, true, newIndex);
                        }
                        else
                        {
                            lstSucceded.Add(nCounter);
                        }
                    }
                    catch
                    {
                        lstSucceded.Add(nCounter);
                    }
                }
                // This also clears the caller's dictionary, since it is the same instance.
                tagNames.Clear();
                tagNames = null;
                return true;
            }
            catch
            {
                return false;
            }       
        }

        /// <summary>
        /// Single-ID form of CheckValidityOfTagProperties. Returns true after creating and
        /// registering one item and queuing its subscription. Returns false when the tag has no
        /// properties, a null value or access property, or access value 3, or when any step throws.
        /// </summary>
        bool CheckValidityOfSingleItemProps(string FullItemId)
        {
            try
            {
                string itemName = FullItemId;
                // When called from ValidateItems, m_ShouldRun is always false here, so the part up
                // to the first '.' is stripped.
                if (!m_ShouldRun)
                {
                    int i = FullItemId.IndexOf('.');
                    if (i != -1)
                    {
                        itemName = FullItemId.Substring(i + 1);
                    }
                }
                itemName = ServiceCommonTypes.Tags.TagKey.FormatTagName(itemName);
                List<byte> array = new List<byte>
                {
                    0,
                    TimestampPropertyId,
                    QualityPropertyId
                };
                byte index = Convert.ToByte(((Kernel.Tag.AbstractTag)ViewerTagManager.GetFakeTag(EnumTagType.BATCH.ToString())).GetPropertyIndex("OPCACCESS"));
                array.Add(index);
                List<byte> propertiesToCreate = array;
                // The result is keyed by property index; indexing a key it lacks throws, and the
                // catch turns that into a rejection.
                Dictionary<int, ITagProperty> createdTagProperties = ViewerTagManager.GetTagProperties(itemName, propertiesToCreate);
                if (createdTagProperties.Count == 0)
                {
                    return false;
                }
                Kernel.Tag.ITagProperty valueProp = createdTagProperties[0];
                if (valueProp == null)
                {
                    return false;
                }
                Kernel.Tag.ITagProperty tprop = createdTagProperties[(int)index];
                if (tprop == null)
                {
                    return false;
                }
                if (tprop.ValueInt.Equals(3))
                {
                    return false;
                }
                int nNewIndex = Configuration.Items.Count;
                // The item name is the full ID with '/' replaced by '.'; for example,
                // "Srv.Tank/Level" becomes "Srv.Tank.Level".
                string operationMode = FullItemId.Replace('/', '.');
                OPCAccess accessRights = OPCAccess.READABLE;
                if (tprop.ValueInt == 1)
                {
                    accessRights = OPCAccess.WRITEABLE;
                }
                else if (tprop.ValueInt == 2)
                {
                    accessRights = OPCAccess.READWRITEABLE;
                }

                Configuration.Items.Add(Configuration.NewItem(operationMode, nNewIndex, accessRights, valueProp.Value, OPCQuality.GOOD));
                GenericServer.AddItem(nNewIndex, Configuration.Items[nNewIndex].name, (short)accessRights, Configuration.Items[nNewIndex].Value, 192, DateTime.Now, 500);
                AddTagsIfNotPresent(itemName, valueProp, true, nNewIndex);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Packs the arguments into an array and queues it, so callers do not wait for the
        /// subscription. SubscribeTagProperty reads the array by index: 1 is the property, 2 the
        /// subscribe flag, 3 the handle. The name in slot 0 is not read.
        /// </summary>
        void AddTagsIfNotPresent(string itemName, ITagProperty tagProperty, bool subscribe, int handle)
        {
            object[] state = new object[] { itemName, tagProperty, subscribe, handle };
            ThreadPool.QueueUserWorkItem(new WaitCallback(SubscribeTagProperty), state);
        }

        /// <summary>
        /// If the tag is already subscribed, adds the handle to its map entry. Otherwise creates a
        /// SCAN_RATE tag event with Id 1, so that ProcessEvent takes its value path, subscribes the
        /// property once and starts the entry. Checking and adding under one lock stops two queued
        /// items for the same tag from subscribing it twice.
        /// </summary>
        private void SubscribeTagProperty(object state)
        {
            try
            {
                object[] args = state as object[];
                ITagProperty tagProperty = (ITagProperty)args[1];
                // A Tag that is not a TagKey gives a null key, which the dictionary rejects by
                // throwing; the empty catch then drops the request without a trace.
                ServiceCommonTypes.Tags.TagKey key = tagProperty.Tag as ServiceCommonTypes.Tags.TagKey;
                lock (Tags2handleMap)
                {
                    if (Tags2handleMap.ContainsKey(key))
                    {
                        Tags2handleMap[key].Add((int)args[3]);
                    }
                    else
                    {
                        ITagEvent tagEvent = this.m_ScanPlugin.CreateEvent(EngEventType.ENG_TAG, TagEventType.SCAN_RATE) as ITagEvent;
                        tagEvent.Id = 1;
                        tagEvent.Tag = tagProperty.Tag;
                        tagEvent.Handler = this;
                        tagEvent.Info = null;
                        tagProperty.Subscribe(tagEvent, (bool)args[2], false);
                        Tags2handleMap.Add(key, new List<int> { (int)args[3] });
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Always returns S_OK; per-item outcomes are in errors: 0 for written items or skipped
        /// duplicates, OPC_E_BADRIGHTS for read-only items. The instance handle is not used.
        /// </summary>
        public int WriteItems(int instanceHandle, DeviceItemValue[] values, out int[] errors)
        {
            InternalWriteItems(values, out errors);            
            return VarEnumerations.S_OK;
        }

        /// <summary>
        /// Sets to null, in place, every entry whose item name after the first '.' repeats an
        /// earlier entry's, so each tag is written once per call. Example: handles for "A.T1" and
        /// "B.T1" both reduce to "T1", so the second becomes null and InternalWriteItems skips it
        /// with error 0. The comparison is case-sensitive, and the same array is returned.
        /// </summary>
        DeviceItemValue[] FindClientHandles(DeviceItemValue[] values)
        {
            Dictionary<string, string> filter = new Dictionary<string, string>();
            int sHandle;            
            string FullItemId;
            string itemName;

            for (int i = 0; i < values.Length; i++)
            {
                sHandle = values[i].Handle;
                FullItemId = Configuration.Items[sHandle].name;
                if (FullItemId.IndexOf('.') != -1)
                {
                    itemName = FullItemId.Substring(FullItemId.IndexOf('.') + 1);
                }
                else
                {
                    itemName = FullItemId;
                }
                if (filter.ContainsKey(itemName))
                {
                    values[i] = null;
                }
                else
                {
                    filter.Add(itemName, itemName);
                }
            }

            filter.Clear();
            filter = null;

            return values;
        }

        /// <summary>
        /// Sends the writes as one or more property-change dictionaries, each filled until its
        /// estimated size would reach MaxMessageSize. Keys are the tag name plus ".Value", and also
        /// ".Quality" and ".Timestamp" when the client supplied them.
        /// </summary>
        void InternalWriteItems(DeviceItemValue[] values, out int[] errs)
        {
            errs = new int[values.Length];

            // Must run first: two entries naming the same tag in one batch would make
            // Dictionary.Add below throw on the duplicate key.
            FindClientHandles(values);

            int i = 0;
            while (i < values.Length)
            {
                Dictionary<string, object> _additionalProperties = new Dictionary<string, object>();
                int num = 0;
                // Example: with num at 1,499,000 and an item estimated at 2,000, the sum reaches
                // 1,500,000, so the batch is sent and that item opens the next one.
                while (num < MaxMessageSize && i < values.Length)
                {
                    errs[i] = 0;
                    if (values[i] == null)
                    {
                        i++;
                        continue;
                    }
                    int num3 = values[i].Handle;
                    // Items that are only READABLE are refused with OPC_E_BADRIGHTS and add
                    // nothing to the batch.
                    if (Configuration.Items[num3].itemDefs.accRight == OPCAccess.READABLE)
                    {
                        errs[i] = OPC_E_BADRIGHTS;
                        i++;
                        continue;
                    }

                    string itemName = Configuration.Items[num3].name;
                    string text = "";

                    int ind = itemName.IndexOf('.');
                    if (ind != -1)
                    {
                        text += itemName.Substring(ind + 1);
                    }
                    else
                    {
                        text += itemName;
                    }
                    string strValue = text + ".Value";
                    string str = text + ".Quality";
                    string str2 = text + ".Timestamp";
                    _additionalProperties.Add(strValue, values[i].Value);
                    // Size estimate: two bytes per key character plus GetObjectSize of the value.
                    // Quality adds its key plus 2; the timestamp adds its key plus its own size.
                    int num2 = strValue.Length * 2;
                    num2 += ServiceHelpers.GetObjectSize(values[i].Value);
                    if (values[i].QualitySpecified)
                    {
                        _additionalProperties.Add(str, values[i].Quality);
                        num2 += ((str.Length * 2) + 2);
                    }
                    if (values[i].TimestampSpecified)
                    {
                        _additionalProperties.Add(str2, values[i].Timestamp);
                        num2 += (str2.Length * 2) + ServiceHelpers.GetObjectSize(values[i].Timestamp);
                    }
                    // Once this item would bring the batch to MaxMessageSize, the current batch is
                    // sent without it, unless it is the only item. The next batch resumes at this
                    // same i, because i is not advanced here.
                    if (num + num2 >= MaxMessageSize && num > 0)
                    {
                        // Remove on a key that was never added just returns false, so these calls
                        // undo whichever of the three keys this item added.
                        _additionalProperties.Remove(strValue);
                        _additionalProperties.Remove(str);
                        _additionalProperties.Remove(str2);
                        break;
                    }
                    num += num2;
                    i++;
                }
                // Called once per batch, even with an empty dictionary when every item in the
                // batch was skipped.
                ViewerTagManager.ChangeTagProperty(_additionalProperties);
            }
        }

        /// <summary>
        /// Subscribes the size property of each dynamic vector with event Id 4, using the
        /// upper-cased tag name as a string. That is why ProcessEvent checks the Id before treating
        /// Tag as a TagKey, and why WriteUpdatedValues reads Tag with ToString. An exception ends
        /// the loop and is swallowed, leaving later vectors unsubscribed.
        /// </summary>
        private void ThreadFx(object state)
        {
            try
            {
                List<ITagProperty> list = ViewerTagManager.SubscribeDynamicVectorsSizes(false, true);
                for (int i = 0; i < list.Count; i++)
                {
                    ITagProperty tagProperty = list[i];
                    ITagEvent tagEvent = this.m_ScanPlugin.CreateEvent(EngEventType.ENG_TAG, TagEventType.SCAN_RATE) as ITagEvent;
                    tagEvent.Id = 4;
                    tagEvent.Tag = tagProperty.Tag.ToString().ToUpper();
                    tagEvent.Handler = this;
                    tagProperty.Subscribe(tagEvent, true, false);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Overload without an instance handle; forwards the call with 0.
        /// </summary>
        public int WriteItems(DeviceItemValue[] values, out int[] errors)
        {
            return this.WriteItems(0, values, out errors);
        }

        /// <summary>
        /// Copies the item's property list into four parallel arrays in list order and returns
        /// S_OK. An item with a null or empty list yields zero, null arrays and S_FALSE. ItemHandle
        /// indexes Configuration.Items directly.
        /// </summary>
        public int QueryProperties(int ItemHandle, out int numProp, out int[] IDs, out string[] Names, out string[] Descriptions, out object[] Values)
        {
            if (Configuration.Items[ItemHandle].itemDefs.properties != null && Configuration.Items[ItemHandle].itemDefs.properties.Count > 0)
            {
                numProp = Configuration.Items[ItemHandle].itemDefs.properties.Count;
                IDs = new int[numProp];
                Names = new string[numProp];
                Descriptions = new string[numProp];
                Values = new object[numProp];

                for (int i = 0; i < numProp; i++)
                {
                    IDs[i] = Configuration.Items[ItemHandle].itemDefs.properties[i].id;
                    Names[i] = Configuration.Items[ItemHandle].itemDefs.properties[i].name;
                    Descriptions[i] = Configuration.Items[ItemHandle].itemDefs.properties[i].descr;
                    Values[i] = Configuration.Items[ItemHandle].itemDefs.properties[i].val;
                }
                return VarEnumerations.S_OK;
            }
            numProp = 0;
            IDs = null;
            Names = null;
            Descriptions = null;
            Values = null;
            return VarEnumerations.S_FALSE;
        }

        /// <summary>
        /// Searches the item's properties by id, one by one. Returns S_OK with the first match,
        /// OPC_E_INVALIDPID when the list exists but has no such id, and S_FALSE with Value null
        /// when the item has no list.
        /// </summary>
        public int GetPropertyValue(int ItemHandle, int pID, out object Value)
        {
            int i = 0;
            int nPropertyListCount;
            Value = null;
            if (Configuration.Items[ItemHandle].itemDefs.properties != null)
            {
                nPropertyListCount = Configuration.Items[ItemHandle].itemDefs.properties.Count;
                while (i < nPropertyListCount)
                {
                    if (pID == Configuration.Items[ItemHandle].itemDefs.properties[i].id)
                    {
                        Value = Configuration.Items[ItemHandle].itemDefs.properties[i].val;
                        return VarEnumerations.S_OK;
                    }
                    i++;
                }
                return OPC_E_INVALIDPID;
            }
            return VarEnumerations.S_FALSE;
        }

        /// <summary>
        /// Receives tag events. Id 4, a vector size change, is deferred to WriteUpdatedValues. Any
        /// other Id is a value change: the current value, quality and timestamp are read back and
        /// pushed to every item handle mapped to the tag. Exceptions, including a missing property
        /// key or a Tag that is not a TagKey, are swallowed.
        /// </summary>
        public void ProcessEvent(IEvent ev)
        {
            try
            {
                ITagEvent ev1 = ev as ITagEvent;
                if (ev1.Id == 4)
                {
                    // BeginInvoke queues the work on the dispatcher of the thread delivering the
                    // event, so it runs when that dispatcher processes its queue, not inside this
                    // call.
                    Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => WriteUpdatedValues(ev1)));
                    return;
                }
                ServiceCommonTypes.Tags.TagKey myTag = ev1.Tag as ServiceCommonTypes.Tags.TagKey;
                List<byte> properties = new List<byte>
                {
                    0,
                    TimestampPropertyId,
                    QualityPropertyId
                };
                Dictionary<int, ITagProperty> rrrr = ViewerTagManager.GetTagProperties(myTag.Name, properties);
                if (rrrr.Count == 0)
                {
                    return;
                }
                // The byte constants convert to int keys. A missing key throws into the catch,
                // while a property that is present but null is logged.
                ITagProperty myTagProp = rrrr[0];
                ITagProperty valueStampProp = rrrr[TimestampPropertyId];
                ITagProperty valueQualityProp = rrrr[QualityPropertyId];
                if ((myTagProp == null) || (valueStampProp == null) || (valueQualityProp == null))
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, RuntimeSource.GenericServerPlugin, string.Format(StringTable.OPCServer_ProcesseEventError, myTag.Name));
                    return;
                }

                List<int> handles = null;
                lock (Tags2handleMap)
                {
                    if (Tags2handleMap.ContainsKey(myTag))
                    {
                        // The handle list is copied under the lock so that SetItemValue runs
                        // outside it and a concurrent SubscribeTagProperty cannot change the list
                        // being walked.
                        handles = Tags2handleMap[myTag].ToList();
                    }
                }
                if (handles != null)
                {
                    foreach (var handle in handles)
                    {
                        GenericServer.SetItemValue(handle, myTagProp.Value, Convert.ToInt16(valueQualityProp.Value), valueStampProp.ValueDateTime);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reacts to a vector size change. Items for elements of the vector, found by name prefix
        /// and '[', are marked BAD when their index is at or past the new size. The vector's member
        /// subscriptions and map entries are then dropped. Each element the tag manager still lists
        /// is re-subscribed, and pushed to its item if its value, quality or timestamp differs from
        /// the cached one. Any exception stops the rest and is logged.
        /// </summary>
        private void WriteUpdatedValues(ITagEvent tagEvent)
        {
            try
            {
                // Tag holds the upper-cased vector name set in ThreadFx, so item names are
                // upper-cased before comparing.
                string namePrefix = tagEvent.Tag.ToString();
                ITagProperty vectorSizeProp = ViewerTagManager.GetTagProperty(namePrefix, 0, false);
                if (vectorSizeProp == null)
                {
                    return;
                }
                // Each item name must contain a '.', because Split('.')[1] is read; a name without
                // one throws and ends the method through the catch.
                List<ItemData> items = Configuration.Items.Cast<ItemData>()
                    .Where(data => data.name.Split('.')[1].ToUpper().StartsWith(namePrefix) && data.name.Split('.')[1].ToUpper().Contains("["))
                    .ToList();
                foreach (ItemData item in items)
                {
                    int elementIndex = -1;
                    // Example: "Srv.VEC[5]" splits on the brackets into "Srv.VEC", "5" and "", so
                    // elementIndex is 5; with a vector size of 3, that item turns BAD.
                    int.TryParse(item.name.Split(new char[] { '[', ']' })[1], out elementIndex);
                    if (elementIndex > -1 && (ScriptVar)elementIndex >= vectorSizeProp.ValueScript)
                    {
                        item.Quality = OPCQuality.BAD;
                        GenericServer.SetItemValue(item.handle, item.Value, Convert.ToInt16(item.Quality), item.Timestamp);
                    }
                }
                // Member entries are removed from the map after the engine subscriptions are
                // cleared, so AddTagsIfNotPresent below starts fresh subscriptions instead of
                // adding handles to dropped ones. ToList takes a snapshot of the keys because the
                // dictionary cannot change while it is enumerated.
                ViewerTagManager.ClearTagMembersSubscription(namePrefix);
                lock (Tags2handleMap)
                {
                    foreach (ServiceCommonTypes.Tags.TagKey memberKey in Tags2handleMap.Keys.Where(k => k.Name.ToUpper().StartsWith(namePrefix) && k.Name.Contains("[")).ToList())
                    {
                        Tags2handleMap.Remove(memberKey);
                    }
                }
                // When the tag manager lists no values, the method stops here, leaving
                // out-of-range items BAD and the members without subscriptions.
                string[] tagValues = ViewerTagManager.GetTagValues(namePrefix, "");
                if (tagValues.Length == 0)
                {
                    return;
                }
                foreach (ItemData item in items)
                {
                    string tagName = item.name.Substring(item.name.IndexOf('.') + 1);
                    // Only elements whose name followed by ";0" appears in tagValues are re-read;
                    // the name is taken after the first '.' and before formatting.
                    if (!tagValues.Contains(string.Format("{0};{1}", tagName, 0)))
                    {
                        continue;
                    }
                    tagName = ServiceCommonTypes.Tags.TagKey.FormatTagName(tagName);
                    List<byte> properties = new List<byte>
                    {
                        0,
                        TimestampPropertyId,
                        QualityPropertyId
                    };
                    Dictionary<int, ITagProperty> tagProperties = ViewerTagManager.GetTagProperties(tagName, properties);
                    if (tagProperties.Count == 0)
                    {
                        continue;
                    }
                    ITagProperty valueProp = tagProperties[0];
                    ITagProperty timestampProp = tagProperties[TimestampPropertyId];
                    ITagProperty qualityProp = tagProperties[QualityPropertyId];
                    // Re-subscribes every listed element, even when its value turns out to be
                    // unchanged below.
                    AddTagsIfNotPresent(item.name, valueProp, true, item.handle);
                    // The cached value is compared as text with ValueString, the quality as a
                    // short and the timestamp exactly. On a change, the cached timestamp and
                    // quality are refreshed, with quality set to GOOD; the cached value is left as
                    // it was.
                    if (item.Value.ToString() != valueProp.ValueString
                        || Convert.ToInt16(item.Quality) != qualityProp.ValueInt
                        || item.Timestamp != timestampProp.ValueDateTime)
                    {
                        GenericServer.SetItemValue(item.handle, valueProp.Value, Convert.ToInt16(qualityProp.Value), timestampProp.ValueDateTime);
                        item.Timestamp = timestampProp.ValueDateTime;
                        item.Quality = OPCQuality.GOOD;
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, new MessageData(ex, "SelbeVo.ProcessEvent"));
            }
        }

        /// <summary>
        /// Moves the caller's currBranch, a dot-separated path. Up with an empty position resets to
        /// the root, failing with E_FAIL when already there; up with a position drops the last
        /// level. Down with an empty position resets to the root; otherwise it appends the
        /// position, or replaces the branch while isRootClient is true. Example, with isRootClient
        /// false: "A.B" down "C" gives "A.B.C", and up with any position gives back "A.B".
        /// </summary>
        public int BrowseChangePosition(int dwBrowseDirection, string Position, ref string currBranch)
        {
            switch (dwBrowseDirection)
            {
                case OPC_BROWSE_UP:
                    {
                        if (string.IsNullOrEmpty(Position))
                        {
                            isRootClient = false;
                            if (currBranch == "")
                            {
                                return E_FAIL;
                            }
                            currBranch = "";
                            return VarEnumerations.S_OK;
                        }
                        if (currBranch != "" && !isRootClient)
                        {
                            int dot = currBranch.LastIndexOf('.');
                            currBranch = dot != -1 ? currBranch.Substring(0, dot) : "";
                        }
                        return VarEnumerations.S_OK;
                    }
                default:
                    {
                        if (string.IsNullOrEmpty(Position))
                        {
                            currBranch = "";
                            return VarEnumerations.S_OK;
                        }
                        if (currBranch != "" && !isRootClient)
                        {
                            currBranch = currBranch + "." + Position;
                        }
                        else
                        {
                            currBranch = Position;
                        }
                        return VarEnumerations.S_OK;
                    }
            }
        }

        /// <summary>
        /// Lists child names of currBranch. At the root, for OPC_BRANCH, it returns the first '/'
        /// segments of all manager names. For a valid manager and OPC_LEAF, it returns the
        /// manager's tags except those with access value 3. Otherwise, if the matching folder
        /// exists under Paths.TagsPath, it returns the next segment of each manager below the
        /// branch for OPC_BRANCH. Anything else returns S_OK with no items. NrItems is the number
        /// filled, which can be below ItemIDs.Length.
        /// </summary>
        public int BrowseItemIDs(int BrowseType, string FilterCriteria, Type DataTypeFilter, int AccessRightsFilter, string currBranch, out int NrItems, out string[] ItemIDs)
        {
            NrItems = 0;
            ItemIDs = null;
            m_Directories.Clear();

            // Branch paths use '.' while manager names use '/', so the dotted branch is converted
            // before comparing it with managers.
            string currentBranch = currBranch.Replace('.', '/');

            if (string.IsNullOrEmpty(currBranch))
            {
                if (BrowseType != OPC_BRANCH)
                {
                    return VarEnumerations.S_OK;
                }
                string[] array = ViewerTagManager.GetManagers();
                // Example: managers "Plant/Line1", "Plant/Line2" and "Utilities" yield "Plant" and
                // "Utilities", in first-seen order.
                for (int i = 0; i < array.Length; i++)
                {
                    string text = array[i];
                    string firtsLevel;
                    if (text.Contains('/'))
                    {
                        firtsLevel = text.Substring(0, text.IndexOf('/'));
                    }
                    else
                    {
                        firtsLevel = text;
                    }
                    if (!m_Directories.Contains(firtsLevel))
                    {
                        m_Directories.Add(firtsLevel);
                    }
                }
                ItemIDs = new string[m_Directories.Count];
                foreach (string name in m_Directories)
                {
                    ItemIDs[NrItems] = name;
                    NrItems++;
                }
                return VarEnumerations.S_OK;
            }

            if (ViewerTagManager.IsManagerValid(currentBranch.ToUpper()) && BrowseType == OPC_LEAF)
            {
                IList<string> list = ViewerTagManager.RetrieveTagsNameByManager(currentBranch.ToUpper(), true);
                if (list == null || list.Count <= 0)
                {
                    return VarEnumerations.S_OK;
                }
                // An engine failure comes back as a list whose first entry is the error text; it
                // is treated as an empty result.
                if (list[0].ToUpper().Equals(StringTable.ViewerTagManager_EngineError.ToUpper()))
                {
                    return VarEnumerations.S_OK;
                }
                ItemIDs = new string[list.Count];
                byte accessIndex = Convert.ToByte(((AbstractTag)ViewerTagManager.GetFakeTag(EnumTagType.BATCH.ToString())).GetPropertyIndex("OPCACCESS"));
                // Only the access property is requested, because leaves are filtered by access
                // alone.
                List<byte> propertiesToCreate = new List<byte> { accessIndex };
                List<string> TagList = new List<string>();
                List<string> formattedNames = new List<string>();
                foreach (string tagName in list)
                {
                    TagList.Add(tagName);
                    formattedNames.Add(ServiceCommonTypes.Tags.TagKey.FormatTagName(tagName));
                }
                Dictionary<ServiceCommonTypes.Tags.TagKey, ITagProperty> createdTagProperties = ViewerTagManager.GetTagsProperties(formattedNames.ToList(), propertiesToCreate);
                formattedNames.Clear();
                if (createdTagProperties.Count == 0)
                {
                    return VarEnumerations.S_OK;
                }
                foreach (string tagName in TagList)
                {
                    ServiceCommonTypes.Tags.TagKey key = new ServiceCommonTypes.Tags.TagKey(tagName, accessIndex);
                    if (!createdTagProperties.ContainsKey(key))
                    {
                        continue;
                    }
                    ITagProperty accessProp = createdTagProperties[key];
                    // Access value 3 hides the tag, as in the validation methods; the returned ID
                    // is the part after the last '/'.
                    if (accessProp == null || accessProp.ValueInt == 3)
                    {
                        continue;
                    }
                    if (tagName.LastIndexOf('/') != -1)
                    {
                        ItemIDs[NrItems] = tagName.Substring(tagName.LastIndexOf('/') + 1);
                    }
                    else
                    {
                        ItemIDs[NrItems] = tagName;
                    }
                    NrItems++;
                }
                TagList.Clear();
                createdTagProperties.Clear();
                return VarEnumerations.S_OK;
            }

            // A valid manager browsed for branches also reaches this point; the branch must exist
            // as a folder before its sub-managers are listed.
            string tagsPath = Path.Combine(Paths.TagsPath, currBranch.Replace(".", "\\"));
            if (tagsPath.Length <= 0 || !Directory.Exists(tagsPath))
            {
                return VarEnumerations.S_OK;
            }
            if (BrowseType != OPC_BRANCH)
            {
                return VarEnumerations.S_OK;
            }
            string[] array2 = ViewerTagManager.GetManagers();
            for (int i = 0; i < array2.Length; i++)
            {
                string text = array2[i];
                // Example: at branch "Plant", manager "Plant/Line1/Cell" contributes "Line1";
                // managers not under "Plant/" are skipped.
                if (!text.StartsWith(currentBranch + "/") || !text.Contains('/') || currentBranch.Length >= text.Length)
                {
                    continue;
                }
                string rest = text.Substring(currentBranch.Length + 1);
                int slash = rest.IndexOf('/');
                string managerName;
                if (slash != -1)
                {
                    managerName = rest.Substring(0, slash);
                }
                else
                {
                    managerName = rest;
                }
                if (!m_Directories.Contains(managerName))
                {
                    m_Directories.Add(managerName);
                }
            }
            ItemIDs = new string[m_Directories.Count];
            foreach (string name in m_Directories)
            {
                ItemIDs[NrItems] = name;
                NrItems++;
            }
            return VarEnumerations.S_OK;
        }

        /// <summary>
        /// Builds an item ID from a name and a dotted branch, always returning S_OK. An empty
        /// branch gives the name alone, and a single-level branch is used as a prefix. For a
        /// multi-level branch, the last level is dropped first: "Plant.Line1" with "T1" gives
        /// "Plant.T1". LastIndexOf is taken on the unreplaced string, which has the same length, so
        /// the cut point stays valid.
        /// </summary>
        public int BrowseGetFullItemID(string ItemName, string currBranch, out string FullItemID)
        {
            if (currBranch == "")
            {
                FullItemID = ItemName;
            }
            else
            {
                if (currBranch.Contains('.'))
                {
                    FullItemID = currBranch.Replace('/', '.').Substring(0, currBranch.LastIndexOf('.')) + "." + ItemName;
                }
                else
                {
                    FullItemID = currBranch.Replace('/', '.') + "." + ItemName;
                }
            }

            return VarEnumerations.S_OK;
        }

        /// <summary>
        /// Paged browse. Each of its three cases (root, valid manager, branch below the root) fills
        /// up to maxElements nodes. When one more match remains, its name or ID goes into
        /// continuationPoint and the call returns. The next call passes that value back, and
        /// entries are skipped until it is met again, so a point that no longer exists returns
        /// nothing. A browse type the case cannot serve returns S_FALSE with an empty array.
        /// </summary>
        public int Browse(string branch, int maxElements, int browseType, string nameFilter, string vendorFilter, ref string continuationPoint, out int numNodes, out BrowseNodeInfo[] nodes)
        {
            m_Directories.Clear();
            numNodes = 0;
            string previousPoint = continuationPoint;
            continuationPoint = string.Empty;
            if (maxElements == 0)
            {
                maxElements = int.MaxValue;
            }

            if (string.IsNullOrEmpty(branch))
            {
                if (browseType != OPC_BROWSE_FILTER_ALL && browseType != OPC_BROWSE_FILTER_BRANCHES)
                {
                    nodes = new BrowseNodeInfo[0];
                    numNodes = nodes.Length;
                    return VarEnumerations.S_FALSE;
                }
                string[] array = ViewerTagManager.GetManagers();
                for (int i = 0; i < array.Length; i++)
                {
                    string text = array[i];
                    string firtsLevel = text;
                    if (text.Contains('/'))
                    {
                        firtsLevel = text.Substring(0, text.IndexOf('/'));
                    }
                    if (!m_Directories.Contains(firtsLevel))
                    {
                        m_Directories.Add(firtsLevel);
                    }
                }
                // nodes holds at most maxElements entries; filtered names can leave trailing
                // nulls, so numNodes is the count filled. A maxElements of 0 means no limit.
                nodes = new BrowseNodeInfo[Math.Min(maxElements, m_Directories.Count)];
                foreach (string name in m_Directories)
                {
                    // Example: with maxElements 2 and directories A, B and C, the first call fills
                    // A and B and sets the continuation point to C; a call passing C skips A and B
                    // and returns C.
                    if (!string.IsNullOrEmpty(previousPoint))
                    {
                        if (previousPoint != name)
                        {
                            continue;
                        }
                        previousPoint = null;
                    }
                    if (!MatchesFilter(name, nameFilter))
                    {
                        continue;
                    }
                    if (numNodes >= maxElements)
                    {
                        continuationPoint = name;
                        return VarEnumerations.S_OK;
                    }
                    BrowseNodeInfo browseNodeInfo = new BrowseNodeInfo();
                    browseNodeInfo.Name = name;
                    browseNodeInfo.ItemID = name;
                    browseNodeInfo.Flags = OPC_BROWSE_HASCHILDREN;
                    nodes[numNodes] = browseNodeInfo;
                    numNodes++;
                }
                return VarEnumerations.S_OK;
            }

            // The dotted branch is turned into a manager name with '/' separators for the lookups
            // below.
            branch = branch.Replace(".", "/");
            if (ViewerTagManager.IsManagerValid(branch.ToUpper()))
            {
                if (browseType != OPC_BROWSE_FILTER_ALL && browseType != OPC_BROWSE_FILTER_ITEMS)
                {
                    nodes = new BrowseNodeInfo[0];
                    numNodes = nodes.Length;
                    return VarEnumerations.S_FALSE;
                }
                IList<string> list2 = ViewerTagManager.RetrieveTagsNameByManager(branch.ToUpper(), true);
                if (list2 == null || list2.Count <= 0 || list2[0].ToUpper().Equals(StringTable.ViewerTagManager_EngineError.ToUpper()))
                {
                    nodes = new BrowseNodeInfo[0];
                    numNodes = nodes.Length;
                    return VarEnumerations.S_FALSE;
                }
                nodes = new BrowseNodeInfo[Math.Min(maxElements, list2.Count)];
                using (IEnumerator<string> enumerator = list2.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        // For item nodes the name filter is applied before the continuation check,
                        // so the continuation point is the ItemID that BrowseGetFullItemID builds
                        // for a name that passed the filter.
                        string text = ServiceCommonTypes.Tags.TagKey.FormatTagNameNormalCase(enumerator.Current);
                        if (!MatchesFilter(text, nameFilter))
                        {
                            continue;
                        }
                        string text2;
                        BrowseGetFullItemID(text, branch.Replace("/", "."), out text2);
                        if (!string.IsNullOrEmpty(previousPoint))
                        {
                            if (previousPoint != text2)
                            {
                                continue;
                            }
                            previousPoint = null;
                        }
                        if (numNodes >= maxElements)
                        {
                            continuationPoint = text2;
                            return VarEnumerations.S_OK;
                        }
                        var nn = new BrowseNodeInfo
                        {
                            Name = text,
                            ItemID = text2,
                            Flags = OPC_BROWSE_ISITEM
                        };
                        nodes[numNodes] = nn;
                        numNodes++;
                    }
                }
                return VarEnumerations.S_OK;
            }

            if (browseType != OPC_BROWSE_FILTER_ALL && browseType != OPC_BROWSE_FILTER_BRANCHES)
            {
                nodes = new BrowseNodeInfo[0];
                numNodes = nodes.Length;
                return VarEnumerations.S_FALSE;
            }
            // Here each manager under the branch becomes its own node, named by everything after
            // the branch prefix; unlike BrowseItemIDs, deeper levels are not cut to one segment.
            // Example: branch "Plant" and manager "Plant/Line1" give Name "Line1" and ItemID
            // "Plant.Line1".
            string[] array3 = ViewerTagManager.GetManagers();
            List<string> list = new List<string>();
            for (int i = 0; i < array3.Length; i++)
            {
                string text3 = array3[i];
                if (text3.StartsWith(branch + "/"))
                {
                    list.Add(text3);
                }
            }
            nodes = new BrowseNodeInfo[Math.Min(maxElements, list.Count)];
            foreach (string text3 in list)
            {
                string managerName = text3.Substring(branch.Length + 1);
                if (!MatchesFilter(managerName, nameFilter))
                {
                    continue;
                }
                string itemId = branch + "." + managerName;
                if (!string.IsNullOrEmpty(previousPoint))
                {
                    if (previousPoint != itemId)
                    {
                        continue;
                    }
                    previousPoint = null;
                }
                if (numNodes >= maxElements)
                {
                    continuationPoint = itemId;
                    return VarEnumerations.S_OK;
                }
                BrowseNodeInfo browseNodeInfo2 = new BrowseNodeInfo();
                browseNodeInfo2.Name = managerName;
                browseNodeInfo2.ItemID = itemId;
                browseNodeInfo2.Flags = OPC_BROWSE_HASCHILDREN;
                nodes[numNodes] = browseNodeInfo2;
                numNodes++;
            }
            return VarEnumerations.S_OK;
        }

        /// <summary>
        /// An empty filter matches everything, and a filter containing '*' is matched as a
        /// wildcard. Any other filter must equal the name exactly, case included.
        /// </summary>
        bool MatchesFilter(string name, string filter)
        {
            if (string.IsNullOrEmpty(filter))
            {
                return true;
            }
            if (filter.Contains("*"))
            {
                return System.Text.RegularExpressions.Regex.IsMatch(name, WildcardToRegex(filter));
            }
            return filter.Equals(name);
        }

        /// <summary>
        /// Escapes the pattern, turns each escaped '*' into '.*' and anchors both ends, so '*' is
        /// the only wildcard and '?' or '.' match only themselves. Example: "Tank*" becomes
        /// "^Tank.*$".
        /// </summary>
        static string WildcardToRegex(string pattern)
        {
            return "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("\\*", ".*") + "$";
        }
    }    
}
