/*
 * Undo/redo step that replaces the full smart-item set of a recipe document. Restore clones the
 * document's current SmartConfig into a new step of the same kind. It then loads the stored
 * config's SmartItems into the live config with SetItems and returns the new step as the inverse.
 */
namespace RecipeEditor.Mementos
{
    #region Using statements

    using System.Collections;
    using Memento;
	using global::RecipeEditor.Objects.Properties;
	using WPFHelpers.Collections;

	#endregion

	public class RecipeSmartItemsMemento : RecipeMemento
    {
        #region Construction

        //======================================================================
		public RecipeSmartItemsMemento(int index, SmartConfig config)
        //======================================================================
        {
			m_SmartConig = config;
            m_iIndex     = index;
        }
        #endregion

		private SmartConfig					m_SmartConig;
		private int							m_iIndex;

        //======================================================================
        public override IMemento<ArrayList> Restore(ArrayList target)
        //======================================================================
        {
            RecipeDocument               recipeDoc = (RecipeDocument)target[m_iIndex];
			SmartConfig					 oldValue  = recipeDoc.SmartConfig;

			IMemento<ArrayList> retVal = new RecipeSmartItemsMemento(m_iIndex, oldValue.Clone() as SmartConfig);

			recipeDoc.SmartConfig.InUndoRedo = true;
			// Only SmartItems from the stored config is passed, and the live SmartConfig object
			// stays in place. Unlike the other recipe mementos, this step neither sets nor copies
			// RecipeDocumentIndex.
			recipeDoc.SmartConfig.SetItems(m_SmartConig.SmartItems);
			recipeDoc.SmartConfig.InUndoRedo = false;
            
            return retVal;
        }

	}
}
