using System.Collections;
using System.Collections.ObjectModel;
using Memento;

namespace RecipeEditor.Mementos
{
	/// <summary>
	/// This class stores the state of the given Items line for RecipeEdit.
	/// </summary>
	public class RecipeInsertMemento : RecipeMemento
	{

		/// <summary>
		/// Reverses an insertion by removing the row at m_iItemsIndex from the collection at
		/// m_iRowIndex in target.
		/// </summary>
		private int m_iRowIndex;
		private int m_iItemsIndex;

		/// <summary>
		/// The RecipeInsertMemento constructor is passed the index of
		/// the items line in the array list.
		/// </summary>
		public RecipeInsertMemento(int index, int tagIndex)
		{
			m_iRowIndex = index;
			m_iItemsIndex = tagIndex;
		}

		/// <summary>
		/// This method restores the state that the given RecipeInsertMemento represents.
		/// </summary>
		/// <param name="target">The object whose state should be updated</param>
		/// <returns>Returns the state to undo the changes to target done by the Restore function</returns>
		public override IMemento<ArrayList> Restore(ArrayList target)
		{
			ObservableCollection<RcpItem> items = (ObservableCollection<RcpItem>)target[m_iRowIndex];
			// The row is read before removal, so the returned memento can reinsert the same object
			// at the same index.
			RcpItem item = items[m_iItemsIndex];
			RecipeMemento memento = new RecipeItemsRemoveMemento(m_iRowIndex, m_iItemsIndex, item);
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
			// The index must be below Count, or RemoveAt throws ArgumentOutOfRangeException.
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
