/*
 * Plugs history documents into the editor framework: they are made by HistoryDocumentFactory,
 * stored with the "hist" extension under a "History" folder, and shown in the logical tree after
 * the vendor node. The rest is migration code, and each routine loads every document through
 * LoadAllDocuments, changes it and saves it. UpdateOldDocuments splits a document into one file
 * per group of items that share settings. UpdateConnectionItems and RenameConnectionItem check
 * item connections against ProjectSettingsHandler.DataBaseConnections. UpgradeVersion rebuilds
 * documents depending on the configuration version, and the routines share no state besides the
 * documents they load.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;

namespace HistoryEditor
{
    public class HistEditor : AbstractEditor
    {
        public HistEditor() : base(new HistoryDocumentFactory(), null)
        {
        }

        public override string Name => StringTable.DisplayName_HistoryDocument;

        public override string Extention => "hist";

        public override string DocDirectory => "History";

        public override bool IncludeInLogicalTree => true;

        public override ELogicalTreeOrder getLogicalTreeOrder => ELogicalTreeOrder.AfterVendor;

        public override bool IncludeDocsInLogicalTree => true;

        public override bool CheckVersion()
        {
            // Returns true only when CompareVersion against the file version of the running
            // assembly gives a negative result.
            return ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
        }

        #region convert documents
        /// <summary>
        /// split old documents into one document per group of items with equal settings
        /// </summary>
        public void UpdateOldDocuments()
        {
            HistoryDocument doc;
            bool hasUpdate;
            int counter;

            foreach (var nodeDocument in LoadAllDocuments())
            {
                hasUpdate = false;
                doc = (HistoryDocument)nodeDocument;

                // A document without a default item always counts as needing a split.
                if (doc.DefaultItem == null)
                {
                    hasUpdate = true;
                }
                else
                {
                    foreach (var item in doc.Items)
                    {
                        // If any single item differs from the default item in one of these seven
                        // settings, the whole document is regrouped.
                        if (doc.DefaultItem.NeverDeleteHistory != item.NeverDeleteHistory ||
                            doc.DefaultItem.DatabaseConnection != item.DatabaseConnection ||
                            doc.DefaultItem.HistoryType != item.HistoryType ||
                            doc.DefaultItem.DaysToKeep != item.DaysToKeep ||
                            doc.DefaultItem.SaveTrigger != item.SaveTrigger ||
                            doc.DefaultItem.IsTrigger != item.IsTrigger ||
                            doc.DefaultItem.TimeFrequency != item.TimeFrequency)
                        {
                            hasUpdate = true;
                            break;
                        }
                    }
                }

                // Documents whose items all match the default item are neither rewritten nor
                // deleted.
                if (!hasUpdate)
                    continue;

                // Keys are new template items that hold one group's settings, and each value holds
                // the source items in that group. Lookups only work with key objects taken from
                // Keys, never with the source items.
                Dictionary<HistoryItem, List<HistoryItem>> dictItems = new Dictionary<HistoryItem, List<HistoryItem>>();
                foreach (HistoryItem item in doc.Items)
                {
                    bool isMerged = false;
                    int interval;
                    // TryParse leaves interval at 0 when the text is not an integer.
                    int.TryParse(item.TimeFrequency, out interval);
                    // A value starting with "@" or a positive integer is kept. Anything else
                    // becomes "60": "30" stays "30", while "0", "-5", "abc" and "" all turn into
                    // "60".
                    string timeFrequency = item.TimeFrequency.StartsWith("@") || interval > 0 ? item.TimeFrequency : "60";
                    // Scans the groups in order and puts the item into the first group whose
                    // settings all match. TimeFrequency only counts when the item uses time
                    // frequency.
                    for (int index = 0; index < dictItems.Count; index++)
                    {
                        var key = dictItems.Keys.ToList()[index];
                        // Every key in this document gets IsTrigger from the same doc.Trigger, so
                        // the IsTrigger comparison never separates groups here.
                        if (key.NeverDeleteHistory != item.NeverDeleteHistory ||
                            key.DaysToKeep != item.DaysToKeep ||
                            key.SaveMode != item.SaveMode ||
                            key.IsOnTagChanged != (item.SaveMode == HistorySaveMode.OnTagChange) ||
                            key.IsTimeFrequency != (item.SaveMode == HistorySaveMode.TimeFrequency) ||
                            key.IsTrigger != !string.IsNullOrEmpty(doc.Trigger) ||
                            key.SaveTrigger != item.SaveTrigger ||
                            (item.IsTimeFrequency && key.TimeFrequency != timeFrequency) ||
                            key.HistoryType != item.HistoryType ||
                            key.DatabaseConnection != item.DatabaseConnection)
                            continue;

                        List<HistoryItem> existItems;
                        // The key comes from Keys, so TryGetValue finds it. Writing the list back
                        // stores the same list object again.
                        if (dictItems.TryGetValue(key, out existItems))
                        {
                            existItems.Add(item);
                            dictItems[key] = existItems;
                            isMerged = true;
                            break;
                        }
                    }

                    if (!isMerged)
                    {
                        // The template copies the item's group settings, uses the normalized
                        // frequency, and takes its two flags from SaveMode.
                        var newItem = new HistoryItem();
                        newItem.NeverDeleteHistory = item.NeverDeleteHistory;
                        newItem.DaysToKeep = item.DaysToKeep;
                        newItem.SaveMode = item.SaveMode;
                        newItem.IsOnTagChanged = item.SaveMode == HistorySaveMode.OnTagChange;
                        newItem.IsTimeFrequency = item.SaveMode == HistorySaveMode.TimeFrequency;
                        newItem.IsTrigger = !string.IsNullOrEmpty(doc.Trigger);
                        newItem.SaveTrigger = item.SaveTrigger;
                        newItem.TimeFrequency = timeFrequency;
                        newItem.HistoryType = item.HistoryType;
                        newItem.DatabaseConnection = item.DatabaseConnection;

                        dictItems.Add(newItem, new List<HistoryItem>() { item });
                    }
                }

                // Numbering starts again for each source document, so every split starts at 001.
                counter = 0;
                foreach (var key in dictItems.Keys)
                {
                    List<HistoryItem> items;
                    if (dictItems.TryGetValue(key, out items))
                    {
                        counter++;
                        // Each group becomes a new document that keeps the source's Enable and
                        // Trigger and uses the template as its DefaultItem.
                        var docEdit = new HistoryDocument();
                        // Each group is written next to the source as "<name> 001.hist", "<name>
                        // 002.hist" and so on, numbered from 1 in dictionary order. Only the file
                        // name is changed, not the folders above it.
                        docEdit.Path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(doc.Path), System.IO.Path.GetFileName(doc.Path).Replace(".hist", " " + counter.ToString().PadLeft(3, '0') + ".hist"));
                        docEdit.Enable = doc.Enable;
                        docEdit.Trigger = doc.Trigger;
                        docEdit.DefaultItem = key;
                        docEdit.SetItems(items);
                        docEdit.CreateAndSave();
                    }
                }

                // The source is removed only after every group file has been written. A document
                // with no items writes no new files but is still deleted.
                if (File.Exists(doc.Path))
                    File.Delete(doc.Path);
            }
        }

        /// <summary>
        /// clear database connections that no longer exist in the project settings
        /// </summary>
        public void UpdateConnectionItems()
        {
            HistoryDocument doc;
            bool hasUpdate;

            foreach (var node in LoadAllDocuments())
            {
                doc = (HistoryDocument)node;
                hasUpdate = false;

                    // Connection names are read once for each document. An item is cleared only
                    // when its name is non-empty and not found among these keys.
                    var connectionTexts = ProjectSettingsHandler.DataBaseConnections.Keys;
                if (!string.IsNullOrEmpty(doc.DefaultItem.DatabaseConnection) && !connectionTexts.Contains(doc.DefaultItem.DatabaseConnection))
                {
                    // An unknown connection is reset to an empty string, which later checks treat
                    // as not set.
                    doc.DefaultItem.DatabaseConnection = string.Empty;
                    hasUpdate = true;
                }
                foreach (var item in doc.Items)
                {
                    if (!string.IsNullOrEmpty(item.DatabaseConnection) && !connectionTexts.Contains(item.DatabaseConnection))
                    {
                        item.DatabaseConnection = string.Empty;
                        hasUpdate = true;
                    }
                }

                // Only documents that actually changed are saved.
                if (hasUpdate)
                    doc.Save();
            }
        }

        /// <summary>
        /// rename a database connection in the default item and the items of all documents
        /// </summary>
        public void RenameConnectionItem(string oldItemName, string newItemName)
        {
            HistoryDocument doc;
            bool hasUpdate;

            // The rename is ignored unless the new name already exists in the project settings, so
            // callers must add it there before calling this.
            if (!ProjectSettingsHandler.DataBaseConnections.Keys.Contains(newItemName))
                return;

            foreach (var node in LoadAllDocuments())
            {
                doc = (HistoryDocument)node;
                hasUpdate = false;

                // The match is an exact, case-sensitive string comparison. The default item is
                // skipped when it is null.
                if (doc.DefaultItem != null && !string.IsNullOrEmpty(doc.DefaultItem.DatabaseConnection) && doc.DefaultItem.DatabaseConnection.Equals(oldItemName))
                {
                    doc.DefaultItem.DatabaseConnection = newItemName;
                    hasUpdate = true;
                }
                // Items are renamed on their own, even when the default item did not match.
                foreach (var item in doc.Items)
                {
                    if (!string.IsNullOrEmpty(item.DatabaseConnection) && item.DatabaseConnection.Equals(oldItemName))
                    {
                        item.DatabaseConnection = newItemName;
                        hasUpdate = true;
                    }
                }

                // Documents without a matching connection are not saved again.
                if (hasUpdate)
                    doc.Save();
            }
        }

        public override void UpgradeVersion()
        {
            // The base upgrade runs before either of the version-specific steps.
            base.UpgradeVersion();

            // The two version checks are independent, so a single upgrade can run both blocks and
            // build each document twice.
            if (ConfigSuite.Configuration.Version.CompareVersion("0.9") < 0)
            {
                var documents = this.LoadAllDocuments();
                if (documents != null && documents.Count > 0)
                {
                    foreach (var doc in documents)
                    {
                        // Reports each document's full name before building it. This block builds
                        // without saving, and the later block saves after building.
                        OnUpdateMigratingDocument(doc.FullNameDocument);
                        doc.BuildDll(false);
                    }
                }
            }

            if (ConfigSuite.Configuration.Version.CompareVersion("0.11") < 0)
            {
                var documents = this.LoadAllDocuments();
                if (documents != null && documents.Count > 0)
                {
                    foreach (var doc in documents)
                    {
                        doc.BuildDll(false);
                        doc.Save();
                    }
                }
            }
        }
        #endregion

    }
}
