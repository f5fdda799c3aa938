/*
 * Private helpers of the driver engine that work out the PLC type at the end of a member path,
 * push current tag values into a driver's runtime items, and open or release driver documents.
 * OpenDocument registers a document in documentsByPath, connects its driver and schedules its
 * refresh timer. ReleaseDocument undoes this: under a lock it detaches the document's items from
 * the shared ExternDlls entry, then clears their tagsByItem and ConcurrentDlls entries. When no
 * document still holds items in that entry, the DLL is disconnected and its key dropped.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

using Editors;
using Editors.COREM;
using Editors.Text;
using Editors.StructureEditor;
using Kernel.Core;
using Kernel.Dialogs;
using Kernel.Protocols;
using Kernel;
using Kernel.Tag;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Services;
using Kernel.SaveLoad;
using Kernel.CommonControls;

using DriverEditor;
using DriverEditor.Core.Protocol;
using DriverEditor.SynchronizeWindow;
using DriverEditor.Util;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        #region Private functions
        /// <summary>
        /// Matches the first path segment against the structure's members; if that member's PlcType
        /// is itself a known structure, it recurses with the remaining segments. For example,
        /// {"Motor[2]", "Speed"} matches "Motor", then resolves "Speed" in Motor's structure. A
        /// path that ends on a structure member recurses with an empty array and so yields "".
        /// </summary>
        private string ResolveItemType(DriverStructure d, string[] i)
        {
            string member = null;
            if (d == null || i == null || i.Length == 0) { return ""; }
            member = i[0];
            foreach (DriverStructureItem item in d.Items)
            {
                // Only an index after the first character is cut off, so "Motor[2]" becomes
                // "Motor" but a segment starting with '[' is left as is.
                if (member.IndexOf('[') > 0)
                    member = member.Substring(0, member.IndexOf("["));
                if (item.Member == member)
                {
                    if (driverStructures.TryGetValue(item.PlcType, out DriverStructure s))
                    {
                        return ResolveItemType(s, i.Skip(1).ToArray());
                    }
                    return item.PlcType;
                }
            }
            return "";
        }
        /// <summary>
        /// For each item of this document that has tags, builds a list of the tags' current values
        /// in tag order and assigns it to the item's Values property. Returns quietly if the driver
        /// is not loaded or has no items for the document.
        /// </summary>
        private void ApplyTagValues(DriverDocument d)
        {
            if (d == null) return;
            DriverExternDll ext = null;
            List<object> l;
            string key = d.GetDriverKey();
            if (!ExternDlls.TryGetValue(key, out ext))
                return;
            if (ext.RuntimeInstance == null) return;
            if (ext.DriverItemsDic == null) return;
            if (!ext.DriverItemsDic.TryGetValue(d, out List<object> items))
                return;
            if (items == null) return;
            foreach (object t in items)
            {
                if (!tagsByItem.TryGetValue(t, out List<ITag> tags))
                    continue;
                if (tags == null)
                    continue;
                l = new List<object>();
                foreach (ITag ti in tags)
                    l.Add(ti.Value.Value);
                PropertyInfo pr = ext.ValuesProperty;
                // The PropertyInfo found on the first item is cached on the DLL entry and reused
                // for every later item of that driver.
                if (pr == null)
                {
                    pr = t.GetType().GetProperty("Values");
                    ext.ValuesProperty = pr;
                }
                pr.SetValue(t, l, null);
            }
        }
        private void OpenDocument(string n, string p)
        {
            DriverDocument d = DriverUtil.GetDriverDocument(n, p);
            if (d == null)
                return;
            // A document already registered under the same full name is released first, so the Add
            // below does not throw on a duplicate key.
            if (documentsByPath.ContainsKey(d.FullName))
                ReleaseDocument(n, p);
            documentsByPath.Add(d.FullName, d);
            ConnectDocumentDriver(d, false);
            ScheduleRefreshTimer(d);
        }
        private void ReleaseDocument(string n, string p)
        {
            // Rebuilds the same full-name key that OpenDocument stored, with forward slashes.
            n = Paths.GetFullNameFromPath(Paths.FormPath(Paths.DriverPath, Paths.FormPath(p, n))).Replace('\\', '/');
            if (documentsByPath.ContainsKey(n) == true)
            {
                var d = documentsByPath[n];
                if (d == null)
                    return;
                d.IsFinishing = true;
                try
                {
                    Thread.Sleep(1000);
                    try { CloseDocument(d, n); }
                    catch (Exception e) { RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, e); }
                    var key = d.GetDriverKey();
                    if (ExternDlls.TryGetValue(key, out DriverExternDll part))
                    {
                        List<object> lst = null;
                        var lastDoc = false;
                        try
                        {
                            // The lock on the DLL entry guards DriverItemsDic and
                            // ConfigurationInstance. The items are copied so tag cleanup can run
                            // outside it.
                            Monitor.Enter(part);
                            if (part.DriverItemsDic == null)
                                return;
                            if (part.DriverItemsDic.TryGetValue(d, out List<object> tt))
                            {
                                lst = new List<object>(tt);
                                part.DriverItemsDic.Remove(d);
                            }
                            if (part.ConfigurationInstance.ContainsKey(d.Name))
                                part.ConfigurationInstance.Remove(d.Name);
                            lastDoc = part.DriverItemsDic.Count == 0;
                        }
                        finally { Monitor.Exit(part); }

                        if (lst != null)
                        {
                            foreach (object t in lst)
                            {
                                if (tagsByItem.ContainsKey(t))
                                    tagsByItem.Remove(t);
                                if (ConcurrentDlls != null)
                                    ConcurrentDlls.TryRemove(t, out _);
                            }
                        }

                        // The key is removed from ExternDlls even if DisconnectDll throws.
                        if (lastDoc == true)
                        {
                            try { DisconnectDll(key, part); }
                            finally { ExternDlls.Remove(key); }
                        }
                    }
                }
                catch (Exception e) { RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, e); }
                finally
                {
                    // Runs on success, early return and error alike, so the document never stays
                    // registered or flagged.
                    d.IsFinishing = false;
                    documentsByPath.Remove(n);
                }
            }
        }
        #endregion
    }
}
