/*
 * Connects the tag engine to a generic OPC server. CreateServerItems starts the engine and
 * registers tags as server items, ValidateItems adds items as clients ask for them, and
 * SubscribeTags links each added item to engine value events. ItemConfig.Items is the shared item
 * list, where an item's handle is its list index. The subscriber dictionary maps each tag key to
 * the handles that ProcessEvent updates when a value changes. Client writes go from WriteItems
 * through PrepareValues, which drops duplicate writes and sends the rest in batches; vector size
 * events go to UpdateItemValues, and the browse methods build the namespace from manager names and
 * their tags.
 */
using System;
using System.Collections.Generic;
using LibUA;
using Kernel;
using Kernel.Tag;
using Kernel.Engine;
using Kernel.Messages;
using Kernel.Helpers;
using ServiceCommonTypes.Tags;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using ServiceCommonTypes.Helpers;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using OpcUaEngineHost;

namespace NSPlugin
{
    /// <summary>
    /// Implements the server callbacks for instances, items, writes, properties and browsing. As
    /// IEventHandler it also receives the engine events it subscribes to, because each event it
    /// creates sets Handler to this instance.
    /// </summary>
    public class AppPlugin : GenericServer, IEventHandler
    {

        //Configuration -- items tree
        internal static ConfigData ItemConfig;

        /// <summary>
        /// Created in CreateServerItems and set back to null when it fails to initiate;
        /// ServerInstancesChange reports failure while it is null.
        /// </summary>
        private OpcUaEngine engine;
        /// <summary>
        /// Set once in CreateServerItems from the entry assembly's internal name. It selects server
        /// or client mode for the engine, makes ValidateItems accept ids without lookup, and
        /// decides whether AddItemFromTag strips the namespace prefix.
        /// </summary>
        private bool processMainThread;

        /// <summary>
        /// Scratch list of distinct branch names. BrowseItemIDs and Browse each clear it on entry,
        /// so it only holds the names of the current call.
        /// </summary>
        private List<string> lastBrowseBranches = new List<string>();
        //Dictionary to correlate groups and items
        private Dictionary<TagKey, List<int>> subscriber = new Dictionary<TagKey, List<int>>();
        //Initialze itens property
        private bool bClearPropertyes = true;


        /// <summary>
        /// Main instance to server. Method called the first time a client conn to the server
        /// </summary>
        /// <param name="action">1 - for inclusion and 0 for removal</param>
        /// <param name="instanceHandle">Reference to the client</param>
        /// <returns></returns>    
        public int ServerInstancesChange(int action, int instanceHandle)
        {

            // The action and instance arguments are not consulted. The answer is 0 only when an
            // engine exists and reports itself initiated, and E_FAIL in every other case.
            return engine != null && engine.IsEngineInitiated() ? 0 : HRESULTS.E_FAIL;

        }

        /// <summary>
        /// Create items server in the OPC server for OPC client access.
        /// It is called when the OPC server is initialized.
        /// </summary>
        /// <returns>Error code of operation</returns>
        public int CreateServerItems(string pszParamas)
        {
            // Stays null when the named semaphore does not exist, and then nothing is released in
            // the finally block.
            Semaphore s = null;

            try
            {
                try
                {
                    // OpenExisting throws when no semaphore of that name exists; the empty catch
                    // lets start-up continue without it.
                    s = Semaphore.OpenExisting("WaitPhiOpcServerStarted");
                }
                catch { }

                engine = new OpcUaEngine();

                // When the engine does not initiate, it is stopped and dropped and E_FAIL is
                // returned. The finally block still releases the semaphore on this path.
                if (!engine.IsEngineInitiated())
                {
                    //finish the engine
                    engine.Stop();
                    engine = null;
                    return HRESULTS.E_FAIL;
                }

                // ItemConfig is replaced here, before any item is added, so handles given out
                // below count from the start of the new list.
                ItemConfig = new ConfigData('.');

                // Server mode is chosen only when the entry assembly's internal name equals one
                // fixed executable name; every other host runs the engine as a client.
                processMainThread = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).InternalName == "uaPLUS.Net4.exe";

                //Subscribe to all tag events
                ViewerTagManager.Init(TagEventType.ProcessVarValue);

                //Init Opc Server
                if (processMainThread)
                    engine.Run(EngType.Server);
                else
                    engine.Run(EngType.Client);

                // Tags are registered at start-up only in server mode or when the project setting
                // asks for automatic start. In every other case items are added later, as clients
                // validate them.
                if (processMainThread || ProjectSettingsHandler.AutomaticOPCServerInit)
                {
                    //Create all tags to transmit
                    string[] managers = ViewerTagManager.RetrieveAllTagsName(false);

                    List<int> nonFoundVariableBlocks = new List<int>();
                    Dictionary<string, string> dicTags = new Dictionary<string, string>();

                    for (int i = 0; i < managers.Length; i++)
                    {
                        // The key is the formatted tag name used for property lookups, and the
                        // value is the OPC item name with '/' turned into '.' and upper-cased,
                        // e.g. "area1/tank" becomes "AREA1.TANK".
                        dicTags.Add(TagKey.FormatTagName(managers[i]), managers[i].Replace('/', '.').ToUpper());
                        managers[i] = null;
                    }

                    managers = null;

                    // Positions of rejected tags are collected in nonFoundVariableBlocks, and
                    // AddItemsFromTags empties dicTags as it finishes.
                    AddItemsFromTags(dicTags, ref nonFoundVariableBlocks);
                }

                // Vector size subscriptions are set up on a pool thread, so this method returns
                // S_OK without waiting for them.
                ThreadPool.QueueUserWorkItem(new WaitCallback(this.InitializeEngine));
            }
            finally
            {
                // Runs on every exit path, including the early E_FAIL return and any exception, so
                // the semaphore is released even when start-up fails.
                if (s != null)
                    s.Release();

                // Forces a full generation 2 collection each time CreateServerItems exits.
                System.GC.Collect(2);
            }

            return HRESULTS.S_OK;
        }

