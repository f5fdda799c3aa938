/*
 * Binds one configured document to a server-side OPC group. Items are registered with the server,
 * value changes from the server are copied into engine tags, and tag values are written back
 * either all at once or one item at a time. Each item's client handle is its position in the item
 * list when it was added, and that same position indexes _handlesClient to find the server handle,
 * so Add, WriteItems, TagChanged and the write-completion handler all depend on these lists lining
 * up. The document's enable logic is compiled or loaded in the constructor and evaluated on each
 * data change; while it is false, the latest batch of item states is kept so EnableChanged can
 * apply it later. Pending writes are counted in asyncExceptCounter, which TagChanged uses to
 * throttle.
 */
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Tag;
using OPC;
using OPCDA;
using OPCDA.NET;
using OPCUAClientEditor;
using Editors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;

namespace OPCUAClientEngine
{
    public class OPCUAGroup : IDisposable
    {
        /// <summary>
        /// Format for the name of the named semaphore created on synchronous single-item writes;
        /// the placeholder receives the document path with backslashes turned into forward slashes.
        /// </summary>
        private static readonly string _opcUAGroupTagChangedAtomic = "OPCUAGroupTagChanged_{0}";

        /// <summary>
        /// Server-side group that receives the items and raises the data-change and
        /// write-completion events; set it through Group so the data-change handler follows it.
        /// </summary>
        private OpcGroup _group;

        private OpcServer _server;

        private OPCUADocument _doc;
        /// <summary>
        /// Nome do grupo.
        /// </summary>
        public string Name;
        /// <summary>
        /// Items in the order they were added; an item's position is both its client handle and its
        /// index into _handlesClient.
        /// </summary>
        private IList<OPCUAItem> _items;

        /// <summary>
        /// One factory shared by every group, created once in the static constructor and used to
        /// build the compiler for each document's enable logic.
        /// </summary>
        private static readonly LogicalFactory _logicalFactory;
        /// <summary>
        /// Mapeia (O handle do item do cliente OPC) no espaço cliente para (o Tag correspondente) 
        /// no espaço de tags EXEC-Engine
        /// </summary>
        /// <see cref="OPCDA.NET.OpcGroup.AddItems(OPCItemDef[], out OPCItemResult[])"/>
        public Dictionary<int, ITag> ItemToTag;

        /// <summary>
        /// Mapeia cada handle do servidor para o correspondente handle do cliente OPC
        /// Lst índice = o handle do item no espaços cliente
        /// </summary>
        /// <remarks>por favor nunca usar .Insert() neste List. Usar somente .Add()</remarks>
        private List<int> _handlesClient;

        /// <summary>
        /// guarda o estado dos itens do grupo OPC.
        /// </summary>
        private OPCItemState[] _itemState;

        /// <summary>
        /// Writes sent but not yet finished. It is raised before every Write call and lowered by
        /// write completion, by a failed Write, or, in TagChanged, by a return of 1. TagChanged
        /// waits while it is 10 or more.
        /// </summary>
        private int asyncExceptCounter;

        public OPCUADocument Doc
        {
            get { return _doc; }
        }

        public OpcGroup Group
        {
            get { return _group; }
            // Detaching from the old group before switching stops a replaced group from still
            // delivering changes here; the callback is advised only for a new, non-null group.
            set
            {
                if (_group != value)
                {
                    if (_group != null)
                    {
                        this._group.DataChanged -= this.opcDa_client_OnDataChange;
                    }

                    this._group = value;

                    if (this._group != null)
                    {
                        this._group.DataChanged += this.opcDa_client_OnDataChange;
                        this._group.AdviseIOPCDataCallback();
                    }
                }
            }
        }

