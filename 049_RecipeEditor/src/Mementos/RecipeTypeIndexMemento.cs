/*
 * Undo/redo step for the TypeIndex of a recipe document. Restore captures the current TypeIndex in
 * a new step of the same kind and copies the flag index to it. It then assigns the stored
 * TypeIndex and returns the new step.
 */
namespace RecipeEditor.Mementos
{
    #region Using statements

    using System.Collections;
    using Memento;

    #endregion

    public class RecipeTypeIndexMemento : RecipeMemento
    {
        #region Construction

        //======================================================================
        public RecipeTypeIndexMemento(int index, int typeIndex)
        //======================================================================
        {
            m_iTypeIndex    = typeIndex;
            m_iIndex        = index;
        }
        #endregion

        private int m_iTypeIndex;
        private int m_iIndex;

        //======================================================================
        public override IMemento<ArrayList> Restore(ArrayList target)
        //======================================================================
        {
            // The document changed is the one at m_iIndex, while the document flagged is the one
            // at RecipeDocumentIndex, and the two may differ.
            RecipeDocument doc = (RecipeDocument)target[m_iIndex];
            int oldValue = doc.TypeIndex;
            
            RecipeMemento retVal = new RecipeTypeIndexMemento(m_iIndex, oldValue);

            retVal.RecipeDocumentIndex = m_iRecipeDocumentIndex;

            RecipeDocument recipeDocument = null;
            if (m_iRecipeDocumentIndex > -1)
            {
                recipeDocument = target[m_iRecipeDocumentIndex] as RecipeDocument;
                if (recipeDocument != null) recipeDocument.InUndoRedo = true;
            }

            // For example, with a stored value of 3 and a current value of 1, the document gets 3
            // and the returned step holds 1, so restoring that step sets 1 again.
            doc.TypeIndex = m_iTypeIndex;

            if (recipeDocument != null) recipeDocument.InUndoRedo = false;
            
            return retVal;
        }
    }
}
