using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Editors;
using Editors.Controls;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;

namespace OPCUAClientEditor
{
	public partial class OPCUAView : ICommunicationView
	{
		// Returns the tag of the given TagIntegrationOpcUaItem, adds it to the TagsDocument if not there yet
		// item: TagIntegrationOpcUaItem to add
		// tagsDocument: TagsDocument to add tag to
		private ITagComm ResolveOpcUaTag(TagIntegrationOpcUaItem item, string tagsDocument)
		{
			if (string.IsNullOrEmpty(item?.TagName))
				return null;

			// Convert '.' to '_' in TagName
			var tagName = SanitizeTagName(item.TagName);
			if (!EnsureTagsDocumentLoaded(tagsDocument))
				return null;

			// Do not add already existing tags
			var existingTag = FindTagComm(item.TagName);
			// A dummy tag counts as missing, so a real tag is created in its place.
			if (existingTag != null && !TagManager.IsDummyTag((ITypeString)(existingTag as ITag)))
				return existingTag;

			var arrayDim = GetPropertyInt(item, "__ArrayDimension");
			var arraySize1 = GetPropertyInt(item, "__ArraySize1");
			var arraySize2 = GetPropertyInt(item, "__ArraySize2");
			var arraySize3 = GetPropertyInt(item, "__ArraySize3");
			// A negative dimension is treated as a scalar tag.
			int arrayDims = arrayDim > 0 ? arrayDim : 0;
			string error = string.Empty;
			var result = TagManager.SaveNewTag(
				tagName,
				item.TagType,
				tagsDocument,
				arrayDims,
				arraySize1,
				arraySize2,
				arraySize3,
				false,
				ref error);
			// A failure with no error text returns null without a message.
			if (!result && !string.IsNullOrEmpty(error))
			{
				MessageBox.Show(error, "OPC UA Tag Integration", MessageBoxButton.OK, MessageBoxImage.Error);
			}

			if (!result)
				return null;

			var tag = TagManager.GetRuntimeTagFromTagName(tagName);

			// For array tags return the first element
			if (arrayDims == 1 && tag is Vector1Dim vector1 && vector1.Size1.ValueInt > 0)
				return vector1[0] as ITagComm;

			if (arrayDims == 2 && tag is Vector2Dim vector2 && vector2.Size1.ValueInt > 0 && vector2.Size2.ValueInt > 0)
				return vector2[0, 0] as ITagComm;

			if (arrayDims == 3 && tag is Vector3Dim vector3 && vector3.Size1.ValueInt > 0 && vector3.Size2.ValueInt > 0 && vector3.Size3.ValueInt > 0)
				return vector3[0, 0, 0] as ITagComm;

			return tag as ITagComm;
		}

		// Load a given tags document if not already loaded yet
		// Returns true if successful, false otherwise
		private bool EnsureTagsDocumentLoaded(string tagsDocument)
		{
			// No document specified, just return
			if (string.IsNullOrEmpty(tagsDocument))
				return false;

			// Return if document exists
			if (TagManager.GetManager(tagsDocument, false) != null)
				return true;

			// Load the given document
			var loc = Paths.AppendTagsPath(tagsDocument + ".tg");
			loc = loc.Replace('/', System.IO.Path.DirectorySeparatorChar);
			if (File.Exists(loc))
			{
				// The document is only reloaded if the file exists, so the manager is looked up
				// again afterwards.
				TagManager.ReloadPersistent(loc, false, null);
			}

			// Check again in internally managed documents
			var result = TagManager.GetManager(tagsDocument, false) != null;

			// No result, display error message
			if (result == false)
			{
				MessageBox.Show(string.Format("Could not load tags document '{0}'.", tagsDocument), "OPC UA Tag Integration", MessageBoxButton.OK, MessageBoxImage.Error);
			}

			return result;
		}

		// Get TagName from TagIntegrationOpcUaItem, converted unless one of the keep options is set
		private string GetLookupTagName(TagIntegrationOpcUaItem item, bool keepArrayBrackets, bool keepDots)
		{
			if (item == null)
				return string.Empty;

			// Either flag returns the raw name, keeping both brackets and dots.
			if (keepArrayBrackets || keepDots)
				return item.TagName;

			return SanitizeTagName(item.TagName);
		}

		// Tag names do not allow array brackets or dots, so replace '[', ']' and '.' with '_'
		private string SanitizeTagName(string tagName)
		{
			if (string.IsNullOrEmpty(tagName))
				return tagName;

			// "Motor[2].Speed" becomes "Motor_2__Speed".
			return tagName.Replace('[', '_').Replace(']', '_').Replace('.', '_');
		}

