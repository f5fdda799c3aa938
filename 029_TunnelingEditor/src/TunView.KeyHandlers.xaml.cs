/*
 * Handles key presses on the item grid: plain typing goes to an editable cell, F3 leaves cell
 * editing, Delete removes selected rows or text, and Ctrl+X, Ctrl+C and Ctrl+V cut, copy and
 * paste. A paste runs inside one compound undo step, so a multi-row paste undoes as a single
 * action. The compoundOpen flag lets the catch block close that step if a paste throws, and
 * exceptions are traced rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using TunnelingEditor;
using WPFHelpers;

namespace TunnelingEditor
{
	public partial class TunView : ScrollViewer, INotifyPropertyChanged
	{
		private void HandleKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			bool compoundOpen = false;
			try
			{
				// Plain typing is checked only when the selected item belongs to the document, the
				// modifiers are not exactly Ctrl or exactly Shift, and the key is not Delete.
				if (((TunDocument)Document).InternalItems.IndexOf(SelectedItem as TunItem) > -1
					&& Keyboard.Modifiers != ModifierKeys.Control
					&& Keyboard.Modifiers != ModifierKeys.Shift
					&& e.Key != Key.Delete)
				{
					// Text keys are digits and letters, the numpad keys from NumPad0 through
					// Divide, and the OEM punctuation keys.
					bool isTextKey = (e.Key >= Key.D0 && e.Key <= Key.Z)
						|| (e.Key >= Key.NumPad0 && e.Key <= Key.Divide)
						|| (e.Key >= Key.OemSemicolon && e.Key <= Key.OemBackslash);
					// When a cell is found at the selected row and current column, the handler
					// returns without marking the key handled, so the grid receives the keystroke.
					if (isTextKey && WPFHelpers.MockHelper.Mock.GetCell((DataGrid)dgTunItem, ((TunDocument)Document).InternalItems.IndexOf(SelectedItem as TunItem), ((DataGrid)dgTunItem).CurrentColumn.DisplayIndex) != null)
						return;
				}

				DataGrid dataGrid = (DataGrid)sender;
				DataGridRow dataGridRow = (DataGridRow)WPFHelpers.MockHelper.Mock.ContainerFromItem((Selector)dgTunItem, EditingItem);
				dataGridRow.GetIndex();

				if (e.Key == Key.F3)
				{
					DataGridCell dataGridCell = WPFHelpers.MockHelper.Mock.GetCell((DataGrid)dgTunItem, ((TunDocument)Document).InternalItems.IndexOf(SelectedItem as TunItem), ((DataGrid)dgTunItem).CurrentColumn.DisplayIndex);
					if (dataGridCell != null && dataGridCell.IsEditing)
					{
						dataGridCell.IsEditing = false;
						((DataGrid)dgTunItem).CancelEdit();
					}
					return;
				}

				if (e.Key == Key.Delete)
				{
					if (dataGridRow.IsSelected)
					{
						// The selection is copied into a list first, because removing rows changes
						// dataGrid.SelectedItems.
						List<TunItem> selectedItems = new List<TunItem>();
						foreach (TunItem item in dataGrid.SelectedItems)
							selectedItems.Add(item);
						foreach (TunItem item in selectedItems)
							RemoveSelectedItems(dataGrid);
					}
					else if ((object)Keyboard.FocusedElement is System.Windows.Controls.TextBox)
					{
						System.Windows.Controls.TextBox textBox = (System.Windows.Controls.TextBox)Keyboard.FocusedElement;
						int selectionStart = textBox.SelectionStart;
						int selectionLength = textBox.SelectionLength;
						// With no selection, one character after the caret is removed; for
						// example, "abc" with the caret at 1 becomes "ac" and the caret stays at
						// 1.
						textBox.Text = textBox.Text.Remove(selectionStart, selectionLength == 0 ? 1 : selectionLength);
						textBox.SelectionStart = selectionStart;
					}
					// Marking the key handled stops the grid from running its own Delete
					// behaviour.
					e.Handled = true;
					return;
				}

				if (e.Key == Key.X && Keyboard.Modifiers == ModifierKeys.Control)
				{
					if (!dataGridRow.IsSelected)
						return;
					if (dataGrid.SelectedItems.Count == 1)
					{
						TunItem item = dataGrid.SelectedItem as TunItem;
						// A single selected item whose selectedColumn is 1 or 3 is not cut here,
						// and the key is left unhandled.
						if (item.selectedColumn == 1 || item.selectedColumn == 3)
							return;
					}
					CutSelection(dataGrid);
					e.Handled = true;
					return;
				}

				if (e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control)
				{
					undoHistory.BeginCompoundDo();
					compoundOpen = true;
					if (Clipboard.ContainsText())
					{
						// Pasting starts at the row of the first selected cell and moves down from
						// there.
						int index = dataGrid.Items.IndexOf(dataGrid.SelectedCells[0].Item);
						ObservableCollection<DataGridColumn> columns = dataGrid.Columns;
						DataGridCellInfo currentCell = dataGrid.CurrentCell;
						int columnIndex = columns.IndexOf(currentCell.Column);
						string text = ((object)Clipboard.GetData(DataFormats.UnicodeText)).ToString();
						// One trailing CRLF is removed, so "a\tb\r\n" becomes "a\tb" and takes the
						// single-row tab branch instead of the multi-row one.
						if (text.EndsWith("\r\n"))
							text = text.Remove(text.LastIndexOf("\r\n"), "\r\n".Length);

						if (text.Contains("\r\n") && text.Contains('\t'))
						{
							// Splitting on \r and \n separately leaves an empty string between
							// each pair, so empty entries are removed next.
							List<string> list = text.Split(new char[2] { '\r', '\n' }).ToList();
							list.RemoveAll((string c) => string.IsNullOrEmpty(c));
							for (int num = 0; num < list.Count; num++)
							{
								// Every line with more than three tab fields shows a notice, but
								// the paste still goes ahead.
								if (list[num].Split('\t').ToList().Count > 3)
									WPFHelpers.MockHelper.Mock.notification.Show(ConfigSuite.Internationalization.StringTable.TunView_ClipboardMoreThanThreeColumns, ConfigSuite.Internationalization.StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
							}
							foreach (string line in list)
							{
								currentItem = ((Collection<TunItem>)document.Items)[index];
								// The target row advances only when PasteTextIntoRow reports
								// success.
								if (PasteTextIntoRow(dataGrid, index, line))
									index++;
							}
						}
						else if (text.Contains("\r\n"))
						{
							// Each line is written to the same column in successive rows, starting
							// at index.
							List<string> lines = System.Windows.Clipboard.GetText().Split(new char[2] { '\r', '\n' }).ToList();
							lines.RemoveAll((string c) => string.IsNullOrEmpty(c));
							foreach (string current in lines)
							{
								currentItem = ((Collection<TunItem>)document.Items)[index];
								SetCellText(dataGrid, index, columnIndex, current);
								index++;
							}
						}
						else if (text.Contains('\t'))
						{
							if (text.Split('\t').ToList().Count > 3)
								WPFHelpers.MockHelper.Mock.notification.Show(ConfigSuite.Internationalization.StringTable.TunView_ClipboardMoreThanThreeColumns, ConfigSuite.Internationalization.StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
							currentItem = ((Collection<TunItem>)document.Items)[index];
							PasteTextIntoRow(dataGrid, index, text);
						}
						else
						{
							currentItem = ((Collection<TunItem>)document.Items)[index];
							// Text with no line or tab breaks is pasted into the current cell
							// only.
							PasteClipboardIntoCell(dataGrid, index, columnIndex);
						}
					}
					// The flag is cleared before EndCompoundDo, so the catch block will not end
					// the step a second time.
					compoundOpen = false;
					undoHistory.EndCompoundDo();
					e.Handled = true;
					return;
				}

				if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
				{
					CopySelection(dataGrid);
					e.Handled = true;
				}
			}
			catch (Exception ex)
			{
				if (compoundOpen)
					undoHistory.EndCompoundDo();
				System.Diagnostics.Trace.TraceError(ex.ToString());
			}
		}
	}
}
