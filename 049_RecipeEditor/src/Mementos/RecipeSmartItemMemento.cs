/*
 * Undo/redo steps for the smart items in a recipe document's SmartConfig, addressed by the
 * document's position in the target list and the item's position in SmartItems. Add and Insert
 * steps remove the item at ItemIndex and return a Remove step that holds a clone of it. A Remove
 * step inserts its item back at that position and returns an Insert step, so the two alternate as
 * undo and redo are applied. The two Changed steps instead copy stored properties onto the
 * existing item or anchor in place, and return a step that holds a clone of the previous values.
 */
namespace RecipeEditor.Mementos
{
    #region Using statements

    using global::RecipeEditor.Objects.Properties;
	using System.Collections;
	using Memento;
	using WPFHelpers.Collections;

	#endregion

	// **********************************************************
	// Base
	// **********************************************************
	public class RecipeSmartItemMemento : RecipeMemento
    {
        #region Construction

        //======================================================================
		public RecipeSmartItemMemento(int itemIndex)
        //======================================================================
        {
            m_iItemIndex   = itemIndex;
        }
		#endregion

		/// <summary>
		/// Position in SmartConfig.SmartItems that every derived step acts on; it is set only by
		/// the constructor.
		/// </summary>
		public int ItemIndex
		{
			get { return m_iItemIndex; }
		}
		protected int				m_iItemIndex;

		//======================================================================
		public override IMemento<ArrayList> Restore(ArrayList target)
		//======================================================================
		{
			// The base step changes nothing and returns null, so only the derived classes produce
			// an inverse step.
			return null;
		}
	}

	// **********************************************************
	// Add
	// **********************************************************
	public class RecipeSmartItemsAddMemento : RecipeSmartItemMemento
	{
		#region Construction

		//======================================================================
		public RecipeSmartItemsAddMemento(int index, int itemIndex)
			:
			base (itemIndex)
		//======================================================================
		{
			m_iIndex	= index;
		}
		#endregion

		private int							m_iIndex;

		//======================================================================
		public override IMemento<ArrayList> Restore(ArrayList target)
		//======================================================================
		{
			RecipeDocument							recipeDoc	= (RecipeDocument)target[m_iIndex];
			// The clone is taken before RemoveAt. For example, with ItemIndex 2 the item at 2 is
			// cloned and then removed, and the returned Remove step will insert a clone of it back
			// at position 2.
			RecipeSmartItemsRemoveMemento			retVal		= new RecipeSmartItemsRemoveMemento(m_iIndex, recipeDoc.SmartConfig.SmartItems[m_iItemIndex].Clone() as SmartItem, m_iItemIndex);

			// The flag is raised on SmartConfig, not on the document, and none of these steps
			// copies RecipeDocumentIndex to the step it returns.
			recipeDoc.SmartConfig.InUndoRedo = true;
			recipeDoc.SmartConfig.SmartItems.RemoveAt(m_iItemIndex);
			recipeDoc.SmartConfig.InUndoRedo = false;

			return retVal;
		}
	}

	// **********************************************************
	// Delete
	// **********************************************************
	public class RecipeSmartItemsRemoveMemento : RecipeSmartItemMemento
	{
		#region Construction

		//======================================================================
		public RecipeSmartItemsRemoveMemento(int index, SmartItem item, int itemIndex)
			:
			base (itemIndex)
		//======================================================================
		{
			m_iIndex		= index;
			m_SmartItem	= item;
		}
		#endregion

		private int							m_iIndex;
		/// <summary>
		/// Item to restore. Restore inserts a Clone() of it, not this instance.
		/// </summary>
		private SmartItem					m_SmartItem;

		//======================================================================
		public override IMemento<ArrayList> Restore(ArrayList target)
		//======================================================================
		{
			RecipeDocument							recipeDoc = (RecipeDocument)target[m_iIndex];
			// The inverse needs only the position, because undoing an insert is a RemoveAt at the
			// same index.
			IMemento<ArrayList>						retVal		= new RecipeSmartItemsInsertMemento(m_iIndex, m_iItemIndex);

			recipeDoc.SmartConfig.InUndoRedo = true;
			recipeDoc.SmartConfig.SmartItems.Insert(m_iItemIndex, m_SmartItem.Clone() as SmartItem);
			recipeDoc.SmartConfig.InUndoRedo = false;

			return retVal;
		}
	}

	// **********************************************************
	// Insert
	// **********************************************************
	public class RecipeSmartItemsInsertMemento : RecipeSmartItemMemento
	{
		#region Construction

