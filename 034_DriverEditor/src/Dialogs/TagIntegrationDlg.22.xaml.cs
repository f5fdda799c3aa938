/*
 * Gathers the tags chosen in the item grid, plus selected struct members, into Tags, then derives
 * ParentTags and the chosen document name for insertion. TryInsertTags validates array expansion
 * before reading rows and validates the selections after. It synchronizes tag definitions before
 * building parent tags. Outside viewer mode, it asks the user to confirm when the license would
 * not allow the tags that need creating. It returns false when no document is chosen, a validation
 * fails or the warning is declined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Kernel.Helpers.Drivers;
using Kernel.ProjectInfo;
using Kernel.Tag;
using WPFHelpers.Dialogs;
using ConfigSuite.Internationalization;

namespace DriverEditor.Dialogs
{
    /// <summary>
    /// Interaction logic for TagIntegrationDlg.xaml
    /// </summary>
    public partial class TagIntegrationDlg
    {
        #region Private
        /// <summary>
        /// When suppressCheck is true, every grid row is taken whatever its check column holds;
        /// otherwise only rows whose first column parses as true are taken.
        /// </summary>
        private bool TryInsertTags(bool suppressCheck)
        {
            if (cbDocuments.SelectedItem == null) return false;

            LogTreeIntegration("Insert start supressCheck=" + suppressCheck + " document=" + cbDocuments.SelectedItem?.ToString());

            // Tags and ParentTags are emptied first so the result holds only this call's
            // selection, not that of an earlier call.
            Tags.Clear();
            ParentTags.Clear();
            ResetNodeTagNames();

            if (!ValidateArrayExpansion(suppressCheck)) return false;

            foreach (System.Data.DataRowView l in dgItems.Items)
            {
                bool bTreeTag = false;
                string name = "";
                string type = "";
                Dictionary<string, string> dicProp = new Dictionary<string, string>();
                // Columns are read by position: 0 is the check flag, 1 the name, 2 the type, and
                // the rest become properties keyed by column name; columns whose name is null or
                // empty are dropped.
                for (int k = 0; k < l.Row.ItemArray.Length; k++)
                {
                    switch (k)
                    {
                        case 0:
                            bool.TryParse(l.Row.ItemArray[k].ToString(), out bTreeTag);
                            break;

                        case 1:
                            name = l.Row.ItemArray[k].ToString();
                            break;

                        case 2:
                            type = l.Row.ItemArray[k].ToString();
                            break;

                        default:
                            var columnName = GetColumnName(l.Row.Table, k);
                            if (!String.IsNullOrEmpty(columnName))
                            {
                                dicProp[columnName] = l.Row.ItemArray[k].ToString();
                            }
                            break;
                    }

                    // An unchecked row stops being read after column 0 unless suppressCheck is
                    // set, because the row is skipped below anyway.
                    if (!suppressCheck && !bTreeTag)
                        break;
                }

                if (!(suppressCheck || bTreeTag))
                    continue;

                LogTreeIntegration("Insert selected row tag=" + name + " type=" + type + " address=" + (dicProp.ContainsKey("Address") ? dicProp["Address"] : ""));
                AppendSimpleTreeTag(name, type, dicProp);
            }

            InsertSelectedStructMembers(suppressCheck);

            if (!ValidateSelections(suppressCheck)) return false;

            LogTreeIntegration("Insert selected tags=" + String.Join(" | ", Tags.Select(FormatTagKey)));
            SynchronizeTagDefinitions();
            BuildSelectedTreeParentTags(suppressCheck);

            LogTreeIntegration("Insert parent tags=" + String.Join(" | ", ParentTags.Select(a => a.TagName)));
            TagsDocument = cbDocuments.SelectedItem?.ToString();

            if (!ConfigSuite.RuntimeConfiguration.Program.IsViewer)
            {
                // Counts tags that would be newly created, meaning those with no runtime tag or
                // only a dummy one. Tree struct members and tags under a parent array are left
                // out, and parent tags are counted instead; for example, two new plain tags and
                // one new parent give 3.
                int instCount = 0;
                foreach (var item in Tags)
                {
                    if (IsTreeStructuredMemberTag(item) || HasParentArrayTagName(item))
                        continue;
                    var tag = TagManager.GetRuntimeTagFromTagName(item.TagName);
                    if (tag == null || TagManager.IsDummyTag(tag))
                        instCount++;
                }

                foreach (var item in ParentTags)
                {
                    var tag = TagManager.GetRuntimeTagFromTagName(item.TagName);
                    if (tag == null || TagManager.IsDummyTag(tag))
                        instCount++;
                }

                // Going over the limit only warns; answering Yes still continues the insert.
                if (!LicenseInfo.CanCreateNewTag(instCount))
                {
                    if (CustomMessageBox.Show(StringTable.TagIntegrationDlg_TagLimitWarning, StringTable.TagIntegrationDlg_TagLimitTitle,
                            MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No) return false;
                }
            }

            // Data types are ensured last, only after every validation and the license prompt have
            // passed.
            EnsureTreeDataTypes(EnumerateSelectedTags(suppressCheck));
            return true;
        }
        #endregion Private
    }
}
