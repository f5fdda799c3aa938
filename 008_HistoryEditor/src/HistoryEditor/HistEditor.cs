/*
 * Plugs history documents (extension "hist", kept in a "History" directory) into the configuration
 * suite's editor framework by giving the base editor its document and view factories, icons and
 * logical-tree placement. It also carries migration helpers, each of which walks every document
 * returned by LoadAllDocuments. UpdateOldDocuments splits each document whose items do not all
 * match its default item into numbered documents, one per group of items with identical settings,
 * and deletes the original. UpdateConnectionItems and RenameConnectionItem keep item database
 * connection names in line with the project's configured connections, and they save only the
 * documents they changed. UpgradeVersion rebuilds document DLLs for projects below fixed version
 * thresholds.
 */
using ConfigSuite;
using System;
using WPFHelpers;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using Editors;
using System.Diagnostics;
using System.Reflection;
using ConfigSuite.Configuration;
using ConfigSuite.ProjectSettings;
using Version = ConfigSuite.Configuration.Version;
namespace HistoryEditor
{
    /// <summary>
    /// Editor for history documents; its behaviour comes from AbstractEditor plus the overrides and
    /// migration routines below.
    /// </summary>
    public class HistEditor : AbstractEditor
    {
        /// <summary>
        /// Hands the history document and view factories to the base editor; no further setup is
        /// done here.
        /// </summary>
        public HistEditor() : base(new HistoryDocumentFactory(), new HistoryViewFactory())
        {
        }

        /// <summary>
        /// Document and editor icons both load the same packed resource from the HistoryEditor
        /// assembly.
        /// </summary>
        public override BitmapImage DocumentIcon
        {
            get
            {
                return Res.LoadBmpPackedImage("\\Icons\\History.ico", "HistoryEditor");
            }
        }
        public override string Name
        {
            get
            {
                return ConfigSuite.Internationalization.StringTable.DisplayName_HistoryDocument;
            }
        }
        /// <summary>
        /// UpdateOldDocuments builds split file names by replacing ".hist", so a change here must
        /// be mirrored there.
        /// </summary>
        public override string Extention
        {
            get
            {
                return "hist";
            }
        }
        public override string DocDirectory
        {
            get
            {
                return "History";
            }
        }
        public override Uri DocumentIconUri
        {
            get
            {
                return Res.GetBmpPackedImageUri("\\Icons\\History.ico", "HistoryEditor");
            }
        }

        public override BitmapImage EditorIcon
        {
            get
            {
                return Res.LoadBmpPackedImage("\\Icons\\History.ico", "HistoryEditor");
            }
        }

