/*
 * Adds or removes a name prefix typed into tbRemoveFromName, either on the Tag column of the rows
 * shown in dgItems or on the InstanceTagName of each entry in tagItems, depending on which tab is
 * selected. The two click handlers read the text, apply the matching routine for each selected
 * tab, and call ResetNodeTagNames only when the instance-name routine reports a change. Helpers
 * also test column names against a fixed set of reserved names and look for a given address in
 * tagTable.
 */
using System;
using System.Data;
using System.Windows;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        /// <summary>
        /// Matches ordinally but ignoring case, so "tagname" or "__ARRAYSIZE2" count as reserved;
        /// any other name, including an empty one, returns false.
        /// </summary>
        private bool IsReservedColumnName(string columnName)
        {
            return string.Equals(columnName, "TagName", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ArrayDimension", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ArraySize1", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ArraySize2", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ArraySize3", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ArrayLowerBound1", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ArrayLowerBound2", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ArrayLowerBound3", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ParentArrayTagName", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ParentArrayTagType", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ParentArrayDimension", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ParentArraySize1", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ParentArraySize2", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ParentArraySize3", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ParentArrayLowerBound1", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ParentArrayLowerBound2", StringComparison.OrdinalIgnoreCase)
                || string.Equals(columnName, "__ParentArrayLowerBound3", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Both tab checks run independently, but only the second-tab result is stored in changed,
        /// so Tag-column edits alone never reach ResetNodeTagNames.
        /// </summary>
        private void OnIntegrateClick(object sender, RoutedEventArgs e)
        {
            var prefix = tbRemoveFromName.Text;

            if (string.IsNullOrEmpty(prefix))
                return;

            var changed = false;

            if (IsFirstTabSelected())
                StripTagPrefix2(prefix);

            if (IsSecondTabSelected())
                changed = StripInstancePrefixes(prefix);

            if (!changed)
                return;

            ResetNodeTagNames();
        }

        /// <summary>
        /// Mirrors OnIntegrateClick with the adding routines. ResetNodeTagNames runs only when
        /// PrefixInstanceTags returns true.
        /// </summary>
        private void OnPrefixClick(object sender, RoutedEventArgs e)
        {
            string prefix;

            if (string.IsNullOrEmpty(prefix = tbRemoveFromName.Text))
                return;

            var changed = false;

            if (IsFirstTabSelected())
                PrefixTags(prefix);

            if (IsSecondTabSelected())
                changed = PrefixInstanceTags(prefix);

            if (!changed)
                return;

            ResetNodeTagNames();
        }

        /// <summary>
        /// With prefix "PLC_", "Motor" becomes "PLC_Motor". A second click leaves it unchanged
        /// because tags already starting with the prefix are skipped.
        /// </summary>
        private void PrefixTags(string prefix)
        {
            foreach (var item in dgItems.Items)
            {
                var rowView = item as DataRowView;

                if (rowView == null)
                    continue;

                if (!rowView.Row.Table.Columns.Contains("Tag"))
                    continue;

                // A database null reads as DBNull.Value, not null. Its ToString is empty, so such
                // rows are skipped below.
                var tag = rowView.Row["Tag"] != null ? rowView.Row["Tag"].ToString() : string.Empty;

                if (string.IsNullOrEmpty(tag))
                    continue;

                if (tag.StartsWith(prefix, StringComparison.Ordinal))
                    continue;

                rowView.Row["Tag"] = prefix + tag;
            }
        }

        /// <summary>
        /// Removes a leading, case-sensitive prefix. With "PLC_", "PLC_Motor" becomes "Motor",
        /// while a tag equal to "PLC_" is left as is rather than emptied.
        /// </summary>
        private void StripTagPrefix2(string prefix)
        {
            foreach (var item in dgItems.Items)
            {
                var rowView = item as DataRowView;

                if (rowView == null)
                    continue;

                if (!rowView.Row.Table.Columns.Contains("Tag"))
                    continue;

                // DBNull passes this check, but its empty text cannot start with the non-empty
                // prefix, so the row is still skipped.
                if (rowView.Row["Tag"] == null)
                    continue;

                var tag = rowView.Row["Tag"].ToString();

                if (!tag.StartsWith(prefix, StringComparison.Ordinal))
                    continue;

                var strippedTag = tag.Substring(prefix.Length);

                if (string.IsNullOrEmpty(strippedTag))
                    continue;

                rowView.Row["Tag"] = strippedTag;
            }
        }

        /// <summary>
        /// Compares the text of each row's Address column. It returns false at the first equal
        /// value and true when none match or when tagTable is null.
        /// </summary>
        private bool ContainsAddress(string address)
        {
            if (tagTable == null)
                return true;

            foreach (DataRow row in tagTable.Rows)
            {
                if (row["Address"] == null)
                    continue;

                if (row["Address"].ToString() != address)
                    continue;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same stripping rule as StripTagPrefix2 on InstanceTagName. It returns true if
        /// at least one item was renamed, which is what lets OnIntegrateClick call
        /// ResetNodeTagNames.
        /// </summary>
        private bool StripInstancePrefixes(string prefix)
        {
            var changed = false;

            foreach (var item in tagItems)
            {
                if (string.IsNullOrEmpty(item.InstanceTagName))
                    continue;

                if (!item.InstanceTagName.StartsWith(prefix, StringComparison.Ordinal))
                    continue;

                var strippedName = item.InstanceTagName.Substring(prefix.Length);

                if (string.IsNullOrEmpty(strippedName))
                    continue;

                item.InstanceTagName = strippedName;

                changed = true;
            }

            return changed;
        }
    }
}
