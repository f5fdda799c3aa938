/*
 * Handles engine events for driver documents and loads documents into the engine. OnEvent first
 * swaps the incoming document for the instance kept in documentsByPath. It then sends tag changes
 * and manual read or write requests to Write or Read. On driver-info updates it loads or unloads
 * the driver and starts either auto-read or a refresh timer. Afterwards it may resubscribe the
 * document's tags and call the external driver's Subscribe method through reflection. LoadDocument
 * registers a newly read document and starts its driver with a refresh timer.
 */
using System;
using System.Reflection;
using Editors;
using DriverEditor;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using System.Runtime.Loader;
using DriverEditor.Util;

namespace DriverEngine
{
    public partial class DriverEngine: AbstractEngine
    {
        public override void  OnEvent(IEvent ev)
        {
            EngineEventTypes engelemType = (EngineEventTypes)ev.Id;
            // Info must be an object array with the document first; any other shape, or a null
            // first element, makes the event be ignored.
            object[] objs = ev.Info as object[];
            DriverDocument driverDoc =(objs?.Length>0) ? objs[0] as DriverDocument : null;
            if (driverDoc == null) return;

            //由于两个项目用的加载上下文不一样，传入的drive doc类型对象也不一样了
            //所以通过name来重新获取同一个driver doc对象
            if (documentsByPath.ContainsKey(driverDoc.FullName))
            {
                driverDoc = documentsByPath[driverDoc.FullName];
            }
            bool isSync = false;
            // The optional third element is parsed as a bool, so "True" gives true; a failed parse
            // leaves isSync false.
            if (objs != null && objs.Length > 2)
            {
                bool.TryParse(objs[2].ToString(), out isSync);
            }
            // Stays true unless the document is being disabled below, and is passed to
            // SubscribeDriverTag after the switch.
            bool enableTags = true;

            switch (engelemType)
            {
                case EngineEventTypes.TagChanged:
                    {
                        if (!driverDoc.IsEnable) return;
                        // Events raised by this engine are dropped, so a write coming from the
                        // driver is not echoed back to it.
                        if (ev.From != null && ev.From.Engine == this) return;
                        // 外部插件任务
                        if (ev is ITagEvent tagEvent)
                        {
                            if (tagEvent.Tag is ITag tag)
                            { // tag的变化方向，编辑器==》驱动插件。
                                Write(driverDoc, FindTagOwnerKey(tag, driverDoc));
                            }
                        }
                        return;
                    }
                case EngineEventTypes.UpdateDriverInfo:
                    {
                        bool autoRead = IsAutoReadEnabled(driverDoc);
                        // Updates flagged as sync end here, leaving the driver's state untouched.
                        if (isSync) return;
                        driverDoc.EnableChanged();
                        if (driverDoc.IsEnable)
                        {
                            LoadDriver(driverDoc, autoRead);
                            if (autoRead)
                            {
                                // Auto-read initialization runs only if LoadDriver put a driver
                                // under this key into externDlls.
                                if (externDlls.TryGetValue(driverDoc.GetDriverKey(), out var driver))
                                {
                                    InvokeInitializeAutoRead(driverDoc, driver);
                                }
                            }
                            else
                            {
                                StartRefreshTimer(driverDoc);
                            }
                        }
                        else
                        {
                            // In the disabled path, auto-read drivers are finalized while polled
                            // drivers only have their item list emptied, and only polled drivers
                            // have a timer to stop.
                            UpdateDriverStatus(driverDoc.GetDriverKey(), -2, 0);
                            if (externDlls.TryGetValue(driverDoc.GetDriverKey(), out var driver))
                            {
                                if (driver.DriverItemsDic.TryGetValue(driverDoc, out var itemList))
                                {
                                    if (autoRead) FinalizeAutoRead(driverDoc, driver);
                                    else itemList.Clear();
                                }
                            }
                            if (!autoRead) StopRefreshTimer(driverDoc);
                            enableTags = false;
                        }
                        break;
                    }
                case EngineEventTypes.ReadWrite:
                    {
                        if (!driverDoc.IsEnable) return;
                        // Aux is compared exactly; any other value leaves the event with no
                        // effect.
                        if (ev.Aux == "Read")
                        {
                            Read(driverDoc, false, false);
                            return;
                        }
                        if (ev.Aux == "Write")
                        {
                            Write(driverDoc);
                        }
                        return;
                    }
                // Unknown event types, like driver-info updates, fall through to the tag and
                // Subscribe handling below.
                default:
                    break;
            }

            if (driverDoc.IsTagChanged)
            {
                if (documentTypeStrings != null && documentTypeStrings.TryGetValue(driverDoc, out var tagStrings))
                {
                    foreach (var item in tagStrings)
                    {
                        // The partial path, or an empty string when it is null, has its tabs
                        // turned into slashes before it is used as the subscription path.
                        SubscribeDriverTag(driverDoc, item, (Paths.GetParcialPath(driverDoc.FullName) ?? "").Replace("\t", "/"), enableTags);
                    }
                }
            }

            if (JsonHelper.NeedSubscribeItems(driverDoc.FullName))
            {
                string driverKey = driverDoc.GetDriverKey();
                if (!externDlls.ContainsKey(driverKey)) return;
                DriverExternDll externDll = externDlls[driverKey];
                MethodInfo mi = externDll.SubscribeMethod;
                // The MethodInfo is cached on the external driver. If the driver has no public
                // Subscribe method, the lookup stays null and is repeated on every event.
                if (mi == null)
                {
                    mi = externDll.RuntimeInstance.GetType().GetMethod("Subscribe");
                    externDll.SubscribeMethod = mi;
                }
                if (mi != null)
                {
                    // Passes the current enable state, so a disabled document is resubscribed with
                    // false.
                    mi.Invoke(externDll.RuntimeInstance, new object[] { driverDoc.IsEnable });//重新订阅一次
                }
            }
        }

        private void  LoadDocument(string fn, string td)
        {
            DriverDocument driDoc;
            // This returns early when no document is returned, so driDoc is never null below.
            while(true)
            {
                driDoc= DriverUtil.GetDriverDocument(fn, td);
                if (driDoc == null)
                {
                    return;
                }
                break;
            }
            // A new path is registered. A known path closes the old document instead, and the new
            // instance is not stored, though its driver is still loaded below.
            if (!documentsByPath.ContainsKey(driDoc.FullName))
            {
                documentsByPath.Add(driDoc.FullName,driDoc);
            }
            else
            {
                CloseDocument(fn, td);
            }

            // The driver is loaded with auto-read off, so polling by refresh timer is started
            // here.
            LoadDriver(driDoc, false);
            StartRefreshTimer(driDoc);
        }

    }
}
