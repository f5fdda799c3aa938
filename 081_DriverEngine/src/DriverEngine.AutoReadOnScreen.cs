/*
 * Decides whether a driver document should use auto-read, and starts auto-read through a reflected
 * InitializeAutoRead method on the driver's runtime instance. IsAutoReadEnabled checks settings
 * from the document's JSON file and its properties. InvokeAutoRead builds the item list and calls
 * the driver. For read-only-on-screen documents, it first has LoadAutoReadItems register each tag
 * with CanRead cleared. checkedDriverKeys is shared state: once InvokeAutoRead has run for a
 * driver key, IsAutoReadEnabled returns true for every document with that key without rereading
 * settings.
 */
using DriverEditor;
using DriverEditor.Objects;
using DriverEngine;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        bool IsAutoReadEnabled(DriverDocument document)
        {
            bool ret = false;

            if (document == null)
            {
                return ret;
            }

            if (checkedDriverKeys.Contains(document.GetDriverKey()))
            {
                return true;
            }

            JObject doc = JsonHelper.GetJsonDoc(document.FullName);
            // The setting pairs a property name (Item1) with accepted values (Item2). A missing
            // setting, a missing property or a value outside the list leaves auto-read disabled.
            var autoReadSetting = JsonHelper.GetAutoReadDictionary(doc);
            if (autoReadSetting == null)
            {
                return ret;
            }

            var autoReadProperty = document.PropsDocument.FirstOrDefault(p => p.Name == autoReadSetting.Item1);
            if (autoReadProperty == null)
            {
                return ret;
            }

            // Values are matched ignoring case, so "on" would match an accepted "ON".
            if (!autoReadSetting.Item2.Contains(autoReadProperty.Value, StringComparer.OrdinalIgnoreCase))
            {
                return ret;
            }

            // The property name is compared after upper-casing, and its value must equal "TRUE"
            // ignoring case. A missing property or a null value keeps the result false.
            var enableProperty = document.PropsDocument.FirstOrDefault(p => p.Name.ToUpper() == "ENABLE AUTOREADONLYONSCREEN");

            if (enableProperty != null && enableProperty.Value != null)
            {
                if (enableProperty.Value.ToUpper() == "TRUE")
                {
                    ret = true;
                }
            }

            return ret;
        }

        object InvokeAutoRead(DriverDocument document, DriverExternDll externDll)
        {
            object ret = null;

            if (externDll == null)
            {
                return ret;
            }

            // The method lookup is cached on externDll, so reflection by name runs once per dll
            // while it finds the method. A null result is looked up again on every call.
            var initializeAutoRead = externDll.InitializeAutoRead;

            if (initializeAutoRead == null)
            {
                initializeAutoRead = externDll.RuntimeInstance.GetType().GetMethod("InitializeAutoRead");
                externDll.InitializeAutoRead = initializeAutoRead;
            }

            if (initializeAutoRead != null)
            {
                if (externDll.DriverItemsDic.TryGetValue(document, out var onScreenItems))
                {
                    // The element type is taken from the second parameter of InitializeAutoRead,
                    // which receives the items argument below.
                    Type itemType = initializeAutoRead.GetParameters()[1].ParameterType;
                    object items = Activator.CreateInstance(itemType);
                    if (!(items is IList))
                    {
                        items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                    }

                    foreach (var it in onScreenItems)
                    {
                        ((IList)items).Add(it);
                    }

                    // Tags are registered in readOnlyItemsByDocument before the driver call, and
                    // only for documents flagged read-only-on-screen.
                    if (document.ReadOnlyOnScreen)
                    {
                        LoadAutoReadItems(document);
                    }

                    // The argument order must match InitializeAutoRead's parameters: the
                    // configuration for this document name, the item list, the refresh time and
                    // the read-only flag.
                    object[] args = new object[] { externDll.ConfigurationInstance[document.Name], items, document.RefreshTime, document.ReadOnlyOnScreen };
                    ret = initializeAutoRead.Invoke(externDll.RuntimeInstance, args);

                    // Recording the key lets IsAutoReadEnabled return early for this driver. The
                    // Contains check keeps the key from being added twice.
                    string keyName = document.GetDriverKey();
                    if (!checkedDriverKeys.Contains(keyName))
                    {
                        checkedDriverKeys.Add(keyName);
                    }
                }
            }

            return ret;
        }

        void LoadAutoReadItems(DriverDocument document)
        {
            List<ITypeString> onScreenItems;
            List<AutoReadOnlyOnScreenItem> autoReadOnlyOnScreenItems;
            AutoReadOnlyOnScreenItem autoReadOnlyOnScreenItem;
            ITag tag;

            // A document with no entry in typeStringsByDocument is skipped entirely, so no list is
            // created and no check runs.
            if (!typeStringsByDocument.TryGetValue(document, out onScreenItems))
            {
                return;
            }

            if (readOnlyItemsByDocument == null)
            {
                readOnlyItemsByDocument = new Dictionary<DriverDocument, List<AutoReadOnlyOnScreenItem>>();
            }

            if (!readOnlyItemsByDocument.TryGetValue(document, out autoReadOnlyOnScreenItems))
            {
                autoReadOnlyOnScreenItems = new List<AutoReadOnlyOnScreenItem>();
                readOnlyItemsByDocument.Add(document, autoReadOnlyOnScreenItems);
            }

            foreach (var item in onScreenItems)
            {
                tag = item as ITag;

                if (tag != null)
                {
                    // Entries are matched by tag reference, so a tag seen again reuses its entry
                    // instead of being added twice. Every tag, new or existing, is reset to
                    // CanRead false.
                    autoReadOnlyOnScreenItem = autoReadOnlyOnScreenItems.FirstOrDefault(p => p.Tag == tag);

                    // If the item doesn't exist, we create it
                    if (autoReadOnlyOnScreenItem == null)
                    {
                        autoReadOnlyOnScreenItem = new AutoReadOnlyOnScreenItem();
                        autoReadOnlyOnScreenItem.Tag = tag;
                        autoReadOnlyOnScreenItems.Add(autoReadOnlyOnScreenItem);
                    }

                    autoReadOnlyOnScreenItem.CanRead = false;
                }
            }

            // We check the AutoReadOnlyOnScreen of the document
            CheckAutoReadOnlyOnScreenAsync(document);
        }

        /// <summary>
        /// LoadAutoReadItems calls this without awaiting the task. The method relies on
        /// readOnlyItemsByDocument existing, and LoadAutoReadItems creates it before the call.
        /// </summary>
        public async Task CheckAutoReadOnlyOnScreenAsync(DriverDocument doc)
        {
            if (readOnlyItemsByDocument.TryGetValue(doc, out var readItems))
            {
                foreach (var kvp in externDlls)
                {
                    // The external dll is matched by comparing its dictionary key with the
                    // document's driver key, and the loop stops at the first match.
                    if (doc.GetDriverKey() == kvp.Key)
                    {
                        var onScItems = typeStringsByDocument[doc].Where(p => p is ITag);
                        onScItems.ToList().ForEach(async p =>
                        {
                        });
                        break;
                    }
                }
            }
        }
    }
}
