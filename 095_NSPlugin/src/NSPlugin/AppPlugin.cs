/*
 * Publishes runtime tags as items of an OPC-style server and keeps those items in step with the
 * tags. CreateServerItems starts the engine and creates Config, and it can register every tag as
 * an item; the other members rely on both. Items are kept in Config.Items, where a handle is the
 * item's index in that list. tagHandles maps each subscribed tag to the handles that mirror it,
 * and ProcessEvent uses it to fan out value-change events. Writes go the other way, in
 * size-limited batches passed to ViewerTagManager.ChangeTagProperty. Browsing shows a tree built
 * from manager names split on '/', with tags as the leaves. Two browse styles are supported: a
 * stateful position interface, and a single paged Browse call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using OpcUaPlugin;
using ServiceCommonTypes.Helpers;
using ServiceCommonTypes.Tags;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace NSPlugin
{

    /// <summary>
    /// Acts as the item provider behind GenericServer and as the handler for the tag events it
    /// subscribes to; the constructor at the end sets up the browse cache, the handle map and the
    /// branch flag.
    /// </summary>
    public class AppPlugin : GenericServer, IEventHandler
    {
        /// <summary>
        /// Reported per item in error arrays and returned when a call has nothing to report, such
        /// as an item with no properties or an empty browse.
        /// </summary>
        private const int S_FALSE = 1;
        private const int E_FAIL = unchecked((int)0x80004005);
        /// <summary>
        /// Upper bound on the estimated byte size of one ChangeTagProperty batch in WriteValues,
        /// where each character of a property name counts as two bytes.
        /// </summary>
        private const int MAX_REQUEST_BUFFER = 1500000;
        /// <summary>
        /// BrowseChangePosition compares the direction with BROWSE_UP; the next two constants are
        /// browse types for BrowseItemIDs.
        /// </summary>
        private const int BROWSE_UP = 1;
        private const int OPC_BRANCH = 1;
        private const int OPC_LEAF = 2;
        /// <summary>
        /// Browse types accepted by Browse: all nodes, branches only, or items only.
        /// </summary>
        private const int BROWSE_FILTER_ALL = 1;
        private const int BROWSE_FILTER_BRANCHES = 2;
        private const int BROWSE_FILTER_ITEMS = 3;
        /// <summary>
        /// Flag values set on BrowseNodeInfo.Flags: managers and folders have children, tags are
        /// items.
        /// </summary>
        private const int NODE_HAS_CHILDREN = 1;
        private const int NODE_IS_ITEM = 2;

        /// <summary>
        /// Static and assigned in CreateServerItems; Items holds every registered item, and an
        /// item's handle equals its index in that list.
        /// </summary>
        internal static ConfigData Config;
        private OpcUaEngine engine;
        private bool isUaPlusHost;
        /// <summary>
        /// Scratch list of distinct names, cleared at the start of BrowseItemIDs and Browse so that
        /// a name appears only once per result.
        /// </summary>
        private List<string> browseCache;
        /// <summary>
        /// Maps a tag key to every item handle fed by that tag, so one runtime subscription can
        /// update several items; it is guarded by a lock because thread-pool subscriptions and
        /// incoming events both use it.
        /// </summary>
        private Dictionary<TagKey, List<int>> tagHandles;
        /// <summary>
        /// Starts true, so moves down replace the current branch; a move up to the root with an
        /// empty position sets it to false, and later moves down then append.
        /// </summary>
        private bool replaceBranch;
        #region GenericServer
 
        /// <summary>
        /// Reports success only when an engine exists and its runtime process is running, and
        /// E_FAIL otherwise, whatever the action and instance handle are.
        /// </summary>
        public int ServerInstancesChange(int action, int instanceHandle)
        {
            if (engine != null)
            {
                if (engine.IsRuntimeProcessRunning() == true)
                {
                    return HRESULTS.S_OK;
                }
            }
                
            return E_FAIL;
        }
        /// <summary>
        /// Startup sequence: check the runtime, create Config, detect the host, initialise the tag
        /// manager, run the engine, optionally register every tag, then queue the vector-size
        /// subscriptions.
        /// </summary>
        public int CreateServerItems(string pszParamas)
        {
            Semaphore semaphore = null;

            try
            {
                // Opening the named semaphore is optional; if it fails the exception is swallowed
                // and semaphore stays null, which the finally block below checks.
                try
                {
                    semaphore = Semaphore.OpenExisting("WaitPhiOpcServerStarted");
                }
                catch
                {
                }

                engine = new OpcUaEngine();

                // With no runtime process, the engine is stopped and discarded and E_FAIL is
                // returned before Config is created; the finally block still runs and releases any
                // semaphore that was opened.
                if (engine.IsRuntimeProcessRunning() == false)
                {
                    engine.Stop();
                    engine = null;
                    return E_FAIL;
                }

                Config = new ConfigData('.');

                // The host is told apart by the InternalName in the entry assembly's file version
                // info; on that host ValidateItems accepts everything and all tags are always
                // registered here.
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
                isUaPlusHost = versionInfo.InternalName == "uaPLUS.Net4.exe";

                // The tag manager is set up for asynchronous events before any tag lookup below or
                // in later calls.
                ViewerTagManager.Init(TagEventType.Asynchronous);

                if (isUaPlusHost)
                {
                    engine.Run(EngType.Threaded);
                }
                else
                {
                    engine.Run(EngType.Threaded);
                }

                // On the special host registration is forced; elsewhere the project setting
                // decides whether every tag becomes an item at startup.
                bool autoOpcServerInit = true;
                if (isUaPlusHost == false)
                {
                    autoOpcServerInit = ProjectSettingsHandler.AutomaticOPCServerInit;
                }

                if (autoOpcServerInit == true)
                {
                    string[] array = ViewerTagManager.RetrieveAllTagsName(false);
                    List<int> errIndex = new List<int>();
                    Dictionary<string, string> tagNameMapping = new Dictionary<string, string>();

                    // The formatted tag name is the mapping key, and the value becomes the item
                    // name: upper case with '/' turned into '.', so "Area/Tank1" gives
                    // "AREA.TANK1".
                    for (int i = 0; i < array.Length; i++)
                    {
                        tagNameMapping.Add(TagKey.FormatTagName(array[i]), array[i].Replace('/', '.').ToUpper());
                        array[i] = null;
                    }

                    array = null;
                    // Rejected positions are collected in errIndex but are not reported anywhere
                    // from startup.
                    RegisterItems(tagNameMapping, ref errIndex);
                }

                // The vector-size subscriptions run on a thread-pool thread, so CreateServerItems
                // returns without waiting for them.
                ThreadPool.QueueUserWorkItem(new WaitCallback(SubscribeVectorSizes), null);
            }
            finally
            {
                // The opened semaphore is always released, even when startup returns E_FAIL or
                // throws; when none was opened, a full garbage collection is forced instead.
                if (semaphore != null)
                {
                    semaphore.Release();
                }
                else
                {
                    GC.Collect();
                }
            }

            return 0;
        }
        
        /// <summary>
        /// Runs on the thread pool. It creates one VectorsSize event per dynamic vector returned by
        /// the tag manager and points it at this handler, so ProcessEvent can tell a size change
        /// apart from a value change. Any exception ends the loop silently, and vectors not yet
        /// reached are left unsubscribed.
        /// </summary>
        private void SubscribeVectorSizes(object obj)
        {
            try
            {
                List<ITagProperty> tProps = ViewerTagManager.SubscribeDynamicVectorsSizes(false, true);

                for (int i = 0; i < tProps.Count; ++i)
                {
                    ITagProperty tProp = tProps[i];
                    ITagEvent tEvent = engine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous) as ITagEvent;
                    tEvent.Id = (int)TagEventType.VectorsSize;
                    // The tag is stored as an upper-case string, and ProcessEvent uses it as a
                    // prefix when matching upper-cased item names.
                    tEvent.Tag = tProp.Tag.ToString().ToUpper();
                    tEvent.Handler = this;

                    tProp.Subscribe(tEvent, true, false);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// For each handle, looks up the item's name through GenericServer.GetItemInfo. If the
        /// lookup fails, the item gets a null value, BAD quality and the current time. Items that
        /// are found are left as they are. Each handle indexes Config.Items directly.
        /// </summary>
        public int RefreshItems(int[] appHandles)
        {
            foreach (int handle in appHandles)
            {
                CacheItemInfo cii = new CacheItemInfo();
                int err;

                if (HRESULTS.Failed(err = GenericServer.GetItemInfo(Config.Items[handle].name, out cii)))
                {
                    //ItemNotFound
                    GenericServer.SetItemValue(handle, null, Convert.ToInt16(OPCQuality.BAD), DateTime.Now);
                    continue;
                }
            }
            return HRESULTS.S_OK;
        }
        /// <summary>
        /// err always has one slot per requested id. On the special host every id is accepted
        /// without checks and S_OK is returned. Otherwise the number of requested ids is returned,
        /// and failed positions hold S_FALSE.
        /// </summary>
        public int ValidateItems(int instanceHandle, string[] FullItemId, int reason, out int[] err)
        {
            err = new int[FullItemId.Length];

            if (isUaPlusHost)
            {
                return HRESULTS.S_OK;
            }

            int result = FullItemId.Length;

            // A single id goes through TryAddItem, which reads properties for one tag; several ids
            // are registered in one batch by RegisterItemNames.
            if (FullItemId.Length == 1)
            {
                if (!TryAddItem(FullItemId[0]))
                {
                    err[0] = S_FALSE;
                }

                return result;
            }

            List<int> errIndx = new List<int>();

            RegisterItemNames(FullItemId, ref errIndx);
            
            // errIndx holds positions in the caller's FullItemId array, as already mapped back by
            // RegisterItemNames.
            foreach (var item in errIndx)
            {
                err[item] = S_FALSE;
            }

            return result;
        }

        /// <summary>
        /// Turns client item ids into formatted tag names, registers the distinct names in one
        /// batch, and then marks every caller position whose tag was rejected. If two ids give the
        /// same tag, only the first id becomes an item name. A rejection of that tag marks both
        /// positions.
        /// </summary>
        private bool RegisterItemNames(string[] FullItemId, ref List<int> errIndex)
        {
            Dictionary<string, string> tagNameMapping = new Dictionary<string, string>();
            List<string> positionNames = new List<string>();

            for (int itemIndex = 0; itemIndex < FullItemId.Length; itemIndex++)
            {
                string itemName = FullItemId[itemIndex];
                string tagName = itemName;

                // Only the text after the first '.' is taken as the tag, so "Srv.Area.Tank" gives
                // "Area.Tank" and an id with no '.' is used whole.
                if (itemName.IndexOf('.') != -1)
                    tagName = itemName.Substring(itemName.IndexOf('.') + 1);

                tagName = TagKey.FormatTagName(tagName);
                positionNames.Add(tagName);

                if (!tagNameMapping.ContainsKey(tagName))
                {
                    tagNameMapping.Add(tagName, itemName);
                }
            }

            // RegisterItems reports positions in the mapping's key order. They are mapped back to
            // every caller position whose id resolves to a rejected tag.
            List<string> tagNames = tagNameMapping.Keys.ToList();
            List<int> rejected = new List<int>();
            bool result = RegisterItems(tagNameMapping, ref rejected);
            for (int itemIndex = 0; itemIndex < positionNames.Count; itemIndex++)
            {
                // Example: if the key list is [A, B] and B is rejected, rejected holds 1, and
                // every position whose formatted name equals B is added to errIndex.
                if (rejected.Any(n => tagNames[n] == positionNames[itemIndex]))
                {
                    errIndex.Add(itemIndex);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads value, access, timestamp and quality for all names in one GetTagsProperties call.
        /// Each tag whose access is not None becomes a new item: it is added to Config.Items,
        /// registered with GenericServer, and subscribed for value changes. Tags that are missing,
        /// lack a property, have None access or throw are recorded in errIndex by key-order
        /// position. It returns true even when some tags were rejected, and false only when the
        /// batch itself throws. The caller's dictionary is emptied before returning.
        /// </summary>
        private bool RegisterItems(Dictionary<string, string> tagNameMapping, ref List<int> errIndex)
        {
            try
            {
                // The index of the OPCACCESS property is read from a sample integer tag, and that
                // same index is then used to key the access property of every tag.
                byte tagAccessors = (byte)((AbstractTag)ViewerTagManager.GetFakeTag(EnumTagType.Integer.ToString())).GetPropertyIndex("OPCACCESS");
                List<byte> propFilter = new List<byte>() { (byte)FakeInternalTagsProperties.VALUE, tagAccessors, (byte)FakeInternalTagsProperties.TIMESTAMP, (byte)FakeInternalTagsProperties.QUALITY };
                Dictionary<TagKey, ITagProperty> props = ViewerTagManager.GetTagsProperties(tagNameMapping.Keys.ToList(), propFilter);
                // itemId counts positions in the mapping's key order; RegisterItemNames maps the
                // error indices back to the caller's array.
                int itemId = -1;

                foreach (string tagName in tagNameMapping.Keys)
                {
                    try
                    {
                        itemId++;
                        ITagProperty valueProp = null;
                        ITagProperty accessProp = null;

                        TagKey valueKey = new TagKey(tagName, (byte)FakeInternalTagsProperties.VALUE);
                        TagKey accessKey = new TagKey(tagName, tagAccessors);

                        // A tag missing either its value or its access entry is rejected and no
                        // item is created for it.
                        if (!props.ContainsKey(valueKey) || !props.ContainsKey(accessKey))
                        {
                            valueKey = null;
                            accessKey = null;
                            errIndex.Add(itemId);
                            continue;
                        }

                        valueProp = props[valueKey];
                        if (valueProp == null)
                        {
                            errIndex.Add(itemId);
                            continue;
                        }
                        valueKey = null;


                        accessProp = props[accessKey];
                        if (accessProp == null)
                        {
                            errIndex.Add(itemId);
                            continue;
                        }
                        accessKey = null;


                        // variant access cannot be published
                        if (accessProp.ValueInt != (int)EnumOpcAccess.None)
                        {
                            // The handle is the list count taken before the Add, so
                            // Config.Items[itemCount] is the item just added and handles stay
                            // equal to list positions.
                            int itemCount = Config.Items.Count;
                            // The item name comes from the mapping value with '/' turned into '.',
                            // while the tag lookups above used the formatted key.
                            string itemName = tagNameMapping[tagName].Replace('/', '.');
                            OPCAccess access = OPCAccess.READABLE;
                            if (accessProp.ValueInt == (int)EnumOpcAccess.Write)
                            {
                                access = OPCAccess.WRITEABLE;
                            }
                            else if (accessProp.ValueInt == (int)EnumOpcAccess.ReadWrite)
                            {
                                access = OPCAccess.READWRITEABLE;
                            }

                            Config.Items.Add(Config.NewItem(itemName, itemCount, access, valueProp.Value, OPCQuality.GOOD));
                            GenericServer.AddItem(itemCount,
                                Config.Items[itemCount].name,
                                (short)access,
                                Config.Items[itemCount].Value,
                                (short)OPCQuality.GOOD,
                                DateTime.Now,
                                500);

                            // The subscription is queued on the thread pool, so the item can exist
                            // in the server before its tag is subscribed.
                            SubscribeToValPropertyChange(itemName, valueProp, true, itemCount);
                        }
                        else
                            errIndex.Add(itemId);
                    }
                    catch
                    {
                        errIndex.Add(itemId);
                    }

                }

                // This empties the dictionary the caller passed in, because the parameter refers
                // to the same object.
                tagNameMapping.Clear();
                tagNameMapping = null;
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Adds one item for one client id and returns false if the tag is missing, lacks its value
        /// or access property, has access None, or any step throws. The item name is the full id
        /// with '/' turned into '.', while the tag is looked up by the formatted name.
        /// </summary>
        private bool TryAddItem(string FullItemId)
        {
            string plainName = FullItemId;
            int newHandle;
            string tagNameToAdd;
            bool added = false;

            try
            {
                // Only on a non-special host is the prefix before the first '.' removed.
                if (!isUaPlusHost && plainName.IndexOf('.') != -1)
                {
                    plainName = plainName.Substring(plainName.IndexOf('.') + 1);
                }

                plainName = TagKey.FormatTagName(plainName);

                List<byte> propFilter = new List<byte>() { (byte)FakeInternalTagsProperties.VALUE, (byte)FakeInternalTagsProperties.TIMESTAMP, (byte)FakeInternalTagsProperties.QUALITY };

                // get manager
                EnumTagType EnumTagManager = EnumTagType.Integer;
                byte tagAccess = (byte)((AbstractTag)ViewerTagManager.GetFakeTag(EnumTagManager.ToString())).GetPropertyIndex("OPCACCESS");
                propFilter.Add(tagAccess);

                // The result is keyed by property index, so the value and access properties are
                // fetched by index below.
                Dictionary<int, ITagProperty> props = ViewerTagManager.GetTagProperties(plainName, propFilter);

                // when the tag does not exist, error out
                if (props.Count == 0)
                {
                    return false;
                }

                //First property is always the value
                ITagProperty valueProp = props[0];
                if (valueProp == null)
                {
                    return false;
                }

                // If the access index is absent, the indexer throws KeyNotFoundException and the
                // catch below returns false.
                ITagProperty accessProp = props[(int)tagAccess];
                if (accessProp == null)
                {
                    return false;
                }

                if (accessProp.ValueInt == (int)EnumOpcAccess.None)
                {
                    return false;
                }

                // As in RegisterItems, the handle is the count before the Add, so it is the new
                // item's position in Config.Items.
                newHandle = Config.Items.Count;
                tagNameToAdd = FullItemId.Replace('/', '.');

                // Write becomes WRITEABLE, ReadWrite becomes READWRITEABLE, and any other access
                // value that is not None stays READABLE.
                OPCAccess TheAccess = OPCAccess.READABLE; //read access by default
                if (accessProp.ValueInt == (int)EnumOpcAccess.Write)
                {
                    TheAccess = OPCAccess.WRITEABLE;
                }
                else if (accessProp.ValueInt == (int)EnumOpcAccess.ReadWrite)
                {
                    TheAccess = OPCAccess.READWRITEABLE;
                }

                Config.Items.Add(Config.NewItem(tagNameToAdd, newHandle, TheAccess, valueProp.Value, OPCQuality.GOOD));

                GenericServer.AddItem(newHandle,
                    Config.Items[newHandle].name,
                    (short)TheAccess,
                    Config.Items[newHandle].Value,
                    (short)OPCQuality.GOOD,
                    DateTime.Now,
                    500);

                // The subscription is keyed on valueProp's tag, not on the name passed here.
                SubscribeToValPropertyChange(plainName, valueProp, true, newHandle);

                added = true;

                return added;
            }
            catch
            {
                added = false;
                return added;
            }
            
        }

        /// <summary>
        /// Packs the arguments into an object array in a fixed order (name, property, runtime flag,
        /// handle), because SubscribeValueProperty reads them back by position and needs entries 1
        /// to 3.
        /// </summary>
        private void SubscribeToValPropertyChange(string tagNameToAdd, ITagProperty valueProp, bool isRuntime, int newHandle)
        {
            Object[] userTagData = new Object[] { tagNameToAdd, valueProp, isRuntime, newHandle };
            ThreadPool.QueueUserWorkItem(new WaitCallback(SubscribeValueProperty), userTagData);
        }

        /// <summary>
        /// Thread-pool callback. Any exception is swallowed, so a failed subscription leaves that
        /// item without live updates and nothing is reported.
        /// </summary>
        private void SubscribeValueProperty(object obj)
        {
            try
            {

                Object[] userData = obj as Object[];

                ITagProperty valueProp = (ITagProperty)userData[1];

                // The first item for a tag creates the runtime subscription. Later items for the
                // same tag only add their handle, so each tag raises one event. This runs on a
                // thread-pool thread, so tagHandles is used under a lock.
                lock (tagHandles)
                {
                    if (!tagHandles.ContainsKey(valueProp.Tag as TagKey))
                    {
                        ITagEvent tEvent = engine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous) as ITagEvent;
                        // The event Id is Asynchronous, not VectorsSize, so ProcessEvent handles
                        // it as a value change.
                        tEvent.Id = (int)TagEventType.Asynchronous;
                        tEvent.Tag = valueProp.Tag;
                        tEvent.Handler = this;
                        tEvent.Info = null;

                        // The runtime flag from the packed array is passed through as the second
                        // Subscribe argument.
                        valueProp.Subscribe(tEvent, (bool)userData[2], false);

                        tagHandles.Add(
                            valueProp.Tag as TagKey, new List<int>() { (int)userData[3] });
                    }
                    else
                    {
                        tagHandles[valueProp.Tag as TagKey].Add(
                            (int)userData[3]);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Always returns S_OK; results for each value are reported through errors, which
        /// WriteValues sizes to match values.
        /// </summary>
        public int WriteItems(int instanceHandle, DeviceItemValue[] values, out int[] errors)
        {
            errors = null;
            WriteValues(values, out errors);

            return HRESULTS.S_OK;
        }
        /// <summary>
        /// Nulls every later update whose item has the same tag part (the text after the first '.')
        /// as an earlier one, so only the first write to each tag runs. The array is changed in
        /// place and then returned. Example: handles for "A.Tank1" then "B.Tank1" keep the first
        /// value and null the second.
        /// </summary>
        private DeviceItemValue[] RemoveDuplicateWrites(DeviceItemValue[] updates)
        {
            Dictionary<string, string> comparisonSet = new Dictionary<string, string>();

            for (int i = 0; i < updates.Length; i++)
            {
                int itemIndex = updates[i].Handle;
                string itemName = Config.Items[itemIndex].name;

                if (itemName.IndexOf('.') != -1)
                {
                    itemName = itemName.Substring(itemName.IndexOf('.') + 1);
                }

                if (comparisonSet.ContainsKey(itemName))
                {
                    updates[i] = null; // run only the first message

                }
                else
                {
                    comparisonSet.Add(itemName, itemName);
                }
            }

            comparisonSet.Clear();
            return updates;
        }
        /// <summary>
        /// Sends writes to the tag manager in batches. Each pass of the outer loop fills one
        /// dictionary until the size estimate would reach MAX_REQUEST_BUFFER, then sends it with
        /// one ChangeTagProperty call.
        /// </summary>
        private void WriteValues(DeviceItemValue[] values, out int[] errors)
        {
            int i = 0;
            errors = new int[values.Length];

            // The return value is not needed, because the duplicates are nulled in the same array
            // that the loop reads.
            RemoveDuplicateWrites(values);

            while (i < values.Length)
            {
                // Keys have the form "tag.Value", "tag.Quality" and "tag.Timestamp". After
                // duplicate removal each tag part appears once per call, so Add cannot see the
                // same key twice.
                Dictionary<String, Object> tags = new Dictionary<String, Object>();
                int totalWritesSize = 0;
                int bSize = 0;

                while (totalWritesSize < MAX_REQUEST_BUFFER && i < values.Length)
                {
                    // Entries nulled as duplicates keep an error of 0.
                    errors[i] = 0;

                    if (values[i] == null)
                    {
                        i++;
                        continue;
                    }

                    int itemHandle = values[i].Handle;

                    // Read-only items get OPC_E_BADRIGHTS and are not written.
                    if (Config.Items[itemHandle].itemDefs.accRight == OPCAccess.READABLE)
                    {
                        errors[i] = HRESULTS.OPC_E_BADRIGHTS;
                        i++;
                        continue;
                    }

                    string itemName = Config.Items[itemHandle].name;
                    string tagName = itemName;

                    // The same first-'.' rule as RemoveDuplicateWrites, so the tag written here is
                    // the tag compared there.
                    if (itemName.IndexOf('.') != -1)
                    {
                        tagName = itemName.Substring(itemName.IndexOf('.') + 1);
                    }

                    string TITLE = tagName + ".Value";
                    string TITLEQ = tagName + ".Quality";
                    string TITLETIME = tagName + ".Timestamp";

                    // Example: for tag "Tank1", "Tank1.Value" has 11 characters, giving 22 bytes
                    // plus the value's size; a quality adds "Tank1.Quality" at 13 × 2 + 2 = 28
                    // bytes.
                    bSize = TITLE.Length * 2;
                    bSize += ServiceHelpers.GetObjectSize(values[i].Value);

                    if (values[i].QualitySpecified)
                    {
                        bSize += TITLEQ.Length * 2 + 2;
                    }

                    if (values[i].TimestampSpecified)
                    {
                        bSize += TITLETIME.Length * 2 + ServiceHelpers.GetObjectSize(values[i].Timestamp);
                    }

                    // The item that would push a non-empty batch over the limit is left for the
                    // next batch. Because i is not advanced, it is retried there, and its entries
                    // are added only once it fits. The check against totalWritesSize > 0 makes
                    // sure a first item larger than the limit is still sent alone, so the outer
                    // loop always makes progress.
                    if (totalWritesSize > 0 && totalWritesSize + bSize >= MAX_REQUEST_BUFFER)
                    {
                        break;
                    }

                    tags.Add(TITLE, values[i].Value);

                    if (values[i].QualitySpecified)
                    {
                        tags.Add(TITLEQ, values[i].Quality);
                    }

                    if (values[i].TimestampSpecified)
                    {
                        tags.Add(TITLETIME, values[i].Timestamp);
                    }

                    totalWritesSize += bSize;
                    i++;
                }

                // One call is made per batch; a batch can be empty when every entry in it was null
                // or read-only.
                ViewerTagManager.ChangeTagProperty(tags);
            }
        }

        /// <summary>
        /// Overload that writes with instance handle 0.
        /// </summary>
        public int WriteItems(DeviceItemValue[] values, out int[] errors)
        {
            return WriteItems(0, values, out errors);
        }
        /// <summary>
        /// Copies the item's property list into four parallel arrays in list order, so IDs[i],
        /// Names[i], Descriptions[i] and Values[i] describe the same property. When the list is
        /// empty, every array is null and S_FALSE is returned.
        /// </summary>
        public int QueryProperties(int ItemHandle, out int numProp, out int[] IDs, out string[] Names, out string[] Descriptions, out Object[] Values)
        {
            if (Config.Items[ItemHandle].itemDefs.properties.Count != 0)
            {
                numProp = Config.Items[ItemHandle].itemDefs.properties.Count;
                IDs = new Int32[numProp];

                Names = new String[numProp];

                Descriptions = new String[numProp];

                Values = new Object[numProp];

                for (int i = 0; i < numProp; i++)
                {
                    IDs[i] = Config.Items[ItemHandle].itemDefs.properties[i].id;

                    Names[i] = Config.Items[ItemHandle].itemDefs.properties[i].name;

                    Descriptions[i] = Config.Items[ItemHandle].itemDefs.properties[i].descr;

                    Values[i] = Config.Items[ItemHandle].itemDefs.properties[i].val;

                }

                return HRESULTS.S_OK;
            }

            else
            {
                numProp = 0;
                IDs = null;
                Names = null;
                Descriptions = null;
                Values = null;

                return S_FALSE;
            }
        }
        /// <summary>
        /// Searches the item's properties in order and returns the value of the first one whose id
        /// equals pID. It returns OPC_E_INVALIDPID when no id matches, and S_FALSE when the item
        /// has no property list.
        /// </summary>
        public int GetPropertyValue(int ItemHandle, int pID, out object Value)
        {
            Value = null;

            if (Config.Items[ItemHandle].itemDefs.properties != null)
            {
                int numProp = Config.Items[ItemHandle].itemDefs.properties.Count;

                for (int i = 0; i < numProp; i++)
                {
                    if (pID != Config.Items[ItemHandle].itemDefs.properties[i].id)
                        continue;

                    Value = Config.Items[ItemHandle].itemDefs.properties[i].val;

                    return HRESULTS.S_OK;
                }
                //property ID doesn't exist
                return HRESULTS.OPC_E_INVALIDPID;
            }
            else
            {
                return S_FALSE;
            }
            
        }
        #endregion GenericServer

        #region IEventHandler Members

        /// <summary>
        /// Handles two kinds of event, told apart by Id: vector size changes, and value changes
        /// that are copied to every item mirroring the tag. An exception outside the vector branch
        /// is swallowed without logging.
        /// </summary>
        public void ProcessEvent(IEvent ev)
        {
            try
            {
                ITagEvent tEvent = ev as ITagEvent;

                #region VectorsSize

                if (tEvent.Id == (int)TagEventType.VectorsSize)
                {
                    try
                    {
                        // This is the upper-case tag string stored by SubscribeVectorSizes, so it
                        // can be compared with upper-cased item names.
                        string tagPrefix = tEvent.Tag.ToString();

                        ITagProperty sizeProp = ViewerTagManager.GetTagProperty(tagPrefix, (byte)FakeInternalTagsProperties.VALUE, false);
                        if (sizeProp == null)
                        {
                            return;
                        }

                        // This picks items whose tag part, taken after the first '.', starts with
                        // the vector's tag name and holds an index in brackets. Item names with no
                        // '.' are left out.
                        List<ItemData> items = Config.Items.Cast<ItemData>().Where(data => data.name.Contains('.') && data.name.Split('.')[1].ToUpper().StartsWith(tagPrefix) && data.name.Split('.')[1].ToUpper().Contains("[")).ToList();

                        // items beyond the new vector size lose their quality
                        foreach (ItemData item in items)
                        {
                            int index = -1;
                            // The index is the text between the first '[' and the following ']',
                            // so "Srv.VEC[3]" gives 3.
                            int.TryParse(item.name.Split(new char[] { '[', ']' })[1], out index);

                            // An element whose index is at or past the new size is marked BAD and
                            // pushed to the server. Example: size 2 and index 3 gives BAD.
                            if (index > -1 && (ScriptVar)index >= sizeProp.ValueScript)
                            {
                                item.Quality = OPCQuality.BAD;
                                SetItemValue(item.handle, item.Value, Convert.ToInt16(item.Quality), item.Timestamp);
                            }
                        }

                        // Member subscriptions for the vector are cleared in the tag manager
                        // before the remaining members are subscribed again.
                        ViewerTagManager.ClearTagMembersSubscription(tagPrefix);
                        // The cleared members are taken out of tagHandles too, so resubscribing
                        // below creates their runtime subscriptions again.
                        lock (tagHandles)
                        {
                            foreach (TagKey memberKey in tagHandles.Keys.Where(k => k.Name.ToUpper().StartsWith(tagPrefix) && k.Name.Contains("[")).ToList())
                            {
                                tagHandles.Remove(memberKey);
                            }
                        }

                        // An item is resubscribed only if tagValues holds its tag part followed by
                        // ";0".
                        string[] tagValues = ViewerTagManager.GetTagValues(tagPrefix, "");
                        if (tagValues.Length == 0)
                        {
                            return;
                        }

                        foreach (ItemData item in items)
                        {
                            // The tag part is the text after the first '.', matching the selection
                            // rule above.
                            string tagName = item.name.Substring(item.name.IndexOf('.') + 1);

                            if (!tagValues.Contains(string.Format("{0};{1}", tagName, 0)))
                            {
                                continue;
                            }

                            tagName = TagKey.FormatTagName(tagName);

                            List<byte> filter = new List<byte>() { (byte)FakeInternalTagsProperties.VALUE, (byte)FakeInternalTagsProperties.TIMESTAMP, (byte)FakeInternalTagsProperties.QUALITY };
                            Dictionary<int, ITagProperty> props = ViewerTagManager.GetTagProperties(tagName, filter);
                            if (props.Count == 0)
                            {
                                continue;
                            }

                            ITagProperty quality, stamp, value;
                            value = props[(int)FakeInternalTagsProperties.VALUE];
                            stamp = props[(int)FakeInternalTagsProperties.TIMESTAMP];
                            quality = props[(int)FakeInternalTagsProperties.QUALITY];

                            // tagHandles entries for these members were removed above, so the
                            // first item for each member creates a new runtime subscription.
                            SubscribeToValPropertyChange(item.name, value, true, item.handle);

                            // The server is updated only if the value text, quality or timestamp
                            // differ from the cached item. The cached timestamp is then updated
                            // and the item is marked GOOD again, which covers elements that had
                            // been marked BAD.
                            if (item.Value.ToString() != value.ValueString ||
                                Convert.ToInt16(item.Quality) != quality.ValueInt ||
                                item.Timestamp != stamp.ValueDateTime)
                            {
                                SetItemValue(item.handle, value.Value, Convert.ToInt16(quality.Value), stamp.ValueDateTime);
                                item.Timestamp = stamp.ValueDateTime;
                                item.Quality = OPCQuality.GOOD;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures in the vector branch are logged as warnings, unlike
                        // value-change failures, which the outer catch swallows.
                        RuntimeLogger.Log(MessageSeverity.Warning, new MessageData(ex, "PHIOPCServer.ProcessEvent"));
                    }

                    return;
                }

                #endregion VectorsSize

                #region TimeStamp

                // Value, timestamp and quality are read fresh from the tag manager by the event's
                // tag name, not taken from the event itself.
                TagKey tagKey = tEvent.Tag as TagKey;
                List<byte> propFilter = new List<byte>() { (byte)FakeInternalTagsProperties.VALUE, (byte)FakeInternalTagsProperties.TIMESTAMP, (byte)FakeInternalTagsProperties.QUALITY };
                Dictionary<int, ITagProperty> tagProps = ViewerTagManager.GetTagProperties(tagKey.Name, propFilter);
                if (tagProps.Count == 0)
                {
                    return;
                }

                ITagProperty valueProp = tagProps[(int)FakeInternalTagsProperties.VALUE];
                ITagProperty stampProp = tagProps[(int)FakeInternalTagsProperties.TIMESTAMP];
                ITagProperty qualityProp = tagProps[(int)FakeInternalTagsProperties.QUALITY];

                if (valueProp == null || stampProp == null || qualityProp == null)
                {
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.System, string.Format(ConfigSuite.Internationalization.StringTable.OPCServer_ProcesseEventError, tagKey.Name));
                    return;
                }

                List<int> handles;
                // The handle list is copied under the lock, so SetItemValue runs outside it while
                // subscriptions on other threads add handles.
                lock (tagHandles)
                {
                    if (!tagHandles.ContainsKey(tagKey))
                    {
                        return;
                    }

                    handles = tagHandles[tagKey].ToList();
                }

                foreach (int handle in handles)
                {
                    // Every item mirroring this tag receives the same value, quality and
                    // timestamp.
                    SetItemValue(handle, valueProp.Value, Convert.ToInt16(qualityProp.Value), stampProp.ValueDateTime);
                }

                #endregion TimeStamp
            }
            catch (Exception)
            {
            }
        }

        #endregion IEventHandler Members

        #region Browsing

        /// <summary>
        /// Keeps currBranch as a '.'-joined path. Moving up with an empty position goes to the
        /// root: it returns S_OK if currBranch was not already empty and E_FAIL if it was. Moving
        /// up with a non-empty position changes nothing. Moving down appends the position, or
        /// replaces the branch while replaceBranch is true: "A" then "B" gives "B" until a move up
        /// to the root clears the flag, after which it gives "A.B".
        /// </summary>
        public int BrowseChangePosition(int dwBrowseDirection, string Position, ref String currBranch)
        {
            if (dwBrowseDirection == BROWSE_UP)
            {
                if (Position == null || Position.Length == 0)
                {
                    replaceBranch = false;

                    if (currBranch != "")
                    {
                        //Means reset to root
                        currBranch = "";
                        return HRESULTS.S_OK;
                    }

                    return E_FAIL;
                }

                return HRESULTS.S_OK;
            }

            // Any direction other than up, given an empty position, goes back to the root.
            if (Position == null || Position.Length == 0)
            {
                //go to root position when empty
                currBranch = "";

                return HRESULTS.S_OK;
            }

            if (currBranch == "" || replaceBranch)
            {
                currBranch = Position;
            }
            else
            {
                currBranch = currBranch + "." + Position;
            }

            return HRESULTS.S_OK;
        }
        
        /// <summary>
        /// Works in one of three modes. At the root it returns only branches: the distinct first
        /// segments of the manager names. For a valid manager and a leaf browse it returns that
        /// manager's tags whose access is not None. Otherwise, if the branch exists as a folder
        /// under the tags path, it returns the next manager path segments. NrItems counts the
        /// filled entries of ItemIDs.
        /// </summary>
        public int BrowseItemIDs(int BrowseType, String FilterCriteria, Type DataTypeFilter, int AccessRightsFilter, String currBranch, out int NrItems, out String[] ItemIDs)
        {
            NrItems = 0;
            ItemIDs = null;
            browseCache.Clear();

            // Manager names use '/', so the dotted branch is converted before any manager lookup:
            // "Plant.Line1" gives "Plant/Line1".
            string branchPath = currBranch.Replace('.', '/');

            if (currBranch.Length == 0)
            {
                if (BrowseType != OPC_BRANCH)
                {
                    return HRESULTS.S_OK;
                }

                string[] licenseManagers = ViewerTagManager.GetManagers();

                for (int i = 0; i < licenseManagers.Length; i++)
                {
                    string manager = licenseManagers[i];
                    string rootName = manager;

                    // Only the first segment of a manager is shown at the root, so "Plant/Line1"
                    // gives "Plant".
                    if (manager.Contains('/'))
                    {
                        rootName = manager.Substring(0, manager.IndexOf('/'));
                    }

                    if (!browseCache.Contains(rootName))
                    {
                        browseCache.Add(rootName);
                    }
                }

                ItemIDs = new string[browseCache.Count];

                foreach (string managerName in browseCache)
                {
                    ItemIDs[NrItems] = managerName;
                    NrItems++;
                }

                return HRESULTS.S_OK;
            }

            // A leaf browse is answered only when the branch is itself a known manager; the
            // manager name is compared in upper case.
            if (ViewerTagManager.IsManagerValid(branchPath.ToUpper()) && BrowseType == OPC_LEAF)
            {
                IList<string> items = ViewerTagManager.RetrieveTagsNameByManager(branchPath.ToUpper(), true);

                if (items == null || items.Count <= 0)
                {
                    return HRESULTS.S_OK;
                }

                // A first entry equal to the engine error text means the lookup failed, so no
                // items are returned.
                if (items[0].ToUpper().Equals(ConfigSuite.Internationalization.StringTable.ViewerTagManager_EngineError.ToUpper()))
                {
                    return HRESULTS.S_OK;
                }

                // ItemIDs is sized for every tag, but tags skipped below leave trailing null
                // entries, and NrItems counts only the filled ones.
                ItemIDs = new string[items.Count];

                byte accessIndex = (byte)((AbstractTag)ViewerTagManager.GetFakeTag(EnumTagType.Integer.ToString())).GetPropertyIndex("OPCACCESS");
                List<byte> accessFilters = new List<byte> { accessIndex };

                List<string> stringCollection = new List<string>();
                List<string> formattedNames = new List<string>();

                foreach (string tagFullName in items)
                {
                    string fullName = TagKey.FormatTagName(tagFullName);

                    stringCollection.Add(tagFullName);
                    formattedNames.Add(fullName);
                }

                Dictionary<TagKey, ITagProperty> props = ViewerTagManager.GetTagsProperties(formattedNames.ToList(), accessFilters);

                formattedNames.Clear();
                accessFilters.Clear();

                if (props.Count == 0)
                {
                    return HRESULTS.S_OK;
                }

                foreach (string item in stringCollection)
                {
                    TagKey AccessRightsKey = new TagKey(item, accessIndex);

                    if (!props.ContainsKey(AccessRightsKey))
                    {
                        continue;
                    }

                    ITagProperty accessProp = props[AccessRightsKey];
                    if (accessProp == null || accessProp.ValueInt == (int)EnumOpcAccess.None)
                    {
                        continue;
                    }

                    // Only the last '/' segment is returned as the item id, so "Plant/Line1/Tank"
                    // gives "Tank".
                    if (item.LastIndexOf('/') == -1)
                    {
                        ItemIDs[NrItems] = item;
                    }
                    else
                    {
                        ItemIDs[NrItems] = item.Substring(item.LastIndexOf('/') + 1);
                    }

                    NrItems++;
                }

                stringCollection.Clear();
                props.Clear();

                return HRESULTS.S_OK;
            }

            // The branch must also exist as a folder under the tags path, with dots used as
            // directory separators, or nothing is returned.
            string tagsFolder = Path.Combine(Paths.TagsPath, currBranch.Replace('.', Path.DirectorySeparatorChar));

            if (tagsFolder.Length <= 0 || !Directory.Exists(tagsFolder))
            {
                return HRESULTS.S_OK;
            }

            if (BrowseType != OPC_BRANCH)
            {
                return HRESULTS.S_OK;
            }

            string[] managers = ViewerTagManager.GetManagers();

            for (int i = 0; i < managers.Length; i++)
            {
                string manager = managers[i];

                // The subfolders are the next path segment of each manager under this branch.
                if (!manager.StartsWith(branchPath + "/") || !manager.Contains('/') || branchPath.Length >= manager.Length)
                {
                    continue;
                }

                int slashIndex = manager.Substring(branchPath.Length + 1).IndexOf('/');
                string subFolder;

                if (slashIndex != -1)
                {
                    subFolder = manager.Substring(branchPath.Length + 1).Substring(0, slashIndex);
                }
                else
                {
                    subFolder = manager.Substring(branchPath.Length + 1);
                }

                if (!browseCache.Contains(subFolder))
                {
                    browseCache.Add(subFolder);
                }
            }

            ItemIDs = new string[browseCache.Count];

            foreach (string folderName in browseCache)
            {
                ItemIDs[NrItems] = folderName;
                NrItems++;
            }

            return HRESULTS.S_OK;
        }

        /// <summary>
        /// Builds a full id from a branch and a name. At the root it is the name alone. Otherwise
        /// the last segment of a dotted branch is dropped before the name is joined on: branch
        /// "A.B" with "X" gives "A.X", and branch "A" with "X" gives "A.X".
        /// </summary>
        public int BrowseGetFullItemID(String ItemName, String currBranch, out String FullItemID)
        {
            FullItemID = null;

            if (currBranch == "")
            {
                FullItemID = ItemName;
            }
            else
                if (currBranch.Contains('.'))
                {
                    FullItemID = currBranch.Replace('/', '.').Substring(0, currBranch.LastIndexOf('.')) + "." + ItemName;
                }
                else
                {
                    FullItemID = currBranch.Replace('/', '.') + "." + ItemName;
                }

            return HRESULTS.S_OK;
        }
        /// <summary>
        /// Single-call browse with paging. When maxElements is reached, the name or ItemID of the
        /// next matching node is put in continuationPoint. A later call passing it back skips nodes
        /// until that one and starts from it. Cases that do not apply return S_FALSE with an empty
        /// array.
        /// </summary>
        public int Browse(string branch, int maxElements, int browseType, string nameFilter, string vendorFilter, ref string continuationPoint, out int numNodes, out BrowseNodeInfo[] nodes)
        {
            //nameFilter may contain '*' as a wildcard
            browseCache.Clear();
            numNodes = 0;

            // continuationPoint is reset, so an empty value returned to the caller means the
            // listing is complete.
            string startPoint = continuationPoint;
            continuationPoint = string.Empty;
            // A maximum of zero means no limit.
            if (maxElements == 0)
            {
                maxElements = int.MaxValue;
            }

            if (string.IsNullOrEmpty(branch))
            {
                if (browseType == BROWSE_FILTER_ALL || browseType == BROWSE_FILTER_BRANCHES)
                {
                    string[] licenseManagers = ViewerTagManager.GetManagers();

                    for (int i = 0; i < licenseManagers.Length; i++)
                    {
                        string manager = licenseManagers[i];
                        string rootName = manager;

                        if (manager.Contains('/'))
                        {
                            rootName = manager.Substring(0, manager.IndexOf('/'));
                        }

                        if (!browseCache.Contains(rootName))
                        {
                            browseCache.Add(rootName);
                        }
                    }

                    // The array length is min(maxElements, count), so numNodes stays within it;
                    // with no limit, int.MaxValue leaves the count as the length.
                    nodes = new BrowseNodeInfo[Math.Min(maxElements, browseCache.Count)];

                    foreach (string folderName in browseCache)
                    {
                        // Names before the continuation point are skipped; the matching name
                        // itself is returned again as the first node.
                        if (!string.IsNullOrEmpty(startPoint))
                        {
                            if (startPoint != folderName)
                            {
                                continue;
                            }

                            startPoint = null;
                        }

                        if (!MatchesFilter(folderName, nameFilter))
                        {
                            continue;
                        }

                        // Example: maxElements 2 and roots A, B, C returns A and B with
                        // continuationPoint "C".
                        if (numNodes >= maxElements)
                        {
                            continuationPoint = folderName;
                            return HRESULTS.S_OK;
                        }

                        BrowseNodeInfo node = new BrowseNodeInfo();
                        node.Name = folderName;
                        node.ItemID = folderName;
                        node.Flags = NODE_HAS_CHILDREN;

                        nodes[numNodes] = node;
                        numNodes++;
                    }

                    return HRESULTS.S_OK;
                }
            }
            else
            {
                // Dotted branches are converted to the '/' form used by manager names.
                branch = branch.Replace(".", "/");

                if (ViewerTagManager.IsManagerValid(branch.ToUpper()))
                {
                    if (browseType == BROWSE_FILTER_ALL || browseType == BROWSE_FILTER_ITEMS)
                    {
                        IList<string> items = ViewerTagManager.RetrieveTagsNameByManager(branch.ToUpper(), true);

                        if (items != null
                            && items.Count > 0
                            && !items[0].ToUpper().Equals(ConfigSuite.Internationalization.StringTable.ViewerTagManager_EngineError.ToUpper()))
                        {
                            // The array is sized before filtering, so names that fail the filter
                            // leave trailing null slots; numNodes counts only the filled ones.
                            nodes = new BrowseNodeInfo[Math.Min(maxElements, items.Count)];

                            foreach (string tagFullName in items)
                            {
                                string name = TagKey.FormatTagNameNormalCase(tagFullName);

                                if (!MatchesFilter(name, nameFilter))
                                {
                                    continue;
                                }

                                string itemId;
                                // The item id comes from BrowseGetFullItemID on the dotted branch;
                                // for branch "Plant.Line1" and name "Tank" it gives "Plant.Tank".
                                BrowseGetFullItemID(name, branch.Replace("/", "."), out itemId);

                                // Here the name filter runs before the continuation check, so a
                                // continuation item must also match the filter to be found again.
                                if (!string.IsNullOrEmpty(startPoint))
                                {
                                    if (startPoint != itemId)
                                    {
                                        continue;
                                    }

                                    startPoint = null;
                                }

                                if (numNodes >= maxElements)
                                {
                                    continuationPoint = itemId;
                                    return HRESULTS.S_OK;
                                }

                                BrowseNodeInfo node = new BrowseNodeInfo();
                                node.Name = name;
                                node.ItemID = itemId;
                                node.Flags = NODE_IS_ITEM;

                                nodes[numNodes] = node;
                                numNodes++;
                            }

                            return HRESULTS.S_OK;
                        }
                    }
                }
                else if (browseType == BROWSE_FILTER_ALL || browseType == BROWSE_FILTER_BRANCHES)
                {
                    string[] licenseManagers = ViewerTagManager.GetManagers();
                    List<string> subManagers = new List<string>();

                    for (int i = 0; i < licenseManagers.Length; i++)
                    {
                        if (licenseManagers[i].StartsWith(branch + "/"))
                        {
                            subManagers.Add(licenseManagers[i]);
                        }
                    }

                    nodes = new BrowseNodeInfo[Math.Min(maxElements, subManagers.Count)];

                    foreach (string subManager in subManagers)
                    {
                        string folderName = subManager.Substring(branch.Length + 1);

                        if (!MatchesFilter(folderName, nameFilter))
                        {
                            continue;
                        }

                        string itemId = branch + "." + folderName;

                        if (!string.IsNullOrEmpty(startPoint))
                        {
                            if (startPoint != itemId)
                            {
                                continue;
                            }

                            startPoint = null;
                        }

                        if (numNodes >= maxElements)
                        {
                            continuationPoint = itemId;
                            return HRESULTS.S_OK;
                        }

                        BrowseNodeInfo node = new BrowseNodeInfo();
                        node.Name = folderName;
                        node.ItemID = itemId;
                        node.Flags = NODE_HAS_CHILDREN;

                        nodes[numNodes] = node;
                        numNodes++;
                    }

                    return HRESULTS.S_OK;
                }
            }

            // Reached for browse types a branch does not support, or a manager with no usable
            // tags; the result is an empty array and S_FALSE.
            nodes = new BrowseNodeInfo[0];
            numNodes = nodes.Length;

            return S_FALSE;
        }

        /// <summary>
        /// An empty filter matches everything. A filter without '*' must equal the tag exactly,
        /// case included. Otherwise it is matched as a wildcard pattern.
        /// </summary>
        private bool MatchesFilter(string tag, string filter)
        {
            if (string.IsNullOrEmpty(filter))
            {
                return true;
            }

            if (filter.Contains("*") == false)
            {
                return filter.Equals(tag);
            }

            return Regex.IsMatch(tag, WildcardToRegex(filter));
        }

        /// <summary>
        /// Example: "Tank*" is escaped to "Tank\*", the escaped star becomes ".*", and anchoring
        /// gives "^Tank.*$". Characters such as '?' stay literal because they remain escaped.
        /// </summary>
        private static string WildcardToRegex(object obj)
        {
            string pattern = (string)obj;

            // The escaping function will escape all characters expect '*'
            string regexBody = Regex.Escape(pattern).Replace(@"\*", ".*");

            // surround the expression with ^ and $ to match the tag name exactly
            return "^" + regexBody + "$";
        }

        #endregion Browsing

        #region AtPLUSServer members
        /// <summary>
        /// Creates the empty browse cache and handle map; replaceBranch starts true, which makes
        /// moves down replace the branch until a move up to the root.
        /// </summary>
        public AppPlugin()
            : base()
        {
            browseCache = new List<string>();
            tagHandles = new Dictionary<TagKey, List<int>>();
            replaceBranch = true;
        }
        #endregion AtPLUSServer members
    }
}
