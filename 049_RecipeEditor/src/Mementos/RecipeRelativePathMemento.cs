/*
 * Undo/redo step for the relative-path CheckBox held at m_iIndex in the target list. Restore
 * stores the box's current checked state in a new memento and then applies the stored state. It
 * returns the new memento, so restoring that one sets the box back.
 */
namespace RecipeEditor.Mementos
{
    #region Using statements

    using System.Collections;
    using Memento;
    using System.Windows.Controls;

    #endregion

    public class RecipeRelativePathMemento : RecipeMemento
    {
        #region Construction

        //======================================================================
        public RecipeRelativePathMemento(int index, bool relativePath)
        //======================================================================
        {
            m_iIndex = index;
            m_RelativePath = relativePath;
        }
        #endregion

        private bool m_RelativePath;
        private int m_iIndex;

        //======================================================================
        public override IMemento<ArrayList> Restore(ArrayList target)
        //======================================================================
        {
            // The entry must be a CheckBox, or the cast throws. IsChecked must also be non-null,
            // because .Value on a null bool? throws InvalidOperationException.
            bool? oldValue = ((CheckBox)(target[m_iIndex])).IsChecked;

            RecipeMemento retVal = new RecipeRelativePathMemento(m_iIndex, oldValue.Value);

            retVal.RecipeDocumentIndex = m_iRecipeDocumentIndex;

            // When RecipeDocumentIndex is -1, the box is set without flagging any document.
            RecipeDocument recipeDocument = null;
            if (m_iRecipeDocumentIndex > -1)
            {
                recipeDocument = target[m_iRecipeDocumentIndex] as RecipeDocument;
                if (recipeDocument != null) recipeDocument.InUndoRedo = true;
            }

            ((CheckBox)(target[m_iIndex])).IsChecked = m_RelativePath;

            if (recipeDocument != null) recipeDocument.InUndoRedo = false;

            return retVal;
        }
    }
}
