using System.Collections;
using System.Collections.ObjectModel;
using Memento;

namespace RecipeEditor.Mementos
{
	/// <summary>
	/// This class stores the state of the given Items line for RecipeEdit.
	/// </summary>
	public class RecipeItemsRemoveMemento : RecipeMemento
	{

		/// <summary>
		/// The removed RcpItem object itself is kept and reinserted as-is, not a copy of its
		/// values.
		/// </summary>
		private RcpItem m_rcpItem;
		private int m_iRowIndex;
		private int m_iItemsIndex;

		/// <summary>
		/// The RecipeItemsRemoveMemento constructor is passed the index of
		/// the items line in the array list.
		/// </summary>
		public RecipeItemsRemoveMemento(int index, int tagIndex, RcpItem item)
		{
			m_rcpItem = item;
			m_iRowIndex = index;
			m_iItemsIndex = tagIndex;
		}

		/// <summary>
		/// This method restores the state that the given RecipeItemsRemoveMemento represents.
		/// </summary>
		/// <param name="target">The object whose state should be updated</param>
		/// <returns>Returns the state to undo the changes to target done by the Restore function</returns>
		public override IMemento<ArrayList> Restore(ArrayList target)
		{
			ObservableCollection<RcpItem> items = (ObservableCollection<RcpItem>)target[m_iRowIndex];
			// The inverse removes the row again at the same position.
			RecipeMemento memento = new RecipeInsertMemento(m_iRowIndex, m_iItemsIndex);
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
			// m_iItemsIndex may range from 0 to Count. For example, with 3 rows, index 3 appends.
			// Later rows shift down by one.
			items.Insert(m_iItemsIndex, m_rcpItem);

			//set InUndoRedo flag to false
			if (recipeDocument != null)
			{
				recipeDocument.InUndoRedo = false;
			}
			return memento;
		}
	}
}
