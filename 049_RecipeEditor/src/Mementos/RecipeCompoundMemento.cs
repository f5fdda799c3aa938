using Memento;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace RecipeEditor.Mementos
{
	/// <summary>
	/// Groups recipe mementos into one undo step. Restore pops and restores every memento, and
	/// returns a compound of their inverses that reverses the whole step.
	/// </summary>
	public class RecipeCompoundMemento<T> : CompoundMemento<T>
	{
		/// <summary>
		/// This method restores the state that the given Memento represents.
		/// </summary>
		/// <param name="target">The object whose state should be updated</param>
		/// <returns>Returns the state to undo the changes to target done by the Restore function</returns>
		public override CompoundMemento<T> Restore(T target)
		{
			RecipeCompoundMemento<T> tMemento = new RecipeCompoundMemento<T>();
			// An empty compound restores nothing and returns an empty compound.
			if (Size > 0)
			{
				// The top of the stack is restored first, so it is the one marked as first in the
				// compound.
				RecipeMemento memento = mementos.Peek() as RecipeMemento;
				memento.IsFirstObjectInCompound = true;
				while (mementos.Count > 0)
				{
					memento = mementos.Pop() as RecipeMemento;
					if (memento != null)
					{
						if (Size > 0)
							memento.MoreObjectsToSelect = true;
						else
							memento.MoreObjectsToSelect = false;
					}
					tMemento.Add(memento.Restore(target as ArrayList) as IMemento<T>);
				}
			}
			return tMemento;
		}

		/// <summary>
		/// Checks whether every memento in the compound is a smart items memento
		/// </summary>
		/// <returns>False if the compound is empty or holds any other memento</returns>
		public bool IsSmartRecipesMementos()
		{
			bool bIsSmartRecipesMementos = true;
			// An empty compound counts as not smart.
			if (mementos.Count == 0)
				return false;
			// The loop does not stop at a mismatch, but any other memento type makes the result
			// false.
			foreach (RecipeMemento smartTagsMementos in mementos)
			{
				if (!(smartTagsMementos is RecipeSmartItemsMemento))
				{
					bIsSmartRecipesMementos = false;
				}
			}
			return bIsSmartRecipesMementos;
		} 
	}
}
