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
        bool IsAutoReadEnabled(DriverDocument d)
        {
            bool ret = false;

            if (d == null)
            {
                return ret;
            }

            // A driver key already recorded by InvokeAutoRead counts as enabled without checking
            // the document properties.
            if (checkedDriverKeys.Contains(d.GetDriverKey()))
            {
                return true;
            }

            JObject doc = JsonHelper.GetJsonDoc(d.FullName);
            var autoReadDictionary_1 = JsonHelper.GetAutoReadDictionary(doc);
            if (autoReadDictionary_1 == null)
            {
                return ret;
            }

            var dp2 = d.PropsDocument.FirstOrDefault(p => p.Name == autoReadDictionary_1.Item1);
            if (dp2 == null)
            {
                return ret;
            }

            // The property value has to be one of the allowed values from the JSON, ignoring case;
            // a missing property or a value outside that list gives false.
            if (!autoReadDictionary_1.Item2.Contains(dp2.Value, StringComparer.OrdinalIgnoreCase))
            {
                return ret;
            }

            // Both checks are required: the JSON auto-read property must match, and "Enable
            // AutoReadOnlyOnScreen" must be "true" in any case.
            var dp = d.PropsDocument.FirstOrDefault(p => p.Name.ToUpper() == "ENABLE AUTOREADONLYONSCREEN");

            if (dp != null && dp.Value != null)
            {
                if (dp.Value.ToUpper() == "TRUE")
                {
                    ret = true;
                }
            }

            return ret;
        }

        object InvokeAutoRead(DriverDocument d, DriverExternDll i)
        {
            object ret = null;

            if (i == null)
            {
                return ret;
            }

            var _AutoReadDicMethod = i.InitializeAutoRead;

            if (_AutoReadDicMethod == null)
            {
                // The method is looked up by name only once per driver and cached on the
                // DriverExternDll, so later calls skip the reflection lookup.
                _AutoReadDicMethod = i.RuntimeInstance.GetType().GetMethod("InitializeAutoRead");
                i.InitializeAutoRead = _AutoReadDicMethod;
            }

            if (_AutoReadDicMethod != null)
            {
                if (i.DriverItemsDic.TryGetValue(d, out var onScreenItems))
                {
                    // The element type comes from the second parameter of InitializeAutoRead; if
                    // that type cannot be built as an IList, a List of that type is created
                    // instead so the on-screen items can still be added.
                    Type itemType = _AutoReadDicMethod.GetParameters()[1].ParameterType;
                    object items = Activator.CreateInstance(itemType);
                    if (!(items is IList))
                    {
                        items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                    }

                    foreach (var it in onScreenItems)
                    {
                        ((IList)items).Add(it);
                    }

                    // Only on-screen-only documents get a per-tag read state list.
                    if (d.ReadOnlyOnScreen)
                    {
                        LoadAutoReadItems(d);
                    }

                    // Argument order must match the InitializeAutoRead signature: configuration,
                    // items, refresh time, read-only-on-screen flag.
                    object[] args = new object[] { i.ConfigurationInstance[d.Name], items, d.RefreshTime, d.ReadOnlyOnScreen };
                    ret = _AutoReadDicMethod.Invoke(i.RuntimeInstance, args);

                    // Once a driver key has been started here, IsAutoReadEnabled returns true for
                    // it at once without reading the JSON again.
                    string keyName = d.GetDriverKey();
                    if (!checkedDriverKeys.Contains(keyName))
                    {
                        checkedDriverKeys.Add(keyName);
                    }
                }
            }

            return ret;
        }

        void LoadAutoReadItems(DriverDocument d)
        {
            List<ITypeString> onScreenItems;
            List<AutoReadOnlyOnScreenItem> autoReadOnlyOnScreenItems;
            AutoReadOnlyOnScreenItem autoReadOnlyOnScreenItem;
            ITag tag;

            if (!typeStringsByDocument.TryGetValue(d, out onScreenItems))
            {
                return;
            }

            // The dictionary is created lazily the first time an on-screen-only document is
            // loaded.
            if (readOnlyItemsByDocument == null)
            {
                readOnlyItemsByDocument = new Dictionary<DriverDocument, List<AutoReadOnlyOnScreenItem>>();
            }

            if (!readOnlyItemsByDocument.TryGetValue(d, out autoReadOnlyOnScreenItems))
            {
                autoReadOnlyOnScreenItems = new List<AutoReadOnlyOnScreenItem>();
                readOnlyItemsByDocument.Add(d, autoReadOnlyOnScreenItems);
            }

            foreach (var item in onScreenItems)
            {
                tag = item as ITag;

                if (tag != null)
                {
                    autoReadOnlyOnScreenItem = autoReadOnlyOnScreenItems.FirstOrDefault(p => p.Tag == tag);

                    // If the item doesn't exist, we create it
                    if (autoReadOnlyOnScreenItem == null)
                    {
                        autoReadOnlyOnScreenItem = new AutoReadOnlyOnScreenItem();
                        autoReadOnlyOnScreenItem.Tag = tag;
                        autoReadOnlyOnScreenItems.Add(autoReadOnlyOnScreenItem);
                    }

                    // Every tag, new or existing, is reset to not readable before the on-screen
                    // check runs.
                    autoReadOnlyOnScreenItem.CanRead = false;
                }
            }

            // We check the AutoReadOnlyOnScreen of the document
            CheckAutoReadOnlyOnScreenAsync(d);
        }

        public async Task CheckAutoReadOnlyOnScreenAsync(DriverDocument doc)
        {
            // Returns without doing anything when the document has no list in
            // readOnlyItemsByDocument.
            if (readOnlyItemsByDocument.TryGetValue(doc, out var readItems))
            {
                foreach (var kvp in externDlls)
                {
                    if (doc.GetDriverKey() == kvp.Key)
                    {
                        var onScItems = typeStringsByDocument[doc].Where(p => p is ITag);
                        onScItems.ToList().ForEach(async p =>
                        {
                        });
                        // Only the first driver whose UI key maps to this document is handled.
                        break;
                    }
                }
            }
        }
    }
}
