/*
 * Pastes delimited text into a grid of driver items and checks item tags for duplicates.
 * PasteValuesIntoGrid splits one pasted line into values and hands each to SetCellValue, moving
 * one column right per value. SetCellValue writes column 0 to the item's Tag after script
 * validation, and any other column to one element of the item's Item string. ValidateItemTag
 * compares a tag case-insensitively against the other items, shows a message on a clash and styles
 * the tag cell's border.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DriverEditor.Classes;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using WPFHelpers.Collections;
using WPFHelpers;
using Clipboard = System.Windows.Clipboard;
using WPFHelpers.MockHelper;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;
using Editors.Controls;
using Editors.Controls.Validation;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : Editors.IView, ICommunicationView
    {
        #region Paste...

        private void PasteValuesIntoGrid(DataGrid grid, int row, int column, string line, char separator)
        {
            if (grid == null)
                throw new ArgumentNullException("grid");

            try
            {
                // When the target row equals the item count, one past the last row,
                // AddDriverItem(false) is called first so the paste can go into a new row; a row
                // further out gets no such call and SetCellValue fails for it.
                if (grid.Items.Count == row)
                    AddDriverItem(false);

                // Tabs and the separator both split, so "A\tB;C" with ';' gives three values for
                // column, column+1 and column+2. Empty pieces still use up a column. A failing
                // cell only logs and returns false, so the remaining values are still written.
                foreach (string rowItem in line.Split(new char[] { '\t', separator }).ToList())
                {
                    SetCellValue(grid, row, column, rowItem);
                    column++;
                }
            }
            catch (Exception ex)
            {
                // Failures such as a null line are logged and not rethrown, so the caller carries
                // on.
                Logger.Log(LogLevel.MessageSeverity.Error, "An error occurred while pasting values to the datagrid row. ERROR: " + ex.Message);
            }
        }

        private bool SetCellValue(DataGrid grid, int row, int column, string line)
        {
            if (grid == null)
                throw new ArgumentNullException("grid");

            try
            {
                IDriverItem ritem;

                // Make sure row index is not out of range
                if (row < 0 || driverItems == null || driverItems.Count <= row)
                    throw new ArgumentOutOfRangeException("row", "Row index is out of range or items list is null.");

                ritem = driverItems[row];

                if (ritem == null)
                    throw new InvalidCastException($"Unable to cast item at datagrid row {row} [{line}] to IDriverItem.");

                // Column 0 holds the tag: validation sees it with a leading '@' ("Temp" becomes
                // "@Temp"), but the item stores the text as pasted. If ValidateScript throws, the
                // catch logs it and the tag is left unchanged.
                if (column == 0)
                {
                    if (validationRules == null)
                        validationRules = new TagsValidationRules();

                    string sline = line.StartsWith('@') ? line : "@" + line;

                    validationRules.ValidateScript(sline, false, true, true);

                    ritem.Tag = line;
                }
                else
                {
                    // Other columns map to an element of the Item string, whose elements are
                    // separated by '¨'; the column index is passed on unchanged.
                    ritem.Item = StringLine.SetElement(ritem.Item, column, line, '¨');
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, "Error pasting value to cell at row " + $"{row}, column " + $"{column} to datagrid. ERROR: " + ex.Message);
                return false;
            }
        }

        #endregion Paste...

        #region Drivers...

        /// <summary>
        /// Check duplicate items
        /// </summary>
        /// <param name="dritem">item with the tag to be checked (duplicate)</param>
        private bool ValidateItemTag(IDriverItem dritem)
        {
            int row = -1;
            DataGridFix datagrid = null;
            bool found = false;

            if (dritem == null)
                return false;

            datagrid = GetTagsGrid();

            if (datagrid == null)
                return false;

            // An empty tag counts as valid without any duplicate check.
            if (string.IsNullOrEmpty(dritem.Tag))
                return true;

            if (datagrid.CurrentItem == null)
                return false;

            // The grid position is used below both to index Items and to fetch the cell, so an
            // item not found ends with false.
            row = FindItemIndex(datagrid, dritem);

            if (row < 0)
                return false;

            try
            {
                for (int loop = 0; loop < Items.Count; loop++)
                {
                    // Equal hash codes are taken to mean the same item, which skips it so a tag
                    // never clashes with itself.
                    if (dritem.GetHashCode() == Items[loop].GetHashCode())
                        continue;

                    // Both sides are uppercased, so "pump1" and "PUMP1" clash. An exception here,
                    // such as another item's null Tag, makes the method return false.
                    if (Items[loop].Tag.ToUpper() == dritem.Tag.ToUpper())
                    {
                        found = true;

                        break;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            // The row's OldTag is cleared as soon as any item's current tag matches it,
            // case-insensitively.
            if (Items.Count > row && Items[row].OldTag != null)
            {
                for (int floop = 0; floop < Items.Count; floop++)
                {
                    if (Items[floop].Tag.ToUpper() == Items[row].OldTag.ToUpper())
                    {
                        Items[row].OldTag = null;

                        break;
                    }
                }
            }

            if (found)
                CustomMessageBox.Show(string.Format(StringTable.TagsGrid_TagAlreadyInUse, dritem.Tag));

            DataGridCell cell = datagrid.GetCell(row, 0);

            if (cell == null)
                return true;

            // Border styling only happens when column 0's cell holds a TagPicker; otherwise the
            // method returns true with no change.
            TagPicker tag_picker = (cell.Content as Visual).FindVisualChild<TagPicker>();

            if (tag_picker == null)
                return true;

            cell.BorderThickness = new Thickness(1);

            if (found)
            {
                cell.BorderBrush = Brushes.Red;
            }
            else
            {
                cell.BorderBrush = Brushes.Black;
                cell.BorderThickness = new Thickness(0);
            }

            // Editing is ended only when no duplicate was found and the TagPicker reports neither
            // an error message nor its error flag. Every path from here returns true, even for a
            // duplicate.
            if (cell.BorderBrush != Brushes.Black)
                return true;

            if (tag_picker.ErrorMessage != "")
                return true;

            if (tag_picker.TPHasError)
                return true;

            cell.IsEditing = false;

            return true;
        }

        #endregion Drivers...
    }
}
