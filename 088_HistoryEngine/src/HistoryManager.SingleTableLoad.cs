using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using HistoryEditor;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;

namespace HistoryEngine
{
	/// <summary>
	/// Manages everything about the history items
	/// </summary>
	public partial class HistoryManager
	{
		#region Helper Functions

		/// <summary>
		/// Writes the pending history items.
		/// The items are grouped by their target file first; every file name starts with
		/// the device name followed by an underscore.
		/// </summary>
		private void WriteHistoryItems(object sender, DoWorkEventArgs e)
		{
			var pendingItems = e.Argument as Dictionary<string, List<Kernel.History.HistoryItem>>;

			// Group the history items by the file they belong to
			var itemsByFile = new Dictionary<string, List<Kernel.History.HistoryItem>>();
			foreach (var entry in pendingItems)
			{
				foreach (var historyItem in entry.Value)
				{
					var fileName = BuildFileName(entry.Key, historyItem.Timestamp);
					// Readings from different keys that map to the same file share one list.
					if (!itemsByFile.ContainsKey(fileName))
						itemsByFile.Add(fileName, new List<Kernel.History.HistoryItem>());
					itemsByFile[fileName].Add(historyItem);
				}
			}

			// Iterate over all files
			foreach (var hist1 in itemsByFile)
			{
				// We need the device
				var device = hist1.Key.Substring(0, hist1.Key.LastIndexOf('_'));
				// The device is the file name up to its last underscore; files whose device has no
				// runtime tag are skipped.
				var runTimeTag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(device) as Kernel.Tag.ITag;
				if (runTimeTag == null)
					continue;

				try
				{
					foreach (var hist in hist1.Value)
					{
						var history = new Kernel.History.HistoryEngItem(runTimeTag);
						var item = hist;
						history.Value = item.Value;
						history.Quality = item.Quality;
						// The timestamp is stored as ticks.
						history.Timestamp = item.Timestamp.Ticks;
						HistoryItem item1;
						// The lookup key is the upper-cased device name; if nothing is found,
						// item1 stays at its default and is still passed on.
						HistoryItems.TryGetValue(device.ToUpper(), out item1);
						WriteHistoryItemOnDisk(item1, history, device);
					}
				}
				catch (Exception ex)
				{
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, hist1.Key + ": " + ex.Message);
				}
			}
		}
		#endregion

		/// <summary>
		/// Collects the tags recorded by the <paramref name="doc"/> and registers the document for each device name
		/// </summary>
		/// <param name="doc"></param>
		public void LoadSingleTable(HistoryDocument doc)
		{
			List<Kernel.Tag.ITag> list;

			if (doc is null) return;

			#region Get Tags from Dict
			if (DocumentTags == null)
				DocumentTags = new ConcurrentDictionary<HistoryDocument, List<Kernel.Tag.ITag>>();

			// Each document's tag list is built once and cached, so later calls reuse it without
			// logging again.
			if (!DocumentTags.TryGetValue(doc, out list))
			{
				list = new List<Kernel.Tag.ITag>();
				foreach (var item in doc.Items)
				{
					if (string.IsNullOrEmpty(item.Tag) == false)
					{
						var originalTag = TagManager.GetRuntimeTagFromTagName(item.Tag);

						// Dummy tags are logged as invalid and contribute nothing.
						if (TagManager.IsDummyTag(originalTag))
						{
							var message = string.Format(StringTable.HistoryManager_InvalidTag, item.Tag, doc.Name);
							RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, message);
							continue;
						}

						List<Kernel.Tag.ITag> cTags;
						if (originalTag is Kernel.Tag.ITag iTag)
						{
							// it's a base tag
							cTags = new List<Kernel.Tag.ITag>() { iTag };
						}
						else if (originalTag is Kernel.Tag.AbstractVector vector)
						{
							// the ChildrenTags for Vector Support
							cTags = vector.GetTags().Where(i => false == ((Kernel.Tag.ITag)i).Name.ValueString.Contains('/')).Select(i => (Kernel.Tag.ITag)i).ToList();
						}
						else
						{
							continue;
						}
						// A vector contributes only its children whose names contain no '/'.
						list.AddRange(cTags);
					}
					else if (string.IsNullOrEmpty(item.TagName) == false)
					{
						// An entry that has a TagName but no Tag is logged as invalid and skipped.
						var message = string.Format(StringTable.HistoryManager_InvalidTag, item.TagName, doc.Name);
						RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, message);
					}
				}

				DocumentTags.TryAdd(doc, list);
			}
			#endregion

			if (DocumentsByName == null)
				DocumentsByName = new ConcurrentDictionary<string, HistoryDocument>();

			foreach (var tag in list)
			{
				// For a name containing '/', the part after the first slash is the key, so "A/B/C"
				// registers as "B".
				var name = tag.Name.ValueString.Contains('/')
					? tag.Name.ValueString.Split('/', StringSplitOptions.None)[1]
					: tag.Name.ValueString;
				// The first document registered for a name keeps it, and later documents never
				// replace it.
				if (!DocumentsByName.ContainsKey(name))
					DocumentsByName.TryAdd(name, doc);
			}
		}
	}
}
