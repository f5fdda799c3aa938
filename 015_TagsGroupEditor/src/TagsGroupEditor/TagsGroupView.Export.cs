/*
 * Writes this view's tags and alarm notification settings to a user-chosen CSV file, and removes
 * the selected tag rows as one undoable step. Export writes a version line, then one tag name per
 * line, a blank line, a column header, and one row per notification item with its recipients
 * packed into the last field; any failure is logged rather than rethrown. DeleteGroups collects
 * the distinct named rows behind the selected cells, stops if a text box in one of those rows has
 * focus, asks for confirmation, then removes each row inside a single compound undo entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using Kernel.Messages;
using Memento;
using Microsoft.Win32;
using WPFHelpers;
using WPFHelpers.Controls;
using DataGrid = WPFHelpers.Controls.DataGridFix;

namespace TagsGroupEditor
{
    /// <summary>
    /// A view that is used to edit tags groups
    /// </summary>
    public partial class TagsGroupView : ContentControl, INotifyPropertyChanged
    {
        #region  Export recipe


        /// <summary>
        /// Export notification config. file
        /// </summary>
        private void Export()
        {
            try
            {
                // Fields are split by the separator from project settings; the recipient field
                // uses its own fixed "|" and "&" separators.
                var delimiter = ProjectSettingsHandler.ExportSeparator;
                var dialog = new SaveFileDialog();
                dialog.Filter = string.Format(StringTable.ImportExport_BrowseFilter + "|*.csv");
                dialog.InitialDirectory = Paths.TagsGroupPath;

                var result = dialog.ShowDialog();

                // ShowDialog returns a nullable bool, so both null and false (cancelled) leave
                // without touching the file system.
                if (!result.HasValue || !result.Value)
                    return;

                // FileMode.Create overwrites any existing file with the chosen name.
                using (StreamWriter file = new StreamWriter(new FileStream(dialog.FileName, FileMode.Create, FileAccess.Write)))
                {

                file.WriteLine("Quamelin Smartview version" + delimiter + ConfigSuite.Configuration.Version.PhiSuiteVersion);
                file.WriteLine("Tag Name");

                // The tag section has one name per line with no separator, so it holds a single
                // column.
                foreach (var group in GroupTags)
                {
                    //Ignore group tags without name
                    if (string.IsNullOrEmpty(group.TagName))
                        continue;

                    file.WriteLine(group.TagName);
                }

                // The empty line separates the tag list from the notification table.
                file.WriteLine("");
                file.WriteLine("Alias" + delimiter + "IsEnabled" + delimiter + "LoLo" + delimiter + "Lo" + delimiter + "Hi" +
                               delimiter + "HiHi" + delimiter + "Deviation" + delimiter + "Freeze" + delimiter + "WatchDog"
                               + delimiter + "True" + delimiter + "False" + delimiter + "Email/WhatsApp");

                foreach (var notificationItem in document.AlarmNotification.AlarmNotificationItems)
                {
                    string toFile = string.Empty;
                    string email = string.Empty;
                    bool anyEmail = false;


                    // Every field is followed by the separator, including the last flag, so the
                    // recipient text starts the final column; an item with no recipients ends its
                    // row with a trailing separator.
                    toFile = notificationItem.Alias + delimiter + notificationItem.IsEnabled + delimiter +
                             notificationItem.IsLoLo.ToString() + delimiter + notificationItem.IsLo.ToString() + delimiter +
                             notificationItem.IsHi.ToString() + delimiter + notificationItem.IsHiHi.ToString() + delimiter +
                             notificationItem.IsDeviation.ToString() + delimiter + notificationItem.IsFreeze + delimiter +
                             notificationItem.IsWatchDog.ToString() + delimiter + notificationItem.IsTrue + delimiter +
                             notificationItem.IsFalse + delimiter;

                    foreach (var item in notificationItem.NotificationItems)
                    {
                        // Recipients are written as alias&type and joined by "|", e.g. aliases a
                        // and b give "a&<type>|b&<type>"; the flag puts "|" before every entry
                        // except the first.
                        email = email + (anyEmail ? "|" : "") + item.Alias + "&" + item.NotificationType;
                        anyEmail = true;

                    }

                    file.WriteLine(toFile + email);

                }

                file.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog, file creation or writing all end here and are logged
                // against the document name; a partly written file can remain.
                Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.Import_ErrorMessage, ex.Message), Document.Name, ex));
            }
        }
        #endregion

        private void DeleteGroups()
        {
            List<TagsGroupItem> selectedItems = new List<TagsGroupItem>();

            foreach (var item in dgTags.SelectedCells)
            {
                // Several cells of one row can be selected, so the Contains check keeps each row
                // once; rows with an empty tag name are skipped.
                if (item.Item is TagsGroupItem && !(((IEnumerable<object>)selectedItems).Contains(item.Item)) && !string.IsNullOrEmpty((item.Item as TagsGroupItem).TagName))
                {
                    selectedItems.Add(item.Item as TagsGroupItem);
                }
            }

            bool isFocus = false;
            foreach (var group in selectedItems)
            {
                if (group == null || string.IsNullOrEmpty(group.TagName))
                    continue;

                // ContainerFromItem returns null for rows that have no generated container, so
                // those rows are left out of the focus check.
                DataGridRowFix rowContainer = dgTags.ItemContainerGenerator.ContainerFromItem(group) as DataGridRowFix;

                if (rowContainer == null)
                    continue;

                List<PhiTextBox> lst = WPFHelper.FindAllVisualChild<PhiTextBox>(rowContainer);

                int cnt2 = 0;
                while (cnt2 < lst.Count)
                {
                    // isFocus accumulates over every text box of every selected row, so one
                    // focused box is enough to cancel.
                    isFocus = isFocus || lst[cnt2].IsFocused;

                    cnt2++;
                }
            }
            
            if (isFocus)
                return;

            // An empty selection still reaches this prompt, which then uses the plural text; any
            // answer other than Yes cancels.
            if (WPFHelpers.MockHelper.Mock.notification.Show(selectedItems.Count == 1 ? StringTable.RecipeView_ConfirmRemoveOne_Text : StringTable.RecipeView_ConfirmRemove_Text, StringTable.Question, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            // Grouping the removals means one undo restores all the deleted rows together.
            undoHistory.BeginCompoundDo();

            foreach (var item in selectedItems)
            {
                RemoveTag(item, true);
            }

            undoHistory.EndCompoundDo();
        }
    }
}
