/*
 * Validates the tag references of history items and reacts to document property changes. A TagName
 * change on an item marks the document dirty, removes filtered items and re-runs validation, which
 * writes an error text onto each failing item. Changes to storage-related properties also request
 * a table check on start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace HistoryEditor
{
	public partial class HistoryView : ScrollViewer
	{
		#region Private methods
		private void ValidateTags()
		{
			try
			{
				if (hasConnectionItems)
					return;

				// Set to true whenever an item receives an error; clearing an error does not set
				// it.
				hasChanges = false;

				// Shared across all items, so only the first item that resolves to a given tag
				// passes; later items with that tag get "Duplicated Tag".
				HashSet<Kernel.Tag.ITag> duplicated = new();

				foreach (var item in historyItems)
				{
					if (string.IsNullOrEmpty(item.TagName))
						continue;

					var tags = document.GetItemITags(item.TagName);

					if (tags.Count == 0)
					{
						item.Error = "Tag doesn't exists";
						hasChanges = true;
						continue;
					}
					if (tags.Count == 1 && tags[0].AtomicName == "Invalid Tag")
					{
						item.Error = "Invalid Tag";
						hasChanges = true;
						continue;
					}

					bool found = false;
					foreach (var tag in tags)
					{
						if (duplicated.Contains(tag))
						{
							found = true;
						}
						else
						{
							duplicated.Add(tag);
						}
					}

					if (found)
					{
						item.Error = "Duplicated Tag";
						hasChanges = true;
						continue;
					}

					// Strips commas, dots, brackets and whitespace before the character check, so
					// "A.B [1]" is checked as "AB1".
					var cleanTag = Regex.Replace(item.Tag, @"[,\.\[\]\s]", "");

					if (cleanTag.Any(IsInvalidTagChar))
					{
						item.Error = "Invalid Tag";
						hasChanges = true;
						continue;
					}

					if (!string.IsNullOrEmpty(item.Error))
						item.Error = string.Empty;
				}
			}
			catch
			{
			}
		}
		private void Document_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Notifications about path, name, validity and dirty state skip dirty marking but
			// still reach the commit below.
			if (e.PropertyName != "IsValid"
				&& e.PropertyName != "IsDirty"
				&& e.PropertyName != "Name"
				&& e.PropertyName != "Path"
				&& e.PropertyName != "FullName"
				&& e.PropertyName != "RelativeFolder"
				&& e.PropertyName != "Folder")
			{
				if (e.PropertyName == "TagName"
					|| e.PropertyName == "Tag"
					|| e.PropertyName == "StoreQuality"
					|| e.PropertyName == "HistoryType"
					|| e.PropertyName == "TableType"
					|| e.PropertyName == "TsFormatTypeIndex"
					|| e.PropertyName == "DatabaseConnection"
					|| e.PropertyName == "TableName")
				{
					Document.DefaultItem.CheckTablesOnStart = true;
				}

				Document.IsDirty = true;

				if (e.PropertyName == "TagName" && sender is HistoryItem)
				{
					RemoveFilteredItems();
					ValidateTags();
				}
			}

			TryCommitItem(null);
			EndCellEdit();
		}

		#endregion
	}
}