		//======================================================================
		public RecipeSmartItemsInsertMemento(int index, int itemIndex)
			:
			base (itemIndex)
		//======================================================================
		{
			m_iIndex = index;
		}
		#endregion

		private int							m_iIndex;

		//======================================================================
		public override IMemento<ArrayList> Restore(ArrayList target)
		//======================================================================
		{
			RecipeDocument							recipeDoc = (RecipeDocument)target[m_iIndex];
			// Works like the Add step: it clones the item at ItemIndex, removes it, and returns a
			// Remove step that can insert it again.
			RecipeSmartItemsRemoveMemento			retVal = new RecipeSmartItemsRemoveMemento(m_iIndex, recipeDoc.SmartConfig.SmartItems[m_iItemIndex].Clone() as SmartItem, m_iItemIndex);

			recipeDoc.SmartConfig.InUndoRedo = true;
			recipeDoc.SmartConfig.SmartItems.RemoveAt(m_iItemIndex);
			recipeDoc.SmartConfig.InUndoRedo = false;

			return retVal;
		}
	}

	// **********************************************************
	// Changed
	// **********************************************************
	public class RecipeSmartItemChangedMemento : RecipeSmartItemMemento
	{
		#region Construction

		//======================================================================
		public RecipeSmartItemChangedMemento(int index, int itemIndex, SmartItem item)
			:
			base (itemIndex)
		//======================================================================
		{
			m_iIndex	= index;
			m_NewItem	= item;
		}
		#endregion

		private int							m_iIndex;
		private SmartItem					m_NewItem;

		//======================================================================
		public override IMemento<ArrayList> Restore(ArrayList target)
		//======================================================================
		{
			RecipeDocument							recipeDoc = (RecipeDocument)target[m_iIndex];
			// oldValue is the live list entry. It is cloned for the inverse before
			// SetSmartItemProps overwrites it, and the list keeps the same object.
			SmartItem								oldValue  = recipeDoc.SmartConfig.SmartItems[m_iItemIndex];

			RecipeSmartItemChangedMemento retVal	  = new RecipeSmartItemChangedMemento(m_iIndex, m_iItemIndex, oldValue.Clone() as SmartItem);

			oldValue.InUndoRedo = true;
			oldValue.SetSmartItemProps(m_NewItem);
			oldValue.InUndoRedo = false;

			return retVal;
		}

		/// <summary>
		/// Property values this step applies. Restore copies them onto the list entry rather than
		/// inserting this object.
		/// </summary>
		public SmartItem Item
		{
			get { return m_NewItem; }
		}
	}

	// **********************************************************
	// Anchor Item Changed
	// **********************************************************
	public class RecipeAnchorItemChangedMemento : RecipeSmartItemMemento
	{
		#region Construction

		//======================================================================
		public RecipeAnchorItemChangedMemento(int index, int itemIndex, AnchorItem item, int anchorIndex)
			:
			base (itemIndex)
		//======================================================================
		{
			m_iIndex			= index;
			m_NewItem			= item;
			m_iAnchorIndex		= anchorIndex;
		}
		#endregion

		private int							m_iIndex;
		private AnchorItem					m_NewItem;
		/// <summary>
		/// Position of the anchor within the Anchors of the item at ItemIndex.
		/// </summary>
		private int							m_iAnchorIndex;

		//======================================================================
		public override IMemento<ArrayList> Restore(ArrayList target)
		//======================================================================
		{
			RecipeDocument							recipeDoc = (RecipeDocument)target[m_iIndex];
			// Follows the same in-place pattern as RecipeSmartItemChangedMemento, one level down.
			// The anchor at SmartItems[ItemIndex].Anchors[AnchorIndex] is cloned for the inverse,
			// then updated with SetAnchorItemProps.
			AnchorItem								oldValue  = recipeDoc.SmartConfig.SmartItems[m_iItemIndex].Anchors[m_iAnchorIndex];

			RecipeAnchorItemChangedMemento retVal		  = new RecipeAnchorItemChangedMemento(m_iIndex, m_iItemIndex, oldValue.Clone() as AnchorItem, m_iAnchorIndex);

			// Here the flag is raised on the anchor object itself, only for the duration of the
			// property copy.
			oldValue.InUndoRedo = true;
			oldValue.SetAnchorItemProps(m_NewItem);
			oldValue.InUndoRedo = false;

			return retVal;
		}

		public AnchorItem AnchorItem
		{
			get { return m_NewItem; }
		}

		public int AnchorIndex
		{
			get { return m_iAnchorIndex; }
		}
	}
}
