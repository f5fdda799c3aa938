using System.Collections;
using System.Collections.ObjectModel;
using Memento;

namespace RecipeEditor.Mementos
{
	/// <summary>
	/// This class stores the state of the given Items line for RecipeEdit.
	/// </summary>
	public class RecipeItemsReplaceMemento : RecipeMemento
	{
		/// <summary>
		/// This memento replaces one string entry. The row count never changes.
		/// </summary>
		private string m_sTag;
		private int m_iRowIndex;
		private int m_iItemsIndex;

		/// <summary>
		/// The RecipeItemsReplaceMemento constructor is passed the index of
		/// the items line in the array list.
		/// </summary>
		public RecipeItemsReplaceMemento(int index, int tagIndex, string Tag)
		{
			// save the state of the tags -- just a simple copy
			m_sTag = Tag;
			m_iRowIndex = index;
			m_iItemsIndex = tagIndex;
		}

		/// <summary>
		/// This method restores the state that the given RecipeItemsReplaceMemento represents.
		/// </summary>
		/// <param name="target">The object whose state should be updated</param>
		/// <returns>Returns the state to undo the changes to target done by the Restore function</returns>
		public override IMemento<ArrayList> Restore(ArrayList target)
		{
			// Unlike the other item mementos, this entry in target must be an ObservableCollection
			// of string.
			ObservableCollection<string> items = (ObservableCollection<string>)target[m_iRowIndex];
			string item = items[m_iItemsIndex];
			// Restore swaps values. For example, if "B" is stored and "A" is current, it sets "B"
			// and returns a memento holding "A".
			RecipeMemento memento = new RecipeItemsReplaceMemento(m_iRowIndex, m_iItemsIndex, item);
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
			// Indexer assignment raises a Replace notification, so bound views update that row in
			// place.
			items[m_iItemsIndex] = m_sTag;

			//set InUndoRedo flag to false
			if (recipeDocument != null)
			{
				recipeDocument.InUndoRedo = false;
			}
			return memento;
		}
	}
}