        public override Uri EditorIconUri
        {
            get
            {
                return Res.GetBmpPackedImageUri("\\Icons\\History.ico", "HistoryEditor");
            }
        }
        public override bool IncludeInLogicalTree
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Places history documents after the vendor entries in the logical tree.
        /// </summary>
        public override ELogicalTreeOrder getLogicalTreeOrder
        {
            get
            {
                return ELogicalTreeOrder.AfterVendor;
            }
        }
        public override bool IncludeDocsInLogicalTree
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns true when Version.CompareVersion gives a negative result for the executing
        /// assembly's file version, the same sign test UpgradeVersion applies to its fixed version
        /// strings.
        /// </summary>
        public override bool CheckVersion()
        {
            return Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
        }
        /// <summary>
        /// Splits legacy documents so that every resulting document has one DefaultItem whose
        /// settings all of its items share. Documents that already conform are left untouched.
        /// </summary>
        public void UpdateOldDocuments()
        {
            foreach (IDocument doc in LoadAllDocuments())
            {
                HistoryDocument hDoc = (HistoryDocument)doc;

                // A document needs splitting if any item differs from the default item in one of
                // seven settings, or if it has no default item at all. With a default item and no
                // items, nothing happens.
                bool needsSplit = false;
                if (hDoc.DefaultItem != null)
                {
                    foreach (HistoryItem item in hDoc.Items)
                    {
                        // SaveMode is not part of this check, but it is part of the grouping test
                        // further down.
                        if (hDoc.DefaultItem.NeverDeleteHistory != item.NeverDeleteHistory ||
                            hDoc.DefaultItem.DaysToKeep != item.DaysToKeep ||
                            hDoc.DefaultItem.IsTrigger != item.IsTrigger ||
                            hDoc.DefaultItem.SaveTrigger != item.SaveTrigger ||
                            hDoc.DefaultItem.TimeFrequency != item.TimeFrequency ||
                            hDoc.DefaultItem.HistoryType != item.HistoryType ||
                            hDoc.DefaultItem.DatabaseConnection != item.DatabaseConnection)
                            needsSplit = true;
                    }
                }
                else
                    needsSplit = true;

                if (!needsSplit)
                    continue;

                // Each key is a fresh settings template. Its list holds the original items that
                // share those settings and that will move into one new document.
                Dictionary<HistoryItem, List<HistoryItem>> items = new Dictionary<HistoryItem, List<HistoryItem>>();
                foreach (HistoryItem item in hDoc.Items)
                {
                    HistoryItem newItem;
                    // The first item always opens a group. This block builds the template exactly
                    // as the code below does, only without searching for a match.
                    if (items.Count == 0)
                    {
                        newItem = new HistoryItem();
                        newItem.NeverDeleteHistory = item.NeverDeleteHistory;
                        newItem.DaysToKeep = item.DaysToKeep;
                        newItem.SaveMode = item.SaveMode;

                        // The two flags are derived from SaveMode, so at most one of them is true.
                        if (item.SaveMode == HistorySaveMode.OnTagChange)
                            newItem.IsOnTagChanged = true;
                        else
                            newItem.IsOnTagChanged = false;
                        if (item.SaveMode == HistorySaveMode.TimeFrequency)
                            newItem.IsTimeFrequency = true;
                        else
                            newItem.IsTimeFrequency = false;

                        // IsTrigger comes from the document-level Trigger and not from the item,
                        // so every template of one document gets the same value.
                        newItem.IsTrigger = !string.IsNullOrEmpty(hDoc.Trigger);
                        newItem.SaveTrigger = item.SaveTrigger;

                        int length;
                        // Values starting with "@" are kept verbatim. Otherwise a frequency is
                        // kept only if it parses as a positive integer, so "30" stays "30" while
                        // "0", "-5" or "abc" become "60".
                        if (item.TimeFrequency.StartsWith("@"))
                            newItem.TimeFrequency = item.TimeFrequency;
                        else
                            newItem.TimeFrequency = int.TryParse(item.TimeFrequency, out length) && length > 0 ? item.TimeFrequency : "60";

                        newItem.HistoryType = item.HistoryType;
                        newItem.DatabaseConnection = item.DatabaseConnection;

                        items.Add(newItem, new List<HistoryItem>() { item });
                        continue;
                    }

                    newItem = new HistoryItem();
                    newItem.NeverDeleteHistory = item.NeverDeleteHistory;
                    newItem.DaysToKeep = item.DaysToKeep;
                    newItem.SaveMode = item.SaveMode;

                    if (item.SaveMode == HistorySaveMode.OnTagChange)
                        newItem.IsOnTagChanged = true;
                    else
                        newItem.IsOnTagChanged = false;
                    if (item.SaveMode == HistorySaveMode.TimeFrequency)
                        newItem.IsTimeFrequency = true;
                    else
                        newItem.IsTimeFrequency = false;

                    newItem.IsTrigger = !string.IsNullOrEmpty(hDoc.Trigger);
                    newItem.SaveTrigger = item.SaveTrigger;

                    int length2;
                    if (item.TimeFrequency.StartsWith("@"))
                        newItem.TimeFrequency = item.TimeFrequency;
                    else
                        newItem.TimeFrequency = int.TryParse(item.TimeFrequency, out length2) && length2 > 0 ? item.TimeFrequency : "60";

                    newItem.HistoryType = item.HistoryType;
                    newItem.DatabaseConnection = item.DatabaseConnection;

                    bool foundOne = false;
                    // Linear scan over the existing groups; the first template whose settings all
                    // match takes the item.
                    for (int i = 0; i < items.Count; i++)
                    {
                        HistoryItem itemEx = items.Keys.ToList()[i];
                        if (itemEx.NeverDeleteHistory != item.NeverDeleteHistory)
                            continue;
                        if (itemEx.DaysToKeep != item.DaysToKeep)
                            continue;
                        if (itemEx.SaveMode != item.SaveMode)
                            continue;
                        // Compares against the flags derived from SaveMode, the same way the
                        // template was built.
                        if (itemEx.IsOnTagChanged != (item.SaveMode == HistorySaveMode.OnTagChange))
                            continue;
                        if (itemEx.IsTimeFrequency != (item.SaveMode == HistorySaveMode.TimeFrequency))
                            continue;
                        if (itemEx.IsTrigger != (!string.IsNullOrEmpty(hDoc.Trigger)))
                            continue;
                        if (itemEx.SaveTrigger != item.SaveTrigger)
                            continue;
                        // Frequency counts only when the original item's own IsTimeFrequency flag
                        // is set, and it is compared with the normalized value. Items not in that
                        // mode can therefore join a group whose frequency differs.
                        if (item.IsTimeFrequency && itemEx.TimeFrequency != newItem.TimeFrequency)
                            continue;
                        if (itemEx.HistoryType != item.HistoryType)
                            continue;
                        if (itemEx.DatabaseConnection != item.DatabaseConnection)
                            continue;

                        foundOne = true;
                        items[itemEx].Add(item);
                        break;
                    }

                    if (foundOne)
                        continue;

                    // No existing group matched, so this item's template opens a new group.
                    items.Add(newItem, new List<HistoryItem>() { item });
                }

                // Numbers the output files. For "Plant.hist" the groups become "Plant 001.hist",
                // "Plant 002.hist" and so on; Replace acts on every ".hist" in the file name.
                int a = 0;
                foreach (HistoryItem item in items.Keys)
                {
                    List<HistoryItem> listItems = new List<HistoryItem>();
                    // The key comes from Keys, so the lookup succeeds, and the empty list created
                    // above is replaced by the stored one.
                    if (!items.TryGetValue(item, out listItems))
                        continue;

                    a++;
                    // Each new document copies Enable and Trigger from the original, takes the
                    // group template as its DefaultItem and the grouped original items as its
                    // Items.
                    HistoryDocument doc2 = new HistoryDocument();
                    doc2.Path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(hDoc.Path), System.IO.Path.GetFileName(hDoc.Path).Replace(".hist", " " + a.ToString().PadLeft(3, '0') + ".hist"));
                    doc2.Enable = hDoc.Enable;
                    doc2.Trigger = hDoc.Trigger;
                    doc2.DefaultItem = item;
                    doc2.SetItems(listItems);
                    doc2.CreateAndSave();
                }

                // The original is removed only after every split document was written. If
                // CreateAndSave throws, the loop stops before this point and the original file
                // stays.
                if (File.Exists(hDoc.Path))
                    File.Delete(hDoc.Path);
            }
        }
        /// <summary>
        /// Clears any database connection name, on the default item and on every item, that is not
        /// a key of ProjectSettingsHandler.DataBaseConnections. Empty names are left alone, and a
        /// document is saved only if something was cleared.
        /// </summary>
        public void UpdateConnectionItems()
        {
            foreach (HistoryDocument doc in LoadAllDocuments())
            {
                bool dirty = false;
                if (!string.IsNullOrEmpty(doc.DefaultItem.DatabaseConnection) &&
                    !Enumerable.Contains<string>(ProjectSettingsHandler.DataBaseConnections.Keys, doc.DefaultItem.DatabaseConnection))
                {
                    doc.DefaultItem.DatabaseConnection = "";
                    dirty = true;
                }
                foreach (HistoryItem item in doc.Items)
                {
                    if (string.IsNullOrEmpty(item.DatabaseConnection))
                        continue;
                    if (Enumerable.Contains<string>(ProjectSettingsHandler.DataBaseConnections.Keys, item.DatabaseConnection))
                        continue;

                    item.DatabaseConnection = "";
                    dirty = true;
                }
                if (!dirty)
                    continue;
                doc.Save();
            }
        }
        /// <summary>
        /// Rewrites connection names equal to oldItemName (ordinal, case-sensitive match) to
        /// newItemName. It does nothing unless newItemName is already a configured connection, so
        /// call it after the rename has reached the project settings.
        /// </summary>
        public void RenameConnectionItem(string oldItemName, string newItemName)
        {
            if (!Enumerable.Contains<string>(ProjectSettingsHandler.DataBaseConnections.Keys, newItemName))
            {
                return;
            }

            foreach (HistoryDocument doc in LoadAllDocuments())
            {
                bool dirty = false;
                // Unlike UpdateConnectionItems, a missing default item is skipped here.
                if (doc.DefaultItem != null && !string.IsNullOrEmpty(doc.DefaultItem.DatabaseConnection) &&
                    doc.DefaultItem.DatabaseConnection.Equals(oldItemName))
                {
                    doc.DefaultItem.DatabaseConnection = newItemName;
                    dirty = true;
                }
                foreach (HistoryItem item in doc.Items)
                {
                    if (string.IsNullOrEmpty(item.DatabaseConnection))
                        continue;
                    if (!item.DatabaseConnection.Equals(oldItemName))
                        continue;

                    item.DatabaseConnection = newItemName;
                    dirty = true;
                }
                // Documents without a matching name are not saved.
                if (!dirty)
                    continue;
                doc.Save();
            }
        }
        /// <summary>
        /// Runs the base upgrade first, then version-gated steps. A project below "0.9" also
        /// satisfies the "0.11" check, so both blocks run for it and each document is rebuilt
        /// twice.
        /// </summary>
        public override void UpgradeVersion()
        {
            base.UpgradeVersion();

            try
            {
                if (Version.CompareVersion("0.9") < 0)
                {
                    IList<IDocument> Docs = LoadAllDocuments();
                    if (Docs != null && Docs.Count > 0)
                        foreach (IDocument doc in Docs)
                        {
                            // Reports each document to the base editor before its DLL is rebuilt.
                            base.OnUpdateMigratingDocument(doc.FullNameDocument);
                            doc.BuildDll(false);
                        }
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so a failure in the first block also skips the "0.11" step.
                throw;
            }

            try
            {
                if (Version.CompareVersion("0.11") < 0)
                {
                    IList<IDocument> docs = LoadAllDocuments();
                    if (docs != null && docs.Count > 0)
                        foreach (IDocument doc in docs)
                        {
                            // This step saves each document after the rebuild, which the "0.9"
                            // step does not.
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
    }
}
