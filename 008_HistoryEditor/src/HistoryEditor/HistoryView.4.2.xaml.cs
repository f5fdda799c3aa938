/*
 * Handles editing commands for the history grid and the checks around saving. MenuCommand sends a
 * command string to undo, redo, insert, remove, export, import or save, and after every command it
 * refreshes the filtered items, the editable item and the selection, in that order. Saving first
 * pulls in pending edits with UpdateData, then asks CanSaveAs or CanSave, and only then writes the
 * items through the document and notifies an enclosing HistoryDock. The other helpers compare this
 * document against every document loaded by a new HistEditor, either by table name or by the tags
 * its items resolve to.
 */
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using WPFHelpers;
using WPFHelpers.Dialogs;
using HistoryEditor.DockableContent;

namespace HistoryEditor
{
    /// <summary>
    /// Interaction logic for HistoryView.xaml
    /// </summary>
    public partial class HistoryView : ScrollViewer
    {
        /// <summary>
        /// Takes the grid's current cell out of edit mode, finding it by the current item's index
        /// in the items view and the current column's display index. The flag is reset even when no
        /// cell is found.
        /// </summary>
        private void EndGridCellEdit()
        {
            if (isEditingCell && dgHistoryItems != null)
            {
                if (dgHistoryItems.CurrentItem != null)
                {
                    System.Windows.Controls.DataGridCell cell = DataGridHelper.GetCell(dgHistoryItems, ((CollectionView)dgHistoryItems.Items).IndexOf(dgHistoryItems.CurrentItem as HistoryItem),dgHistoryItems.CurrentColumn.DisplayIndex); ;
                    if (cell != null)
                    {
                        cell.IsEditing = false;
                    }
                }
            }
            isEditingCell = false;
        }

        public void MenuCommand(string cmd)
        {
            if (cmd == "Undo")
            {
                Undo();
            }
            else if (cmd == "Redo")
            {
                Redo();
            }
            else if (cmd == "InsertHistory")
            {
                InsertHistory();
            }
            else if (cmd == "RemoveHistory")
            {
                RemoveHistory();
            }
            else if ((cmd == "SaveAs") || (cmd == "Save") || (cmd == "SaveAll"))
            {
                ShowSaveProgressForLargeHistory();
                UpdateData();
                // SaveAs uses its own check, while Save and SaveAll share CanSave. The popup is
                // closed before the result is acted on, so it never stays open through a refused
                // save.
                bool canSave = (cmd == "SaveAs") ? CanSaveAs() : CanSave();
                HideSaveProgressForLargeHistory();
                if (canSave)
                {
                    document.Save((IList<HistoryItem>)this.HistoryItems);
                    if (document.DefaultItem != null)
                    {
                        // Keeps the remembered default format index in step with the default item
                        // that was just saved.
                        defaultFormatIndex = document.DefaultItem.TsFormatIndex;
                    }
                    // The dock is reached only through this view's parent Grid. If the view is
                    // hosted any other way, no saved notification is raised.
                    Grid g = this.Parent as Grid;
                    if (g != null)
                    {
                        HistoryDock parent = g.Parent as HistoryDock;
                        if (parent != null)
                        {
                            parent.onSaved(this, new EventArgs());
                        }
                    }
                    // Cleared only after a permitted save; a refused save leaves it unchanged.
                    sCokdah8upe.Clear();
                }
            }
            else if (cmd == "ExportHistory")
            {
                ExportHistory();
            }
            else if (cmd == "ImportHistory")
            {
                ImportHistory();
            }
            // Runs for every command, including unrecognised strings, which then only refresh the
            // view.
            RefreshFilteredItems();
            TryEnsureEditableItem(null);
            RefreshSelection();
        }

        /// <summary>
        /// save all histories might be time consuming. Hence, add subtitle message when the numbers of histories exceed 100.
        /// </summary>
        private void ShowSaveProgressForLargeHistory()
        {
            // The popup appears only above 100 items, so exactly 100 shows nothing. This threshold
            // must match the one in HideSaveProgressForLargeHistory so that every popup started
            // here is also closed, as with 150 items.
            if (HistoryItems.Count > 100)
            {
                ProgressBarPopup.Start(StringTable.OpenDocEngPasswordDlg_SavingDocMsg, 0, 0 , true);
            }
        }

        private void HideSaveProgressForLargeHistory()
        {
            // The null check only guards the close. The show step reads Count without one.
            if (HistoryItems != null)
            {
                if (HistoryItems.Count > 100)
                {
                    ProgressBarPopup.Close();
                }
            }
        }

