/*
 * Reconfigures this engine's history documents at runtime and logs its own reload.
 * ApplyHistoryTagItems finds a document by name and, when enabled, resolves a frequency value from
 * an '@' tag. It then updates the save trigger of each named item whose runtime tag exists, and by
 * mode applies default tag handling or the frequency, before binding frequency or trigger events.
 * RefreshHistoryDocument rebuilds a document by detaching the manager's current copy and attaching
 * the given one, then reloads or checks its tables.
 */
namespace HistoryEngine
{
	public partial class HistoryEngine : Kernel.Engine.AbstractEngine
	{
		private void ApplyHistoryTagItems(string documentName, bool enabled, int mode, string frequencyTagName)
		{
			HistoryEditor.HistoryDocument document = HistoryEditor.Utils.HistoryUtil.GetHistoryDocument(documentName);
			if (document == null)
			{
				return;
			}

			if (enabled)
			{
				document.LoadSaveExpression(this);
			}

			string timeFrequency = null;
			// The frequency is read only when enabled and the tag name starts with '@'. A missing
			// or dummy tag, or one that is not an ITag, leaves timeFrequency null, so item
			// frequencies stay unchanged and no timer is created below.
			if (enabled && frequencyTagName != null && frequencyTagName.StartsWith('@'))
			{
				Kernel.Tag.ITypeString frequencyTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(frequencyTagName);
				if (frequencyTag != null && !Kernel.Tag.TagManager.IsDummyTag(frequencyTag))
				{
					Kernel.Tag.ITag valueTag = frequencyTag as Kernel.Tag.ITag;
					if (valueTag != null)
					{
						timeFrequency = valueTag.Value.ValueString;
					}
				}
			}

			foreach (HistoryEditor.HistoryItem item in document.Items)
			{
				if (string.IsNullOrEmpty(item.TagName))
				{
					continue;
				}

				Kernel.Tag.ITypeString itemTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(item.TagName);
				if (itemTag == null)
				{
					continue;
				}

				UpdateSaveTrigger(document, item, itemTag, enabled);
				// Mode 0 applies default tag handling to each item, and mode 1 copies the resolved
				// frequency onto each item. Higher modes do nothing per item and only bind trigger
				// events after the loop.
				if (mode == 0)
				{
					ApplyDefaultTag(document, item, itemTag, enabled);
				}
				else if (mode == 1 && enabled && timeFrequency != null)
				{
					item.TimeFrequency = timeFrequency;
				}
			}

			if (mode == 1)
			{
				BindTimeFrequencyEvents(document, enabled);
				if (timeFrequency != null && historyManager != null)
				{
					// A timer is created only in mode 1 with a resolved frequency, and a disabled
					// call never resolves one.
					historyManager.timerCreateByTagFrequency(document, this);
				}
			}
			else if (mode > 1)
			{
				BindTriggerEvents(document, enabled);
			}
		}

		private void RefreshHistoryDocument(string documentName, int mode, string frequencyTagName, bool enabled)
		{
			HistoryEditor.HistoryDocument document = HistoryEditor.Utils.HistoryUtil.GetHistoryDocument(documentName);
			if (document == null)
			{
				return;
			}

			if (document.DefaultItem == null)
			{
				return;
			}

			// Documents whose default item has HistoryType 0 are left untouched.
			if (document.DefaultItem.HistoryType == 0)
			{
				return;
			}

			// Detach runs first, so the manager's current copy, found by full name, drops its item
			// handlers, single table and open-document entry before the given document registers
			// again.
			DetachHistoryDocument(document);
			AttachHistoryDocument(document);
			if (historyManager == null)
			{
				return;
			}

			historyManager.UpdateActiveHistoryDocuments(document);
			// After reattaching, a single-table document has its table loaded and checked, and any
			// other document gets per-tag table checks.
			if (document.IsSingleTable)
			{
				historyManager.LoadSingleTable(document);
				historyManager.CheckSingleTable(document, true);
			}
			else
			{
				historyManager.CheckOneTablePerTag(document);
			}
		}

		private void DetachHistoryDocument(HistoryEditor.HistoryDocument document)
		{
			// Without both the event map and the manager, nothing is undone.
			if (documentEventMap == null || historyManager == null)
			{
				return;
			}

			HistoryEditor.HistoryDocument currentDocument = historyManager.GetCurrentDocument(document.FullName);
			if (currentDocument == null)
			{
				return;
			}

			if (historyManager == null)
			{
				return;
			}

			if (currentDocument.TableType == (int)Kernel.Helpers.HistoryTableType.SingleTable)
			{
				historyManager.UnloadSingleTable(currentDocument);
			}

			foreach (HistoryEditor.HistoryItem item in currentDocument.Items)
			{
				if (string.IsNullOrEmpty(item.TagName))
				{
					continue;
				}

				// This undoes the EvaluateSaveTrigger registration made in AttachHistoryDocument,
				// and default tag handling is then turned off for each item.
				item.UnregisterOnCheckDocumentStatus(new HistoryEditor.HistoryItem.CheckDocumentStatusHandler(currentDocument.EvaluateSaveTrigger));
				Kernel.Tag.ITypeString itemTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(item.TagName);
				if (itemTag != null)
				{
					ApplyDefaultTag(currentDocument, item, itemTag, false);
				}
			}

			BindTriggerEvents(currentDocument, false);
			historyManager.RemoveOpenDocument(currentDocument);
		}

		private void AttachHistoryDocument(HistoryEditor.HistoryDocument document)
		{
			if (document == null)
			{
				return;
			}

			if (historyManager != null && document.TableType == (int)Kernel.Helpers.HistoryTableType.SingleTable)
			{
				historyManager.LoadSingleTable(document);
			}

			if (historyManager != null)
			{
				historyManager.LoadSaveIsEnabled(document, this);
			}
			BindTriggerEvents(document, true);
			foreach (HistoryEditor.HistoryItem item in document.Items)
			{
				if (string.IsNullOrEmpty(item.TagName))
				{
					continue;
				}

				item.RegisterOnCheckDocumentStatus(new HistoryEditor.HistoryItem.CheckDocumentStatusHandler(document.EvaluateSaveTrigger));
				// Every named item is registered for status checks, but default tag handling is
				// applied only for one-table-per-tag documents.
				if (document.TableType != (int)Kernel.Helpers.HistoryTableType.OneTablePerTag)
				{
					continue;
				}

				Kernel.Tag.ITypeString itemTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(item.TagName);
				if (itemTag != null)
				{
					ApplyDefaultTag(document, item, itemTag, true);
				}
			}
		}

		protected override void Reloading()
		{
			Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.History, string.Format(ConfigSuite.Internationalization.StringTable.ReloadingEngine, "History"));
			// The base reload runs between the two log messages, and the tag remover restarts
			// afterwards.
			base.Reloading();
			tagRemover.Restart();
			Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.History, string.Format(ConfigSuite.Internationalization.StringTable.ReloadedEngine, "History"));
		}
	}
}