        /// <summary>
        /// Subscribes to every dynamic vector size property on a pool thread, so size changes reach
        /// ProcessEvent as events with Id 4. The whole loop sits in one try, so an exception stops
        /// the remaining subscriptions and is swallowed.
        /// </summary>
        private void InitializeEngine(object state)
        {
            ITagEvent engineEvent = null;

            try
            {
                List<ITagProperty> props = ViewerTagManager.SubscribeDynamicVectorsSizes(false, true);

                for (int i = 0; i < props.Count; i++)
                {
                    ITagProperty dynamicVectorSize = props[i];

                    //Subscribe_vectors_dynamic_sizes
                    engineEvent = engine.CreateEvent(EngEventType.RequestTags, TagEventType.ProcessVarValue) as ITagEvent;

                    engineEvent.Id = 4; // New size of vector variables
                    // The tag is stored as an upper-case string. UpdateItemValues later reads it
                    // back with ToString and compares it with upper-cased item names.
                    engineEvent.Tag = dynamicVectorSize.Tag.ToString().ToUpper();

                    engineEvent.Handler = this;

                    dynamicVectorSize.Subscribe(engineEvent, true, false);
                }
            }
            catch { }
        }

        //Processing during every polling interval

        /// <summary>
        /// Transmit genric OPC client items to refresh
        /// </summary>
        /// <param name="appHandles">Items on the server</param>
        /// <returns>Indication of the operation execution</returns>
        public int RefreshItems(int[] appHandles)
        {
            CacheItemInfo cinfo = new CacheItemInfo();
            int[] arrayHandles = appHandles;

            // Each handle indexes ItemConfig.Items. When GetItemInfo fails for the item's name,
            // the server gets a null value with BAD quality and the current time; items whose
            // lookup succeeds are left unchanged here.
            for (int i = 0; i < arrayHandles.Length; i++)
            {
                int currhandle = arrayHandles[i];
                if ((HRESULTS.Failed(GetItemInfo(ItemConfig.Items[currhandle].name, out cinfo))))
                {
                    GenericServer.SetItemValue(currhandle, null, Convert.ToInt16(OPCQuality.BAD), DateTime.Now);
                }
            }

            return HRESULTS.S_OK;
        }

        /// <summary>
        /// Checks if the items requested by the client exist in the 
        /// </summary>
        /// <param name="instanceHandle">Client reference</param>
        /// <param name="FullItemId">All the items path</param>
        /// <param name="reason">Identification by the server of the reason for the request</param>
        /// <returns></returns>
        public int ValidateItems(int instanceHandle, string[] FullItemId, int reason, out int[] err)
        {
            int handle;
            List<int> unknownExceptionItems;

            // err has one slot per requested id; 0 means accepted and 1 means rejected.
            err = new int[FullItemId.Length];

            // In server mode CreateServerItems already registered the tags, so the ids are
            // accepted without any lookup and S_OK is returned.
            if (processMainThread)
                return HRESULTS.S_OK;

            // Outside server mode the method returns the number of requested ids rather than S_OK,
            // e.g. 3 for three ids.
            handle = FullItemId.Length;

            // Verify if it is a single item request
            if (FullItemId.Length == 1)
            {
                // A single id takes the per-tag path of AddItemFromTag, which does its own prefix
                // handling and property lookup.
                if (!AddItemFromTag(FullItemId[0]))
                    err[0] = 1;

                return handle;
            }

            unknownExceptionItems = new List<int>();

            // Several ids go through one bulk property fetch. The indexes that come back refer to
            // positions in FullItemId.
            GetUnknownExceptionItemIndexes(FullItemId, ref unknownExceptionItems);

            foreach (int index in unknownExceptionItems)
            {
                err[index] = 1;
            }

            return handle;
        }


        /// <summary>
        /// Turns client ids into formatted tag keys, adds them as items in one bulk pass, and
        /// reports every FullItemId position whose key was rejected. Returns the result of
        /// AddItemsFromTags.
        /// </summary>
        private bool GetUnknownExceptionItemIndexes(string[] FullItemId, ref List<int> unknowItemIndexes)
        {
            Dictionary<string, string> dicTags = new Dictionary<string, string>();
            List<string> positionKeys = new List<string>();
            string tagDictKey;

            foreach (string observedTagName in FullItemId)
            {
                tagDictKey = observedTagName;

                // Everything up to and including the first '.' is treated as a namespace prefix,
                // e.g. "NS.TANK1" gives "TANK1".
                if (observedTagName.IndexOf('.') != -1)
                    tagDictKey = observedTagName.Substring(observedTagName.IndexOf('.') + 1);

                tagDictKey = TagKey.FormatTagName(tagDictKey);
                positionKeys.Add(tagDictKey);

                // Repeated ids share one key and keep the first id as the OPC name, so each tag is
                // added only once.
                if (!dicTags.ContainsKey(tagDictKey))
                    dicTags.Add(tagDictKey, observedTagName);

                tagDictKey = null;
            }

            // Items that are not transmitted variables are included on the invalid variables list.
            // AddItemsFromTags reports key positions; they are mapped back to every id position
            // whose key was rejected.
            List<string> keys = dicTags.Keys.ToList();
            // The key list is copied before the call because AddItemsFromTags clears the
            // dictionary passed to it.
            List<int> rejected = new List<int>();
            bool result = AddItemsFromTags(dicTags, ref rejected);
            for (int position = 0; position < positionKeys.Count; position++)
            {
                // Example: ids "NS.A", "NS.B", "NS.A" give the keys A and B. If key index 0 is
                // rejected, positions 0 and 2 are both flagged.
                if (rejected.Any(n => keys[n] == positionKeys[position]))
                    unknowItemIndexes.Add(position);
            }
            // false only when AddItemsFromTags failed as a whole; positions can still be flagged
            // when it returns true.
            return result;
        }

