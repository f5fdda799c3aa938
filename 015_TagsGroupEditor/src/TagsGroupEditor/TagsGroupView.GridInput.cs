/*
 * Handles keyboard input and selection changes for the dgTags grid. Ctrl+V pastes, F3 cancels the
 * current cell's edit, and typing keys start editing the current cell. Delete removes the selected
 * named tags after a confirmation, as a single undo step. BeginningEdit events are routed to
 * EditCell. Selection changes update SelectedTag and SelectedTagCopy and end the edit of
 * editingCell once it is no longer selected.
 */
using Editors.Controls;
using WPFHelpers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.ComponentModel;
using ConfigSuite.Internationalization;
using System.Runtime.CompilerServices;
using WPFHelpers.Controls;
using System.Collections.Generic;
using System.Linq;
using Kernel;
using Memento;

namespace TagsGroupEditor
{
	/// <summary>
	/// Interakční logika pro TagsGroupView.xaml
	/// </summary>
	public partial class TagsGroupView : ContentControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Handles the key down event of the dgTags control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
		private void OnDataGridKeyDown(object sender, KeyEventArgs e)
		{
			DataGridCell cell;

			// Paste marks the key handled and returns, so no other branch sees Ctrl+V.
			if (e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control)
			{
				// Ctrl + V (vkládání)
				Paste();
				e.Handled = true;
				return;
			}

			if (e.Key == Key.F3)
			{
				// zrušit editování
				if (dgTags.CurrentItem != null && (dgTags.Items as CollectionView).IndexOf(dgTags.CurrentItem) > -1)
				{
					// The row comes from the current item's position in the grid's CollectionView,
					// and the column from the current column's DisplayIndex.
					cell = WPFHelpers.MockHelper.Mock.GetCell(dgTags, (dgTags.Items as CollectionView).IndexOf(dgTags.CurrentItem), dgTags.CurrentColumn.DisplayIndex);
					if (cell is not null && cell.IsEditing)
					{
						cell.IsEditing = false;
						dgTags.CancelEdit();
					}
				}
			}
			else if (Keyboard.Modifiers != ModifierKeys.Control && Keyboard.Modifiers != ModifierKeys.Alt)
			{
				// Typing keys are digits and letters, numpad keys up to Divide, and OEM
				// punctuation. Only exact Ctrl or Alt is excluded above, so Shift+letter still
				// starts an edit.
				bool isTypingKey = (e.Key >= Key.D0 && e.Key <= Key.Z)
					|| (e.Key >= Key.NumPad0 && e.Key <= Key.Divide)
					|| (e.Key >= Key.Oem1 && e.Key <= Key.Oem102);

				if (isTypingKey && dgTags.CurrentItem != null && (dgTags.Items as CollectionView).IndexOf(dgTags.CurrentItem) > -1)
				{
					cell = WPFHelpers.MockHelper.Mock.GetCell(dgTags, (dgTags.Items as CollectionView).IndexOf(dgTags.CurrentItem), dgTags.CurrentColumn.DisplayIndex);
					// Cells that host a TagPicker are not put into edit mode by typing.
					if (cell is not null && WPFHelpers.MockHelper.Mock.FindVisualChild<TagPicker>(cell.Content as ContentPresenter) == null)
						EditCell(cell);
				}
			}

			// Only Delete gets past this point; F3 and typing keys have finished their work above.
			if (e.Key != Key.Delete)
				return;

			if (dgTags.SelectedCells.Count == 0)
				return;

			List<TagsGroupItem> tags = new List<TagsGroupItem>();
			foreach (var x in dgTags.SelectedCells)
			{
				// A tag with several selected cells is added once, and rows with an empty TagName
				// are skipped.
				if (x.Item is TagsGroupItem tag && !tags.Contains(tag) && !string.IsNullOrEmpty(tag.TagName))
					tags.Add(tag);
			}

			bool isEditing = false;
			// ContainerFromItem yields null for rows without a generated container, and those rows
			// are skipped in the focus check.
			foreach (DataGridRowFix item in tags.Select(x => dgTags.ItemContainerGenerator.ContainerFromItem(x)).Where(x => x!=null).OfType<DataGridRowFix>())
			{
				var children = WPFHelper.FindAllVisualChild<PhiTextBox>(item);
				for (int i = 0; i < children.Count; i++)
				{
					isEditing |= children[i].IsFocused;
				}
			}

			// If a PhiTextBox in any affected row has focus, Delete is left to that text box.
			if (isEditing)
				return;

			WPFHelpers.MockHelper.Mock.INotification msg = WPFHelpers.MockHelper.Mock.notification;

			// The singular message is used when exactly one tag is selected.
			if (msg.Show(tags.Count == 1 ? StringTable.RecipeView_ConfirmRemoveOne_Text : StringTable.RecipeView_ConfirmRemove_Text, StringTable.Question, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
				return;

			// The removals are grouped so that one undo restores every tag removed here.
			undoHistory.BeginCompoundDo();
			foreach (var tag in tags)
				RemoveTag(tag, true);

			undoHistory.EndCompoundDo();
		}

		/// <summary>
		/// Called when [beginning edit].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DataGridBeginningEditEventArgs"/> instance containing the event data.</param>
		private void DgTags_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			DataGridCell currentCell;
			if (e.EditingEventArgs != null)
			{
				// When the edit comes from an input event raised on a cell, that cell is edited
				// directly.
				currentCell = e.EditingEventArgs.Source as DataGridCell;
				if (currentCell is not null)
				{
					EditCell(currentCell);
					return;
				}
			}

			if (e.Row is null || e.Column is null)
				return;

			int cellIndex = e.Column.DisplayIndex;
			// Without such a cell, only an edit in the first display column is handled, and its
			// cell is fetched from the row's cells presenter.
			if (cellIndex != 0)
				return;

			var dataGridCellsPresenter = WPFHelpers.DataGridHelper.GetVisualChild<DataGridCellsPresenter>(e.Row);
			if (dataGridCellsPresenter is null)
				return;

			currentCell = (DataGridCell)dataGridCellsPresenter.ItemContainerGenerator.ContainerFromIndex(cellIndex);

			if (currentCell is null)
				return;

			EditCell(currentCell);
		}

		/// <summary>
		/// Handles the SelectedCellsChanged event of the dgTags control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="SelectedCellsChangedEventArgs"/> instance containing the event data.</param>
		private void OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
		{
			TagsGroupItem item;
			if (e.AddedCells.Count > 0)
			{
				// Only the first added cell sets SelectedTag, and a clone of that tag is stored
				// alongside it.
				DataGridCellInfo selectedTagCell = e.AddedCells[0];
				item = selectedTagCell.Item as TagsGroupItem;
				if (item != null)
				{
					SelectedTag = item;
					SelectedTagCopy = item.Clone() as TagsGroupItem;
				}
			}

			if (editingCell != null)
			{
				// A cell that is still selected keeps editing; otherwise its edit ends and
				// editingCell is cleared.
				if (editingCell.IsSelected)
					return;
				editingCell.IsEditing = false;
				editingCell = null;
			}
		}
	}
}
