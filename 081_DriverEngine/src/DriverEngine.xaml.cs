using System.Collections.Generic;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using Editors;
using DriverEditor;
using System.Reflection;

namespace DriverEngine
{
    /// <summary>
    /// 通讯引擎。
    /// </summary>
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// 驱动文档索引表。
        /// </summary>
        Dictionary<string, DriverDocument> documentsByPath;

        /// <summary>
        /// 驱动文档与项集合索引表。
        /// </summary>
        Dictionary<DriverDocument, List<ITypeString>> typeStringsByDocument;

        /// <summary>
        /// 驱动库表 
        /// </summary>
        Dictionary<string, DriverExternDll> externDlls;

        /// <summary>
        /// 为编辑器提供事件处理。
        /// </summary>
        /// <param name="ev">事件体。</param>
        public override void OnEvent(IEvent ev)
        {
            // Routes an editor event to the driver document it names. info[0] holds the document,
            // info[1] an optional TagManager and info[2] an optional read-only flag.
            EngineEventTypes eventType = (EngineEventTypes)ev.Id;
            object[] info = ev.Info as object[];
            DriverDocument driverDocument = info.Length == 0 ? null : info[0] as DriverDocument;
            // If a document with the same full name is already registered, the event's copy is
            // swapped for that instance, so timers, subscriptions and item lists act on the
            // tracked document.
            if (documentsByPath.ContainsKey(driverDocument.FullName))
                driverDocument = documentsByPath[driverDocument.FullName];
            bool readOnly = false;
            // readOnly stays false when the flag is absent or does not parse as a boolean.
            if (info.Length > 2)
                bool.TryParse(info[2].ToString(), out readOnly);

            switch (eventType)
            {
                case EngineEventTypes.AddTag:
                    {
                        if (!driverDocument.IsEnable)
                            break;
                        // Skips changes this engine raised itself, so a value read from the device
                        // is not written straight back.
                        if (ev.From != null && ev.From.Engine == this)
                            break;

                        ITagEvent tagEvent = ev as ITagEvent;
                        if (null == tagEvent)
                            break;

                        ITagComm tagComm = null;
                        // A TagManager in info[1] takes precedence over the single tag carried by
                        // the event.
                        TagManager tagManager = info.Length > 1 ? info[1] as TagManager : null;
                        if (null != tagManager)
                            tagComm = tagManager;
                        else if (tagEvent.Tag is ITag tag)
                            tagComm = tag;

                        var obj = FindTagOwner(tagComm, driverDocument);
                        if (null == obj)
                            break;

                        string parcialPath = null;
                        // In non-block mode only the changed tag's partial path is written. A null
                        // path leaves the whole owner object to Write.
                        if (!driverDocument.WriteOnTagChangedInBlock && tagEvent.Tag is ITag changedTag)
                            parcialPath = Paths.GetParcialPath(changedTag.Name.ValueString);
                        Write(driverDocument, obj, parcialPath);
                        break;
                    }
                case EngineEventTypes.SourceOpen:
                    {
                        // Auto-read is read before the read-only check, but it is only used when
                        // the document is not opened read-only.
                        bool autoRead = IsAutoReadEnabled(driverDocument);
                        // A document opened on its own only views the file and must not change
                        // polling, subscriptions or device state.
                        if (readOnly)//独立打开文件  
                            break;

                        // EnableChanged runs first because every branch below depends on the
                        // IsEnable value it leaves.
                        driverDocument.EnableChanged();
                        if (!driverDocument.IsEnable)
                        {
                            string driverkey = driverDocument.GetDriverKey();
                            // When registration fails, status -2 is reported for the driver key.
                            if (!RegisterDocument(driverkey, driverDocument))
                                UpdateDriverStatus(driverkey, -2, 0, null);

                            if (externDlls.TryGetValue(driverkey, out var ext) && ext.DriverItemsDic.TryGetValue(driverDocument, out var itemList))
                            {
                                // With auto-read, the driver finishes its own pending reads.
                                // Otherwise the cached item list is simply emptied.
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
                                    // Tab separators in the partial path become '/'. The false
                                    // argument takes the items off the tag subscription, and true
                                    // in the enabled branch puts them back.
                                    SubscribeTagChanges(driverDocument, item, parcialPath.Replace("\t", "/"), false, -1);
                                }
                            }
                        }
                        else
                        {
                            ApplyEnableState(driverDocument, autoRead);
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

                            // Values are bound into the document only when the document asks for
                            // an update on connect.
                            if (ShouldUpdateValuesOnConnect(driverDocument))
                                BindDocumentValues(driverDocument);
                        }

                        if (!JsonHelper.NeedSubscribeItems(driverDocument.FullName))
                            break;

                        string key = driverDocument.GetDriverKey();
                        if (!externDlls.ContainsKey(key))
                            break;
                        var externDll = externDlls[key];

                        // The reflected Subscribe method is looked up once per driver library and
                        // cached, so later opens skip the reflection lookup.
                        var method = externDll.SubscribeMethod;
                        if (null == method)
                        {
                            method = externDll.RuntimeInstance.GetType().GetMethod("Subscribe");
                            externDll.SubscribeMethod = method;
                        }
                        if (null != method)
                        {
                            // The library is told the new enable state. A library without a public
                            // Subscribe method is left alone.
                            method.Invoke(externDll.RuntimeInstance, new object[] { driverDocument.IsEnable });
                        }
                        break;
                    }
                case EngineEventTypes.ReadNow:
                    if (!driverDocument.IsEnable)
                        break;
                    // A manual request only runs on an enabled document. Aux chooses the
                    // direction, and any other Aux value does nothing.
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
