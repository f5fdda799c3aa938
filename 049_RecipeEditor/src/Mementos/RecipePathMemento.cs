using System;
using System.Collections;
using Memento;
using WPFHelpers;
using WPFHelpers.Controls;
using System.Windows;
using System.Windows.Controls;

namespace RecipeEditor.Mementos
{
	/// <summary>
	/// This class stores the state of the given textbox and combobox tags for RecipePath
	/// </summary>
	public class RecipePathMemento : RecipeMemento
	{
		private string m_sPath;
		private int m_iTagIndex;
		private RecipeSaveMode m_eRecipeSaveMode;
		private int m_iComboxIndex;

		/// <summary>
		/// The RecipePathMemento constructor is passed the index of
		/// the path textbox and the path to store.
		/// </summary>
		public RecipePathMemento(int index, string path, int indexs, RecipeSaveMode saveMode)
		{
			// save the state of the tag -- just a simple copy
			m_iTagIndex = index;
			m_sPath = path;
			m_iComboxIndex = indexs;
			m_eRecipeSaveMode = saveMode; 
		}

		/// <summary>
		/// This method restores the state that the given RecipePathMemento represents.
		/// </summary>
		/// <param name="target">The object whose state should be updated</param>
		/// <returns>Returns the state to undo the changes to target done by the Restore function</returns>
		public override IMemento<ArrayList> Restore(ArrayList target)
		{
			// Both positions in target must hold these control types, or the casts throw.
			PhiTextBox textboxPathName=(PhiTextBox) target[m_iTagIndex];
			ComboBox boxSaveMode = (ComboBox)target[m_iComboxIndex];
			// The combo text must be a RecipeSaveMode name, or Enum.Parse throws. The current mode
			// and path are captured before they are overwritten, so the returned memento can redo
			// them.
			RecipeSaveMode SaveMode = (RecipeSaveMode)Enum.Parse(typeof(RecipeSaveMode), boxSaveMode.Text);
			RecipePathMemento memento = new RecipePathMemento(m_iTagIndex, textboxPathName.Valor, m_iComboxIndex, SaveMode);
			memento.RecipeDocumentIndex = m_iRecipeDocumentIndex;

			// The active document is flagged InUndoRedo only while the controls change. This lets
			// it tell these edits apart from user typing.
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
			boxSaveMode.Text = m_eRecipeSaveMode.ToString();
			textboxPathName.Valor = m_sPath;
			// Keyboard focus moves to the path box that was restored.
			textboxPathName.Focus();

			//set InUndoRedo flag to false
			if (recipeDocument != null)
			{
				recipeDocument.InUndoRedo = false;
			}
			return memento;
		}
	}
}
