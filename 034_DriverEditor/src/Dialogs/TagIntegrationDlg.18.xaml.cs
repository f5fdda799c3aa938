/*
 * Folds rows that carry parent-array metadata back into one aggregate row per parent array, and
 * supplies the column helpers and metadata writers that this relies on.
 * CollapseCurrentSimpleArrayRows groups rows by the "__ParentArrayTagName" value. It uses each
 * group's first row as a template for a new aggregate row, adds that row, and then deletes the
 * grouped children. WriteParentArrayMetadata writes the "__ParentArray*" columns that the collapse
 * later reads back. WriteArrayMetadata fills the matching "__Array*" columns on the aggregate. All
 * reads and writes go through helpers that tolerate absent columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        private void CollapseCurrentSimpleArrayRows()
        {
            if (tagTable != null)
            {
                // ToList forces the grouping before the loop adds rows to tagTable, so the query
                // is never enumerating Rows while the collection changes. Names are grouped
                // ignoring case, so "Arr" and "ARR" form one group.
                List<IGrouping<string, DataRow>> groups = tagTable.Rows.Cast<DataRow>()
                    .Where(HasParentArrayTag)
                    .GroupBy(GetParentArrayTagName, StringComparer.OrdinalIgnoreCase)
                    .ToList();
                if (groups.Count == 0)
                {
                    return;
                }
                // Children are only gathered here and are removed after every aggregate has been
                // built, because each group's first row is still needed as the copy template
                // inside the loop.
                HashSet<DataRow> hashSet = new HashSet<DataRow>();
                foreach (IGrouping<string, DataRow> item in groups)
                {
                    // The first child supplies both the parent-array metadata and the column
                    // values copied into the aggregate.
                    DataRow dataRow = item.FirstOrDefault();
                    if (dataRow == null)
                    {
                        continue;
                    }
                    string text = GetColumnText(dataRow, "__ParentArrayTagName");
                    string text2 = StripArrayIndex(GetColumnText(dataRow, "Address"));
                    // Missing or non-numeric metadata reads as 0 through GetColumnInt.
                    int num = GetColumnInt(dataRow, "__ParentArrayDimension");
                    int num2 = GetColumnInt(dataRow, "__ParentArraySize1");
                    int num4 = GetColumnInt(dataRow, "__ParentArraySize2");
                    int num6 = GetColumnInt(dataRow, "__ParentArraySize3");
                    int num3 = GetColumnInt(dataRow, "__ParentArrayLowerBound1");
                    int num5 = GetColumnInt(dataRow, "__ParentArrayLowerBound2");
                    int num7 = GetColumnInt(dataRow, "__ParentArrayLowerBound3");
                    int num8 = ComputeArrayLength(num, num2, num4, num6, item.Count());
                    // A group with no parent name, no base address, or a length of 1 or less is
                    // skipped. Its child rows are not added to the removal set, so they stay in
                    // the table unchanged.
                    if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(text2) || num8 <= 1)
                    {
                        continue;
                    }
                    foreach (DataRow item2 in item)
                    {
                        hashSet.Add(item2);
                    }
                    // The aggregate counts as selected if any one of its children was selected.
                    bool selected = item.Any(IsRowSelected);
                    DataRow dataRow2 = tagTable.NewRow();
                    // Every column is copied first so that values not overwritten below carry over
                    // from the first child.
                    foreach (DataColumn column in tagTable.Columns)
                    {
                        dataRow2[column.ColumnName] = dataRow[column.ColumnName];
                    }
                    dataRow2["Selected"] = selected;
                    dataRow2["Tag"] = text;
                    dataRow2["Address"] = text2;
                    dataRow2["Quantity"] = num8.ToString();
                    WriteArrayMetadata(dataRow2, num, num2, num4, num6, num3, num5, num7);
                    ClearParentArrayTags(dataRow2);
                    tagTable.Rows.Add(dataRow2);
                    WriteArrayExpandLog("CollapseCurrentSimpleArrayRows add aggregateTag=" + text + " address=" + text2 + " quantity=" + num8.ToString() + " dimension=" + num.ToString() + " sizes=" + num2.ToString() + "/" + num4.ToString() + "/" + num6.ToString() + " children=" + item.Count().ToString());
                }
                // All children of collapsed groups are removed in one pass. A group that was
                // skipped above keeps its rows.
                foreach (DataRow row in hashSet)
                {
                    tagTable.Rows.Remove(row);
                }
                WriteArrayExpandLog("CollapseCurrentSimpleArrayRows groups=" + groups.Count.ToString() + " collapsedRows=" + hashSet.Count.ToString());
                // Counts are refreshed only after both the additions and the removals are done.
                UpdateTagCounts();
            }
        }

        /// <summary>
        /// Returns null for a null row, a row with no table, an empty column name or a column the
        /// table lacks. A DBNull cell is not null, so it yields DBNull's ToString, which is an
        /// empty string.
        /// </summary>
        private string GetColumnText(DataRow row, string columnName)
        {
            if (row == null)
            {
                return null;
            }
            if (row.Table == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(columnName))
            {
                return null;
            }
            if (!row.Table.Columns.Contains(columnName))
            {
                return null;
            }
            object obj = row[columnName];
            if (obj == null)
            {
                return null;
            }
            return obj.ToString();
        }

        /// <summary>
        /// Falls back to 0 whenever the text is null, empty or not an integer. For example, a blank
        /// "__ParentArraySize2" cell gives 0.
        /// </summary>
        private int GetColumnInt(DataRow row, string columnName)
        {
            if (int.TryParse(GetColumnText(row, columnName), out int result))
            {
                return result;
            }
            return 0;
        }

        /// <summary>
        /// Fills only the slots that the dimension covers and blanks the rest. For example,
        /// dimension 2 with sizes 4/3/9 writes "2", "4", "3" and "" for the sizes, and bounds are
        /// handled the same way. A dimension of 0 or less blanks every slot.
        /// </summary>
        private void WriteArrayMetadata(DataRow row, int dimension, int size1, int size2, int size3, int lowerBound1 = 0, int lowerBound2 = 0, int lowerBound3 = 0)
        {
            if (row == null)
            {
                return;
            }
            SetColumnValue(row, "__ArrayDimension", dimension > 0 ? dimension.ToString() : string.Empty);
            SetColumnValue(row, "__ArraySize1", dimension > 0 ? size1.ToString() : string.Empty);
            SetColumnValue(row, "__ArraySize2", dimension > 1 ? size2.ToString() : string.Empty);
            SetColumnValue(row, "__ArraySize3", dimension > 2 ? size3.ToString() : string.Empty);
            SetColumnValue(row, "__ArrayLowerBound1", dimension > 0 ? lowerBound1.ToString() : string.Empty);
            SetColumnValue(row, "__ArrayLowerBound2", dimension > 1 ? lowerBound2.ToString() : string.Empty);
            SetColumnValue(row, "__ArrayLowerBound3", dimension > 2 ? lowerBound3.ToString() : string.Empty);
        }

        /// <summary>
        /// Writes nothing when the column is absent, and stores a null value as an empty string.
        /// The row itself must be non-null, which both metadata writers check before calling.
        /// </summary>
        private void SetColumnValue(DataRow row, string columnName, string value)
        {
            if (row.Table != null && row.Table.Columns.Contains(columnName))
            {
                row[columnName] = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Writes nothing at all unless the dimension is positive and a parent name is given, so
        /// any earlier values are left in place. Sizes are stored as ComputeArraySize results of
        /// each upper and lower bound pair, and only dimensions up to the stated count get values.
        /// </summary>
        private void WriteParentArrayMetadata(DataRow row, string tagName, string tagType, int dimension, int upperBound1, int upperBound2, int upperBound3, int lowerBound1 = 0, int lowerBound2 = 0, int lowerBound3 = 0)
        {
            if (row != null)
            {
                if (dimension > 0 && !string.IsNullOrEmpty(tagName))
                {
                    SetColumnValue(row, "__ParentArrayTagName", tagName);
                    SetColumnValue(row, "__ParentArrayTagType", tagType);
                    SetColumnValue(row, "__ParentArrayDimension", dimension.ToString());
                    SetColumnValue(row, "__ParentArraySize1", ComputeArraySize(upperBound1, lowerBound1).ToString());
                    SetColumnValue(row, "__ParentArraySize2", (dimension > 1) ? ComputeArraySize(upperBound2, lowerBound2).ToString() : string.Empty);
                    SetColumnValue(row, "__ParentArraySize3", (dimension > 2) ? ComputeArraySize(upperBound3, lowerBound3).ToString() : string.Empty);
                    SetColumnValue(row, "__ParentArrayLowerBound1", (dimension > 0) ? lowerBound1.ToString() : string.Empty);
                    SetColumnValue(row, "__ParentArrayLowerBound2", (dimension > 1) ? lowerBound2.ToString() : string.Empty);
                    SetColumnValue(row, "__ParentArrayLowerBound3", (dimension > 2) ? lowerBound3.ToString() : string.Empty);
                }
                return;
            }
            return;
        }
    }
}
