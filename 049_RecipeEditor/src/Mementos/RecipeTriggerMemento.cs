/*
 * Undo/redo step for the trigger tag shown in the TagPicker at m_iIndex of the target list.
 * Restore saves the picker's current NameTag in a new step and writes the stored tag through
 * TPNameTag. It then gives the picker focus and returns the new step for the reverse direction.
 */
namespace RecipeEditor.Mementos
{
    #region Using statements

    using System.Collections;
    using Memento;

    #endregion

    public class RecipeTriggerMemento : RecipeMemento
    {
        #region Construction

        //======================================================================
        public RecipeTriggerMemento(int index, string trigger)
        //======================================================================
        {
            m_iIndex    = index;
            m_NameTag   = trigger;
        }
        #endregion

        private string m_NameTag;
        private int m_iIndex;

        //======================================================================
        public override IMemento<ArrayList> Restore(ArrayList target)
        //======================================================================
        {
            Editors.Controls.TagPicker tp = (Editors.Controls.TagPicker)target[m_iIndex];
            // The inverse value is read from NameTag, while the new value is written to TPNameTag.
            string oldValue = tp.NameTag;

            RecipeMemento retVal = new RecipeTriggerMemento(m_iIndex, oldValue);

            retVal.RecipeDocumentIndex = m_iRecipeDocumentIndex;

            RecipeDocument recipeDocument = null;
            if (m_iRecipeDocumentIndex > -1)
            {
                recipeDocument = target[m_iRecipeDocumentIndex] as RecipeDocument;
                if (recipeDocument != null) recipeDocument.InUndoRedo = true;
            }

            tp.TPNameTag = m_NameTag;
            // Focus is moved while the document flag is still raised, before the flag is cleared.
            tp.GetFocus();

            if (recipeDocument != null) recipeDocument.InUndoRedo = false;

            return retVal;
        }
    }
}
