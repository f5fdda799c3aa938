using System.Collections;
using System.Collections.ObjectModel;
using Memento;

namespace RecipeEditor.Mementos
{
	/// <summary>
	/// This class stores the state of what EditingTag (i.e. what textBox) has focus.
	/// </summary>
	public class RecipeEditingTagMemento : RecipeMemento
	{
		private string m_sEditingTag;
		private int m_iItemsIndex;
		private int m_iItemIndex;

		/// <summary>
		/// The RecipeEditingTagMemento constructor is passed the index of
		/// the EditingTag in the array list.
		/// </summary>
		public RecipeEditingTagMemento(int index, string editingTag, int itemIndex)
		{
			// save the state of the editingTag -- just a simple copy
			m_iItemsIndex = index;
			m_sEditingTag = editingTag;
			m_iItemIndex = itemIndex;
		}

		/// <summary>
		/// This method restores the state that the given RecipeEditingTagMemento represents.
		/// </summary>
		/// <param name="target">The object whose state should be updated</param>
		/// <returns>Returns the state to undo the changes to target done by the Restore function</returns>
		public override IMemento<ArrayList> Restore(ArrayList target)
		{
			// target[m_iItemsIndex] must be an ObservableCollection of RcpItem, and m_iItemIndex
			// is the row inside it.
			ObservableCollection<RcpItem> items = (ObservableCollection<RcpItem>)target[m_iItemsIndex];
			RcpItem item = items[m_iItemIndex];
			// The current tag name is captured before the overwrite, so the returned memento swaps
			// it back.
			RecipeEditingTagMemento memento = new RecipeEditingTagMemento(m_iItemsIndex, item.TagName, m_iItemIndex);
			memento.RecipeDocumentIndex = m_iRecipeDocumentIndex;

			RecipeDocument recipeDocument = null;
			// Check if index of RecipeDocument in target array list is greater than -1
			if (m_iRecipeDocumentIndex > -1)
			{
				// get the .i, RecipeDocument object from target array list
				recipeDocument = target[m_iRecipeDocumentIndex] as RecipeDocument;
				if (recipeDocument != null)
				{
					recipeDocument.InUndoRedo = true;
				}
			}
			// CanPop ends up true whatever it was before. Afterwards the list keeps exactly one
			// trailing blank row. For example, ["A","B"] becomes ["A","B",""], and ["A","",""]
			// becomes ["A",""].
			item.CanPop = false;
			item.TagName = m_sEditingTag;
			item.CanPop = true;
			// This shouldn't really be necessary, but there's a bug on the first undo that
			// leaves a blank line in the view which wasn't in the data.  When the memento
			// above restores the item its tagname is no longer '', so it also needs to check
			// to add the '' line at the end.
			if (items[items.Count - 1].TagName != "")
				items.Add(new RcpItem());
			else if (items.Count - 2 > -1 && items[items.Count - 2].TagName == "")
				items.RemoveAt(items.Count - 1);

			//set InUndoRedo flag to false
			if (recipeDocument != null)
			{
				recipeDocument.InUndoRedo = false;
			}
			return memento;
		}

		/// <summary>
		/// Index of item that was changed.  This is needed so the TextBox can be
		/// identified.  If m_iItemsIndex was the only index passed, there would be
		/// no way to distinguish between the controls that display the rows.
		/// </summary>
		public int ItemIndex
		{
			// Read-only; it is fixed when the memento is constructed.
			get
			{
				return m_iItemIndex;
			}
		}
	}
}
