/*
 * Links an OPC group to project tags and keeps them in step in both directions. Items are added to
 * the server group with client handles equal to their position in the item list. Server
 * data-change callbacks copy values and quality into the mapped tags. Tag changes are written back
 * to the server asynchronously. A per-document enable expression gates incoming data: while it
 * evaluates false, the newest change batch is held, and EnableChanged replays it once the
 * expression turns true. A shared in-flight counter caps pending writes, and the write-completion
 * handler lowers it again.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using Editors;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Tag;
using OPC;
using OPCDA;
using OPCDA.NET;
using OPCUAClientEditor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace OPCUAClientEngine
{
    public class OPCUAGroup : IDisposable
    {
        /// <summary>
        /// Name pattern for the semaphore created on synchronous writes; the placeholder takes the
        /// document path.
        /// </summary>
        static string _nameSemaphore = "OPCUAGroupTagChanged_{0}";
        OpcGroup _group = null;
        OpcServer _server = null;
        OPCUADocument _doc = null;
        public string Name;
        /// <summary>
        /// Shared by every group, so each constructor asks the same factory for its own compiler.
        /// </summary>
        static LogicalFactory _factoryLogic = new LogicalFactory();
        IList<OPCUAItem> _items = new List<OPCUAItem>();
        /// <summary>
        /// Keyed by the client handle given in Add, which is the item's list index at the time it
        /// was added.
        /// </summary>
        public Dictionary<int, ITag> ItemToTag = new Dictionary<int, ITag>();
        /// <summary>
        /// Server handles in the order they were added, read by the same index as _items when
        /// writes build their handle arrays.
        /// </summary>
        List<int> _itemsServerId = new List<int>();
        /// <summary>
        /// Newest change batch that arrived while the group was disabled, replayed by
        /// EnableChanged.
        /// </summary>
        OPCItemState[] _lastSts = null;
        /// <summary>
        /// Number of asynchronous writes still waiting for a completion event, shared by
        /// WriteItems, TagChanged and _group_WriteCompleted.
        /// </summary>
        int count = 0;

        /// <summary>
        /// Builds the enable-logic compiler for the document, with the compiled group name as its
        /// name and the document folder as its output path.
        /// </summary>
        public OPCUAGroup(OPCUADocument doc)
        {
            _doc = doc;

            var groupName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
            Name = groupName;

            ILogicalCompiler compiler = _factoryLogic.CreateCompiler(true);

            compiler.Units.Add(doc.EnableLogic);
            compiler.Path = doc.Folder;
            compiler.Name = groupName;

            // A library already present for the document is loaded as is; otherwise the logic is
            // compiled, and it is loaded only if compilation succeeds.
            if (File.Exists(Path.Combine(doc.Folder, "SmartView.CustomLogic." + doc.Name) + ".dll"))
                compiler.Load();
            else if (compiler.Compile(false))
                compiler.Load();
        }

        public OPCUADocument Doc => _doc;

        public OpcGroup Group
        {
            get => _group;
            // Swapping groups moves the DataChanged subscription, so an old group stops feeding
            // this instance, and a new one gets the data callback advised at once.
            set
            {
                if (_group == value)
                    return;

                if (_group != null)
                {
                    _group.DataChanged -= _group_DataChanged;
                }

                _group = value;

                if (_group != null)
                {
                    _group.DataChanged += _group_DataChanged;
                    _group.AdviseIOPCDataCallback();
                }

            }
        }

        /// <summary>
        /// Runs the enable expression on every read, so the result follows the current logic state
        /// rather than a cached one.
        /// </summary>
        public bool IsEnabled => Doc.EnableLogic.Execute<bool>();

        public OpcServer Server
        {
            get => _server;
            set
            {
                if (_server == value)
                    return;

                _server = value;

            }
        }

        public IList<OPCUAItem> Items
        {
            get => _items;
            set
            {
                if (_items != value)
                {
                    _items = value;
                }
            }
        }

        /// <summary>
        /// Registers one item with the server group and maps its client handle to the item's tag;
        /// with updateItems false, the item is assumed to be in _items already.
        /// </summary>
        public void Add(OPCUAItem item, bool updateItems)
        {

            OPCItemResult[] ids;
            int result = default(Int32);

            try
            {
                OPCItemDef[] arOPC = new OPCItemDef[1];
                // The client handle is _items.Count before insertion. For example, with three
                // items already present the new one gets handle 3, which is also the index it
                // takes in _items when updateItems is true.
                arOPC[0] = new OPCItemDef(item.ItemName, true, _items.Count, VarEnum.VT_EMPTY);

                if (_group != null)
                {
                    result = _group.AddItems(arOPC, out ids);
                    // A failing HRESULT leaves the item out of every collection here.
                    if (OPC.HRESULTS.Failed(result))
                        return;

                    // Result 1 is a success code, so it passes the check above, but it still marks
                    // the tag's quality as bad and logs a warning before the server handle is
                    // kept.
                    if (result == 1)
                    {
                        item.Tag.Quality.ValueInt = 0;
                        RuntimeLogger.Log(MessageSeverity.Warning, Kernel.Messages.RuntimeSource.OPCUADriver, String.Format(StringTable.OPC_Erro_AdicionarItem, item.ItemName, _group.Name));
                    }

                    _itemsServerId.Add(ids[0].HandleServer);
                }

                if (updateItems)
                    _items.Add(item);

                // A repeated client handle replaces the earlier tag instead of throwing on the
                // duplicate key.
                if (ItemToTag.ContainsKey(arOPC[0].HandleClient))
                    ItemToTag.Remove(arOPC[0].HandleClient);
                ItemToTag.Add(arOPC[0].HandleClient, item.Tag);
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.OPCUADriver, "Add Item Exception -- ", e);
            }
        }

        public void Remove(OPCUAItem item)
        {
            _items.Remove(item);
        }

        public OPCUAItem GetItem(string itemName)
        {
            return _items.FirstOrDefault(i => i.ItemName == itemName);
        }

        /// <summary>
        /// Drops the server-side handle data but keeps _items, so Add can be called again for the
        /// same items with updateItems false.
        /// </summary>
        public void ClearItemsInfo()
        {
            _itemsServerId.Clear();
            ItemToTag.Clear();
        }

        /// <summary>
        /// While disabled, the batch is kept for later instead of being applied. Batches arriving
        /// while the document is in Runtime action are dropped.
        /// </summary>
        private void _group_DataChanged(object sender, DataChangeEventArgs e)
        {
            if (!IsEnabled)
            {
                _lastSts = e.sts;
                return;
            }
            if (_doc.Action == Actions.Runtime)
                return;
            DataChangeHandler(e.sts);
        }

        /// <summary>
        /// Applies each item state of a batch to the tag found by its client handle. Unknown
        /// handles are skipped.
        /// </summary>
        private void DataChangeHandler(OPCItemState[] sts)
        {
            for (int i = 0; i < sts.Length; i++)
            {
                OPCItemState ist = sts[i];
                ITag tag = null;
                int indx;
                OPCUAItem itemOPCUA;

                if (ItemToTag.ContainsKey(ist.HandleClient))
                {
                    tag = ItemToTag[ist.HandleClient];
                }
                if (tag == null)
                    continue;

                if (OPC.HRESULTS.Succeeded(ist.Error))
                {
                    // The handle's position among the dictionary keys selects the matching entry
                    // in _items, so this relies on keys and items having been added in the same
                    // order.
                    indx = ItemToTag.Keys.ToList().IndexOf(ist.HandleClient);
                    if (_items.Count > indx)
                    {
                        itemOPCUA = _items[indx];
                        // The flag is set on the item only while the server value and quality are
                        // copied into the tag, and it is cleared right after.
                        itemOPCUA.FromItemChanged = true;
                        tag.Value.ValueComm = ist.DataValue;
                        // Quality is copied from the server on every successful read.
                        tag.Quality.Value = ist.Quality;
                        itemOPCUA.FromItemChanged = false;
                        RuntimeLogger.Log(MessageSeverity.Information, Kernel.Messages.RuntimeSource.OPCUAGroup, String.Format(StringTable.OPCGroup_ItemRead, tag.AtomicName, itemOPCUA.ItemName, tag.Value.Value, tag.Timestamp.Value, tag.Quality.Value));
                    }
                } else
                {
                    // A failed item state zeroes the tag's quality and keeps the old value.
                    tag.Quality.Value = 0;
                    RuntimeLogger.Log(MessageSeverity.Information, Kernel.Messages.RuntimeSource.OPCUAGroup, String.Format(StringTable.OPCGroup_ItemReadError, tag.AtomicName, ist.Error));
                }

            }
        }

        /// <summary>
        /// Writes every item's current tag value in one asynchronous call. Nothing is written in
        /// Design action, with no items, or before both server and group exist.
        /// </summary>
        public void WriteItems()
        {
            if (Doc.Action == Actions.Design)
                return;

            if (_items.Count == 0)
                return;

            try
            {
                if (_server != null && _group != null)
                {
                    string strError;
                    int[] states;
                    int lOnError;

                    // Values and server handles are placed by each item's index in _items, so both
                    // arrays line up with _itemsServerId.
                    int[] ids = new int[_items.Count];
                    object[] dataO = new object[_items.Count];

                    lock (_items)
                    {
                        IEnumerator<OPCUAItem> itemsEnum = _items.GetEnumerator();
                        OPCUAItem item;

                        while (itemsEnum.MoveNext())
                        {
                            item = itemsEnum.Current;
                            dataO[_items.IndexOf(item)] = item.Tag.Value.Value;
                            ids[_items.IndexOf(item)] = _itemsServerId[_items.IndexOf(item)];
                        }
                    }

                    // When the server is not running, nothing is written and nothing is logged.
                    _server.GetStatus(out SERVERSTATUS serverStatus);
                    if (serverStatus.eServerState == OpcServerState.STATE_RUNNING)
                    {
                        _group.AdviseIOPCDataCallback();

                        // One completion subscription and one counter increment are added per
                        // write. The completion handler removes both, and a failed call undoes
                        // them here.
                        _group.WriteCompleted += _group_WriteCompleted;
                        Interlocked.Increment(ref count);

                        // Transaction id 1 is passed. The returned cancel id and item states are
                        // not used.
                        int result = _group.Write(ids, dataO, 1, out lOnError, out states);

                        if (OPC.HRESULTS.Succeeded(result))
                        {
                            strError = "OK";
                        }
                        else
                        {
                            strError = _server.GetErrorString(result, 0);
                        }

                        if (OPC.HRESULTS.Failed(result))
                        {

                            RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.OPCUADriver, String.Format(StringTable.OPCGroup_InitialWriteError, Doc.FullName, strError));
                            Interlocked.Decrement(ref count);
                            _group.WriteCompleted -= _group_WriteCompleted;

                            return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.OPCUADriver, "Write Exception -- " + String.Format(StringTable.OPCGroup_InitialWriteError, Doc.FullName, e.Message));
            }
        }

        /// <summary>
        /// Writes one value for the item at index iItem. Out-of-range indexes and Design action do
        /// nothing.
        /// </summary>
        public void TagChanged(int iItem, object value)
        {
            if (Doc.Action == Actions.Design)
                return;

            if (_items.Count > iItem && iItem >= 0)
            {

                OPCUAItem item = _items[iItem];

                try
                {
                    if (_server == null)
                        return;

                    if (_group == null)
                        return;

                    int result = 0;
                    string strError = "";
                    int[] lOnError;
                    // The item index doubles as the index into _itemsServerId, so the value goes
                    // to the server handle recorded for that item.
                    int[] ids = new int[1] { _itemsServerId[iItem] };
                    object[] dataO = new object[1] { value };

                    _server.GetStatus(out SERVERSTATUS serverStatus);
                    if (serverStatus.eServerState == OpcServerState.STATE_RUNNING)
                    {
                        // This throttles writes to at most 10 in flight, polling every 100 ms. The
                        // counter rises per write and falls in _group_WriteCompleted, or at once
                        // when Write returns 1 or fails.
                        while (Volatile.Read(ref count) >= 10)
                            Thread.Sleep(100);

                        _group.AdviseIOPCDataCallback();

                        _group.WriteCompleted += _group_WriteCompleted;

                        Interlocked.Increment(ref count);

                        // SyncWrite is compared without regard to case. If the named startup
                        // semaphore cannot be opened or waited on, the exception is swallowed and
                        // the write goes ahead.
                        if (_doc.SyncWrite.ToUpper() == "TRUE")
                        {
                            try
                            {
                                using (Semaphore started = Semaphore.OpenExisting("WaitSuiteRuntimeStarted".ToString()))
                                    started.WaitOne();
                            }
                            catch { }

                            // Backslashes are replaced because in a Windows kernel object name a
                            // backslash separates the namespace prefix from the name.
                            new Semaphore(0, 1, String.Format(_nameSemaphore, Doc.Path.Replace(@"\", "/")));
                        }

                        result = _group.Write(ids, dataO, 1, out int cancelId, out lOnError);

                        strError = "OK";

                        // On failure the subscription and counter increment made above are rolled
                        // back. A result of 1 only lowers the counter and leaves the handler
                        // attached.
                        if (OPC.HRESULTS.Failed(result))
                        {
                            strError = _server.GetErrorString(result, 0);
                            RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.OPCDAGroup, String.Format(StringTable.OPCGroup_WriteError, item.Tag.AtomicName, item.ItemName, strError));
                            Interlocked.Decrement(ref count);
                            _group.WriteCompleted -= _group_WriteCompleted;
                        }

                        // A result of 1 or a failure decrements the counter here. Any other result leaves the
                        // decrement to _group_WriteCompleted.
                        if (result == 1)
                            Interlocked.Decrement(ref count);

                        return;
                    }

                    // Reached only while the server is not in the running state.
                    string msgWriteNotAvailable = String.Format(StringTable.OPCDA_WriteError_ServerNotAvailable, Server.ServerName);
                    RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.OPCDAGroup, String.Format(StringTable.OPCGroup_WriteError, item.Tag.AtomicName, item.ItemName, msgWriteNotAvailable));
                }
                catch (Exception e)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.OPCDAGroup, "Write Exception -- " + String.Format(StringTable.OPCDAGroup_Exception, item.Tag.AtomicName, item.ItemName, _group != null ? _group.Name : ""), e);
                }

                // Reached after the not-running path or an exception, since a write attempt on a
                // running server returns earlier.
                RuntimeLogger.Log(MessageSeverity.Information, Kernel.Messages.RuntimeSource.OPCDAGroup, String.Format(StringTable.OPCGroup_ItemWritten, item.Tag.AtomicName, item.ItemName, item.Tag.Value.ValueString, item.Tag.Timestamp.ValueString, item.Tag.Quality.ValueString));
            }

        }
        /// <summary>
        /// Handles one write completion: releases the startup semaphore in synchronous mode,
        /// detaches itself once, logs each written item and any per-item error, then lowers the
        /// in-flight counter by one.
        /// </summary>
        private void _group_WriteCompleted(object sender, WriteCompleteEventArgs e)
        {
            int iItem, iER;
            string strError = "";

            if (_doc.SyncWrite.ToUpper() == "TRUE")
            {
                try
                {
                    using (Semaphore started = Semaphore.OpenExisting("WaitSuiteRuntimeStarted".ToString()))
                        started.Release();
                }
                catch { }
            }

            _group.WriteCompleted -= _group_WriteCompleted;

            for (int i = 0; i < e.res.Count(); i++)
            {

                // The client handle is used directly as the index into _items, in line with the
                // handles assigned by Add.
                iItem = e.res[i].HandleClient;

                if (_items.Count <= iItem)
                    continue;

                if (iItem < 0)
                    continue;

                try
                {
                    OPCUAItem item = _items[iItem];

                    RuntimeLogger.Log(MessageSeverity.Information, Kernel.Messages.RuntimeSource.OPCDAGroup, String.Format(StringTable.OPCGroup_ItemWritten, item.Tag.AtomicName, item.ItemName, item.Tag.Value.ValueString, item.Tag.Timestamp.ValueString, item.Tag.Quality.ValueString));

                    iER = e.res[i].Error;

                    // Any nonzero per-item code is turned into text by the server and logged as a
                    // write error.
                    if (iER != 0)
                    {
                        strError = _server.GetErrorString(iER, 0);
                        RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.OPCDAGroup, String.Format(StringTable.OPCGroup_WriteError, item.Tag.AtomicName, item.ItemName, strError));
                    }

                }
                catch (ArgumentOutOfRangeException) { }
            }

            // Lowered once per completion event, whatever the number of items in it.
            Interlocked.Decrement(ref count);
        }

        /// <summary>
        /// Reacts to the enable expression changing. Activation is skipped only when the logic is
        /// enabled and the document is in Runtime action: for example, enabled true and Runtime
        /// gives active false, so enabled != active and it returns.
        /// </summary>
        public void EnableChanged()
        {
            bool enabled = IsEnabled;
            bool active = enabled && _doc.Action != Actions.Runtime;

            if (enabled != active)
                return;

            if (Server == null)
                return;

            Subscribe(Server.ServerName, enabled);

            // The batch held while the group was disabled is applied once, then discarded.
            if (enabled && _lastSts != null)
            {
                DataChangeHandler(_lastSts);
                _lastSts = null;
            }

        }

        /// <summary>
        /// Hooks the enable logic to the engine's Enable trigger first, so later changes reach
        /// EnableChanged, then activates or deactivates the group.
        /// </summary>
        public void Subscribe(Kernel.Engine.IEngine eng, string server, bool activate)
        {
            if (Doc.EnableLogic != null)
                Doc.EnableLogic.Subscribe(eng, this, (int)OPCUAClientEngine.OPCUAEngine.TriggerEnum.Enable, activate);

            Subscribe(server, activate);
        }

        /// <summary>
        /// Activating only sets the group active if the server reports running. Otherwise, or on an
        /// exception, it logs the server as unavailable.
        /// </summary>
        public void Subscribe(string server, bool activate)
        {
            OPCDA.SERVERSTATUS serverStatus;

            if (activate)
            {
                try
                {
                    Server.GetStatus(out serverStatus);

                    if (serverStatus.eServerState == OPCDA.OpcServerState.STATE_RUNNING)
                    {
                        if (_group != null)
                            Group.Active = true;
                    }
                    else
                    {
                        RuntimeLogger.Log(MessageSeverity.Warning, Kernel.Messages.RuntimeSource.OPCUAServer, String.Format(StringTable.Server_Unavailable, server));
                    }
                }
                catch (Exception e)
                {
                    RuntimeLogger.Log(MessageSeverity.Warning, Kernel.Messages.RuntimeSource.OPCUAServer, String.Format(StringTable.Server_Unavailable, server));
                }
                return;
            }

            // The status query on the deactivate path sits outside the try block, and nothing is
            // done unless the server is running.
            Server.GetStatus(out serverStatus);
            if (serverStatus.eServerState != OPCDA.OpcServerState.STATE_RUNNING)
            {
                return;
            }

            try
            {
                if (Group != null)
                {
                    Group.Active = false;
                }

                // Each item is unsubscribed with no engine once the group is inactive.
                foreach (var item in _items)
                {
                    item.Subscribe(null, this, false);
                }
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(MessageSeverity.Warning, Kernel.Messages.RuntimeSource.OPCUAServer, String.Format(StringTable.Server_Unavailable, server));
            }
        }

        /// <summary>
        /// Disposes the document and every item, then detaches from the group.
        /// </summary>
        public void Dispose()
        {
            if (_doc != null)
            {
                _doc.Dispose();
                _doc = null;
            }

            if (_items != null)
            {
                foreach (var item in _items)
                    item.Dispose();

                _items.Clear();
                _items = null;
            }

            // Without a server, the group is cleared through the Group setter, which also removes
            // the DataChanged handler.
            if (_server == null)
            {
                Group = null;
                return;
            }

            _server = null;

            // With a server, the handler is removed directly, so the setter's callback advise is
            // not used.
            if (_group != null)
            {
                _group.DataChanged -= _group_DataChanged;
                _group = null;
            }

        }
    }
}
