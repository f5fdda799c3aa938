/*
 * Handles pasting text into the driver tag grid and checking tags after they are edited. Pasted
 * text is split into pieces and written cell by cell through SetCellValue, which stores column
 * zero as the item's tag after script validation and other columns as elements of the item's
 * '¨'-delimited line. ValidateTagUniqueness compares a tag case-insensitively against every item,
 * reports a duplicate unless the view is updating, and colours the tag cell's border. Keyboard
 * handlers end editing on Enter when the TagPicker shows no error, and record the current item and
 * row when focus changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Kernel.Helpers.Drivers;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Editors.Controls.Validation;
using WPFHelpers.Controls;
using WPFHelpers.Collections;
using Editors;
using System.ComponentModel;
using WPFHelpers.Dialogs;
using Editors.Controls;
using WPFHelpers.MockHelper;

namespace DriverEditor
{
	/// <summary>
	/// Interaction logic for DriverView.xaml
	/// </summary>
	public partial class  DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
	{
		/// <summary>
		/// Maps each row's position to the lowest and highest display indexes of its selected cells.
		/// An empty selection gives an empty dictionary.
		/// </summary>
		private Dictionary<int, KeyValuePair<int, int>>GetSelectedColumnRanges(DataGrid dataGrid)
		{
			Dictionary<int, KeyValuePair<int, int>> ranges = new Dictionary<int, KeyValuePair<int, int>>();
			if (dataGrid.SelectedCells.Count > 0)
			{
				// rowIndex counts every item, so rows without selected cells still use an index;
				// selecting display columns 3 and 1 in the third row gives entry 2 -> (1, 3).
				int rowIndex = 0;
				foreach (IDriverItem item in dataGrid.Items)
				{
					foreach (DataGridCellInfo cell in dataGrid.SelectedCells)
					{
						if(cell.Item == item)
						{
							int displayIndex = cell.Column.DisplayIndex;
							if (ranges.ContainsKey(rowIndex))
							{
								KeyValuePair<int, int> range = ranges[rowIndex];
								range = new KeyValuePair<int, int>(Math.Min(range.Key, displayIndex), Math.Max(range.Value, displayIndex));
								ranges[rowIndex] = range;
							}
							else
							{
								KeyValuePair<int, int> range = new KeyValuePair<int, int>(displayIndex, displayIndex);
								ranges.Add(rowIndex, range);
							}
						}
					}
					rowIndex++;
				}
			}
			return ranges;
		}

		private void PasteTextIntoGrid(DataGrid dataGrid, int row, int column, string text, char separator)
		{
			// Only one item is appended, and only when row is exactly the item count.
			if (dataGrid.Items.Count == row)
			{
				AddNewItem(false);
			}
			// Each tab- or separator-delimited piece goes into the next column, starting at the given
			// column.
			foreach (string value in text.Split(new char[] { '\t', separator }).ToList())
			{
				SetCellValue(dataGrid, row, column, value);
				column++;
			}
		}

		private bool SetCellValue(DataGrid dataGrid, int row, int column, string text)
		{
			try
			{
				IDriverItem item = null;
				// A negative row or one past driverItems counts as success with nothing written,
				// so a paste longer than the list stops filling without error.
				if(row >= 0)
				{
					if(driverItems.Count > row)
					{
						item = driverItems[row];
					}
					else
					{
						return true;
					}
				}
				else {
					return true;
				}
				if(item != null)
				{
					if(column != 0)
					{
						// Display column and element index share one number here, so column 2
						// replaces element 2 of the '¨'-separated Item string.
						item.Item = StringLine.SetElement(item.Item, column, text, '¨');
					}
					else
					{
						if(tagsValidationRules == null)
						{
							tagsValidationRules = new TagsValidationRules();
						}
						// Validation sees the text with '@' prepended if it lacks one, but the tag
						// keeps the text as given; any exception is logged and gives false.
						tagsValidationRules.ValidateScript(text.StartsWith('@') ? text : "@" + text, false, true, true);
						item.Tag = text;
					}
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevel.MessageSeverity.Error, ex);
				return false;
			}
			return true;
		}

		private bool ValidateTagUniqueness(IDriverItem item)
		{
			if (item == null)
			{
				return false;
			}
			// An empty tag counts as valid once a grid exists, before the current item or row is
			// checked.
			DataGridFix grid = GetGridTags();
			if (grid == null)
			{
				return false;
			}
			if(string.IsNullOrEmpty(item.Tag))
			{
				return true;
			}
			if (grid.CurrentItem == null)
			{
				return false;
			}
			int index = SelectedRow(grid, item);
			if (index < 0)
			{
				return false;
			}
			bool isDuplicate = false;
			try
			{
				// ToUpper makes "abc" and "ABC" collide; the edited item's own row is skipped, and
				// an item with a null tag throws, giving false.
				for (int i = 0; i < Items.Count; i++)
				{
					if(Items[i].Tag.ToUpper() == item.Tag.ToUpper() && i != index)
					{
						isDuplicate = true;
						break;
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			// The old tag is forgotten once some item again carries it.
			if (Items.Count > index && Items[index].OldTag != null)
			{
				for (int other = 0; other < Items.Count; other++)
				{
					if (Items[other].Tag.ToUpper() == Items[index].OldTag.ToUpper())
					{
						Items[index].OldTag = null;
						break;
					}
				}
			}
			// Messages are suppressed while isUpdatingView is set.
			if (isDuplicate && !isUpdatingView)
			{
				CustomMessageBox.Show(string.Format(StringTable.TagsGrid_TagAlreadyInUse, item.Tag));
			}
			// From here true is returned whether or not the tag is a duplicate; the return value
			// reports only that the checks ran.
			DataGridCell cell = Mock.GetCell(grid, index, 0);
			if (cell == null)
			{
				return true;
			}
			TagPicker picker = Mock.FindVisualChild<TagPicker>(cell.Content as Visual);
			if (picker == null)
			{
				return true;
			}
			// Duplicates get a 1-pixel red border; otherwise the border is removed.
			cell.BorderThickness = new Thickness(1);
			if (isDuplicate)
            {
                cell.BorderBrush = Brushes.Red;
            }
            else
            {
                cell.BorderBrush = Brushes.Black;
                cell.BorderThickness = new Thickness(0);
            }
			// Editing ends only when there is no duplicate and the picker has neither an error
			// message nor an error flag.
			if (cell.BorderBrush == Brushes.Black && picker.ErrorMessage == "" && !picker.TPHasError)
			{
				cell.IsEditing = false;
			}
			return true;
		}

		private void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.Enter)
			{
				return;
			}
			DataGridFix grid = GetGridTags();
			if (grid == null || grid.CurrentItem == null)
			{
				return;
			}
			// The cell is found by the current item's row index and the current column's display
			// index.
			DataGridCell cell = Mock.GetCell(grid, grid.Items.IndexOf(grid.CurrentItem), grid.CurrentColumn.DisplayIndex);
			if (cell != null)
			{
				ContentPresenter presenter = cell.Content as ContentPresenter;
				if (presenter != null)
				{
					TagPicker picker = Mock.FindVisualChild<TagPicker>(presenter);
					if (picker != null)
					{
						if (!picker.TPHasError)
						{
							cell.IsEditing = false;
						}
					}
 				}
			}
		}

		private void OnGridFocusChanged(object sender, KeyboardFocusChangedEventArgs e)
		{
			DataGridFix grid = GetGridTags();
			if (grid != null)
			{
				currentItem = grid.CurrentItem as IDriverItem;
				// Storing the row lets later code refer to the row that was current before focus
				// moved.
				_lastSelectedIndex = SelectedRow(grid, grid.CurrentItem as IDriverItem);
			}
		}
	}
}
