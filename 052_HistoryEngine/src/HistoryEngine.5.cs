/*
 * Applies runtime changes to history configuration and rebinds history documents to live tags.
 * Deadband, history type and history setting updates go to the history manager only when one is
 * set. The other methods look up a history document by name, then subscribe or unsubscribe its
 * items' tag bindings and save triggers, bind frequency or trigger events, and load or check table
 * state. RefreshHistoryDocument unregisters a document's items and then registers them again
 * before refreshing its tables. Reloading logs before and after the base reload and restarts the
 * tag remover.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using HistoryEditor;
using HistoryEditor.Utils;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
#endregion

namespace HistoryEngine
{
	#region HistoryEngine

	/// <summary>
	/// HistoryEngine
	/// </summary>
	public partial class HistoryEngine : AbstractEngine
	{
		#region Public methods

		/// <summary>
		/// Evaluate tag deadband update
		/// </summary>
		/// <param name="tagNameDBDictionary">Dictionary tag, new deadband</param>
		private void SetTagDeadbands(Dictionary<string, double> tagNameDBDictionary)
		{
			// Without a history manager the update is dropped silently; the next two methods use
			// the same guard.
			if (null != this.historyManager)
			{
				this.historyManager.UpdateTagsDeadband(tagNameDBDictionary);
			}
		}

		/// <summary>
		/// Evaluate tag history type update
		/// </summary>
		/// <param name="TagName">Tag</param>
		/// <param name="HistType">True: continuous - False: event</param>
		/// <param name="command">override / set / reset</param>
		private void SetHistoryType(List<string> TagName, bool HistType, string command)
		{
			if (null != this.historyManager)
			{
				// The command string is passed through unchanged; this method does not check its
				// value.
				this.historyManager.UpdateHistoryType(TagName, HistType, command);
			}
		}

		/// <summary>
		/// Evaluate tag history setting update
		/// </summary>
		/// <param name="TagName">Tags</param>
		/// <param name="HistType">True: continuous - False: event</param>
		/// <param name="HistFreq">Setted FrequencyHistory</param>
		private void SetHistorySettings(List<string> TagName, bool HistType, int HistFreq)
		{
			if (null != this.historyManager)
			{
				this.historyManager.UpdateHistorySettings(TagName, HistType, HistFreq);
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Open History File or update tag trigger
		/// </summary>
		/// <param name="DocName">History file</param>
		/// <param name="LoadAction">true: open history document / false: update tag trigger</param>
		/// <param name="Tags">Tags</param>
        private void ApplyToMatchingItems(string DocName, bool LoadAction, List<string> Tags)
        {
            // Nothing happens when no history document matches DocName.
            HistoryDocument _hDocument = HistoryUtil.GetHistoryDocument(DocName);
			if (null != _hDocument)
			{
				foreach (HistoryItem _hItem in _hDocument.Items)
				{
					// An item is processed only when its tag name equals an entry of Tags; the
					// comparison is case-sensitive, and a null Tags list makes FirstOrDefault
					// throw.
					if (null != Tags.FirstOrDefault(r => r.Equals(_hItem.TagName)))
					{
						this.ProcessHistoryItem(_hDocument, _hItem, LoadAction);
					}
				}
				// The save expression is loaded once, after every matching item has been
				// processed, and only when opening.
				if (LoadAction)
				{
					_hDocument.LoadSaveExpression(this);
				}
			}
		}

        #endregion

        /// <summary>
        /// Evaluate Tags and Change Expression per frequency
        /// </summary>
        /// <param name="DocName"></param>
        /// <param name="LoadAction">True: load / False: remove</param>
        /// <param name="Flag">Trigger kind</param>
        /// <param name="LoadFrequency">Tag reference, prefixed with '@', holding the frequency</param>
        private void ApplyTagFrequency(string DocName, bool LoadAction, int Flag, string LoadFrequency)
        {
            HistoryDocument _hDocument = HistoryUtil.GetHistoryDocument(DocName);
            // An unknown document name ends the call with no change.
            if (null == _hDocument)
            {
                return;
            }
            if (LoadAction)
            {
                // When loading, the save expression is loaded before any item is bound.
                _hDocument.LoadSaveExpression(this);
            }

            // _h1 stays null unless loading and LoadFrequency starts with '@' and resolves to a
            // runtime ITag that is not a dummy tag; it then holds that tag's current value string,
            // so "@Freq" whose tag reads "10" gives _h1 "10".
            String _h1 = null;
            if (LoadAction && null != LoadFrequency && LoadFrequency.StartsWith('@'))
            {
                ITypeString tag = TagManager.GetRuntimeTagFromTagName(LoadFrequency);
                if (null != tag)
                {
                    if (!TagManager.IsDummyTag(tag))
                    {
                        ITag _hisTag = tag as ITag;
                        if (null != _hisTag)
                        {
                            _h1 = _hisTag.Value.ValueString;
                        }
                    }
                }
            }

            foreach (HistoryItem _hItem in _hDocument.Items)
            {
                // Items with no tag name, or whose tag does not resolve at runtime, are skipped.
                if ((!string.IsNullOrEmpty(_hItem.TagName)))
                {
                    ITypeString _itemTag = TagManager.GetRuntimeTagFromTagName(_hItem.TagName);
                    if (null != _itemTag)
                    {
                        // The save trigger is subscribed or unsubscribed for every resolved item,
                        // whatever Flag is.
                        this.SubscribeSaveTrigger(_hDocument, _hItem, _itemTag, LoadAction);
                        // Flag 0 updates each item's tag binding. Flag 1 copies the frequency
                        // value into each item's TimeFrequency, but only when loading and a value
                        // was read. Any other Flag does nothing more per item.
                        if (Flag == 0)
                        {
                            this.UpdateTagBinding(_hDocument, _hItem, _itemTag, LoadAction);
                        }
                        else if (Flag == 1 && LoadAction && null != _h1)
                        {
                            _hItem.TimeFrequency = _h1;
                        }
                    }
                }
            }

            // At document level Flag 1 binds time-frequency events, any Flag above 1 binds trigger
            // events, and 0 or a negative Flag binds none.
            if (Flag == 1)
            {
                this.BindTimeFrequencyEvents(_hDocument, LoadAction);
            }
            else if (Flag > 1)
            {
                this.BindTriggerEvents(_hDocument, LoadAction);
            }

            // A frequency timer is created only when _h1 was read, which can only happen when
            // LoadAction was true.
            if (null != _h1 && null != this.historyManager)
            {
                this.historyManager.timerCreateByTagFrequency(_hDocument, this);
            }
        }

        /// <summary>
        /// Reload items and table settings of a history document.
        /// </summary>
        /// <param name="DocumentName"></param>
        /// <param name="HistorySetting"></param>
        /// <param name="TypeStorage"></param>
        /// <param name="LoadAction"></param>
        private void RefreshHistoryDocument(string DocumentName, int HistorySetting, string TypeStorage, bool LoadAction)
        {
            HistoryDocument _hDocument = HistoryUtil.GetHistoryDocument(DocumentName);
            // A missing document or DefaultItem ends the refresh with no change.
            if (null == _hDocument || null == _hDocument.DefaultItem)
            {
                return;
            }
            // A default item with history type 0 stops the refresh before anything is
            // unregistered.
            if (_hDocument.DefaultItem.HistoryType == 0)
            {
                return;
            }
            // Items are unbound using the manager's current copy of the document, then bound again
            // from the document just looked up.
            this.UnregisterDocumentItems(_hDocument);
            this.RegisterDocumentItems(_hDocument);
            // Registration above runs even without a manager; only the table updates below need
            // it.
            if (null == this.historyManager)
            {
                return;
            }
            this.historyManager.UpdateActiveHistoryDocuments(_hDocument);
            // Single-table documents have their table loaded and then checked; other documents get
            // a per-tag table check.
            if (_hDocument.IsSingleTable)
            {
                this.historyManager.LoadSingleTable(_hDocument);
                this.historyManager.CheckSingleTable(_hDocument, true);
            }
            else
            {
                this.historyManager.CheckOneTablePerTag(_hDocument);
            }
        }

        /// <summary>
        /// Remove and Unload Items from document
        /// </summary>
        /// <param name="Document">History Document</param>
        private void UnregisterDocumentItems(HistoryDocument Document)
        {
            // Without documentEvents or a history manager nothing is unbound.
            if (null == this.documentEvents || null == this.historyManager)
            {
                return;
            }

            // The manager's copy, found by FullName, decides the table unload, the trigger events
            // and the list removal, while the loop below walks the items of the passed Document.
            HistoryDocument _document = this.historyManager.GetCurrentDocument(Document.FullName);
            if (null == _document)
            {
                return;
            }

            if (null != this.historyManager && _document.TableType == 1)
            {
                this.historyManager.UnloadSingleTable(_document);
            }

            foreach (HistoryItem _historyItem in Document.Items)
            {
                if (!string.IsNullOrEmpty(_historyItem.TagName))
                {
                    // Each tagged item drops its status handler and, when its tag resolves, its
                    // tag binding.
                    _historyItem.UnregisterOnCheckDocumentStatus(new HistoryItem.CheckDocumentStatusHandler(Document.EvaluateSaveTrigger));
                    ITypeString _tag = TagManager.GetRuntimeTagFromTagName(_historyItem.TagName);
                    if (null != _tag)
                    {
                        this.UpdateTagBinding(Document, _historyItem, _tag, false);
                    }
                }
            }

            // Trigger events are unbound and the document is removed from the manager's list only
            // after all its items are released.
            this.BindTriggerEvents(_document, false);
            this.historyManager.RemoveDocumentLis(_document);
        }

        /// <summary>
        /// Register and Load Items of document
        /// </summary>
        /// <param name="Document">History Document</param>
        private void RegisterDocumentItems(HistoryDocument Document)
        {
            // A null document is ignored.
            if (null == Document)
            {
                return;
            }

            // With TableType 1 the single table is loaded before any item is registered.
            if (null != this.historyManager && Document.TableType == 1)
            {
                this.historyManager.LoadSingleTable(Document);
            }
            if (null != this.historyManager)
            {
                this.historyManager.LoadSaveIsEnabled(Document, this);
            }
            // Trigger events are bound before the item loop, whereas unregistering unbinds them
            // after it.
            this.BindTriggerEvents(Document, true);

            foreach (HistoryItem _historyItem in Document.Items)
            {
                if (!string.IsNullOrEmpty(_historyItem.TagName))
                {
                    _historyItem.RegisterOnCheckDocumentStatus(new HistoryItem.CheckDocumentStatusHandler(Document.EvaluateSaveTrigger));
                    // Only documents with TableType 0 bind each item's tag here; other table types
                    // only register the status handler.
                    if (Document.TableType == 0)
                    {
                        ITypeString _tag = TagManager.GetRuntimeTagFromTagName(_historyItem.TagName);
                        if (null != _tag)
                        {
                            this.UpdateTagBinding(Document, _historyItem, _tag, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reload Method
        /// </summary>
        protected override void Reloading()
		{
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Engine, string.Format(StringTable.ReloadingEngine, "History"));
            base.Reloading();
			// The tag remover is restarted after the base reload has completed and before the
			// completion message is logged.
			tagRemover.Restart();
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Engine, string.Format(StringTable.ReloadedEngine, "History"));
        }
    }
	#endregion
}
