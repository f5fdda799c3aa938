/*
 * Opens and closes driver documents and pushes tag values into the driver items that belong to
 * them. Opening builds a document, closes any document already registered under the same
 * slash-normalized path, registers the new one, initializes its driver and starts its refresh
 * timer. Closing unregisters the document and removes its tag bindings, item list and
 * configuration entry from its external driver DLL. Once no document has items left on that DLL,
 * it is disconnected. The documentsByPath, tagsByObject and externDlls maps are shared state that
 * these steps keep in step with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Reflection;

using Kernel.Engine;
using DriverEditor;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using DriverEditor.Util;
using Editors;

namespace DriverEngine
{
    /// <summary>
    /// Движок драйверов. 
    /// </summary>
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Walks a member path through nested structure definitions and returns the PLC type name
        /// of the last member reached. It returns an empty string when an input is missing or a
        /// segment matches no member. For ["Motors[2]", "Speed"] the index suffix is cut, so the
        /// member "Motors" is matched. If its type is itself a key in driverStructures, the search
        /// goes on inside it with ["Speed"].
        /// </summary>
        private string ResolveValuePath(DriverStructure structure, string[] memberPath)
        {
            if ((structure == null) || (memberPath == null) || (memberPath.Length == 0))
                return "";

            foreach (var member in structure.Items)
            {
                string memberName = memberPath[0];
                // Only a bracket after the first character is stripped, so a segment that starts
                // with '[' is compared whole.
                if (memberName.IndexOf('[') > 0)
                    memberName = memberName.Substring(0, memberName.IndexOf("["));
                if (member.Member == memberName)
                {
                    // If the path runs out inside a nested structure, the recursive call returns
                    // an empty string rather than that structure's type name.
                    if (driverStructures.TryGetValue(member.PlcType, out var nested))
                        return ResolveValuePath(nested, memberPath.Skip(1).ToArray());
                    return member.PlcType;
                }
            }
            return "";
        }

        /// <summary>
        /// Передаёт значения тегов в элементы драйвера, относящиеся к документу
        /// </summary>
        /// <param name="document">Driver</param>
        private void BindDocumentValues(DriverDocument document)
        {
            string driverKey = document?.GetDriverKey();

            if (driverKey == null)
                return;
            if (externDlls.TryGetValue(driverKey, out DriverExternDll dll))
            {
                if (dll.RuntimeInstance == null) return;
                if (dll.DriverItemsDic == null) return;
                List<object> driverItems;
                if (!dll.DriverItemsDic.TryGetValue(document, out driverItems))
                    return;
                if (driverItems == null) return;

                foreach (var item in driverItems)
                {
                    // Items without a tag list are skipped, and the values are gathered in the
                    // same order as the tag list.
                    if (!tagsByObject.TryGetValue(item, out List<ITag> tags) || tags == null)
                        continue;

                    var items = new List<object>();
                    var enumerator = tags.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            var tag = enumerator.Current;
                            items.Add(tag.Value.Value);
                        }
                    }
                    finally
                    {
                        enumerator.Dispose();
                    }

                    PropertyInfo valuesProperty;
                    // The Values property is looked up on the first item's type and cached on the
                    // DLL entry. It is then reused for every later item of that DLL.
                    if (dll.ValuesProperty == null)
                    {
                        valuesProperty = item.GetType().GetProperty("Values");
                        dll.ValuesProperty = valuesProperty;
                    }
                    else
                    {
                        valuesProperty = dll.ValuesProperty;
                    }
                    // A missing property ends the whole loop, so the remaining items get no
                    // values.
                    if (valuesProperty == null) return;

                    valuesProperty.SetValue(item, items, null);
                }
            }
        }


        private void OpenDocument(string name, string tree)
        {
            DriverDocument newDriver = DriverUtil.GetDriverDocument(name, tree);
            if (newDriver == null)
                return;

            // An already open document with the same path is closed first, so the new document
            // takes over that key.
            if (documentsByPath.ContainsKey(newDriver.FullName.Replace('\\', '/')))
                CloseDocumentWithRetry(name, tree);

            documentsByPath.Add(newDriver.FullName.Replace('\\', '/'), newDriver);

            InitializeDriver(newDriver, false);

            StartRefreshTimer(newDriver);
        }

        private void CloseDocumentWithRetry(string name, string tree)
        {
            // The key is rebuilt from the driver path, tree and name, with backslashes turned into
            // slashes to match the form OpenDocument stores.
            name = Kernel.Helpers.Paths.GetFullNameFromPath(Kernel.Helpers.Paths.FormPath(Kernel.Helpers.Paths.DriverPath, Kernel.Helpers.Paths.FormPath(tree, name))).Replace('\\', '/');

            if (!documentsByPath.ContainsKey(name))
                return;

            DriverDocument document = documentsByPath[name];
            if (document == null)
                return;

            // IsFinishing stays set through the one-second pause and all of the cleanup. It is
            // cleared in the finally block even when a step fails.
            document.IsFinishing = true;
            try
            {
                Thread.Sleep(1000);

                UnregisterDocument(document, name);

                DriverExternDll externDll;

                string driverKey = document.GetDriverKey();
                if (!externDlls.TryGetValue(driverKey, out externDll))
                    return;
                if (externDll.DriverItemsDic == null)
                    return;

                if (externDll.DriverItemsDic.TryGetValue(document, out List<object> driverItems))
                {
                    foreach (var driverItem in driverItems)
                    {
                        if (tagsByObject.ContainsKey(driverItem))
                            tagsByObject.Remove(driverItem);
                    }

                    externDll.DriverItemsDic.Remove(document);
                }

                if (externDll.ConfigurationInstance.ContainsKey(document.Name))
                    externDll.ConfigurationInstance.Remove(document.Name);

                // The DLL is disconnected only when no document has items left on it. Its entry is
                // removed in the finally block even if disconnecting throws.
                if (externDll.DriverItemsDic.Count == 0)
                {
                    try { DisconnectExternDll(driverKey, externDlls[driverKey]); }
                    finally { externDlls.Remove(driverKey); }
                }
            }
            catch (Exception e)
            {
                // Failures are logged rather than rethrown, so the caller carries on after a
                // failed close.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, e);
            }
            finally
            {
                document.IsFinishing = false;
            }
        }

        /// <summary>
        /// Clears the engine's own records for the document, including its path key, type strings,
        /// refresh timer and subscription, and then closes it. The external DLL bookkeeping is left
        /// to the caller.
        /// </summary>
        private void UnregisterDocument(DriverDocument document, string name)
        {
            if (document == null)
                return;

            documentsByPath.Remove(name);

            if (typeStringsByDocument.ContainsKey(document))
                typeStringsByDocument.Remove(document);

            StopRefreshTimer(document);

            document.Subscribe(this, false, tagEventsByName);

            document.Close();
        }
    }
}
