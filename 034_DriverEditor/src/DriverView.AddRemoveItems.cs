/*
 * Adds and removes rows of the driver tag grid and keeps an empty pending row at its end,
 * recording each change in undoHistory. AddNewItem appends rows, and for user adds it stores a
 * RemoveDriverMemento. Deletions come through RemoveItems, which resolves grid indices after a
 * confirmation, or through CollectSelectedItems, which reads selected cells; both pass item lists
 * to RemoveItemsWithUndo. CommitPendingItem runs before and after removals so the grid still ends
 * with an empty row to type into.
 */
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Memento;
using AddDriverUndo;
using RemoveDriverUndo;
using OPCDAClientEditor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using StringTable = ConfigSuite.Internationalization.StringTable;
using WPFHelpers;
using WPFHelpers.Controls;
using ConfigSuite.ProjectSettings;

namespace DriverEditor 
{
	public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector
	{
		/// <summary>
		/// When a_bInvokeEvent is true, the row is a placeholder: its index goes into
		/// newItemIndices, with no undo entry and no dirty flag.
		/// </summary>
		private void AddNewItem(bool a_bInvokeEvent = false)
		{
			DataGridFix a_oDataGrid = GetGridTags();
			IDriverItem a_oDriverItem = null;

			// Only DriverTypes.Other builds an item; for other types the method returns at the
			// null check without changes.
			if (m_oDocument.Type == DriverTypes.Other)
			{
				a_oDriverItem = new TagsGridDriverItem(defaultTag);
				((TagsGridDriverItem)a_oDriverItem).DisabledValues = disabledColumnValues;
			}

			if (a_oDriverItem == null)
			{
				return;
			}

			// Handlers are registered before the row is added, so edits to the new row reach
			// OnItemPropertyChanging and OnItemPropertyChanged.
			a_oDriverItem.RegisterOnPropertyChanging(OnItemPropertyChanging);
			a_oDriverItem.RegisterOnPropertyChanged(OnItemPropertyChanged);
			Items.Add(a_oDriverItem);

			if (a_bInvokeEvent)
			{
				newItemIndices.Add(Items.Count - 1);
				return;
			}

			if (a_oDataGrid != null)
			{
				// Undoing an add means removing the row, so a RemoveDriverMemento is stored, keyed
				// by the grid's position in documentIndexes.
				undoHistory.Do(new RemoveDriverMemento(documentIndexes.IndexOf(a_oDataGrid), a_oDriverItem));
			}

			m_oDocument.IsDirty = true;
		}

		private void RemoveItems(List<int> a_lItems, bool a_bNoConfirmation = false)
		{
			DataGridFix a_oDataGrid = GetGridTags();
			if (a_oDataGrid == null)
			{
				return;
			}

			// Unit tests and calls that skip confirmation go on even when no cell is selected.
			if (!ProjectSettingsHandler.IsUnitTest && !a_bNoConfirmation && a_oDataGrid.SelectedCells.Count <= 0)
			{
				MockHelper.Mock.notification.Show(StringTable.SelectAnItem);
				return;
			}

			CommitPendingItem(null);

			// Stops when indices are given for an empty list, or when the only index is the last
			// row; for example, with 5 items and {4}, the pending row is kept.
			if (Items.Count == 0 && a_lItems.Count > 0 || a_lItems.Count == 1 && a_lItems.Contains(Items.Count - 1))
				return;

			if (a_bNoConfirmation || (MockHelper.Mock.notification.Show(a_lItems.Count == 1 ? StringTable.RecipeView_ConfirmRemoveOne_Text : StringTable.RecipeView_ConfirmRemove_Text, StringTable.Question, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes))
			{
				m_oDocument.IsDirty = true;
				if (a_lItems.Count > 0)
				{
					List<IDriverItem> lItems = new List<IDriverItem>();

					foreach (int a_iItem in a_lItems)
					{
						// Indices become item objects before anything is removed, so earlier
						// removals cannot shift them.
						lItems.Add((IDriverItem)a_oDataGrid.Items.GetItemAt(a_iItem));
					}

					RemoveItemsWithUndo(lItems, true, a_bNoConfirmation);
				}
			}

			CommitPendingItem(null);
		}

		private void CollectSelectedItems(DataGrid a_oSelectedCells)
		{
			DataGridFix a_oDataGrid = GetGridTags();
			if (a_oDataGrid == null)
			{
				return;
			}

			List<IDriverItem> lItems = new List<IDriverItem>();

			foreach (DataGridCellInfo a_oSelectedCell in a_oSelectedCells.SelectedCells)
			{
				DataGridRow a_oRow = (DataGridRow)WPFHelpers.MockHelper.Mock.ContainerFromItem(a_oDataGrid, a_oSelectedCell.Item);

				if (!(a_oRow is null) && a_oRow.Item is IDriverItem)
				{
					if (!lItems.Contains((IDriverItem)a_oRow.Item))
						lItems.Add((IDriverItem)a_oRow.Item);
				}
			}

			RemoveItemsWithUndo(lItems, true, false);
		}

		private void RemoveItemsWithUndo(List<IDriverItem> a_oRows, bool a_bSaveUndo = true, bool a_bNoConfirmation = false)
		{
			DataGridFix a_oDataGrid = GetGridTags();
			if (a_oDataGrid != null)
			{
				// On the confirmed path, the removals are grouped so that a single undo restores
				// them all.
				if (!a_bNoConfirmation && a_bSaveUndo)
				{
					undoHistory.BeginCompoundDo();
				}

				foreach (IDriverItem a_oRow in a_oRows)
				{
					// The position is looked up for each row, because every removal shifts the
					// rows after it.
					int a_iPosition = SelectedRow(a_oDataGrid, a_oRow);

					if (a_bSaveUndo)
					{
						// The memento gets a clone, so undo restores the row as it was when
						// deleted.
						undoHistory.Do(new AddDriverMemento(documentIndexes.IndexOf(a_oDataGrid), (a_oRow as ICloneable).Clone() as IDriverItem));
					}

					driverItems.RemoveAt(a_iPosition);
				}

				if (!a_bNoConfirmation && a_bSaveUndo)
				{
					undoHistory.EndCompoundDo();
				}
			}
		}

		private bool CommitPendingItem(IDriverItem a_oItem = null)
		{
			bool a_bIsEmpty = true;
			bool a_bIsGiven = true;

			// An empty list gets a placeholder row and returns false.
			if (Items.Count == 0)
			{
				AddNewItem(true);
				return false;
			}

			if (a_oItem is null)
			{
				a_oItem = Items[Items.Count - 1];
				a_bIsGiven = false;
			}

			if (m_oDocument.Type == DriverTypes.Other && !((TagsGridDriverItem)a_oItem).IsEmpty())
			{
				a_bIsEmpty = false;
			}

			// A placeholder is added only when the implicit last row has content; the return value
			// is true when the row is empty or the type is not Other.
			if (!a_bIsEmpty && !a_bIsGiven)
			{
				AddNewItem(true);
			}

			return a_bIsEmpty;
		}
	}
}