        /// <summary>
        /// Adds each dictionary entry as a server item, with the key used for the property lookup
        /// and the value as the OPC name. It records rejected entries by their enumeration
        /// position, subscribes each accepted one, and clears the dictionary before it returns
        /// true.
        /// </summary>
        private bool AddItemsFromTags(Dictionary<string, string> dicItems, ref List<int> unknowItemIndexes)
        {
            try
            {
                // Index of the OPCACCESS property, read from a template BlockVars tag so it can be
                // requested together with properties 0, 3 and 4.
                byte idTypePropTag = (byte)((AbstractTag)ViewerTagManager.GetFakeTag(EnumTagType.BlockVars.ToString())).GetPropertyIndex("OPCACCESS");
                List<byte> propIds = new List<byte>() { 0, idTypePropTag, 3, 4 };

                // Results are keyed by a TagKey of name and property id. That is how the value (id
                // 0) and the access right are found for each key below.
                Dictionary<TagKey, ITagProperty> dicTagsProperties = ViewerTagManager.GetTagsProperties(dicItems.Keys.ToList(), propIds);

                // index counts dictionary keys in enumeration order; GetUnknownExceptionItemIndexes
                // maps the reported positions back to FullItemId.
                int index = -1;
                foreach (string key in dicItems.Keys)
                {
                    try
                    {
                        index++;

                        ITagProperty tagRead = null;
                        ITagProperty tagAccessRights = null;


                        TagKey tagReadKey = new TagKey(key, 0);
                        TagKey tagAccessRightsKey = new TagKey(key, idTypePropTag);

                        // Both the value and the access right must be present and non-null. If
                        // either is missing, the position is reported instead of being added.
                        if (dicTagsProperties.ContainsKey(tagReadKey) && dicTagsProperties.ContainsKey(tagAccessRightsKey))
                        {
                            tagRead = dicTagsProperties[tagReadKey];

                            if (tagRead == null)
                            {
                                unknowItemIndexes.Add(index);
                                continue;
                            }
                            tagReadKey = null;

                            tagAccessRights = dicTagsProperties[tagAccessRightsKey];

                            if (tagAccessRights == null)
                            {
                                unknowItemIndexes.Add(index);
                                continue;
                            }
                            tagAccessRightsKey = null;

                            // An access value of 3 is rejected. Value 1 maps to WRITEABLE, 2 to
                            // READWRITEABLE, and any other value to READABLE.
                            if (tagAccessRights.ValueInt != 3) //Ignore Inputs for a while.
                            {

                                // Increase the position for new item
                                int i = ItemConfig.Items.Count;

                                // Convert the tag name to a name accepted by OPC           
                                string tagOPCName = dicItems[key].Replace('/', '.');

                                // Save the access rigth for the variable
                                OPCAccess accessRights = accessRights = OPCAccess.READABLE;
                                if (tagAccessRights.ValueInt == 1)
                                    accessRights = OPCAccess.WRITEABLE;
                                else if (tagAccessRights.ValueInt == 2)
                                    accessRights = OPCAccess.READWRITEABLE;

                                //newConfig saved the sytem variable name -- for Writing 
                                ItemConfig.Items.Add(ItemConfig.NewItem(tagOPCName, i, accessRights, tagRead.Value, OPCQuality.GOOD));

                                // The handle given to the server equals the item's index in
                                // ItemConfig.Items. RefreshItems, PrepareValues and the property
                                // methods rely on this when they index by handle.
                                GenericServer.AddItem(i,
                                                       ItemConfig.Items[i].name,
                                                       (short)accessRights,
                                                       ItemConfig.Items[i].Value,
                                                       192,
                                                       DateTime.Now,
                                                       500);

                                // Subscription is queued on a pool thread, so value events for the
                                // new item can start after this method has returned.
                                SubscribeTags(tagOPCName, tagRead, true, i);
                                continue;
                            }
                        }

                        //Include the index of variable with err
                        unknowItemIndexes.Add(index);
                    }
                    catch
                    {
                        //Include the index of variable with err
                        unknowItemIndexes.Add(index);
                    }
                }

                // Clears the caller's dictionary, which is why GetUnknownExceptionItemIndexes
                // copies the keys beforehand.
                dicItems.Clear();
                dicItems = null;

                return true;
            }
            catch { return false; }

        }

        /// <summary>
        /// Adds one client-requested id as an item. It returns false when the tag has no
        /// properties, no value, no access right, or an access value of 3, and also when anything
        /// throws.
        /// </summary>
        private bool AddItemFromTag(string szTag)
        {
            bool IsManagerBlockVars = false;
            try
            {
                List<byte> propIds;

                Dictionary<int, ITagProperty> dicProps;

                ITagProperty tagProp = null;
                ITagProperty tagAccessRights = null;
                OPCAccess accessRights = OPCAccess.READABLE;

                string tagName = szTag;

                if (!processMainThread)
                {
                    // Outside server mode the prefix up to the first '.' is dropped before the
                    // lookup, e.g. "NS.TANK1" is looked up as "TANK1"; the OPC name built below
                    // still keeps the prefix.
                    int indexDot = szTag.IndexOf('.');
                    if (indexDot != -1)
                        tagName = szTag.Substring(indexDot + 1);
                }

                tagName = TagKey.FormatTagName(tagName);

                propIds = new List<byte>() { 0, 3, 4 };

                byte idTypePropTag = (byte)((AbstractTag)ViewerTagManager.GetFakeTag(EnumTagType.BlockVars.ToString())).GetPropertyIndex("OPCACCESS");

                propIds.Add(idTypePropTag);

                dicProps = ViewerTagManager.GetTagProperties(tagName, propIds);

                // An empty result means the id is not a known tag.
                if (dicProps.Count == 0)
                {
                    // The variable on observation is not a tag or it is not associated to any manager
                    return IsManagerBlockVars;
                }

                // The variable on observation is a tag, generate new item               
                tagProp = dicProps[0];

                if (tagProp == null)
                    return false;

                // The dictionary indexer throws when the OPCACCESS entry is missing, and the catch
                // turns that into a false result.
                tagAccessRights = dicProps[(int)idTypePropTag];

                if (tagAccessRights == null || tagAccessRights.ValueInt == 3)
                    return false;

                // Increase the position for new item
                int i = ItemConfig.Items.Count;

                //Convert the tag name to a name accepted by OPC           
                string tagOPCName = szTag.Replace('/', '.');

                // Save the access right for the variable
                accessRights = OPCAccess.READABLE;

                if (tagAccessRights.ValueInt == 1)
                    accessRights = OPCAccess.WRITEABLE;
                else if (tagAccessRights.ValueInt == 2)
                    accessRights = OPCAccess.READWRITEABLE;

                // Save variable on the configuration structure
                ItemConfig.Items.Add(ItemConfig.NewItem(tagOPCName, i, accessRights, tagProp.Value, OPCQuality.GOOD));

                // Configure pass to configuration the item
                GenericServer.AddItem(i,
                                       ItemConfig.Items[i].name,
                                       (short)accessRights,
                                       ItemConfig.Items[i].Value,
                                       192,
                                       DateTime.Now,
                                       500);

                //Subscribe to tags
                SubscribeTags(tagName, tagProp, true, i);

                return true;

            }
            catch
            {
                return IsManagerBlockVars;
            }

        }

