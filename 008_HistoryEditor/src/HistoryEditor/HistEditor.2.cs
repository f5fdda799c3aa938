/*
 * Registers history documents (extension "hist", kept under "History") with their icons and their
 * place in the logical tree, and migrates existing documents when a project comes from an older
 * build. UpdateOldDocuments splits each document whose items disagree with its default settings
 * into several numbered documents, one per group of items that share settings, and then deletes
 * the original. UpdateConnectionItems and RenameConnectionItem keep item database connection names
 * in step with ProjectSettingsHandler.DataBaseConnections, saving only the documents they change.
 * UpgradeVersion runs the base upgrade first, then rebuilds documents according to the project's
 * configured version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Imaging;
using ConfigSuite;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel;
using WPFHelpers;

namespace HistoryEditor
{
    public class HistEditor : AbstractEditor
    {
        #region Properties
        /// <summary>
        /// The document and editor icons, for both the bitmap and the URI form, come from the same
        /// packed resource in the HistoryEditor assembly.
        /// </summary>
        public override BitmapImage DocumentIcon => Res.LoadBmpPackedImage(@"\Icons\History.ico",
            "HistoryEditor");

        public override string Name => StringTable.DisplayName_HistoryDocument;

        /// <summary>
        /// This extension matches the ".hist" suffix that UpdateOldDocuments rewrites when it names
        /// split documents.
        /// </summary>
        public override string Extention => "hist";

        public override string DocDirectory => "History";

        public override Uri DocumentIconUri => Res.GetBmpPackedImageUri(@"\Icons\History.ico", "HistoryEditor");

        public override BitmapImage EditorIcon => Res.LoadBmpPackedImage(@"\Icons\History.ico", "HistoryEditor");

        public override Uri EditorIconUri => Res.GetBmpPackedImageUri(@"\Icons\History.ico", "HistoryEditor");

        public override bool IncludeInLogicalTree => true;

        public override ELogicalTreeOrder getLogicalTreeOrder => ELogicalTreeOrder.AfterVendor;

        public override bool IncludeDocsInLogicalTree => true;
        #endregion

        #region Methods
        #region VersionMigration
        /// <summary>
        /// True when CompareVersion of the configured version against the running assembly's file
        /// version gives a negative result.
        /// </summary>
        public override bool CheckVersion()
        {
            return Configuration.Version.CompareVersion(
                FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
        }

        /// <summary>
        /// Each loaded document is cast to HistoryDocument, so every document this editor loads
        /// must be of that type.
        /// </summary>
        public void UpdateOldDocuments()
        {
            foreach (var document in LoadAllDocuments())
            {
                var doc = (HistoryDocument)document;
                var needUpdate = false;
                // A document without a default item is always split. Otherwise, one item that
                // differs from the default in any of the seven compared settings is enough to
                // split it.
                if (doc.DefaultItem == null)
                    needUpdate = true;
                else
                    foreach (var item in doc.Items)
                    {
                        if (doc.DefaultItem.NeverDeleteHistory != item.NeverDeleteHistory ||
                            doc.DefaultItem.DaysToKeep != item.DaysToKeep ||
                            doc.DefaultItem.IsTrigger != item.IsTrigger ||
                            doc.DefaultItem.SaveTrigger != item.SaveTrigger ||
                            doc.DefaultItem.TimeFrequency != item.TimeFrequency ||
                            doc.DefaultItem.HistoryType != item.HistoryType ||
                            doc.DefaultItem.DatabaseConnection != item.DatabaseConnection)
                            needUpdate = true;
                    }

                if (!needUpdate)
                    continue;

                // Keys are new template items that describe a settings group. Values are the
                // original items that belong to that group. Matching is done by comparing fields,
                // not by dictionary lookup.
                var itemsDic = new Dictionary<HistoryItem, List<HistoryItem>>();
                foreach (var item in doc.Items)
                {
                    var found = false;
                    // Keeps values that start with "@" and positive integers. Anything else
                    // becomes "60": for example, "0", "-5" or "abc" all turn into "60", while "30"
                    // and "@x" stay as they are.
                    var timeFrequency = item.TimeFrequency.StartsWith(@"@") ? item.TimeFrequency :
                                    int.TryParse(item.TimeFrequency, out var frequency) && frequency > 0 ? item.TimeFrequency : "60";
                    for (var i = 0; i < itemsDic.Count; i++)
                    {
                        var itemDic = itemsDic.Keys.ToList()[i];
                        if (itemDic.NeverDeleteHistory != item.NeverDeleteHistory)
                            continue;
                        if (itemDic.DaysToKeep != item.DaysToKeep)
                            continue;
                        if (itemDic.SaveMode != item.SaveMode)
                            continue;
                        // The two flags are derived from SaveMode rather than read from the item,
                        // so the template and the new key agree with the item's mode.
                        if (itemDic.IsOnTagChanged != (item.SaveMode == HistorySaveMode.OnTagChange))
                            continue;
                        if (itemDic.IsTimeFrequency != (item.SaveMode == HistorySaveMode.TimeFrequency))
                            continue;
                        // IsTrigger depends only on the document's Trigger, so it is the same for
                        // every group in one document.
                        if (itemDic.IsTrigger != !string.IsNullOrEmpty(doc.Trigger))
                            continue;
                        if (itemDic.SaveTrigger != item.SaveTrigger)
                            continue;
                        // Frequency only separates items that save on a time frequency, and the
                        // comparison uses the normalized value.
                        if (item.IsTimeFrequency && itemDic.TimeFrequency != timeFrequency)
                            continue;
                        if (itemDic.HistoryType != item.HistoryType)
                            continue;
                        if (itemDic.DatabaseConnection != item.DatabaseConnection)
                            continue;
                        var lDefinitions = itemsDic[itemDic];
                        lDefinitions.Add(item);
                        itemsDic[itemDic] = lDefinitions;
                        found = true;
                        break;
                    }

                    if (found) continue;
                    // No existing group matched, so this item's settings start a new group, with
                    // the same derived values used in the comparisons above.
                    var newDef = new HistoryItem
                    {
                        NeverDeleteHistory = item.NeverDeleteHistory,
                        DaysToKeep = item.DaysToKeep,
                        SaveMode = item.SaveMode,
                        IsOnTagChanged = item.SaveMode == HistorySaveMode.OnTagChange,
                        IsTimeFrequency = item.SaveMode == HistorySaveMode.TimeFrequency,
                        IsTrigger = !string.IsNullOrEmpty(doc.Trigger),
                        SaveTrigger = item.SaveTrigger,
                        TimeFrequency = timeFrequency,
                        HistoryType = item.HistoryType,
                        DatabaseConnection = item.DatabaseConnection
                    };
                    itemsDic.Add(newDef, new List<HistoryItem> { item });
                }

                // Numbers the split documents from 1 in the order of the dictionary keys.
                var index = 0;
                foreach (var itemDic in itemsDic.Keys)
                {
                    if (!itemsDic.TryGetValue(itemDic, out var lItems))
                        continue;
                    index++;
                    var newDoc = new HistoryDocument
                    {
                        Path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(doc.Path), System.IO.Path.GetFileName(doc.Path).Replace(".hist", @" " + index.ToString().PadLeft(3, '0') + ".hist")),
                        Enable = doc.Enable,
                        Trigger = doc.Trigger,
                        DefaultItem = itemDic
                    };
                    newDoc.SetItems(lItems);
                    newDoc.CreateAndSave();
                }

                // The original is deleted only after all split documents have been saved. A
                // document with a null default item and no items produces no new files but is
                // still deleted.
                if (!File.Exists(doc.Path)) continue;
                File.Delete(doc.Path);
            }
        }

        /// <summary>
        /// Clears any connection name that is not a key in the project's database connections, on
        /// both the default item and every item.
        /// </summary>
        public void UpdateConnectionItems()
        {
            foreach (var document in LoadAllDocuments())
            {
                var doc = (HistoryDocument)document;
                var needChange = false;
                // DefaultItem is read without a null check. Documents created by
                // UpdateOldDocuments always have it set.
                if (!string.IsNullOrEmpty(doc.DefaultItem.DatabaseConnection))
                {
                    if (!ProjectSettingsHandler.DataBaseConnections.Keys.Contains(doc.DefaultItem.DatabaseConnection))
                    {
                        doc.DefaultItem.DatabaseConnection = "";
                        needChange = true;
                    }
                }

                foreach (var item in doc.Items)
                {
                    if (string.IsNullOrEmpty(item.DatabaseConnection))
                        continue;
                    if (!ProjectSettingsHandler.DataBaseConnections.Keys.Contains(item.DatabaseConnection))
                    {
                        item.DatabaseConnection = "";
                        needChange = true;
                    }
                }

                // Only documents that actually changed are written back.
                if (needChange) doc.Save();
            }
        }

        /// <summary>
        /// Does nothing unless newItemName is already a registered connection, so the new name must
        /// be added to the project settings before this is called. Names are matched exactly with
        /// string.Equals.
        /// </summary>
        public void RenameConnectionItem(string oldItemName, string newItemName)
        {
            if (!ProjectSettingsHandler.DataBaseConnections.Keys.Contains(newItemName))
                return;
            foreach (var document in LoadAllDocuments())
            {
                var doc = (HistoryDocument)document;
                var needChange = false;
                // Unlike UpdateConnectionItems, this tolerates a null default item.
                if (!string.IsNullOrEmpty(doc.DefaultItem?.DatabaseConnection) &&
                    doc.DefaultItem.DatabaseConnection.Equals(oldItemName))
                {
                    doc.DefaultItem.DatabaseConnection = newItemName;
                    needChange = true;
                }

                foreach (var item in doc.Items)
                {
                    if (string.IsNullOrEmpty(item.DatabaseConnection))
                        continue;
                    if (item.DatabaseConnection.Equals(oldItemName))
                    {
                        item.DatabaseConnection = newItemName;
                        needChange = true;
                    }
                }

                if (needChange) doc.Save();
            }
        }

        /// <summary>
        /// Update of editors version
        /// </summary>
        public override void UpgradeVersion()
        {
            try
            {
                base.UpgradeVersion();
                // For projects below 0.9, reports each document as migrating and then rebuilds its
                // DLL without saving.
                if (Configuration.Version.CompareVersion("0.9") < 0)
                {
                    IList<IDocument> docs = LoadAllDocuments();
                    if (docs?.Count > 0)
                        foreach (var doc in docs)
                        {
                            base.OnUpdateMigratingDocument(doc.FullNameDocument);
                            doc.BuildDll(false);
                        }
                }

                // Documents are reloaded here. A project below 0.9 also meets this condition, so
                // its documents are rebuilt a second time and then saved.
                if (Configuration.Version.CompareVersion("0.11") < 0)
                {
                    IList<IDocument> docs = LoadAllDocuments();
                    if (docs?.Count > 0)
                        foreach (var doc in docs)
                        {
                            doc.BuildDll(false);
                            doc.Save();
                        }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #endregion
    }
}
