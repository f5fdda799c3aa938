/*
 * Undo and redo steps for a tag grid, each reading a row collection at target[index] and its
 * pending-update list at target[index + 1] from the shared ArrayList. Each Restore applies its
 * change to both lists and returns the memento that reverses it. Remove and insert steps hand off
 * to each other, and a replace step hands back a replace, or a remove when it clears the row. Rows
 * are found by itemIndex alone, so a memento holds only while the lists are as they were when it
 * was made.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Editors.Controls;

namespace Memento.Controls
{
	/// <summary>
	/// Puts a removed row back at its old position and returns the step that takes it out again.
	/// </summary>
	public class TagsGridRemoveMemento : TagsGridMemento
	{
		private TagsListItem item;
		private int index;
		private int updateIndex;
		private int itemIndex;
		private bool addToUpdate;

		public TagsGridRemoveMemento(int index, int updateIndex, int itemIndex, TagsListItem item, bool addToUpdate)
		{
			// The row is cloned so later edits to the grid row leave this snapshot unchanged.
			this.item = (TagsListItem)item.Clone();
			this.index = index;
			this.updateIndex = updateIndex;
			this.itemIndex = itemIndex;
			this.addToUpdate = addToUpdate;
		}

		public override IMemento<ArrayList> Restore(ArrayList target)
		{
			Collection<TagsListItem> tagList = (Collection<TagsListItem>)target[index];
			List<TagsListItem> updateList = (List<TagsListItem>)target[index + 1];
			// The returned insert step always gets addToUpdate true, so undoing this restore marks
			// the row Replaced and queues it.
			TagsGridInsertMemento member = new TagsGridInsertMemento(index, updateIndex, itemIndex, true);
			tagList.Insert(itemIndex, item);
			if (addToUpdate)
			{
				// Action is set to Replaced only so the Find below matches a pending Replaced entry
				// with the same tag and value. The restored row is then added with Action None.
				this.item.Action = TGAction.Replaced;
				TagsListItem found = updateList.Find((TagsListItem l) => ((l.Tag == this.item.Tag) && (l.Item == this.item.Item) && (l.Action == this.item.Action)));
				if (found != null)
				{
					updateList.Remove(found);
				}
				this.item.Action = TGAction.None;
				updateList.Add(this.item);
			}
			else
				updateList.Remove(this.item);
			return member;
		}
	}

	/// <summary>
	/// Takes out a row at itemIndex and returns the step that puts it back.
	/// </summary>
	public class TagsGridInsertMemento : TagsGridMemento
	{
		private int index;
		private int updateIndex;
		private int itemIndex;
		private bool addToUpdate;

		public TagsGridInsertMemento(int index, int updateIndex, int itemIndex, bool addToUpdate)
		{
			this.index = index;
			this.updateIndex = updateIndex;
			this.itemIndex = itemIndex;
			this.addToUpdate = addToUpdate;
		}

		public override IMemento<ArrayList> Restore(ArrayList target)
		{
			Collection<TagsListItem> tagList = (Collection<TagsListItem>)target[index];
			List<TagsListItem> updateList = (List<TagsListItem>)target[index + 1];
			TagsListItem i = tagList[itemIndex];
			// The remove step is built before the Action is set to Replaced, and its constructor
			// clones the row, so the snapshot keeps the row's earlier Action.
			TagsGridRemoveMemento member = new TagsGridRemoveMemento(index, updateIndex, itemIndex, i, true);
			if (addToUpdate)
			{
				tagList[itemIndex].Action = TGAction.Replaced;
				updateList.Add(tagList[itemIndex]);
			}
			else
				updateList.Remove(tagList[itemIndex]);
			// With 3 rows, itemIndex 1 is removed and 2 rows are left. itemIndex 2 is the last
			// row, so it is swapped for a blank TagsListItem and the count stays 3.
			if (itemIndex < tagList.Count - 1)
				tagList.RemoveAt(itemIndex);
			else
				tagList[itemIndex] = new TagsListItem();
			return member;
		}
	}

	/// <summary>
	/// Writes a stored tag and value back into a row and returns the step that reapplies the values
	/// it replaced.
	/// </summary>
	public class TagsGridReplaceMemento : TagsGridMemento
	{
		private string ItemTag;
		private string Item;
		private int index;
		private int updateIndex;
		private int itemIndex;

		public TagsGridReplaceMemento(int index, int updateIndex, int itemIndex, string Tag, string Item)
		{
			this.ItemTag = Tag;
			this.Item = Item;
			this.index = index;
			this.updateIndex = updateIndex;
			this.itemIndex = itemIndex;
		}

		public override IMemento<ArrayList> Restore(ArrayList target)
		{
			Collection<TagsListItem> tagList = (Collection<TagsListItem>)target[index];
			List<TagsListItem> updateList = (List<TagsListItem>)target[index + 1];
			string tag = tagList[itemIndex].Tag;
			string item = tagList[itemIndex].Item;
			// The current values are read before being overwritten so the returned step can write
			// them back.
			TagsGridReplaceMemento member = new TagsGridReplaceMemento(index, updateIndex, itemIndex, tag, item);
			tagList[itemIndex].Tag = ItemTag;
			tagList[itemIndex].Item = Item;
			// When both stored values are empty, the row is taken out instead. The returned remove
			// step re-adds it, and wasPending tells that step whether to queue it again.
			if (String.IsNullOrEmpty(ItemTag) && String.IsNullOrEmpty(Item))
			{
				TagsListItem row = tagList[itemIndex];
				bool wasPending = updateList.Remove(row);
				tagList.RemoveAt(itemIndex);
				// The removed row gets its previous tag and value back so its redo reinserts them.
				row.Tag = tag;
				row.Item = item;
				return new TagsGridRemoveMemento(index, updateIndex, itemIndex, row, wasPending);
			}
			return member;
		}
	}
}
