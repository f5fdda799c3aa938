/*
 * Holds one OPC DA group built from a compiled document and routes server data-change and
 * write-completion callbacks to the kernel tags mapped by client handle. The constructor derives
 * the group name. When the document's enable logic has a tag expression, it loads an existing
 * custom logic assembly or compiles one and then loads it. Add records server handles in call
 * order and maps client handles to tags. DataChanged caches each latest sample and pushes it to
 * the tag only when the document is not Write and the group is enabled. Subscribe and
 * EnableChanged pass the enabled state to every item, and Dispose releases the engine info, the
 * document, the cached samples and the items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using OPCDAClientEditor;
namespace OPCDAClientEngine
{
    public class OPCDAGroup : IDisposable
    {
        #region Attributes
        /// <summary>
        /// Positions here are matched against the key order of ItemToTag in UpdateTag, so items and
        /// tag entries are expected to be added in the same order.
        /// </summary>
        private IList<OPCDAItem> _items;
        public String Name;
        private OPCDADocument _doc;
        private static LogicalFactory _factory;
        /// <summary>
        /// Maps a client handle to its tag; Add replaces any existing entry for the same handle.
        /// </summary>
        public Dictionary<int, Kernel.Tag.ITag> ItemToTag;
        /// <summary>
        /// Server handles in the order Add was called; GetItemServerHandle reads them by position.
        /// </summary>
        private List<int> _serverHandles;
        /// <summary>
        /// Latest sample per client handle, kept whether or not it was pushed to the tag; set to
        /// null by Dispose.
        /// </summary>
        private Dictionary<int, OPCItemChanged> _lastValueItem;
        private EngineInfo _engInfo;
        #endregion

        #region Constructor
        /// <summary>
        /// One logic factory is shared by every group instance.
        /// </summary>
        static OPCDAGroup()
        {
            _factory=new LogicalFactory();
        }

        public OPCDAGroup(OPCDADocument doc, IEngine engine)
        {
            this._items = new List<OPCDAItem>();
            this._serverHandles = new List<int>();
            this._lastValueItem = new Dictionary<int, OPCItemChanged>();

            this._engInfo = new EngineInfo(engine);

            // The same name is also given to the logic compiler below.
            string groupName=Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
            this.Name = groupName;

            if (doc != null)
            {
                if (doc.EnableLogic != null)
                {
                    if (((LogicalUnit)doc.EnableLogic).HasTagExpression)
                    {
                        ILogicalCompiler parserL = _factory.CreateCompiler(true);

                        parserL.Units.Add(doc.EnableLogic);

                        parserL.Name = groupName;
                        parserL.Path = doc.Folder;

                        // If a DLL named "SmartView.CustomLogic." plus the document name already
                        // exists in the document folder, it is loaded without compiling. Otherwise
                        // Load runs only when Compile(false) returns true, so a failed compile
                        // leaves the logic unloaded.
                        if (System.IO.File.Exists(String.Concat(Path.Combine(doc.Folder,
                            String.Concat("SmartView.CustomLogic.", doc.Name)), ".dll")))
                        {
                            parserL.Load();
                        }
                        else if (parserL.Compile(false)) parserL.Load();
                    }
                }
            }

            this._doc = doc;
            ItemToTag = new Dictionary<int, Kernel.Tag.ITag>();
        }

        #endregion Constructor

        public OPCDAClientEditor.OPCDADocument Doc
        {
            get { return this._doc; }
        }

        public IList<OPCDAItem> Items
        {
            get { return this._items; }
            set
            {
                // Only the reference is swapped; server handles and the tag map are left as they
                // were.
                if (this._items != value)
                {
                    this._items = value;
                }
            }
        }

        /// <summary>
        /// Items and cached samples are kept, so a later Add sequence can rebuild handles for the
        /// same items.
        /// </summary>
        public void ClearItemsInfo()
        {
            this.ItemToTag.Clear();

            this._serverHandles.Clear();
        }

        /// <summary>
        /// The server handle is appended even when updateItems is false. Any exception is logged
        /// and swallowed, and a handle already appended stays recorded.
        /// </summary>
        public void Add(OPCDAItem item, bool updateItems, int handleServer, int handleClient)
        {
            try
            {
                this._serverHandles.Add(handleServer);

                if (updateItems)
                {
                    this._items.Add(item);
                }

                if (this.ItemToTag.ContainsKey(handleClient))
                {
                    this.ItemToTag.Remove(handleClient);
                }

                this.ItemToTag.Add(handleClient, item.Tag);
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OPC,
                                  "Add Item Exception -- ", ex);
            }
        }

        /// <summary>
        /// Replays every cached sample straight into UpdateTag, skipping the Write and IsEnabled
        /// checks that DataChanged applies.
        /// </summary>
        public void SetDisabledValuesChanged()
        {
            if (this._lastValueItem != null)
            {
                foreach (var item in this._lastValueItem)
                {
                    this.UpdateTag(item.Key, item.Value.DataValue, item.Value.Quality, item.Value.Timestamp,
                                   item.Value.Errorint);
                }
            }
        }

        public void DataChanged(int handleClient, Object dataValue, short quality, long timestamp, int error)
        {
            if (this._lastValueItem != null)
            {
                OPCItemChanged opcItemChanged = new OPCItemChanged(dataValue,
                                                                   quality,
                                                                   timestamp,
                                                                   error);

                if (this._lastValueItem.ContainsKey(handleClient))
                {
                    this._lastValueItem[handleClient] = opcItemChanged;
                }
                else
                {
                    this._lastValueItem.Add(handleClient, opcItemChanged);
                }
            }

            // The value is cached above even for a write-only (Write) document or a disabled group, so
            // SetDisabledValuesChanged can replay the latest sample per client handle once the
            // group is enabled.
            if (this._doc.Action == Actions.Write) return;
            if (!IsEnabled) return;

            this.UpdateTag(handleClient, dataValue, quality, timestamp, error);
        }

        private void UpdateTag(int handleClient, object dataValue, short quality, long timestamp, int error)
        {
            Kernel.Tag.ITag atomic = null;

            // An unknown client handle leaves atomic null, and the update is silently dropped.
            if (ItemToTag.ContainsKey(handleClient)) atomic = ItemToTag[handleClient];

            if (atomic != null)
            {
                if (_engInfo != null)
                {
                    _engInfo.Info = String.Concat(atomic.CommUri.Server, "_", atomic.CommUri.Group);
                }

                atomic.SetValueWithEngineInfo(dataValue, this._engInfo);

                // The incoming quality replaces the tag's quality only when it is currently 0 or
                // 192, the values FinishWrite sets after a failed or successful write; any other
                // quality is left unchanged.
                if (atomic.Quality.ValueInt == 0) atomic.Quality.Value = quality;

                if (atomic.Quality.ValueInt == 192) atomic.Quality.Value = quality;

                // Uses the handle's position among the dictionary keys as the item index. Example:
                // with keys 10, 11, 12 added in that order, handle 12 gives index 2 and selects
                // _items[2].
                int index = ItemToTag.Keys.ToList().IndexOf(handleClient);

                // Guards against the tag map holding more handles than there are items.
                if (this._items.Count > index)
                {
                    // FromItemChanged is true only while the read is logged and is reset right
                    // after.
                    this._items[index].FromItemChanged = true;

                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.OPCRead,
                                      String.Format(StringTable.OPCGroup_ItemRead, atomic.AtomicName,
                                                    this._items[index].ItemName, atomic.Value.Value, atomic.Timestamp.Value,
                                                    atomic.Quality.Value));

                    this._items[index].FromItemChanged = false;
                }
            }
        }

        /// <summary>
        /// A null or empty error string counts as a successful write.
        /// </summary>
        public void FinishWrite(int handleClient, string error)
        {
            Kernel.Tag.ITag atomic = null;

            if (ItemToTag.ContainsKey(handleClient)) atomic = ItemToTag[handleClient];

            if (atomic != null)
            {
                if (String.IsNullOrEmpty(error))
                {
                    String message = String.Format(StringTable.OPCGroup_ItemWritten, atomic.AtomicName,
                                                   atomic.CommUri.Item, atomic.Value.ValueString,
                                                   atomic.Timestamp.ValueString, atomic.Quality.ValueString);

                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.OPCWrite, message);

                    // The quality is set after the message is built, so the log shows the quality
                    // from before the write completed.
                    atomic.Quality.Value = 192;
                }
                else
                {
                    // On failure the quality is cleared first, which lets the next DataChanged
                    // overwrite it with the server's quality.
                    atomic.Quality.Value = 0;

                    String message = String.Format(StringTable.OPCGroup_WriteError, atomic.AtomicName,
                                                   atomic.CommUri.Item, error);

                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OPCWrite, message);
                }
            }
        }

        public void Remove(OPCDAItem item)
        {
            _items.Remove(item);
        }

        public OPCDAItem GetItem(string itemName)
        {
            // Returns the first item with a matching name, or null when none matches.
            return this._items.FirstOrDefault(i => i.ItemName == itemName);
        }

        /// <summary>
        /// The enable logic is subscribed with this group before the items, so enable changes can
        /// reach EnableChanged.
        /// </summary>
        public void Subscribe(Kernel.Engine.IEngine eng, bool activate)
        {
            if (Doc.EnableLogic != null)
            {
                Doc.EnableLogic.Subscribe(eng, this, 2, activate);
            }

            this.Subscribe(activate);
        }

        public void Subscribe(bool activate)
        {
            foreach (var item in this._items)
            {
                // Items are subscribed without an engine; only the enable logic receives one.
                item.Subscribe(null, this, activate);
            }
        }

        /// <summary>
        /// Returns -1 when the position is past the recorded handles.
        /// </summary>
        public int GetItemServerHandle(int iItem)
        {
            if (this._serverHandles != null && this._serverHandles.Count > iItem)
            {
                return this._serverHandles[iItem];
            }

            return -1;
        }

        /// <summary>
        /// An explicit value wins. When it is null, the enable logic is evaluated again. For
        /// example, EnableChanged() with logic that yields false calls Subscribe(false) on every
        /// item.
        /// </summary>
        public void EnableChanged(bool? enable = null)
        {
            this.Subscribe(enable ?? this.IsEnabled);
        }

        public bool IsEnabled
        {
            // Evaluated on every call; a group without enable logic counts as enabled.
            get { return this.Doc.EnableLogic == null || this.Doc.EnableLogic.Execute<bool>(null); }
        }

        /// <summary>
        /// The group owns its document and items and disposes them. Afterwards _lastValueItem and
        /// _items are null, so DataChanged no longer caches samples.
        /// </summary>
        public void Dispose()
        {
            if (this._engInfo != null)
            {
                this._engInfo.Dispose();
                this._engInfo = null;
            }

            if (this._doc != null)
                this._doc.Dispose();
            this._doc = null;

            if (this._lastValueItem != null)
            {
                foreach (var o in this._lastValueItem)
                {
                    o.Value.Dispose();
                }


                this._lastValueItem.Clear();
                this._lastValueItem = null;
            }

            if (this._items != null)
            {
                foreach (var v in this._items)
                {
                    v.Dispose();
                }

                this._items.Clear();
                this._items = null;
            }
        }
    }
}
