/*
 * Handles engine events for a driver document. The event Id picks the event type, and the Info
 * payload is an object array holding the document, an optional TagManager and an optional flag. A
 * tag change writes back through the driver, an enable change connects or disconnects the
 * document's driver and its tag subscriptions, and a driver command starts a read or a write. The
 * payload document is swapped for the instance kept in documentsByPath under the same FullName, so
 * every later step works on the engine's registered copy.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DriverEditor;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        public override void OnEvent(Kernel.Tag.IEvent ev)
        {
            // The Id is cast straight to EngineEventTypes; any value without a case below falls to
            // default and is ignored.
            var eventType = (EngineEventTypes)ev.Id;
            var infos = ev.Info as object[];

            DriverDocument doc = infos.Length != 0 ? infos[0] as DriverDocument : null;
            if (documentsByPath.ContainsKey(doc.FullName))
                doc = documentsByPath[doc.FullName];

            // The third payload element, when present, is parsed from its string form,
            // case-insensitively: "True" gives true, while "yes" fails to parse and leaves the
            // flag false.
            bool skipEnableChanged = false;
            if (infos.Length > 2)
                bool.TryParse(infos[2].ToString(), out skipEnableChanged);

            switch (eventType)
            {
                case EngineEventTypes.TagChanged:
                    {
                        if (!doc.IsEnable)
                            return;
                        // Events this engine raised itself are dropped, so a change it wrote does
                        // not trigger another write of the same change.
                        if (ev.From != null && ev.From.Engine == this)
                            return;

                        var tagEv = ev as ITagEvent;
                        if (tagEv == null)
                            return;

                        // The TagManager in the second payload element is preferred as the tag
                        // source; without it, the changed tag itself serves as the ITagComm used
                        // to find the owner.
                        ITagComm tagManager = null;
                        TagManager manager = infos.Length > 1 ? infos[1] as TagManager : null;
                        if (manager != null)
                        {
                            tagManager = manager;
                        }
                        else
                        {
                            var tag = tagEv.Tag as ITag;
                            if (tag != null)
                                tagManager = tag;
                        }

                        // If no owner is found for this tag source and document, nothing is
                        // written.
                        var owner = FindOwnerForTagComm(tagManager, doc);
                        if (owner == null)
                            return;

                        // When the document writes in blocks, str stays null and Write gets no tag
                        // path; otherwise str is the partial path taken from the changed tag's
                        // name.
                        String str = null;
                        if (!doc.WriteOnTagChangedInBlock)
                        {
                            var changedTag = tagEv.Tag as ITag;
                            if (changedTag != null)
                                str = Paths.GetParcialPath(changedTag.Name.ValueString);
                        }

                        Write(doc, owner, str);
                        return;
                    }
                case EngineEventTypes.EnableChanged:
                    {
                        // isAuto is read before the skip check and before doc.EnableChanged runs,
                        // so both branches below use the auto-read setting as it was when the
                        // event arrived.
                        bool isAuto = IsAutoReadEnabled(doc);
                        // A true skip flag suppresses all enable handling, including the Subscribe
                        // call at the end.
                        if (skipEnableChanged)
                            return;

                        doc.EnableChanged();

                        // On enable the driver connects first; auto read then starts only if the
                        // driver's extern DLL is loaded, and polled documents get a refresh timer
                        // instead.
                        if (doc.IsEnable)
                        {
                            ConnectDocumentDriver(doc, isAuto);
                            if (isAuto)
                            {
                                DriverExternDll dll;
                                if (ExternDlls.TryGetValue(doc.GetDriverKey(), out dll))
                                    StartAutoRead(doc, dll);
                            }
                            else
                            {
                                ScheduleRefreshTimer(doc);
                            }

                            List<ITypeString> items;
                            if (doc.IsTagChanged && tagsByDocument != null && tagsByDocument.TryGetValue(doc, out items))
                            {
                                foreach (var item in items)
                                {
                                    // The partial document path has its tabs replaced by '/', and
                                    // a null path becomes an empty string; true subscribes, while
                                    // the disable branch passes false with the same path.
                                    SubscribeDriverTags(doc, item, (Paths.GetParcialPath(doc.FullName) ?? "").Replace("\t", "/"), true, -1);
                                }
                            }

                            if (ShouldUpdateItemsOnConnect(doc))
                                ApplyTagValues(doc);
                        }
                        else
                        {
                            // When RegisterDocumentForDriver returns false, the driver's status
                            // tag is set with -2 for this key.
                            string key = doc.GetDriverKey();
                            if (!RegisterDocumentForDriver(key, doc))
                                UpdateDriverStatusTag(key, -2, 0, null);

                            DriverExternDll dll;
                            if (ExternDlls.TryGetValue(key, out dll))
                            {
                                if (isAuto)
                                {
                                    FinalizeAutoRead(doc, dll);
                                }
                                else
                                {
                                    // The document's items are copied and cleared while holding
                                    // the dll lock; their ConcurrentDlls entries are removed
                                    // afterwards, outside the lock.
                                    List<object> removedItems = null;
                                    lock (dll)
                                    {
                                        List<object> driverItems;
                                        if (dll.DriverItemsDic != null && dll.DriverItemsDic.TryGetValue(doc, out driverItems))
                                        {
                                            removedItems = new List<object>(driverItems);
                                            driverItems.Clear();
                                        }
                                    }

                                    if (removedItems != null && ConcurrentDlls != null)
                                    {
                                        foreach (var item in removedItems)
                                        {
                                            DriverExternDll removedDll;
                                            ConcurrentDlls.TryRemove(item, out removedDll);
                                        }
                                    }
                                }
                            }

                            // Only polled documents have a refresh timer to stop; auto-read
                            // documents were finalized above if their DLL was found.
                            if (!isAuto)
                                StopRefreshTimer(doc);

                            List<ITypeString> items;
                            if (doc.IsTagChanged && tagsByDocument != null && tagsByDocument.TryGetValue(doc, out items))
                            {
                                foreach (var item in items)
                                {
                                    SubscribeDriverTags(doc, item, (Paths.GetParcialPath(doc.FullName) ?? "").Replace("\t", "/"), false, -1);
                                }
                            }
                        }

                        // After either branch, Subscribe is invoked with the new IsEnable value,
                        // but only when JsonHelper reports that the document needs item
                        // subscription and its driver DLL is loaded.
                        if (!JsonHelper.NeedSubscribeItems(doc.FullName))
                            return;

                        string driverKey = doc.GetDriverKey();
                        if (!ExternDlls.ContainsKey(driverKey))
                            return;

                        DriverExternDll externDll = ExternDlls[driverKey];
                        // The Subscribe MethodInfo is found by reflection once and cached on the
                        // DLL entry; if the runtime type has no public Subscribe, the lookup
                        // repeats on each event and nothing is invoked.
                        MethodInfo subscribe = externDll.SubscribeMethod;
                        if (subscribe == null)
                        {
                            subscribe = externDll.RuntimeInstance.GetType().GetMethod("Subscribe");
                            externDll.SubscribeMethod = subscribe;
                        }

                        if (subscribe != null)
                            subscribe.Invoke(externDll.RuntimeInstance, new object[] { doc.IsEnable });
                        return;
                    }
                case EngineEventTypes.DriverCommand:
                    {
                        if (!doc.IsEnable)
                            return;

                        // Aux chooses the command: "Read" calls Read with both flags false, and
                        // "Write" writes the whole document with no owner or path; any other value
                        // is ignored.
                        if (ev.Aux == "Read")
                        {
                            Read(doc, false, false);
                            return;
                        }
                        if (ev.Aux == "Write")
                        {
                            Write(doc);
                            return;
                        }
                        return;
                    }
                default:
                    return;
            }
        }
    }
}