        /// <summary>
        /// Retorna se o grupo deve ser atualizado com a conexão OPC
        /// Retirado da interface: condição de habilitação do grupo
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // Runs the compiled enable logic on every read, so the result reflects whatever
                // that logic reads at the moment of the call.
                return Doc.EnableLogic.Execute<bool>(null);
            }
        }

        public OpcServer Server
        {
            get { return _server; }
            // Only stores the reference; the group and its items are not touched.
            set
            {
                if (_server == value) return;
                _server = value;
            }
        }

        public IList<OPCUAItem> Items
        {
            get { return _items; }
            // Replacing the list leaves _handlesClient and ItemToTag as they were.
            set
            {
                if (_items != value)
                {
                    _items = value;
                }
            }
        }

        static OPCUAGroup()
        {
            _logicalFactory = new LogicalFactory();
        }

        public OPCUAGroup(OPCUADocument doc)
        {
            ILogicalCompiler i;
            string n;
            _items = new List<OPCUAItem>();
            _handlesClient = new List<int>();

            // The compiler holds only this document's enable logic and is named after the compiled
            // group name, which also becomes the group's Name.
            i = _logicalFactory.CreateCompiler(true);

            i.Units.Add(doc.EnableLogic);

            n = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
            Name = n;

            i.Name = n;
            i.Path = doc.Folder;

            if (File.Exists(Path.Combine(doc.Folder, "SmartView.CustomLogic." + doc.Name) + ".dll"))
            {
                i.Load();
            }
            else
            {
                if (i.Compile(false))
                {
                    i.Load();
                }
            }

            _doc = doc;
            this.ItemToTag = new Dictionary<int, ITag>();
        }

        public void Add(OPCUAItem item, bool updateItems)
        {
            OPCItemResult[] oOpcItemResult;
            int error;
            try
            {
                //O handle no espaço cliente é o index da lsita (tag.itempos)
                OPCItemDef[] oOpcItemDef = new OPCItemDef[1];
                // The client handle is the number of items already listed. For example, with three
                // items the new one gets handle 3 and, when updateItems is true, ends up at
                // _items[3]. With updateItems false the count does not grow, so repeated calls
                // reuse the same handle.
                oOpcItemDef[0] = new OPCItemDef(item.ItemName, true, _items.Count, System.Runtime.InteropServices.VarEnum.VT_EMPTY);

                error = 0;

                // With no group there is no server call and no server handle is stored, yet the
                // item is still listed and mapped below, leaving _handlesClient with fewer entries
                // than _items.
                if (_group != null)
                {
                    error = _group.AddItems(oOpcItemDef, out oOpcItemResult);

                    // A failed add returns before the item is listed or mapped.
                    if (OPC.HRESULTS.Failed(error))
                    {
                        return;
                    }

                    // A return of 1 still stores the server handle and lists the item, but sets
                    // the tag's quality to 0 and logs a warning.
                    if (error == 1)
                    {
                        item.Tag.Quality.ValueInt = 0;
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.OPCUA_Client, string.Format(StringTable.OPC_Erro_AdicionarItem, item.ItemName, this._group.Name));
                    }

                    _handlesClient.Add(oOpcItemResult[0].HandleServer);
                }

                if (updateItems)
                {
                    _items.Add(item);
                }

                //associa o tag no espaço exec engine ao handle no espaço client
                if (this.ItemToTag.ContainsKey(oOpcItemDef[0].HandleClient))
                {
                    this.ItemToTag.Remove(oOpcItemDef[0].HandleClient);
                }

                this.ItemToTag.Add(oOpcItemDef[0].HandleClient, item.Tag);
            }
            catch (Exception e)
            {
                // Any exception, including one from the server call, is logged and not rethrown.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OPCUA_Client, "Add Item Exception -- ", e);
            }
        }

        /// <summary>
        /// Remove o item especificado do grupo
        /// </summary>
        /// <param name="item">Item/Tag a ser removido do grupo</param>
        public void Remove(OPCUAItem item)
        {
            // Only the item list changes; the item's server handle and tag mapping stay
            // registered.
            _items.Remove(item);

        }

        public OPCUAItem GetItem(string itemName)
        {
            // Exact, case-sensitive name match; returns null when no item has that name.
            return _items.FirstOrDefault(i => i.ItemName == itemName);
        }

        public void ClearItemsInfo()
        {
            // Keeps _items, so only the server-handle list and the tag map are emptied.
            _handlesClient.Clear();
            ItemToTag.Clear();
        }

        private void opcDa_client_OnDataChange(object sender, DataChangeEventArgs e)
        {
            // Server changes are applied only when the logic enables the group and the document is
            // not write-only. When Action is Write and the group is enabled, the batch is dropped.
            if (this._doc.Action != Actions.Write && IsEnabled)
            {
                ProcessItemStates(e.sts);
                return;
            }

            // While the group is disabled, only the newest batch is kept, overwriting any earlier
            // one, for EnableChanged to apply.
            if (!IsEnabled)
            {
                this._itemState = e.sts;
            }
        }

        private void ProcessItemStates(OPCItemState[] i)
        {
            //O handle no espaço do servidor vai para o item de handle_no_espaço_cliente
            OPCItemState[] oOpcItemStateList = i;
            for (int index = 0; index < oOpcItemStateList.Length; ++index)
            {
                OPCItemState oOpcItemState = oOpcItemStateList[index];
                ITag tag = null;
                // States for client handles that are not in the map are skipped.
                if (this.ItemToTag.ContainsKey(oOpcItemState.HandleClient))
                {
                    //Obtém o tag no exec engine
                    tag = this.ItemToTag[oOpcItemState.HandleClient];
                }

                if (tag == null)
                {
                    continue;
                }

                // A failed item read sets the tag's quality to 0 and logs, leaving the tag's value
                // as it was.
                if (!OPC.HRESULTS.Succeeded(oOpcItemState.Error))
                {
                    tag.Quality.Value = 0;
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.OPCRead, string.Format(StringTable.OPCGroup_ItemReadError, tag.AtomicName, oOpcItemState.Error));
                    continue;
                }

                // The item is found by the position of the handle among the map's keys, not by the
                // handle itself. For example, if keys 0, 1 and 2 were added in that order, the
                // state for handle 2 gives index 2. A position past the end of the item list skips
                // the state.
                int index1 = this.ItemToTag.Keys.ToList().IndexOf(oOpcItemState.HandleClient);
                if (this._items.Count <= index1)
                {
                    continue;
                }

                OPCUAItem oOpcUaItem = this._items[index1];
                // FromItemChanged is true only while the server value and quality are assigned to
                // the tag, and is reset right after.
                oOpcUaItem.FromItemChanged = true;
                tag.Value.ValueComm = oOpcItemState.DataValue;
                // The server's quality is copied on every successful read.
                tag.Quality.Value = oOpcItemState.Quality;
                oOpcUaItem.FromItemChanged = false;

                // The log shows the tag's value, timestamp and quality as read back after the
                // assignment.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.OPCRead, string.Format(StringTable.OPCGroup_ItemRead, new object[]
                {
                    tag.AtomicName,
                    oOpcUaItem.ItemName,
                    tag.Value.Value,
                    tag.Timestamp.Value,
                    tag.Quality.Value
                }));
            }
        }

        /// <summary>
        /// Grava para o item todos os dados previamente salvos em OPCUAItems.TagValue
        /// </summary>
        public void WriteItems()
        {
            int[] itemHandleClient;
            string stringError;
            object[] values;
            IList<OPCUAItem> _operableObject;
            int error;

            // Actions.Read turns off both bulk writes and single-item writes.
            if (_doc.Action == Actions.Read) return;

            if (this.Items.Count == 0) return;

            try
            {
                // A missing server or group ends the write without logging.
                if (this.Server == null) return;

                if (this.Group == null) return;

                itemHandleClient = new int[this.Items.Count];
                values = new object[this.Items.Count];
                // The item list itself is the lock object, so other code that locks the same list
                // cannot change it while handles and values are copied.
                _operableObject = this.Items;

                bool takenSync = false;

                try
                {
                    System.Threading.Monitor.Enter(_operableObject, ref takenSync);
                    //CREATING ARRAY WITH NEW ITEM VALUES
                    foreach (OPCUAItem item in this.Items)
                    {
                        // Each item's slot is its first position in the list, and the server
                        // handle at that position is used. _handlesClient therefore needs at least
                        // as many entries as Items; otherwise the exception is caught below and
                        // logged as a write error.
                        itemHandleClient[this.Items.IndexOf(item)] = this._handlesClient[this.Items.IndexOf(item)];
                        values[this.Items.IndexOf(item)] = item.Tag.Value.Value;
                    }
                }
                finally
                {
                    if (takenSync)
                        System.Threading.Monitor.Exit(_operableObject);
                }

                SERVERSTATUS serverStatus;
                this.Server.GetStatus(out serverStatus);

                // A server that is not Running ends the call silently, before the counter or the
                // completion handler are touched.
                if (serverStatus.eServerState != OpcServerState.Running) return;

                this.Group.AdviseIOPCDataCallback();
                // Each write adds one completion-handler registration and one counter step. Both
                // are undone below if Write fails; otherwise opcDa_client_WriteComplete undoes
                // them.
                this.Group.WriteCompleted += opcDa_client_WriteComplete;
                Interlocked.Increment(ref this.asyncExceptCounter);

                // Only the overall result is checked here; the per-item codes returned in errors
                // are not examined.
                error = this.Group.Write(itemHandleClient, values, 1, out int cancelId, out int[] errors);

                stringError = "OK";
                if (OPC.HRESULTS.Failed(error))
                {
                    stringError = this.Server.GetErrorString(error, 0);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OPCUA_Client, string.Format(StringTable.OPCGroup_InitialWriteError, this._doc.FullName, stringError));
                    Interlocked.Decrement(ref this.asyncExceptCounter);
                    this.Group.WriteCompleted -= opcDa_client_WriteComplete;
                }
            }
            catch (Exception e)
            {
                // Exceptions from the snapshot, the status query or Write are logged under the
                // initial-write message and not rethrown.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OPCUA_Client, "Write Exception -- " + string.Format(StringTable.OPCGroup_InitialWriteError, this._doc.FullName, e.Message));
            }
        }

        /// <summary>
        /// iItem is the item's list position, which also picks its server handle from
        /// _handlesClient; out-of-range positions return quietly.
        /// </summary>
        public void TagChanged(int iItem, object value)
        {
            if (this._doc.Action == Actions.Read) return;

            string stringError;
            int error;

            if (this.Items.Count <= iItem) return;

            if (iItem < 0) return;

            OPCUAItem item = this.Items[iItem];

            try
            {
                SERVERSTATUS serverStatus;
                if (this.Server == null)
                    return;

                if (this.Group == null)
                {
                    return;
                }

                int[] itemHandleLst = new int[1] { _handlesClient[iItem] };
                object[] oObjectArr = new object[1] { value };

                this.Server.GetStatus(out serverStatus);

                // When the server is not Running, nothing is sent: a write error is logged,
                // followed by an item-written line showing the tag's current value.
                if (serverStatus.eServerState != OpcServerState.Running)
                {
                    stringError = string.Format(StringTable.OPCDA_WriteError_ServerNotAvailable, this.Server.ServerName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OPCWrite, string.Format(StringTable.OPCGroup_WriteError, item.Tag.AtomicName, item.ItemName, stringError));
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.OPCWrite, string.Format(StringTable.OPCGroup_ItemWritten, item.Tag.AtomicName, item.ItemName, item.Tag.Value.ValueString, item.Tag.Timestamp.ValueString, item.Tag.Quality.ValueString));
                    return;
                }

                // This limits the number of writes still waiting for completion to 10. The counter
                // goes down in opcDa_client_WriteComplete or on an immediate return code of 1 or a
                // failure, so if none happens this loop keeps blocking the caller.
                while (Volatile.Read(ref this.asyncExceptCounter) >= 10)
                {
                    Thread.Sleep(100);
                }

                this.Group.AdviseIOPCDataCallback();
                this.Group.WriteCompleted += opcDa_client_WriteComplete;

                // The counter is raised before the optional synchronous wait below, so a caller
                // blocked there already counts toward the limit of 10.
                Interlocked.Increment(ref this.asyncExceptCounter);

                // SyncWrite is matched case-insensitively against "TRUE"; with any other text the
                // write goes out without the semaphore steps.
                if (this._doc.SyncWrite.ToUpper() == "TRUE")
                {
                    try
                    {
                        // Waits on the named semaphore only if it can be opened; any failure is
                        // swallowed and the write continues. opcDa_client_WriteComplete releases
                        // the same semaphore.
                        using (Semaphore started = Semaphore.OpenExisting("WaitSuiteRuntimeStarted"))
                            started.WaitOne();
                    }
                    catch
                    {
                    }

                    // The new named semaphore starts at 0 with a maximum of 1. Its name is the
                    // format above with backslashes swapped for forward slashes, so a path
                    // Proj\Line1 gives OPCUAGroupTagChanged_Proj/Line1. No reference to it is
                    // kept.
                    new Semaphore(0, 1, string.Format(_opcUAGroupTagChangedAtomic, this._doc.Path.Replace("\\", "/")));
                }

                // Only the overall result is checked; the per-item codes in pErrors are not
                // examined.
                error = this.Group.Write(itemHandleLst, oObjectArr, 1, out int cancelId, out int[] pErrors);

                stringError = "OK";
                if (OPC.HRESULTS.Failed(error))
                {
                    stringError = this.Server.GetErrorString(error, 0);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OPCWrite, string.Format(StringTable.OPCGroup_WriteError, item.Tag.AtomicName, item.ItemName, stringError));
                    Interlocked.Decrement(ref this.asyncExceptCounter);
                    this.Group.WriteCompleted -= opcDa_client_WriteComplete;
                }

                // A return of 1 lowers the counter at once while the completion handler stays
                // registered.
                if (error == 1)
                {
                    Interlocked.Decrement(ref this.asyncExceptCounter);
                }
            }
            catch (Exception ex)
            {
                // Logs with the group name, or an empty name when no group is set.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OPCWrite, "Write Exception -- " + string.Format(StringTable.OPCDAGroup_Exception, item.Tag.AtomicName, item.ItemName, (this._group != null ? this._group.Name : "")), ex);
            }

        }

        private void opcDa_client_WriteComplete(object sender, WriteCompleteEventArgs e)
        {
            string stringError;
            int error;
            int handleClient;
            OPCUAItem item;

            // In synchronous mode each completion releases the shared startup semaphore once; if
            // it cannot be opened, the release is skipped.
            if (this._doc.SyncWrite.ToUpper() == "TRUE")
            {
                try
                {
                    using (Semaphore started = Semaphore.OpenExisting("WaitSuiteRuntimeStarted"))
                        started.Release();
                }
                catch
                {
                    /*RETORNA ERRO SE O EXEC ENGINE NÃO ESTIVER TOTALMENTE INICIADO*/
                }
            }

            // Removes one registration, matching the one added by each write call.
            this._group.WriteCompleted -= opcDa_client_WriteComplete;

            foreach (OPCWriteResult oOpcWriteResult in e.res)
            {
                handleClient = oOpcWriteResult.HandleClient;
                // Write results are matched to items by treating the client handle as a list
                // index. A handle beyond the item list is skipped.
                if (this._items.Count <= handleClient) continue;

                if (handleClient < 0) continue;

                try
                {
                    item = this._items[handleClient];
                    // The logged value is the tag's value at completion time, and it is logged
                    // before the result's error is checked.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.OPCWrite, string.Format(StringTable.OPCGroup_ItemWritten, item.Tag.AtomicName, item.ItemName, item.Tag.Value.ValueString, item.Tag.Timestamp.ValueString, item.Tag.Quality.ValueString));

                    error = oOpcWriteResult.Error;
                    // Any nonzero error is logged together with the server's text for that code.
                    if (error != 0)
                    {
                        stringError = this._server.GetErrorString(error, 0);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OPCWrite, string.Format(StringTable.OPCGroup_WriteError, item.Tag.AtomicName, item.ItemName, stringError));
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    //OCORRE QUANDO O INDEX EXCEDE O INDICE
                }

            }

            // Lowered once per event, however many results the event carries.
            Interlocked.Decrement(ref this.asyncExceptCounter);
        }

        public void EnableChanged()
        {
            bool IsEnabledOnChange;
            bool IsEnabled = this.IsEnabled;

            // IsEnabledOnChange differs from IsEnabled only when the group is enabled and Action
            // is Write, so that case returns without touching the group. Disabled groups go on to
            // be deactivated, and enabled ones activated.
            IsEnabledOnChange = (IsEnabled) && (_doc.Action != Actions.Write);

            if (IsEnabled != IsEnabledOnChange)
            {
                return;
            }

            if (this.Server == null)
            {
                return;
            }

            Subscribe(this.Server.ServerName, IsEnabled);

            if (IsEnabled)
            {
                // The batch kept while disabled is applied once and then dropped, so only the last
                // batch received during the disabled period is applied.
                if (this._itemState != null)
                {
                    ProcessItemStates(this._itemState);
                    this._itemState = null;
                }
            }
        }

        public void Subscribe(IEngine eng, string server, bool activate)
        {
            // Subscribes the enable logic to the engine with this group as its target, then
            // activates or deactivates the group according to the server status.
            if (Doc.EnableLogic != null)
                Doc.EnableLogic.Subscribe(eng, this, 2, activate);

            Subscribe(server, activate);
        }

        public void Subscribe(string server, bool activate)
        {
            SERVERSTATUS serverStatus;

            // Activation sets the group active only when the server reports Running. Otherwise, or
            // on any exception, a server-unavailable warning is logged and the group is left
            // unchanged.
            if (activate)
            {
                try
                {
                    this.Server.GetStatus(out SERVERSTATUS oOpcServerStatus);
                    if (oOpcServerStatus.eServerState != OpcServerState.Running)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.OPCUA_Client, string.Format(StringTable.Server_Unavailable, server));
                    }
                    else
                    {
                        if (this._group == null) return;

                        this._group.Active = true;
                    }
                }
                catch (Exception)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.OPCUA_Client, string.Format(StringTable.Server_Unavailable, server));
                }
            }
            else
            {
                // Deactivation queries the status outside the try, so an exception here reaches
                // the caller; a server that is not Running returns without deactivating anything.
                this.Server.GetStatus(out serverStatus);

                if (serverStatus.eServerState != OpcServerState.Running)
                {
                    return;
                }

                try
                {
                    if (_group != null)
                        _group.Active = false;

                    foreach (OPCUAItem i in this._items)
                    {
                        // Each item is unsubscribed, with no engine, after the group is made
                        // inactive.
                        i.Subscribe(null, this, false);
                    }
                }
                catch (Exception)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.OPCUA_Client, string.Format(StringTable.Server_Unavailable, server));
                }
            }
        }

        public void Dispose()
        {
            // The document is disposed first, then every item, and then the server and group
            // references are dropped. Afterwards _doc and _items are null, so members that
            // dereference them will throw.
            if (this._doc != null)
            {
                this._doc.Dispose();
                this._doc = null;
            }
            if (this._items != null)
            {
                foreach (OPCUAItem item in this._items)
                {
                    item.Dispose();
                }
                this._items.Clear();
                this._items = null;
            }
            // With no server set, the group's DataChanged handler is still detached.
            if (this._server == null)
            {
                this.Group = null;
                return;
            }
            // Only the reference is dropped; the server object itself is not disposed here.
            this._server = null;
            if (this._group != null)
            {
                // Detaches the data-change handler so the released group no longer calls into this
                // instance.
                this._group.DataChanged -= this.opcDa_client_OnDataChange;
                this._group = null;
            }
        }
    }
}
