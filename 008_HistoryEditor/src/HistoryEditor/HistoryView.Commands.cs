/*
 * Runs the editor's menu commands for a history document. A save command shows a progress popup
 * for large lists, pushes pending edits into the item list, checks whether saving is allowed,
 * writes the document, notifies the hosting dock and clears undo history. Other commands call
 * their own handlers. Every command ends by removing filtered items and committing the pending
 * item. Helper methods find the tags that items reference and compare them, and a document's table
 * name, with the other history documents.
 */
using Editors;
using HistoryEditor.DockableContent;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Kernel;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using Kernel.Helpers;
using Memento;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using WPFHelpers.Dialogs;
using ConfigSuite.ProjectSettings;

namespace HistoryEditor
{
    /// <summary>
    /// Interaction logic for HistoryView.xaml
    /// </summary>
    public partial class HistoryView : System.Windows.Controls.ScrollViewer
    {
		public void MenuCommand(string cmd)
		{
			switch (cmd) {
				case "SaveAs":
				case "Save":
				case "SaveAll":
					// The popup is started here before the save check runs, so each branch below
					// closes it again.
					BeginSaveProgress();
					UpdateData();
					if (cmd == "SaveAs" ? CanSaveAs() : CanSave())
					{
						EndSaveProgress();
						if (cmd == "SaveAs")
						{
							this.document.SaveAs(this.HistoryItems);
						}
						else
						{
							this.document.Save(this.HistoryItems);
						}

						// After a save, the default item's timestamp format index becomes the
						// view's current one.
						if (this.document.DefaultItem != null)
						{
							this.tsFormatIndex = this.document.DefaultItem.TsFormatIndex;
						}

						// The dock is found two levels up, view then Grid then HistoryDock, and is
						// notified only if that layout is present.
						Grid g = this.Parent as Grid;

						if (g != null)
						{
							HistoryDock d = g.Parent as HistoryDock;

							if (d != null)
							{
								d.onSaved(this, new EventArgs());
							}
						}

						// Undo and redo steps are cleared only after a successful save, so a
						// refused save keeps them.
						this.undoRedoHistory.Clear();
					}
					else
					{
						EndSaveProgress();
					}
					break;

				case "Redo":
					Redo();
					break;
				case "Undo":
					Undo();
					break;
				case "ImportHistory":
					ImportHistory();
					break;
				case "ExportHistory":
					ExportHistory();
					break;
				case "RemoveHistory":
					RemoveHistory();
					break;
				case "InsertHistory":
					InsertHistory();
					break;
			}

			// This runs after every command, including unknown ones that match no case.
			RemoveFilteredItems();
			TryCommitItem(null);
		}

		private List<ITag> CollectTags(List<HistoryItem> items)
		{
			List<ITag> result = new List<ITag>();
			if (items != null)
			{
				foreach (HistoryItem item in items)
				{
					if (!string.IsNullOrEmpty(item.TagName))
					{
						// Each tag name gets an "@" prefix to form a tag expression, and only its
						// first token is resolved, if that token parsed without error.
						GeneralTagEnumerator enumerator = new GeneralTagEnumerator("@" + item.TagName, null);
                        ITypeString tag = null;
						if (enumerator.MoveNext() && enumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
						{
							tag = enumerator.FindTag(enumerator.Current);
						}
						// Single tags, vectors and tag managers are all expanded by GetAllITags
						// into the flat result, so one item may add many tags and the same tag may
						// appear more than once.
						if (tag is ITag)
						{
							TagManager.GetAllITags(tag, result);
						}
						else if (tag is AbstractVector)
						{
							TagManager.GetAllITags(tag, result);
						}
						else if (tag is TagManager)
						{
							TagManager.GetAllITags(tag, result);
						}
						enumerator.Dispose();
					}
				}
			}
			return result;
		}

		private bool HasMatchingTableDocument()
		{
			if (this.Document == null || !this.Document.IsSingleTable)
				return false;
			// Names are trimmed and compared without regard to case, so "Table1 " in another
			// document matches "table1" here.
			if (this.Document.DefaultItem == null || string.IsNullOrWhiteSpace(this.Document.TableName))
				return false;

			string tableName = this.Document.TableName.Trim();
			IList<IDocument> documents = new HistEditor().LoadAllDocuments();
			foreach (IDocument d in documents)
			{
				// Documents are skipped by full name, so the open document is never matched
				// against itself.
				if (d == null || d.FullName == this.Document.FullName)
					continue;

				HistoryDocument hDoc = d as HistoryDocument;
				if (hDoc != null && hDoc.IsSingleTable && hDoc.TableName.Trim().Equals(tableName, StringComparison.InvariantCultureIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		private bool IsReady()
		{
			return this.hasChanges;
		}

		private bool HasSharedTags()
		{
			IList<IDocument> documents = new HistEditor().LoadAllDocuments();
			List<ITag> otherTags = new List<ITag>();
			foreach (IDocument d in documents)
			{
				if (d == null || d.FullName == this.Document.FullName)
					continue;

				HistoryDocument hDoc = d as HistoryDocument;
				if (hDoc != null)
					otherTags.AddRange(CollectTags(hDoc.Items));
			}

			// Returns true when any tag of this document is also used by another history document,
			// as judged by the list's Contains check.
			foreach (ITag tag in CollectTags(this.historyItems.ToList()))
			{
				if (otherTags.Contains(tag))
					return true;
			}
			return false;
		}

		public bool CanSaveAs()
		{
			// Saving as is refused, with a warning box and a logged error, when there is more than
			// one item or the single item has a tag name; an empty list or one untagged item
			// passes.
			if (this.historyItems != null &&
				(this.historyItems.Count > 1 || (this.historyItems.Count == 1 && !string.IsNullOrEmpty(this.historyItems[0].TagName))))
			{
				CustomMessageBox.Show(StringTable.Hist_Error_SameName, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new Kernel.Messages.MessageData(StringTable.HistoryView_SaveAs_Error, this.Document.FullNameDocument, this.Document.GetEditorReference()));
				return false;
			}
			return true;
		}

		private void BeginSaveProgress()
		{
			// The popup appears only for more than 100 items, and EndSaveProgress closes it under
			// the same count check.
			if (HistoryItems.Count > 100)
			{
				ProgressBarPopup.Start(StringTable.OpenDocEngPasswordDlg_SavingDocMsg, 0d, 0d, true);
			}
		}

		private void EndSaveProgress()
		{
			if (this.HistoryItems == null)
				return;

			if (HistoryItems.Count > 100)
			{
				ProgressBarPopup.Close();
			}
		}
    }
}
