using System.Collections;
using System.Collections.ObjectModel;
using Memento;

namespace RecipeEditor.Mementos
{
	/// <summary>
	/// This class stores the state of the given Items line for RecipeEdit.
	/// </summary>
	public class RecipeItemsOkMemento : RecipeMemento
	{
		/// <summary>
		/// m_iRowIndex is the position of the collection in target, and m_iItemsIndex is the row
		/// inside it. The constructor's first argument fills m_iRowIndex.
		/// </summary>
		private int m_iRowIndex;
		private int m_iItemsIndex;

		/// <summary>
		/// The RecipeItemsOkMemento constructor is passed the index of
		/// the items line in the array list.
		/// </summary>
		public RecipeItemsOkMemento(int index, int itemIndex)
		{
			m_iItemsIndex = itemIndex;
			m_iRowIndex = index;
		}

		/// <summary>
		/// This method restores the state that the given RecipeItemsOkMemento represents.
		/// </summary>
		/// <param name="target">The object whose state should be updated</param>
		/// <returns>Returns the state to undo the changes to target done by the Restore function</returns>
		public override IMemento<ArrayList> Restore(ArrayList target)
		{
			ObservableCollection<RcpItem> items = (ObservableCollection<RcpItem>)target[m_iRowIndex];
			// Create a new RecipeItemsRemoveMemento object, which stores undo information
			RecipeItemsRemoveMemento memento = new RecipeItemsRemoveMemento(m_iRowIndex, m_iItemsIndex, items[m_iItemsIndex]);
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
			// Rows after m_iItemsIndex shift up by one.
			items.RemoveAt(m_iItemsIndex);

			//set InUndoRedo flag to false
			if (recipeDocument != null)
			{
				recipeDocument.InUndoRedo = false;
			}
			return memento;
		}
	}
}
