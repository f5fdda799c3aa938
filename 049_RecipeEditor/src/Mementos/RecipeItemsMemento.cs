/*
 * Undo/redo step that swaps a recipe document's whole collection of view items. Restore reads the
 * RecipeDocument at m_iIndex in the target list and stores a clone of its current items in a new
 * memento of the same kind. It then loads the stored items into the live collection and returns
 * the new memento as the inverse step.
 */
namespace RecipeEditor.Mementos
{
    #region Using statements

    using System.Collections;
    using Memento;
	using WPFHelpers.Collections;

	#endregion

	public class RecipeItemsMemento : RecipeMemento
    {
        #region Construction

        //======================================================================
        public RecipeItemsMemento(int index, RENRIVANObservableCollectionWpf<RcpItem> items)
        //======================================================================
        {
            m_RecipeItems   = items;
            m_iIndex        = index;
        }
        #endregion

		/// <summary>
		/// Items that Restore hands to SetCollection on the live RecipeViewItems.
		/// </summary>
		private RENRIVANObservableCollectionWpf<RcpItem>	m_RecipeItems;
		private int									m_iIndex;

        //======================================================================
        public override IMemento<ArrayList> Restore(ArrayList target)
        //======================================================================
        {
            RecipeDocument               recipeDoc = (RecipeDocument)target[m_iIndex];
			RENRIVANObservableCollectionWpf<RcpItem> oldCollection = recipeDoc.RecipeViewItems;

			// The inverse holds a clone of the items shown now, so restoring it later brings them
			// back after this call replaces them.
			RecipeMemento retVal = new RecipeItemsMemento(m_iIndex, oldCollection.Clone() as RENRIVANObservableCollectionWpf<RcpItem>);

            retVal.RecipeDocumentIndex = m_iRecipeDocumentIndex;

            RecipeDocument recipeDocument = null;
            // A value of -1 means there is no document to flag. An entry that is not a
            // RecipeDocument also leaves recipeDocument null, and the flag is skipped.
            if (m_iRecipeDocumentIndex > -1)
            {
                recipeDocument = target[m_iRecipeDocumentIndex] as RecipeDocument;
                if (recipeDocument != null) recipeDocument.InUndoRedo = true;
            }

			// SetCollection is called on the existing RecipeViewItems object rather than assigning
			// a new collection, and it runs while the flag is raised.
			recipeDoc.RecipeViewItems.SetCollection(m_RecipeItems);

            if (recipeDocument != null) recipeDocument.InUndoRedo = false;
            
            return retVal;
        }
    }
}
