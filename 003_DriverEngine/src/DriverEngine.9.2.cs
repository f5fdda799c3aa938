/*
 * Decides whether each driver document should use auto-read, sets it up by calling methods on an
 * external driver instance through reflection, and keeps a per-document list of
 * read-only-on-screen items. InvokeInitializeAutoRead builds a typed list from the document's
 * driver items and calls InitializeAutoRead; the driver key is then recorded in
 * ExcludedDriverKeys, so IsAutoReadEnabled later answers true for it without rereading the JSON.
 * When the document is read-only on screen, RefreshAutoReadOnScreenItems runs first, and it calls
 * CheckAutoReadOnlyOnScreenAsync. That method links items to alarm objects and copies tag text
 * into matching ".Reversed" tags. UpdateAutoRead later sends one item's CanRead flag to the
 * driver.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using Kernel.Tag;
using Kernel.Tag.Interfaces;
using Kernel.Asset;
using Kernel.Engine;
using System.Linq;
using Kernel.Config;
using Kernel.Local;
using System.Text.Json;
using System.Reflection;
using Kernel.Processor;
using Newtonsoft.Json.Linq;
using Kernel.Models.Abstractions;
using DriverEngine.Localization;
using DriverFunctions.Localization;
using ConfigSuite.Configuration;
using Kernel.Helpers.Drivers;
using Tag = DriverFunctions.Tag.Tag;
using Kernel.Helpers;
using static System.Net.Mime.MediaTypeNames;
using Color = System.Drawing.Color;
using System.Data.Common;
using DriverEditor;
using DriverEditor.Objects.Properties;
using DriverEditor.Objects.Binder;
using Newtonsoft.Json;
using DriverEditor.Objects;
using System.ComponentModel.Design;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {

        /// <summary>
        /// Returns false for a null document. A key already in ExcludedDriverKeys returns true at
        /// once. Otherwise both conditions must hold: the document property named by the JSON
        /// auto-read entry has one of the listed values, ignoring case, and the AutoReadKey
        /// property is "true" in any casing.
        /// </summary>
        private bool IsAutoReadEnabled(DriverDocument? i) {

            bool ret = false;
            JObject? agObj = null;

            if (i != null) {

                if (!ExcludedDriverKeys.Contains(i.GetDriverKey())) {

                    // The JSON is loaded from the document's FullName on every call for a key that
                    // is not excluded, so nothing here is cached.
                    agObj = JsonHelper.GetJsonDoc(i.FullName);

                    var autoRead = JsonHelper.GetAutoReadDictionary(agObj);

                    if (autoRead != null) {

                        DriverDocumentProperty? ag = i.PropsDocument.FirstOrDefault(x => x.PropertyName == autoRead.Item1);

                        // Item1 of the auto-read tuple is the property name and Item2 holds its
                        // accepted values; a missing property gives false.
                        if (ag != null && autoRead.Item2.Contains(ag.Value, StringComparer.OrdinalIgnoreCase)) {

                            DriverDocumentProperty? ai = i.PropsDocument.FirstOrDefault(x => x.PropertyName == ChooseResource.AutoReadKey);

                            if (ai != null && ai.Value is not null && ai.Value.ToUpper() == "TRUE") {
                                ret = true;
                            }
                        }
                    }
                } else {
                    // Keys land in this set only after InvokeInitializeAutoRead has run, so an
                    // initialized driver counts as enabled.
                    ret = true;
                }
            }

            return ret;

        }

        /// <summary>
        /// Returns whatever InitializeAutoRead returns, or null when the method cannot be found or
        /// the document has no item list in DriverItemsDic.
        /// </summary>
        private object? InvokeInitializeAutoRead(DriverDocument i, DriverExternDll o) {

            object? ret = null;

            if (o != null) {

                // The MethodInfo is looked up by name on the runtime instance once and stored on
                // the wrapper for later calls.
                MethodInfo? initialize = o.InitializeAutoRead;

                if (initialize == null) {
                    initialize = o.RuntimeInstance.GetType().GetMethod("InitializeAutoRead");
                    o.InitializeAutoRead = initialize;
                }

                if (initialize != null && o.DriverItemsDic.TryGetValue(i, out List<object> items)) {

                    // The collection is built from the type of the method's second parameter; if
                    // an instance of that type is not an IList, a List of that type is made
                    // instead, so the items can be added through IList.
                    Type? alarmType = initialize.GetParameters()[1].ParameterType;

                    object? alarms = Activator.CreateInstance(alarmType);

                    if (alarms is not IList) {
                        alarms = Activator.CreateInstance(typeof(List<>).MakeGenericType(alarmType));
                    }

                    foreach (var item in items) {
                        ((IList)alarms!).Add(item);
                    }

                    // Runs before the invoke, so the read-only item list and alarm links are ready
                    // when the driver initializes.
                    if ((i.ReadOnlyOnScreen == true)) {
                        RefreshAutoReadOnScreenItems(i);
                    }

                    // Arguments are passed in order: the configuration stored under the document
                    // name, the item collection, the refresh time and the read-only flag.
                    ret = initialize.Invoke(o.RuntimeInstance, new object[] { o.ConfigurationInstance[i.Name]!, alarms!, i.RefreshTime, i.ReadOnlyOnScreen });

                    string key = i.GetDriverKey();

                    if (!ExcludedDriverKeys.Contains(key)) {
                        ExcludedDriverKeys.Add(key);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Does nothing unless documentTypeStrings has an entry for the document. Otherwise it
        /// creates or reuses the document's list, makes sure every ITag has an entry, and sets
        /// CanRead to false on each.
        /// </summary>
        private void RefreshAutoReadOnScreenItems(DriverDocument i) {

            if (documentTypeStrings.TryGetValue(i, out List<ITypeString> typeStrings)) {

                if (readOnlyItemsByDocument == null) readOnlyItemsByDocument = new();

                if (!readOnlyItemsByDocument.TryGetValue(i, out List<AutoReadOnlyOnScreenItem> result)) {
                    result = new List<AutoReadOnlyOnScreenItem>();
                    readOnlyItemsByDocument.Add(i, result);
                }

                foreach (var f in typeStrings) {
                    ITag? tag = f as ITag;
                    if (tag != null) {
                        // An entry matches a tag when the property name built from its ID and
                        // Directory equals the tag name. Entries that already exist are reused, so
                        // repeat calls add no duplicates.
                        var o = result.FirstOrDefault(x => Tag.RetrieveTagPropertyNameFromDirectoryAndTag(x.ID, x.Directory) == tag.Name);
                        if (o is null) {
                            o = new AutoReadOnlyOnScreenItem() { Tag = tag };
                            result.Add(o);
                        }
                        o.CanRead = false;
                    }
                }

                // Waited on synchronously. The called method has no incomplete await, so its whole body runs
                // before this call returns.
                CheckAutoReadOnlyOnScreenAsync(i).GetAwaiter().GetResult();
            }

        }

        /// <summary>
        /// Looks up the external driver by document key and calls AlarmControl with the auto-read
        /// value, true, the refresh time and false to get the alarm objects.
        /// </summary>
        public async Task CheckAutoReadOnlyOnScreenAsync(DriverDocument doc) {

            string key = doc.GetDriverKey();

            if (externDlls.TryGetValue(key, out DriverExternDll o)) {

                List<object>? alarms = o.AlarmControl?.Invoke(o.RuntimeInstance, new object?[] { doc.PropsDocument.Where(x => x.PropertyName == ChooseResource.AutoReadKey).FirstOrDefault().Value, true, doc.RefreshTime, false }) as List<object>;

                o.DriverItemsDic.TryGetValue(doc, out var lTag);

                string data = string.Format(ChooseResource.HiperRealTime, doc.RefreshTime.ToString());
                string store = string.Format(ChooseResource.HiperStoreTime, doc.RefreshTime.ToString());

                bool _flowSession = Kernel.Sessions.SESSION.Current.FlowControl;

                // Under session flow control, the first real-time tag and the first store-time tag
                // for this refresh time are removed from the document's item list. That happens
                // before alarms are matched, so these two tags get no alarm.
                if (_flowSession) {
                    lTag.Remove(lTag.FirstOrDefault(x => x is ITag t && Tag.RetrieveTagPropertyNameFromDirectoryAndTag(t.Name, t.BrowseDirectory) == data));
                    lTag.Remove(lTag.FirstOrDefault(x => x is ITag t && Tag.RetrieveTagPropertyNameFromDirectoryAndTag(t.Name, t.BrowseDirectory) == store));
                }


                if (alarms != null) {
                    foreach (var item in lTag) {
                        // Each item is given to the first alarm whose CheckForErrors returns null
                        // or true. A false result moves on to the next alarm. Only a null result
                        // clears Error; the other alarms keep Error set to true.
                        foreach (dynamic dynItem in alarms) {
                            dynItem.Error = true;
                            bool? ret = dynItem.CheckForErrors(new Dictionary<string, ITypeString>(), item);
                            if (ret != null) {
                                if (ret.Value) {
                                    if (item is IAlarmControlProperty alarm) {
                                        alarm.AltadorDLL = dynItem;
                                    }
                                    break;
                                }
                            } else {
                                dynItem.Error = false;
                                if (item is IAlarmControlProperty alarm) {
                                    alarm.AltadorDLL = dynItem;
                                }
                                break;
                            }
                        }
                    }
                }

                string rtId = Tag.RetrieveTagDirectory(doc, string.Format(ChooseResource.HiperRealTime, doc.RefreshTime.ToString()));
                var rtItem = lTag?.FirstOrDefault(x => (x as Tag)?.BrowseDirectory == rtId);
                string stId = Tag.RetrieveTagDirectory(doc, string.Format(ChooseResource.HiperStoreTime, doc.RefreshTime.ToString()));
                var stItem = lTag?.FirstOrDefault(x => (x as Tag)?.BrowseDirectory == stId);

                // The Where is lazy, so it is evaluated again on each FirstOrDefault inside the
                // loop.
                var caches = readOnlyItemsByDocument[doc].Where(x => x.Tag.IsEmpty);
                foreach (var l in tagsByItem.Values) {
                    foreach (var f in l) {
                        var t1 = ((DriverFunctions.Tag.Tag)f).DriverDLLPath;
                        // Example: with DriverDLLPath "drv" and tag name "drv/A1", the ID "A1" is
                        // looked up, and if an entry matches, the tag "drv/A1.Reversed" in this
                        // driver's list gets A1's ResultAsText.
                        var reversed = caches.FirstOrDefault(x => x.ID == f.Name.Replace($"{t1}/", ""));
                        if (reversed != null) {
                            string reversedS = $"{t1}/{f.Name.Replace($"{t1}/", "")}.Reversed";
                            var aux = tagsByItem[o].FirstOrDefault(x => x.Name == reversedS);

                            if (aux is not null) aux!.ResultAsText = f.ResultAsText;
                        }
                    }
                }
                
            }

            await Task.CompletedTask;

        }

        /// <summary>
        /// Finds the first of the document's driver items whose tag list in tagsByItem contains the
        /// item's tag. It then calls the driver's UpdateAutoRead, caching the MethodInfo the same
        /// way as the initialize call.
        /// </summary>
        private void UpdateAutoRead(DriverDocument doc, AutoReadOnlyOnScreenItem item) {
            string key = doc.GetDriverKey();
            object? alarms = null;
            if (externDlls.TryGetValue(key, out DriverExternDll o)) {
                if (o.DriverItemsDic.TryGetValue(doc, out List<object> items)) {
                    MethodInfo? toUpdate = o.UpdateAutoRead;

                    if (toUpdate == null) {
                        toUpdate = o.RuntimeInstance.GetType().GetMethod("UpdateAutoRead");
                        o.UpdateAutoRead = toUpdate;
                    }

                    if (toUpdate != null) {
                        foreach (var obj in items) {
                            if (tagsByItem.TryGetValue(obj, out List<ITag> tags) && tags.Contains(item.Tag)) {
                                alarms = obj;
                                break;
                            }
                        }

                        // If no item owns the tag, null is passed as the first argument along with
                        // the CanRead flag.
                        toUpdate.Invoke(o.RuntimeInstance, new object?[] { alarms, item.CanRead });
                    }
                }
            }
        }

    }

}
