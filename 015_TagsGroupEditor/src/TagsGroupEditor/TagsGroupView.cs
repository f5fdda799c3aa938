/*
 * Imports tag names and alarm notification settings from a CSV file the user picks into the open
 * tags group, and disposes the view. Import reads the file line by line, tracking state in local
 * flags: a version header, then a tag section with one name per line, then, after a blank line, an
 * alarm section of separated fields. The changes are wrapped in one compound undo step, and
 * failures are logged rather than thrown.
 */
namespace TagsGroupEditor
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using ConfigSuite.Configuration;
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;

    using Editors;

    using Kernel.Helpers;
    using Kernel.Messages;

    using Memento;

    using Microsoft.Win32;

    /// <summary>
    /// Interaction logic for TagsGroupView.xaml
    /// </summary>
    public partial class TagsGroupView : ContentControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Imports this instance.
        /// </summary>
        private void Import()
        {
            try
            {
                // Only the first character of the configured export separator is used to split
                // header and alarm rows.
                var separator = ProjectSettingsHandler.ExportSeparator;
                var dialog = new OpenFileDialog();
                dialog.Filter = string.Format(string.Concat(StringTable.ImportExport_BrowseFilter, "|*.csv"));
                dialog.InitialDirectory = Paths.TagsGroupPath;
                if (dialog.ShowDialog() == true)
                {
                    // Opening the compound step before reading makes the added tags and alarms one
                    // undo step; EndCompoundDo in the finally block closes it even if reading
                    // throws partway through the file.
                    this.undoHistory.BeginCompoundDo();

                    StreamReader reader = null;
                    var isImported = false;
                    // The loop only tests section for zero, so any nonzero value just means the
                    // header has been handled.
                    var section = 0;
                    var versionMessage = string.Empty;
                    var isTagSection = false;
                    var isAlarmSection = false;
                    try
                    {
                    reader = new StreamReader(new FileStream(dialog.FileName, FileMode.Open, FileAccess.Read));
                    var line = reader.ReadLine();

                    while (line != null)
                    {
                        if (section == 0)
                        {
                            // Element 1 of the header is the file version; if it is accepted, the
                            // two lines after the header are skipped and reading continues in the
                            // tag section.
                            var header = new StringLine(line, separator[0]);
                            if (new ConfigSuite.Configuration.Version().CanImportFile(header.GetElement(1)))
                            {
                                line = reader.ReadLine();
                                line = reader.ReadLine();
                                isTagSection = true;
                                section += 2;
                            }
                            else
                            {
                                // Setting line to null ends the loop; isImported stays false, so
                                // the version text is appended to the failure message logged
                                // below.
                                line = null;
                                versionMessage = string.Concat(". ", StringTable.ImportFailed_Version);
                            }

                            continue;
                        }

                        // A literal "Tag Name" line restarts the tag section, and the line after
                        // it is read without being imported.
                        if (line == "Tag Name")
                        {
                            line = reader.ReadLine();
                            isTagSection = true;
                            continue;
                        }

                        // The first empty line inside the tag section ends it; the two lines after
                        // it are skipped before alarm rows are parsed.
                        if (isTagSection && string.IsNullOrEmpty(line))
                        {
                            isTagSection = false;
                            isAlarmSection = true;
                            line = reader.ReadLine();
                            line = reader.ReadLine();
                            section += 2;
                            continue;
                        }

                        if (isTagSection)
                        {
                            // Names already in the group are skipped; a new name first fills the
                            // first item with an empty name, and only if none exists is a new item
                            // appended.
                            if (this.GroupTags.FirstOrDefault(t => t.TagName == line) == null)
                            {
                                var group = this.GroupTags.FirstOrDefault(g => g.TagName == string.Empty);
                                if (group == null)
                                {
                                    var newGroup = new TagsGroupItem(line);
                                    this.GroupTags.Add(newGroup);
                                }
                                else
                                {
                                    group.TagName = line;
                                }

                                // Only tag rows set isImported, so a file that adds alarms but no
                                // new tag names is logged as a failed import even though its
                                // alarms were added.
                                isImported = true;
                            }
                        }

                        if (isAlarmSection)
                        {
                            var values = new StringLine(line, separator[0]);
                            // Rows with fewer than 12 fields, including blank lines, are ignored.
                            if (values.Count > 11)
                            {
                                var notification = new AlarmNotificationItem();
                                notification.Alias = values.GetElement(0);
                                // Field 1 is assigned as read, while fields 2 to 10 go through
                                // GetElementBool.
                                notification.IsEnabled = values.GetElement(1);
                                notification.IsLoLo = values.GetElementBool(2);
                                notification.IsLo = values.GetElementBool(3);
                                notification.IsHi = values.GetElementBool(4);
                                notification.IsHiHi = values.GetElementBool(5);
                                notification.IsDeviation = values.GetElementBool(6);
                                notification.IsFreeze = values.GetElementBool(7);
                                notification.IsWatchDog = values.GetElementBool(8);
                                notification.IsTrue = values.GetElementBool(9);
                                notification.IsFalse = values.GetElementBool(10);
                                // Field 11 holds entries separated by "|", each as name&level; for
                                // example "Ops&2|Maint&5" adds two items with levels 2 and 5,
                                // while entries without "&" or with a non-integer level are
                                // dropped.
                                var ids = values.GetElement(11).Split("|");
                                foreach (var id in ids)
                                {
                                    if (!string.IsNullOrEmpty(id))
                                    {
                                        var priority = id.Split("&");
                                        if (priority.Length > 1)
                                        {
                                            if (int.TryParse(priority[1], out var level))
                                            {
                                                var item = new NotificationItem(priority[0], level);
                                                notification.NotificationItems.Add(item);
                                            }
                                        }
                                    }
                                }

                                this.document.AlarmNotification.AlarmNotificationItems.Add(notification);
                            }
                        }

                        // Tag rows and alarm rows both advance to the next line here.
                        line = reader.ReadLine();
                    }

                    }
                    finally
                    {
                        reader?.Close();
                        this.undoHistory.EndCompoundDo();
                    }

                    if (isImported)
                    {
                        // After a successful import, EnsureTrailingEmptyItem is called and the
                        // document is flagged as modified.
                        this.EnsureTrailingEmptyItem();
                        this.Document.IsDirty = true;
                    }
                    else
                    {
                        // The name shown in the message is the text after the last backslash of
                        // the chosen path.
                        var fileName = dialog.FileName.Split('\\').Last();
                        var errorData = new MessageData(string.Concat(string.Format(StringTable.Import_Failed, fileName), versionMessage), this.Document.Name, null, this.Document.Path);
                        Logger.Log(LogLevel.MessageSeverity.Error, errorData);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception, from the dialog, the file or parsing, is logged with its message
                // and not rethrown.
                var errorData = new MessageData(string.Format(StringTable.Import_ErrorMessage, exception.Message), this.Document.Name, exception);
                Logger.Log(LogLevel.MessageSeverity.Error, errorData);
            }
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) does the releasing; finalization is then suppressed because that work
            // is already done.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