        private bool HasDuplicateTableDocument()
        {
            // Only single-table documents that have a default item and a non-blank table name take
            // part; any other document reports no duplicate.
            if (Document == null || !Document.IsSingleTable || Document.DefaultItem == null)
                return false;
            if (string.IsNullOrWhiteSpace(Document.TableName))
                return false;

            string currentDocTableName = Document.TableName.Trim();
            foreach (IDocument doc in new HistEditor().LoadAllDocuments())
            {
                // The current document is skipped by full name so that it is not matched against
                // itself.
                if (doc == null || doc.FullName == Document.FullName)
                    continue;

                HistoryDocument historyDoc = doc as HistoryDocument;
                if (historyDoc != null && historyDoc.IsSingleTable)
                {
                    // Names are compared trimmed and case-insensitively, so " Orders" and "orders"
                    // count as duplicates.
                    if (historyDoc.TableName.Trim().Equals(currentDocTableName, StringComparison.InvariantCultureIgnoreCase))
                        return true;
                }
            }

            return false;
        }

        private bool ReadLockState()
        {
            return hasFailures;
        }

        private bool HasSharedTags()
        {
            // Builds a pool of the tags used by every other history document, then checks whether
            // any tag of this document's items is in that pool.
            IList<IDocument> allDocuments = new HistEditor().LoadAllDocuments();
            List<ITag> allHTagsInTagNameInHistoryItems = new List<ITag>();

            foreach (IDocument doc in allDocuments)
            {
                var hDoc = doc as HistoryDocument;
                if (hDoc != null && hDoc.FullName != Document.FullName)
                {
                    allHTagsInTagNameInHistoryItems.AddRange(ResolveTagsForItems(hDoc.Items));
                }
            }

            List<ITag> tagsOfHistoryItems = ResolveTagsForItems(System.Linq.Enumerable.ToList<HistoryItem>(historyItems));

            foreach (ITag tag in tagsOfHistoryItems)
            {
                // Contains relies on ITag equality, and the first match ends the search.
                if (allHTagsInTagNameInHistoryItems.Contains(tag))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Resolves each item's tag name as an "@"-prefixed tag expression and collects every ITag
        /// reachable from the result. Items with empty names, expressions with an error, or results
        /// of other types add nothing; the returned list is never null.
        /// </summary>
        List<ITag> ResolveTagsForItems(List<HistoryItem> items)
        {
            List<ITag> tags = new List<ITag>();
            if (items != null)
            {
                foreach (HistoryItem item in items)
                {

                    if (!string.IsNullOrEmpty(item.TagName))
                    {
                        GeneralTagEnumerator tagEnumerator = new GeneralTagEnumerator("@" + item.TagName, null);
                        ITypeString tagValue = null;
                        if (tagEnumerator.MoveNext())
                        {
                            // Only the first token is looked up, and only when it parsed with no
                            // error.
                            if (tagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                            {
                                tagValue = tagEnumerator.FindTag(tagEnumerator.Current);
                            }
                        }
                        if (tagValue is ITag)
                        {
                            TagManager.GetAllITags(tagValue, tags);
                        }
                        else if (tagValue is AbstractVector)
                        {
                            TagManager.GetAllITags(tagValue, tags);
                        }
                        else if (tagValue is TagManager)
                        {
                            TagManager.GetAllITags(tagValue, tags);
                        }
                        // Each item's enumerator is disposed once its lookup is done.
                        tagEnumerator.Dispose();
                    }

                }
            }
            return tags;
        }


        /// <summary>
        /// Applies the same single-expression resolution as ResolveTagsForItems to one name string
        /// and returns a new list, which is empty when nothing resolves.
        /// </summary>
        private List<ITag> ResolveTagsFromName(string script)
        {
            List<ITag> all = new List<ITag>();
            GeneralTagEnumerator e = new GeneralTagEnumerator("@" + script, null);
            ITypeString result = null;
            if (e.MoveNext())
            {
                if (e.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                {
                    result = e.FindTag(e.Current);
                }
            }
            if (result is ITag)
            {
                TagManager.GetAllITags(result, all);
            }
            else if (result is AbstractVector)
            {
                TagManager.GetAllITags(result, all);
            }
            else if (result is TagManager)
            {
                TagManager.GetAllITags(result, all);
            }
            e.Dispose();
            return all;
        }
        
    }
}
