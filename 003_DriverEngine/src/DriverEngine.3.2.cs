/*
 * Manages open driver documents, which are held in documentsByPath under a path built from the
 * driver folder, the folder and the name, with backslashes turned into forward slashes.
 * CloseDocument detaches a document, drops its items from tagsByItem and its configuration entry,
 * and disconnects and removes the external driver entry once that driver has no document items
 * left. ApplyTagSubscription switches a document between trigger tags, a timed read refresh and
 * tag-change subscriptions. NotifyDocumentChanged reloads a document that is already registered.
 */
using DriverEditor;
using Editors;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Notify;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Threading;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        private void CloseDocument(string name, string folder)
        {
            // The key must be built the same way as in ApplyTagSubscription and
            // NotifyDocumentChanged, or the lookup misses a registered document.
            name = Paths.GetFullNameFromPath(Paths.FormPath(Paths.DriverPath, Paths.FormPath(folder, name))).Replace('\\', '/');
            if (!documentsByPath.ContainsKey(name))
                return;
            DriverDocument driverDocument = documentsByPath[name];
            if (driverDocument == null)
                return;
            // IsFinishing stays set for the whole teardown, including the pause below, and the
            // finally block clears it after early returns and exceptions too.
            driverDocument.IsFinishing = true;
            try
            {
                Thread.Sleep(1000);
                UnsubscribeDocument(driverDocument, name);
                string driverKey = driverDocument.GetDriverKey();
                // Without an external driver entry, cleanup ends after the unsubscribe and leaves
                // item and configuration data alone.
                if (!externDlls.TryGetValue(driverKey, out var value))
                    return;
                if (value.DriverItemsDic == null)
                    return;
                if (value.DriverItemsDic.TryGetValue(driverDocument, out var value2))
                {
                    foreach (object item in value2)
                    {
                        if (tagsByItem.ContainsKey(item))
                            tagsByItem.Remove(item);
                    }

                    value.DriverItemsDic.Remove(driverDocument);
                }

                if (value.ConfigurationInstance.ContainsKey(driverDocument.Name))
                    value.ConfigurationInstance.Remove(driverDocument.Name);
                // The driver is disconnected only when its last document's items are gone. The
                // inner finally removes the entry even if DisconnectDriver throws, and the outer
                // catch logs that exception.
                if (value.DriverItemsDic.Count == 0)
                {
                    try { DisconnectDriver(driverKey, value); }
                    finally { externDlls.Remove(driverKey); }
                }
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, e);
            }
            finally
            {
                if (driverDocument != null)
                    driverDocument.IsFinishing = false;
            }
        }

        /// <summary>
        /// Removing the path first means later lookups by path no longer find the document. Passing
        /// false to Subscribe detaches this engine before the document is closed.
        /// </summary>
        private void UnsubscribeDocument(DriverDocument document, string path)
        {
            if (document == null)
                return;
            documentsByPath.Remove(path);
            if (documentTypeStrings.ContainsKey(document))
                documentTypeStrings.Remove(document);
            StopRefreshTimer(document);
            document.Subscribe(this, false, tagEventSubscriptions);
            document.Close();
        }

        private void ApplyTagSubscription(string name, string folder, bool isRead, bool enabled, bool isTrigger, string value)
        {
            string key = Paths.GetFullNameFromPath(Paths.FormPath(Paths.DriverPath, Paths.FormPath(folder, name))).Replace('\\', '/');
            DriverDocument driverDocument = null;
            if (documentsByPath.ContainsKey(key))
                driverDocument = documentsByPath[key];
            if (driverDocument == null)
                return;
            if (isTrigger)
            {
                if (isRead)
                {
                    driverDocument.IsTriggerRead = enabled;
                    driverDocument.TriggerRead = enabled ? value : "";
                }
                else
                {
                    driverDocument.IsTriggerWrite = enabled;
                    driverDocument.TriggerWrite = enabled ? value : "";
                }

                // Only a non-empty value is passed on, so disabling with an empty value changes
                // the flags but unsubscribes nothing. The enabled flag chooses subscribe or
                // unsubscribe, and "Read" or "Write" gives the direction.
                if (!string.IsNullOrEmpty(value))
                    driverDocument.SubscribeTag(this, enabled, tagEventSubscriptions, value, isRead ? "Read" : "Write", -1, -1, -1);
                return;
            }

            if (isRead)
            {
                // A running timer is stopped before it is restarted, and disabling always stops
                // it. For example, enabling with "500" stops the old timer, sets RefreshTime to
                // 500 and starts a new one. A non-numeric value keeps the previous RefreshTime.
                if (driverDocument.IsRefreshTimeRead || !enabled)
                    StopRefreshTimer(driverDocument);
                driverDocument.IsRefreshTimeRead = enabled;
                if (int.TryParse(value, out int refreshTime))
                    driverDocument.RefreshTime = refreshTime;
                if (enabled)
                    StartRefreshTimer(driverDocument);
                return;
            }

            // The remaining case is a tag-change subscription. Each type string of the document is
            // subscribed or unsubscribed under the document's partial path, with tabs replaced by
            // slashes.
            driverDocument.IsTagChanged = enabled;
            if (!documentTypeStrings.ContainsKey(driverDocument))
                return;
            name = Paths.GetParcialPath(driverDocument.FullName);
            if (!string.IsNullOrEmpty(name))
                name = name.Replace("\t", "/");
            foreach (ITypeString typeString in documentTypeStrings[driverDocument])
                SubscribeDriverTag(driverDocument, typeString, name, enabled);
        }

        private void NotifyDocumentChanged(string name, string folder, Dictionary<string, string> properties)
        {
            string key = Paths.GetFullNameFromPath(Paths.FormPath(Paths.DriverPath, Paths.FormPath(folder, name))).Replace('\\', '/');
            DriverDocument driverDocument = null;
            if (documentsByPath.ContainsKey(key))
                driverDocument = documentsByPath[key];
            // The reload uses the document's own Name rather than the name that was passed in.
            if (driverDocument != null)
                LoadDocument(driverDocument.Name, folder);
        }
    }
}