		private bool IsTagPathResolvable(string nodeName, HashSet<string> subItems)
		{
			if (string.IsNullOrEmpty(nodeName))
				return false;

			var iFirstPt = nodeName.IndexOf('.');
			// No dot, or a leading dot, means there is no tag segment to check.
			if (iFirstPt <= 0)
				return false;

			var tagName = nodeName.Substring(0, iFirstPt);
			// Check if tag name has sub items
			if (subItems != null && subItems.Contains(tagName))
				return true;

			// Check if tag name is already known
			var otag = TagManager.GetRuntimeTagFromTagName(tagName);
			return otag != null && !TagManager.IsDummyTag(otag);
		}

		// Update or add TagName in tag list view's Item column
		private void UpdateTagListItem(string tagName, string link)
		{
			var cache = new InstanceCache();
			cache.searchText = tagName;
			if (string.IsNullOrEmpty(cache.searchText))
				return;

			var tgListItem = TGrid.oTagsList.FirstOrDefault(cache.MatchesTag);
			if (tgListItem != null)
			{
				// An unchanged link returns early, so no change event is raised.
				if (tgListItem.Item == link)
					return;

				// The old value is cloned and the change event raised before Item is overwritten.
				// That way the recorded old value still holds the previous link.
				TGrid.EditingItem = tgListItem;
				TGrid.AddItemToUpdate(tgListItem);
				TGrid.ItemOldValue = tgListItem.Clone() as TagsListItem;
				TGrid.RaiseOnChangeEvent(TGAction.Replaced);
				tgListItem.Item = link;
			}
			else
			{
				tgListItem = new TagsListItem() { Tag = cache.searchText, Item = link };
				TGrid.AddItemToUpdate(tgListItem);
				TGrid.oTagsList.Add(tgListItem);
				TGrid.RaiseOnChangeEvent(TGAction.New);
			}
		}

		private ITagComm FindTageByName(string arguments)
		{
			if (string.IsNullOrEmpty(arguments))
				return null;

			var dotIndex = arguments.IndexOf('.');
			// There must be text on both sides of the first dot, as in "A.B".
			if (dotIndex <= 0 || dotIndex >= arguments.Length - 1)
				return null;

			var partialArgName = arguments.Substring(0, dotIndex);
			var memberPath = arguments.Substring(dotIndex + 1);
			var tag = TagManager.GetRuntimeTagFromTagName(partialArgName);
			// A first segment such as "Arr[1]" is not a plain tag name, so the element is resolved
			// through FindTagComm instead.
			if ((tag == null || TagManager.IsDummyTag(tag)) && partialArgName.EndsWith("]", StringComparison.Ordinal))
				tag = FindTagComm(partialArgName) as ITypeString;

			// Only structured tags have members; any other tag gives null.
			var manager = tag as TagManager;
			if (manager == null)
				return null;

			var result = ResolveTagMember(manager, memberPath);
			var tagComm = result as ITagComm;
			if (tagComm != null && !TagManager.IsDummyTag((ITypeString)(result as ITag)))
				return tagComm;

			return null;
		}

		private object ResolveTagMember(object arg, string memberPath)
		{
			if (arg == null || string.IsNullOrEmpty(memberPath))
				return null;

			foreach (string specArg in SplitMemberPath(memberPath))
			{
				if (string.IsNullOrEmpty(specArg))
					continue;

				var memberName = specArg;
				int[] indices = null;
				// May be an array
				var index = specArg.IndexOf('[');
				// Brackets count only when the segment ends with "]"; otherwise the whole segment
				// is the member name.
				if (index >= 0 && specArg.EndsWith("]", StringComparison.Ordinal))
				{
					memberName = specArg.Substring(0, index);
					indices = ParseIndices(specArg.Substring(index));
				}

				// A segment like "[2]" has an empty member name, so it indexes the current value
				// directly.
				if (!string.IsNullOrEmpty(memberName))
				{
					var manager = arg as TagManager;
					if (manager == null)
						return null;

					arg = manager.GetTagByFullName(memberName);
					if (arg == null || TagManager.IsDummyTag((ITypeString)(arg as ITag)))
						return null;
				}

				if (indices != null)
				{
					arg = ReadTagValue(arg, indices);
					if (arg == null || TagManager.IsDummyTag((ITypeString)(arg as ITag)))
						return null;
				}
			}

			return arg;
		}
	}
}