        /// <summary>
        /// Packs the name, property, subscribe flag and handle into an object array, in the order
        /// VincularVariavelEvento reads them, and queues the work on the thread pool.
        /// </summary>
        void SubscribeTags(string tagOPCName, ITagProperty tag, bool subscribe, int i)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.VincularVariavelEvento), new object[] { tagOPCName, tag, subscribe, i });
        }

        /// <summary>
        /// Pool-thread worker for SubscribeTags. Any exception is swallowed, and the item is then
        /// left without an engine subscription.
        /// </summary>
        void VincularVariavelEvento(object state)
        {
            ITagEvent tagevent = null;
            ITagProperty prop = null;
            object[] values;

            try
            {
                values = state as object[];

                prop = (ITagProperty)values[1];

                // There is one engine subscription per TagKey; further items for the same tag only
                // add their handle to its list. Pool threads share the dictionary under a lock.
                lock (subscriber)
                {
                    if (subscriber.ContainsKey(prop.Tag as TagKey))
                    {
                        // New OPC transmition index for an already subscribed tag
                        subscriber[prop.Tag as TagKey].Add((int)values[3]);
                        return;
                    }

                    // The event is created and subscribed inside the lock, so two workers for the
                    // same tag cannot both subscribe it.
                    tagevent = engine.CreateEvent(EngEventType.RequestTags, TagEventType.ProcessVarValue) as ITagEvent;

                    // ProcessEvent sends every Id other than 4 down the value update path.
                    tagevent.Id = 1;

                    tagevent.Tag = prop.Tag;

                    tagevent.Handler = this;

                    tagevent.Info = null;

                    // Subscribe to tag events
                    prop.Subscribe(tagevent, (bool)values[2], false);

                    // New Item to transmit
                    subscriber.Add(prop.Tag as TagKey, new List<int>() { (int)values[3] });
                }
            }
            catch { }
        }

        /// <summary>
        /// Transmition of the items sets from OPC client to OPC Server
        /// </summary>
        /// <param name="instanceHandle">Client instance</param>
        /// <param name="values">Value to be transmitted</param>
        /// <param name="errors">Error message</param>
        /// <returns></returns>
        public int WriteItems(int instanceHandle, DeviceItemValue[] values, out int[] errors)
        {

            errors = null;

            // PrepareValues fills errors. The method always returns 0, so the per-item results are
            // only in errors.
            PrepareValues(values, out errors);

            return 0;
        }


        //Discard repeated writes to the same tag
        private DeviceItemValue[] RemoveDuplicateValues(DeviceItemValue[] values)
        {
            // Keys are item names without their namespace prefix, so two handles that name the
            // same tag count as duplicates.
            Dictionary<string, string> slTags = new Dictionary<string, string>();
            string currItemName;

            for (int i = 0; i < values.Length; i++)
            {
                int index = values[i].Handle;
                int indexDot = 0;

                currItemName = ItemConfig.Items[index].name;

                indexDot = currItemName.IndexOf('.');

                if (indexDot != -1)
                    currItemName = currItemName.Substring(indexDot + 1);

                // The first write for a tag wins, and later ones are set to null in the caller's
                // array, e.g. writes at positions 0 and 2 that both name "NS.T1" leave position 2
                // null.
                if (!slTags.ContainsKey(currItemName))
                    slTags.Add(currItemName, currItemName);
                else
                    values[i] = null;
            }

            slTags.Clear();
            slTags = null;

            // Returns the same array that was passed in; the changes are made in place.
            return values;
        }


        /// <summary>
        /// Turns client writes into property changes named "&lt;tag&gt;.Value",
        /// "&lt;tag&gt;.Quality" and "&lt;tag&gt;.Timestamp" and sends them to
        /// ViewerTagManager.ChangeTagProperty in batches whose estimated size stays under
        /// 1,500,000.
        /// </summary>
        private void PrepareValues(DeviceItemValue[] values, out int[] errors)
        {
            // Included in the new VALUE - structure -- point re-writing aspect
            int currItem;
            int fullSize = 0;
            Dictionary<string, object> propsReg;
            string itemTag;
            string valuePropsString, qualityPropsString, timestampPropsString;
            int size;
            int i = 0;

            errors = new int[values.Length];

            // The return value can be ignored because duplicates are nulled in place in values.
            RemoveDuplicateValues(values);

            while (i < values.Length)
            {
                propsReg = new Dictionary<string, object>();

                fullSize = 0;

                while (fullSize < 1500000 && i < values.Length)
                {
                    // Every entry starts as S_OK, so nulled duplicates are reported to the client
                    // as successful.
                    errors[i] = HRESULTS.S_OK;

                    if (values[i] == null)
                    {
                        i++;
                        continue;
                    }

                    currItem = values[i].Handle;

                    // Items registered as READABLE reject writes with an error code, and their
                    // values are not sent.
                    if (ItemConfig.Items[currItem].itemDefs.accRight == OPCAccess.READABLE)
                    {
                        // The client try to write to a item without right access
                        errors[i] = -1073479674;

                        i++;
                        continue;
                    }

                    // Get item name and remove "namespace"
                    itemTag = ItemConfig.Items[currItem].name;
                    int indexDot = itemTag.IndexOf('.');
                    if (indexDot != -1)
                        itemTag = itemTag.Substring(indexDot + 1);

                    valuePropsString = itemTag + ".Value";
                    qualityPropsString = itemTag + ".Quality";
                    timestampPropsString = itemTag + ".Timestamp";

                    // The size estimate counts two bytes per character of each property name plus
                    // the size of the value. For example, tag "T1" gives "T1.Value", which is 8
                    // characters or 16 bytes, plus the value. A quality adds its name plus 2
                    // bytes.
                    size = valuePropsString.Length * 2;

                    size += ServiceHelpers.GetObjectSize(values[i].Value);

                    if (values[i].QualitySpecified)
                    {
                        size += qualityPropsString.Length * 2 + 2;
                    }

                    if (values[i].TimestampSpecified)
                    {
                        size += timestampPropsString.Length * 2 + ServiceHelpers.GetObjectSize(values[i].Timestamp);
                    }

                    // When this entry would bring a non-empty batch to the limit, the batch is
                    // closed without advancing i, so the next pass starts again at this entry with
                    // a fresh dictionary. An entry alone in its batch is always sent.
                    if (fullSize > 0 && fullSize + size >= 1500000)
                        break;

                    propsReg.Add(valuePropsString, values[i].Value);

                    if (values[i].QualitySpecified)
                        propsReg.Add(qualityPropsString, values[i].Quality);

                    if (values[i].TimestampSpecified)
                        propsReg.Add(timestampPropsString, values[i].Timestamp);

                    fullSize += size;

                    i++;
                }

                // One call is made per batch. A batch can be empty when all of its entries were
                // null or rejected.
                ViewerTagManager.ChangeTagProperty(propsReg);
            }

            return;
        }

        /// <summary>
        /// For compatibility with automation interface --> not need with optimized custom interface
        /// </summary>
        /// <param name="values">Values to be set on SCADA</param>
        public int WriteItems(DeviceItemValue[] values, out int[] errors)
        {
            // Delegates with instance handle 0, which WriteItems does not use.
            return WriteItems(0, values, out errors);
        }


        /// <summary>
        /// Qurey node attributes
        /// </summary>
        /// <returns>Bool indication if the query was done sucessfully</returns>
        public int QueryProperties(int ItemHandle, out int numProp, out int[] IDs, out string[] Names, out string[] Descriptions, out object[] Values)
        {
            int i;

            // An item with no properties returns 1, with numProp 0 and all arrays null.
            if (ItemConfig.Items[ItemHandle].itemDefs.properties.Count == 0)
            {
                numProp = 0;

                IDs = null;
                Names = null;
                Descriptions = null;
                Values = null;

                return 1;
            }

            // The four arrays are filled in the same order as the item's property list, so index i
            // describes one property in each array.
            numProp = ItemConfig.Items[ItemHandle].itemDefs.properties.Count;

            IDs = new int[numProp];
            Names = new string[numProp];
            Descriptions = new string[numProp];
            Values = new object[numProp];

            for (i = 0; i < numProp; ++i)
            {
                IDs[i] = ItemConfig.Items[ItemHandle].itemDefs.properties[i].id;
                Names[i] = ItemConfig.Items[ItemHandle].itemDefs.properties[i].name;
                Descriptions[i] = ItemConfig.Items[ItemHandle].itemDefs.properties[i].descr;
                Values[i] = ItemConfig.Items[ItemHandle].itemDefs.properties[i].val;
            }

            return HRESULTS.S_OK;
        }

        public int GetPropertyValue(int ItemHandle, int pID, out object Value)
        {
            int propertiesCount;
            int i;
            Value = null;

            // A null property list returns 1. An id that is not in the list returns an error code.
            // Value stays null in both cases.
            if (ItemConfig.Items[ItemHandle].itemDefs.properties == null)
                return 1;

            propertiesCount = ItemConfig.Items[ItemHandle].itemDefs.properties.Count;

            for (i = 0; i < propertiesCount; i++)
            {
                // Linear search; the first property with a matching id is returned.
                if (pID != ItemConfig.Items[ItemHandle].itemDefs.properties[i].id)
                    continue;

                Value = ItemConfig.Items[ItemHandle].itemDefs.properties[i].val;

                return HRESULTS.S_OK;
            }

            return -1073479165;
        }

        /// <summary>
        /// Treat events that happen on the server
        /// This process runs in thread separate from the protocol thread
        /// </summary>
        /// <param name="ev"></param>
        public void ProcessEvent(IEvent ev)
        {
            ITagEvent te;
            TagKey varKey;
            Dictionary<int, ITagProperty> props;
            ITagProperty prop;
            List<byte> ignorePropID;
            try
            {
                te = ev as ITagEvent;

                // Vector size events (Id 4, from InitializeEngine) are passed to UpdateItemValues
                // with BeginInvoke on the current thread's dispatcher, so this handler returns
                // without waiting.
                if (te.Id == 4)// Das_changed_detected
                {//Used for updating values of transmition for signals (vectors/list)
                    Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => UpdateItemValues(te)));
                    return;
                }

                varKey = te.Tag as TagKey;

                // The property ids to fetch: 0 for the value, 3 for the timestamp and 4 for the
                // quality, as they are read below.
                ignorePropID = new List<byte> { 0, 3, 4 };


                // Fresh values are read by tag name instead of being taken from the event.
                props = ViewerTagManager.GetTagProperties(varKey.Name, ignorePropID);

                if (props.Count == 0)
                    return;

                prop = props[0];
                ITagProperty timestampProp = props[3];
                ITagProperty qualityProp = props[4];

                // A missing value, timestamp or quality is logged with the tag name, and no item
                // is updated.
                if (prop == null || timestampProp == null || qualityProp == null)
                {
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                        RuntimeSource.OPCServer,
                        string.Format(StringTable.OPCServer_ProcesseEventError, varKey.Name));
                    return;
                }

                List<int> handles;
                // The handle list is copied under the lock and the server is updated outside it,
                // so subscription workers are not held up by the SetItemValue calls.
                lock (subscriber)
                {
                    if (!subscriber.ContainsKey(varKey))
                        return;

                    handles = subscriber[varKey].ToList();
                }

                foreach (int index in handles)
                {
                    // The route of the item in this index is reserved for configuration
                    GenericServer.SetItemValue(index, prop.Value, Convert.ToInt16(qualityProp.Value), timestampProp.ValueDateTime);
                }

                return;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Runs after a vector size change. It marks members at or past the new size BAD and drops
        /// their subscriptions. It then resubscribes the members the engine still lists and pushes
        /// any value, quality or timestamp that differs from the cached item.
        /// </summary>
        private void UpdateItemValues(ITagEvent tagEvent)
        {
            ITagProperty vectorSize;
            string[] tagValues;
            List<ItemData> vectorItems;
            Dictionary<int, ITagProperty> props;
            List<byte> propIds;
            string itemTag;

            try
            {
                string tagName = tagEvent.Tag.ToString();

                // Property 0 of the vector tag holds its size; without it nothing is changed.
                vectorSize = ViewerTagManager.GetTagProperty(tagName, 0, false);

                if (vectorSize == null)
                    return;

                // Items that are members of the vector/list
                vectorItems = ItemConfig.Items.Cast<ItemData>()
                    .Where(data => data.name.Contains('.') && data.name.Split('.')[1].ToUpper().StartsWith(tagName) && data.name.Split('.')[1].ToUpper().Contains("["))
                    .ToList();

                // Items beyond the new size get bad quality
                foreach (ItemData item in vectorItems)
                {
                    int index = -1;

                    // The index is the text between the first '[' and ']', e.g. "NS.VEC[5]" gives
                    // 5. If parsing fails, TryParse sets index to 0.
                    int.TryParse(item.name.Split(new char[] { '[', ']' })[1], out index);

                    // The index is compared, as a ScriptVar, with the size value. With a size of
                    // 3, VEC[5] becomes BAD and is pushed to the server, while VEC[2] is left
                    // unchanged here.
                    if (index > -1 && (ScriptVar)index >= vectorSize.ValueScript)
                    {
                        item.Quality = OPCQuality.BAD;

                        GenericServer.SetItemValue(item.handle, item.Value, Convert.ToInt16(item.Quality), item.Timestamp);
                    }
                }

                // The engine's member subscriptions and the matching subscriber entries are both
                // cleared. SubscribeTags below then creates new engine subscriptions instead of
                // adding handles to old entries.
                ViewerTagManager.ClearTagMembersSubscription(tagName);
                lock (subscriber)
                {
                    foreach (TagKey memberKey in subscriber.Keys.Where(k => k.Name.ToUpper().StartsWith(tagName) && k.Name.Contains("[")).ToList())
                        subscriber.Remove(memberKey);
                }

                // Only members for which this list holds "<name>;0" are resubscribed below; an
                // empty list ends the update after the BAD marking.
                tagValues = ViewerTagManager.GetTagValues(tagName, "");

                if (tagValues.Length == 0)
                    return;

                foreach (ItemData item in vectorItems)
                {
                    // Drops the namespace prefix up to the first '.' to get the tag name used by
                    // the engine.
                    itemTag = item.name.Substring(item.name.IndexOf('.') + 1);

                    if (!tagValues.Contains(string.Format("{0};{1}", itemTag, 0)))
                        continue;

                    itemTag = TagKey.FormatTagName(itemTag);

                    propIds = new List<byte>() { 0, 3, 4 };

                    props = ViewerTagManager.GetTagProperties(itemTag, propIds);

                    // An item with no properties is skipped.
                    if (props.Count == 0)
                        continue;

                    ITagProperty valueProp = props[0];
                    ITagProperty timestampProp = props[3];
                    ITagProperty qualityProp = props[4];

                    // Resubscribes with the item's existing handle, so the server keeps the same
                    // item.
                    SubscribeTags(item.name, valueProp, true, item.handle);

                    // The server is updated only when the value text, quality or timestamp differs
                    // from the cached item. The cached quality is then set to GOOD, whatever
                    // quality was pushed.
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
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(ex, "PHIOPCServer.ProcessEvent"));
            }
        }

        //--------browse

        public int BrowseChangePosition(int dwBrowseDirection, string Position, ref string currBranch)
        {
            // Moving up with no position resets the branch to the root, or returns E_FAIL when it
            // is already at the root. bClearPropertyes becomes false in both cases, so later moves
            // down append to the branch.
            if (dwBrowseDirection == 1 && (Position == null || Position.Length == 0))
            {
                this.bClearPropertyes = false;

                if (currBranch != "")
                {
                    currBranch = "";
                    return HRESULTS.S_OK;
                }

                return HRESULTS.E_FAIL;
            }
            else if (Position == null || Position.Length == 0)
            {
                // Any other move with no position also returns to the root. Moving up with a
                // position leaves the branch unchanged.
                currBranch = "";

                return HRESULTS.S_OK;
            }
            else if (dwBrowseDirection == 1)
                return HRESULTS.S_OK;
            else if (currBranch == "" || this.bClearPropertyes)
                currBranch = Position;
            else
                currBranch = currBranch + "." + Position;

            // A move down replaces the branch while at the root or while bClearPropertyes is still
            // true, and appends otherwise, e.g. "AREA1" then "LINE2" gives "AREA1.LINE2".
            return HRESULTS.S_OK;

        }

        /// <summary>
        /// Fills ItemIDs for one of three cases chosen by currBranch: root branches (BrowseType 1),
        /// the tags of a manager (BrowseType 2), or child branches (BrowseType 1). Other
        /// combinations return S_OK with no items.
        /// </summary>
        public int BrowseItemIDs(int BrowseType, string FilterCriteria, Type DataTypeFilter,
            int AccessRightsFilter, string currBranch, out int NrItems, out string[] ItemIDs)
        {
            string branch;
            string nodeName;
            string[] managers;
            int m;
            string managerName;
            int slashPos;
            string tagsPath;

            IList<string> lstItems;
            List<string> lstTagNames;
            List<string> lstTagKeys;
            List<byte> propIds;
            Dictionary<TagKey, ITagProperty> dicTagsProperties;
            byte idTypePropTag;

            NrItems = 0;
            ItemIDs = null;

            lastBrowseBranches.Clear();

            // OPC branches use '.' as the separator, and manager names use '/'.
            branch = currBranch != null ? currBranch.Replace('.', '/') : null;

            if (currBranch == null || currBranch.Length == 0)
            {
                if (BrowseType != 1)
                    return HRESULTS.S_OK;

                ////Browse the root of the managers
                managers = ViewerTagManager.GetManagers();

                for (m = 0; m < managers.Length; m++)
                {
                    managerName = managers[m];

                    nodeName = managerName;

                    // Only the first segment of each manager name is a root branch, e.g.
                    // "AREA1/LINE2" gives "AREA1". Each name is kept once.
                    if (managerName.Contains('/'))
                        nodeName = managerName.Substring(0, managerName.IndexOf('/'));

                    if (!lastBrowseBranches.Contains(nodeName))
                        lastBrowseBranches.Add(nodeName);
                }

                ItemIDs = new string[lastBrowseBranches.Count];

                foreach (string branchName in lastBrowseBranches)
                {
                    ItemIDs[NrItems] = branchName;

                    NrItems++;
                }

                return HRESULTS.S_OK;
            }

            if (ViewerTagManager.IsManagerValid(branch.ToUpper()) && BrowseType == 2)
            {
                //Browse all items in a manager
                lstItems = ViewerTagManager.RetrieveTagsNameByManager(branch.ToUpper(), true);

                if (lstItems == null || lstItems.Count <= 0)
                    return HRESULTS.S_OK;

                // A first entry equal to the engine error text means the listing failed, so no
                // items are returned.
                if (lstItems[0].ToUpper().Equals(StringTable.ViewerTagManager_EngineError.ToUpper()))
                    return HRESULTS.S_OK;

                // The array is sized for every tag. When tags are skipped below, the trailing
                // slots stay null, and NrItems gives the number filled.
                ItemIDs = new string[lstItems.Count];

                idTypePropTag = (byte)((AbstractTag)ViewerTagManager.GetFakeTag(EnumTagType.BlockVars.ToString())).GetPropertyIndex("OPCACCESS");

                propIds = new List<byte>();
                propIds.Add(idTypePropTag);

                lstTagNames = new List<string>();
                lstTagKeys = new List<string>();

                foreach (string tagName in lstItems)
                {
                    string tagKey = TagKey.FormatTagName(tagName);

                    lstTagNames.Add(tagName);
                    lstTagKeys.Add(tagKey);
                }

                dicTagsProperties = ViewerTagManager.GetTagsProperties(lstTagKeys.ToList(), propIds);

                lstTagKeys.Clear();
                lstTagKeys = null;

                propIds.Clear();
                propIds = null;

                if (dicTagsProperties.Count == 0)
                    return HRESULTS.S_OK;

                foreach (string tagName in lstTagNames)
                {
                    TagKey tagAccessRightsKey = new TagKey(tagName, idTypePropTag);

                    if (!dicTagsProperties.ContainsKey(tagAccessRightsKey))
                        continue;

                    ITagProperty tagAccessRights = dicTagsProperties[tagAccessRightsKey];

                    //Inputs are not listed
                    if (tagAccessRights == null || tagAccessRights.ValueInt == 3)
                        continue;

                    // Only the segment after the last '/' is returned, e.g. "AREA1/TANK1" gives
                    // "TANK1".
                    if (tagName.LastIndexOf('/') == -1)
                        ItemIDs[NrItems] = tagName;
                    else
                        ItemIDs[NrItems] = tagName.Substring(tagName.LastIndexOf('/') + 1);

                    NrItems++;
                }

                lstTagNames.Clear();
                lstTagNames = null;

                dicTagsProperties.Clear();
                dicTagsProperties = null;

                return HRESULTS.S_OK;
            }

            // The child case also needs a directory under Paths.TagsPath that matches the branch,
            // with each '.' replaced by a backslash.
            tagsPath = Path.Combine(Paths.TagsPath, currBranch.Replace(".", "\\"));

            if (tagsPath.Length <= 0 || !Directory.Exists(tagsPath) || BrowseType != 1)
                return HRESULTS.S_OK;

            ////Browse children of items
            managers = ViewerTagManager.GetManagers();

            for (m = 0; m < managers.Length; m++)
            {
                managerName = managers[m];

                // Candidates are managers that start with the branch and a '/'. The node is the
                // segment after the first branch.Length+1 characters, e.g. "LINE2" for branch
                // "AREA1" and manager "AREA1/LINE2/CELL3".
                if (!managerName.StartsWith(branch + "/") || !managerName.Contains('/') || branch.Length >= managerName.Length)
                    continue;

                slashPos = managerName.Substring(branch.Length + 1).IndexOf('/');

                nodeName = "";

                if (slashPos != -1)
                    nodeName = managerName.Substring(branch.Length + 1).Substring(0, slashPos);
                else
                    nodeName = managerName.Substring(branch.Length + 1);

                if (!lastBrowseBranches.Contains(nodeName))
                    lastBrowseBranches.Add(nodeName);
            }

            ItemIDs = new string[lastBrowseBranches.Count];

            foreach (string branchName in lastBrowseBranches)
            {
                ItemIDs[NrItems] = branchName;

                NrItems++;
            }

            return HRESULTS.S_OK;

        }


        /// <summary>
        /// Get the full item id from the selected item on the interface.        
        /// </summary>
        /// <param name="ItemName">The name of the itens</param>
        /// <param name="currBranch">Current OPC name sapce location.</param>
        /// <param name="ItemID">Full item path</param>
        /// <returns></returns>
        public int BrowseGetFullItemID(string ItemName, string currBranch, out string FullItemID)
        {

            // With a dotted branch the last segment is replaced by ItemName, e.g. "AREA1.LINE2"
            // and "TANK1" give "AREA1.TANK1". A branch without a dot gets ItemName appended, and
            // an empty branch returns ItemName alone. Replacing '/' with '.' keeps the length, so
            // the cut point found in currBranch still fits.
            if (currBranch != "" && currBranch.Contains('.'))
                FullItemID = currBranch.Replace('/', '.').Substring(0, currBranch.LastIndexOf('.')) + '.' + ItemName;
            else if (currBranch == "")
                FullItemID = ItemName;
            else
                FullItemID = currBranch.Replace('/', '.') + '.' + ItemName;

            return HRESULTS.S_OK;

        }

        /// <summary>
        /// Browses with paging. nodes holds at most maxElements entries, and when more remain,
        /// continuationPoint is set to the next unreturned name so a later call can resume there.
        /// Branches are returned with Flags 1 and manager tags with Flags 2.
        /// </summary>
        public int Browse(string branch, int maxElements, int browseType, string nameFilter, string vendorFilter, ref string continuationPoint, out int numNodes, out BrowseNodeInfo[] nodes)
        {
            string lastContinuationPoint;
            string nodeName, fullItemName;
            string[] managers;
            int m;
            string manager;
            List<string> lstManagers = null;
            IList<string> managerlstTags;

            BrowseNodeInfo nodeInfo = null;

            lastBrowseBranches.Clear();

            numNodes = 0;

            // The incoming point is kept locally and the outgoing one is cleared, so an empty
            // continuationPoint on return means the listing is complete.
            lastContinuationPoint = continuationPoint;
            continuationPoint = string.Empty;
            // A maximum of zero means no limit.
            if (maxElements == 0)
                maxElements = int.MaxValue;

            if (string.IsNullOrEmpty(branch))
            {
                // At the root only browse types 1 and 2 are served; other types get an empty array
                // and a return of 1.
                if (browseType != 1 && browseType != 2)
                {
                    nodes = new BrowseNodeInfo[0];
                    numNodes = nodes.Length;
                    return 1;
                }

                //Browse the root of the name space
                managers = ViewerTagManager.GetManagers();

                for (m = 0; m < managers.Length; m++)
                {
                    manager = managers[m];

                    nodeName = manager;

                    if (manager.Contains('/'))
                        nodeName = manager.Substring(0, manager.IndexOf('/'));

                    if (!lastBrowseBranches.Contains(nodeName))
                        lastBrowseBranches.Add(nodeName);
                }

                nodes = new BrowseNodeInfo[Math.Min(maxElements, lastBrowseBranches.Count)];

                foreach (string branchName in lastBrowseBranches)
                {
                    // Names before the continuation point are skipped. If the point is not among
                    // the names, no node is returned.
                    if (!string.IsNullOrEmpty(lastContinuationPoint))
                    {//Using the Continuation Point
                        if (lastContinuationPoint != branchName)
                            continue;

                        lastContinuationPoint = null;
                    }

                    if (!MatchesFilter(branchName, nameFilter))
                        continue;

                    // The limit is checked before a node is added, so the first name that does not
                    // fit becomes the continuation point. For example, maxElements 2 with branches
                    // A, B and C returns A and B and sets the point to C.
                    if (numNodes >= maxElements)
                    {
                        continuationPoint = branchName;
                        return HRESULTS.S_OK;
                    }

                    nodeInfo = new BrowseNodeInfo();
                    nodeInfo.Name = branchName;
                    nodeInfo.ItemID = branchName;
                    nodeInfo.Flags = 1;

                    nodes[numNodes] = nodeInfo;

                    numNodes++;
                }

                return HRESULTS.S_OK;
            }

            // Branches arrive dotted and are turned into manager form with '/'.
            branch = branch.Replace(".", "/");

            // For a manager branch only browse types 1 and 3 are served, and its tags are returned
            // as items.
            if (ViewerTagManager.IsManagerValid(branch.ToUpper()))
            {
                //Item is a manager -- is selected tab on the interface
                if (browseType != 1 && browseType != 3)
                {
                    nodes = new BrowseNodeInfo[0];
                    numNodes = nodes.Length;
                    return 1;
                }

                //Browse all items in a manager
                managerlstTags = ViewerTagManager.RetrieveTagsNameByManager(branch.ToUpper(), true);

                if (managerlstTags == null || managerlstTags.Count <= 0
                    || managerlstTags[0].ToUpper().Equals(StringTable.ViewerTagManager_EngineError.ToUpper()))
                {
                    nodes = new BrowseNodeInfo[0];
                    numNodes = nodes.Length;
                    return 1;
                }

                nodes = new BrowseNodeInfo[Math.Min(maxElements, managerlstTags.Count)];

                foreach (string tagName in managerlstTags)
                {
                    nodeName = TagKey.FormatTagNameNormalCase(tagName);

                    if (!MatchesFilter(nodeName, nameFilter))
                        continue;

                    // The full id comes from BrowseGetFullItemID on the dotted branch, e.g. branch
                    // "AREA1" gives "AREA1.<name>". The same id serves as the continuation point.
                    BrowseGetFullItemID(nodeName, branch.Replace("/", "."), out fullItemName);

                    // Here the name filter is applied before the continuation check. If the saved
                    // point no longer passes the filter, no nodes are returned.
                    if (!string.IsNullOrEmpty(lastContinuationPoint))
                    {//Using the Continuation Point
                        if (lastContinuationPoint != fullItemName)
                            continue;

                        lastContinuationPoint = null;
                    }

                    if (numNodes >= maxElements)
                    {
                        continuationPoint = fullItemName;
                        return HRESULTS.S_OK;
                    }

                    nodeInfo = new BrowseNodeInfo();
                    nodeInfo.Name = nodeName;
                    nodeInfo.ItemID = fullItemName;
                    nodeInfo.Flags = 2;

                    nodes[numNodes] = nodeInfo;

                    numNodes++;
                }

                return HRESULTS.S_OK;
            }

            // Child branches are served only for browse types 1 and 2.
            if (browseType != 1 && browseType != 2)
            {
                nodes = new BrowseNodeInfo[0];
                numNodes = nodes.Length;
                return 1;
            }

            ////Browse children of items
            managers = ViewerTagManager.GetManagers();
            lstManagers = new List<string>();

            for (m = 0; m < managers.Length; m++)  //Browse the managers sorted - Replacing BrowseAll
            {
                manager = managers[m];
                // Every manager under the branch is listed, not only direct children. For example,
                // branch "AREA1" lists "LINE2" and "LINE2/CELL3" from the managers "AREA1/LINE2"
                // and "AREA1/LINE2/CELL3".
                if (manager.StartsWith(branch + "/"))
                    lstManagers.Add(manager);
            }

            nodes = new BrowseNodeInfo[Math.Min(maxElements, lstManagers.Count)];

            foreach (string childManager in lstManagers)
            {
                nodeName = childManager.Substring(branch.Length + 1);

                if (!MatchesFilter(nodeName, nameFilter))
                    continue;

                if (!string.IsNullOrEmpty(lastContinuationPoint))
                {//Using the Continuation Point
                    if (lastContinuationPoint != branch + "." + nodeName)
                        continue;

                    lastContinuationPoint = null;
                }

                if (numNodes >= maxElements)
                {
                    continuationPoint = branch + "." + nodeName;
                    return HRESULTS.S_OK;
                }

                nodeInfo = new BrowseNodeInfo();
                nodeInfo.Name = nodeName;
                nodeInfo.ItemID = branch + "." + nodeName;
                nodeInfo.Flags = 1;

                nodes[numNodes] = nodeInfo;

                numNodes++;
            }

            return HRESULTS.S_OK;

        }

        /// <summary>
        /// A null or empty filter matches every name. A filter containing '*' becomes an anchored
        /// regular expression, and any other filter must equal the name exactly, case included.
        /// </summary>
        private bool MatchesFilter(string itemName, string filterName)
        {
            if (filterName == null)
                return true;

            if (string.IsNullOrEmpty(filterName))
                return true;

            if (filterName.Contains("*"))
                return System.Text.RegularExpressions.Regex.IsMatch(itemName, WildcardToRegex(filterName));

            return (filterName.Equals(itemName));
        }

        /// <summary>
        /// Escapes the pattern, turns each escaped '*' into ".*" and anchors both ends, e.g.
        /// "TANK*" becomes "^TANK.*$", so "TANK12" matches and "XTANK" does not. Other characters
        /// such as '?' stay literal.
        /// </summary>
        private static String WildcardToRegex(Object o)
        {
            return '^' + System.Text.RegularExpressions.Regex.Escape((String)o).Replace("\\*", ".*") + '$';
        }

    }

}
