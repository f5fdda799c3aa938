/*
 * Imports alarm definitions from a CSV file the user picks into the alarm view's document. The
 * first line must pass a version check, the second sets the alarm type and connection combo boxes,
 * the third is skipped, and later lines with four fields each become an alarm. An alarm with a new
 * tag is inserted; one whose tag already exists is merged into the matching rows only if the user
 * agreed to overwrite. All edits are grouped in one compound undo step that is closed on success,
 * on an empty result and on error. The reader is closed in finally, and the list is refreshed
 * afterwards.
 */
using AlarmsEditor.Controls;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;      
using Kernel;
using Memento;
using Microsoft.Win32;
using Kernel.Helpers;
using WPFHelpers.Dialogs;
using System;
using System.Collections.Generic;
using System.Data;  
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using ConfigSuite.Configuration;
using Kernel.Messages;
using WPFHelpers.DataVirtualization;  

namespace AlarmsEditor
{
    public partial class AlarmView
    {         
        #region ImportAlarm 

        private void ImportAlarm()
        {
            // Declared outside the try so that finally can close it whichever way the import ends.
            StreamReader file = null;
            try
            {
                string element = ProjectSettingsHandler.ExportSeparator;
                // The flags column uses its own separator so it cannot clash with the column
                // separator. For example, with column separator ";" the value "Hi|Lo" becomes "Hi,
                // Lo", which Enum.Parse reads as a combination of flags.
                string fieldSeparator = element == "|" ? "-" : "|";

                FileDialog Browser;
                Browser = new OpenFileDialog
                {
                    Filter = string.Format(StringTable.ImportExport_BrowseFilter + "|*.csv")
                };
                Browser.InitialDirectory = Paths.AlarmsPath;

                if (Browser.ShowDialog() != true)
                {
                    // Cancelling returns before the compound undo starts, so there is nothing to
                    // close, and the list refresh at the end is skipped.
                    return;
                }

                // Every exit path below must end this compound step, or later edits would join the
                // same undo unit.
                undoHistory.BeginCompoundDo();

                file = new StreamReader(
                    new FileStream(Browser.FileName, FileMode.Open, FileAccess.Read));

                string line = file.ReadLine();
                bool imported = false;
                int lineNumber = 0;
                string message = "";

                // Asked once per import before any row is read; the answer applies to every
                // duplicate tag in the file.
                toOverWrite = CustomMessageBox.Show(StringTable.AlarmView_ImportExport_OkImportMessage, "Alarms",
                    MessageBoxButton.YesNo) == MessageBoxResult.Yes;

                // updatedTags holds tags as written and makes the item change be recorded once per
                // tag. insertedTags holds upper-cased tags so that repeats inside the file are
                // caught regardless of case.
                List<string> updatedTags = new List<string>();
                List<string> insertedTags = new List<string>();

                while (line != null)
                {
                    if (lineNumber == 0)
                    {
                        // Only the first character of the configured separator is used to split
                        // lines.
                        StringLine versionLine = new StringLine(line, element[0]);

                        if (new ConfigSuite.Configuration.Version().CanImportFile(versionLine.GetElement(1)))
                        {
                            line = file.ReadLine();
                            lineNumber++;
                        }
                        else
                        {
                            // Setting line to null ends the loop, and the version message is
                            // appended to the failure log entry written after it.
                            line = null;
                            message = ". " + StringTable.ImportFailed_Version;
                        }
                        continue;
                    }

                    if (lineNumber == 1)
                    {
                        StringLine typeLine = new StringLine(line, element[0]);
                        string tempAlarmType = typeLine.GetElement(0);

                        // "empty" is treated like the owner history type: first entry selected and
                        // no connection.
                        if (tempAlarmType == StringTable.History_Owner || tempAlarmType == "empty")
                        {
                            cbAlarmType.SelectedIndex = 0;
                            cbConnItem.SelectedIndex = -1;
                        }
                        else if (tempAlarmType == StringTable.History_Database)
                        {
                            cbAlarmType.SelectedIndex = 1;
                            // A missing second field becomes "", which normally gives IndexOf -1
                            // and clears the connection selection.
                            string connItem = typeLine.GetElement(1) != null ? typeLine.GetElement(1) : "";
                            cbConnItem.SelectedIndex = cbConnItem.Items.IndexOf(connItem);
                        }
                        else
                        {
                            cbAlarmType.SelectedIndex = -1;
                            cbConnItem.SelectedIndex = -1;
                        }
                    }

                    if (lineNumber == 2)
                    {
                        line = file.ReadLine();
                        lineNumber++;
                        continue;
                    }

                    // A blank line ends the import, so rows after it are not read.
                    if (string.IsNullOrEmpty(line))
                    {
                        line = null;
                        continue;
                    }

                    StringLine stringLine = new StringLine(line, element[0]);

                    // Rows that do not split into exactly four elements are passed over without a
                    // log entry.
                    if (stringLine.Count == 4)
                    {
                        // A parse failure on one row is logged with its zero-based line count (the
                        // header is 0), and the loop goes on to the next row.
                        try
                        {
                            ImportClosure closure = new ImportClosure();

                            bool neverDeleteHistory = bool.Parse(stringLine.GetElement(0));
                            int days = int.Parse(stringLine.GetElement(1));
                            string tag = stringLine.GetElement(2);
                            Kernel.Alarm.AlarmFields fields = (Kernel.Alarm.AlarmFields) Enum.Parse(typeof(Kernel.Alarm.AlarmFields),
                                stringLine.GetElement(3).Replace(fieldSeparator, ", "));

                            closure.TargetItem = new AlarmItem();
                            closure.TargetItem.NeverDeleteHistory = neverDeleteHistory;
                            closure.TargetItem.Days = days;
                            closure.TargetItem.Tag = tag;
                            closure.TargetItem.Fields = fields;

                            if (closure.TargetItem.Tag == null)
                            {
                                // The next line is read here because continue skips the read at
                                // the bottom of the loop.
                                line = file.ReadLine();
                                lineNumber++;
                                continue;
                            }

                            bool exists = false;
                            // Tags are compared in upper case, so "tank1" and "TANK1" count as the
                            // same alarm.
                            foreach (AlarmItem alarm in (Document as ADocument).Alarms)
                            {
                                if (alarm.Tag != null &&
                                    alarm.Tag.ToUpper() == closure.TargetItem.Tag.ToUpper())
                                {
                                    exists = true;
                                    break;
                                }
                            }

                            if (insertedTags.Contains(closure.TargetItem.Tag.ToUpper()))
                            {
                                exists = true;
                            }

                            if (!exists)
                            {
                                Insert(closure.TargetItem);
                                imported = true;
                                insertedTags.Add(closure.TargetItem.Tag.ToUpper());
                                // Each insert adds a memento inside the open compound step.
                                undoHistory.Do(new Mementos.ArrayListMemento());
                            }
                            else if (toOverWrite)
                            {
                                // The items are copied first because Items.Remove is called while
                                // the matches are being enumerated.
                                List<object> items = new List<object>();
                                items.AddRange(Items);
                                int matchCount = items.Where(closure.MatchesDataTag).Count();
                                int index = 0;

                                foreach (DataWrapper<AlarmItemWrapper> wrapper in items.Where(closure.MatchesElementTag))
                                {
                                    // The first matchCount - 1 matches are removed and the rest
                                    // are updated. With three matches, two rows are deleted and
                                    // the third gets the imported values.
                                    if (index < matchCount - 1)
                                    {
                                        Items.Remove(wrapper);
                                        index++;
                                        continue;
                                    }

                                    if (!updatedTags.Contains(closure.TargetItem.Tag))
                                    {
                                        updatedTags.Add(closure.TargetItem.Tag);
                                        // Recorded before the first change for this tag so that
                                        // undo can restore the row's earlier state.
                                        RecordItemChange(wrapper.Data);
                                    }

                                    string[] importedFields = Array.ConvertAll(
                                        closure.TargetItem.Fields.ToString().Split(','), s => s.Trim());

                                    Kernel.Alarm.AlarmFields[] checkedFields =
                                    {
                                        Kernel.Alarm.AlarmFields.Hi,
                                        Kernel.Alarm.AlarmFields.HiHi,
                                        Kernel.Alarm.AlarmFields.Lo,
                                        Kernel.Alarm.AlarmFields.LoLo,
                                        Kernel.Alarm.AlarmFields.Deviation,
                                        Kernel.Alarm.AlarmFields.Freeze,
                                        Kernel.Alarm.AlarmFields.WatchDog,
                                        Kernel.Alarm.AlarmFields.True,
                                        Kernel.Alarm.AlarmFields.False
                                    };

                                    // Only these nine flags are set or cleared, and any other bits
                                    // of the existing row are kept. For example, an imported "Hi,
                                    // Lo" on a row with HiHi clears HiHi and sets Hi and Lo.
                                    foreach (Kernel.Alarm.AlarmFields field in checkedFields)
                                    {
                                        if (importedFields.Contains(field.ToString()))
                                        {
                                            wrapper.Data.Fields = wrapper.Data.Fields | field;
                                        }
                                        else
                                        {
                                            wrapper.Data.Fields = wrapper.Data.Fields & ~field;
                                        }
                                    }

                                    // The tag itself is left as it was; only history retention,
                                    // days and description are copied.
                                    wrapper.Data.Item.NeverDeleteHistory = closure.TargetItem.NeverDeleteHistory;
                                    wrapper.Data.Item.Days = closure.TargetItem.Days;
                                    wrapper.Data.Item.TagDescription = closure.TargetItem.TagDescription;
                                    imported = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(
                                LogLevel.MessageSeverity.Error,
                                new MessageData(string.Format(StringTable.Import_LineErrorMessage, lineNumber, ex.Message),
                                    Document.Name, ex));
                        }
                    }

                    line = file.ReadLine();
                    lineNumber++;
                }

                if (imported)
                {
                    // The document is marked dirty only when at least one row was inserted or
                    // updated.
                    Document.IsDirty = true;
                    undoHistory.EndCompoundDo();
                    Logger.Log( LogLevel.MessageSeverity.Info,
                        new MessageData(StringTable.Import_FinishMessage, Document.Name));
                }
                else
                {
                    // Only the part after the last backslash is shown in the log message.
                    string fileName = Browser.FileName.Split('\\').Last();
                    Logger.Log(
                        LogLevel.MessageSeverity.Error,
                        new MessageData(string.Format(StringTable.Alarm_ImportFail, fileName) + message,
                            Document.Name, (string)null, Document.Path));

                    // Checked first because the compound step may already have been ended.
                    if (undoHistory.IsCompoundindDo)
                    {
                        undoHistory.EndCompoundDo();
                    }
                }
            }
            catch (Exception exception)
            {
                // Reached by failures outside the per-row catch, such as the file failing to open,
                // or by the combo box and version handling.
                Logger.Log(
                    LogLevel.MessageSeverity.Error,
                    new MessageData(string.Format(StringTable.Import_ErrorMessage, exception.Message),
                    Document.Name, exception));

                if (undoHistory.IsCompoundindDo)
                {
                    undoHistory.EndCompoundDo();
                }
            }
            finally
            {
                if (file != null)
                {
                    // Closing the reader also closes the FileStream it wraps.
                    file.Close();
                }
            }

            // Runs after both success and failure, so the view shows whatever rows were inserted
            // before an error.
            RefreshAlarmsList();
        }

        #endregion
    }
}
