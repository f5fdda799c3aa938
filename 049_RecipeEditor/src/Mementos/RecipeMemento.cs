using System.Collections;
using Memento;

namespace RecipeEditor.Mementos
{
	/// <summary>
	/// This class is used to represent the state of an object.  It is able to restore the
	/// original object back to the state at which the Memento was created.
	/// </summary>
	public abstract class RecipeMemento : IMemento<ArrayList>
	{
		#region Private data members
		/// <summary>
		/// These two flags are set by RecipeCompoundMemento.Restore just before this memento
		/// restores. A memento restored on its own leaves both false.
		/// </summary>
		protected bool m_bMoreObjectsToSelect;
		protected bool m_bIsFirstObjectInCompound;
		/// <summary>
		/// -1 means there is no active document. Subclass Restore methods only set InUndoRedo when
		/// this index is 0 or more.
		/// </summary>
		protected int m_iRecipeDocumentIndex; 
		#endregion

		#region Public methods
		/// <summary>
		/// Restore must apply the stored state to target and return a memento that reverses it.
		/// Every stored index is a position in target.
		/// </summary>
		public abstract IMemento<ArrayList> Restore(ArrayList target);
		#endregion

		#region Public properties
		/// <summary>
		/// If set, it indicates if there are more object to select in a compound memento
		/// </summary>
		public bool MoreObjectsToSelect
		{
			get
			{
				return m_bMoreObjectsToSelect;
			}
			set
			{
				m_bMoreObjectsToSelect = value;
			}
		}

		/// <summary>
		/// If set, it indicates if the object is the first object in a compound memento
		/// </summary>
		public bool IsFirstObjectInCompound
		{
			get
			{
				return m_bIsFirstObjectInCompound;
			}
			set
			{
				m_bIsFirstObjectInCompound = value;
			}
		}

		/// <summary>
		/// Gets or Sets the RecipDocumentIndex value. Indicates the index (in the ArrayList)
		/// of the active RecipeDocument, the one from which the change occured
		/// </summary>
		public int RecipeDocumentIndex
		{
			get
			{
				return m_iRecipeDocumentIndex;
			}
			set
			{
				m_iRecipeDocumentIndex = value;
			}
		}
		#endregion

		// protected constructor needed to prevent default constructor generation
		protected RecipeMemento()
		{
			// Initialize m_iRecipeDocumentIndex member variable to "-1"
			m_iRecipeDocumentIndex = -1;
		}
	}
}
