/*
 * Imports history items from a separator-delimited CSV file into the history editor as one
 * compound undoable change. After the user picks a file, two prompts decide whether document
 * settings come from the file and whether rows whose tag already exists replace the current item.
 * The first line is a version header checked before any row is read, the second holds column
 * names, and each later row becomes a HistoryItem that is added to the list at once and recorded
 * in a map keyed by tag. After reading, each recorded item is pushed to the undo history as a
 * memento, while isFilling stays set for the whole list update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using Microsoft.Win32;
using WPFHelpers.Dialogs;
using Memento;
using Editors;
using Kernel.Messages;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Messages;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;

namespace HistoryEditor
{
    /// <summary>
    /// Interaction logic for HistoryView.xaml
    /// </summary>
    public partial class HistoryView : ScrollViewer
    {
        #region History
        /// <summary>
        /// Runs on the UI thread because it shows dialogs; errors are logged rather than thrown.
        /// </summary>
        private void ImportHistory()
        {
            FileDialog openFile;
            bool? result;
            StreamReader reader = null;

            try
            {
                string separator = ProjectSettingsHandler.ExportSeparator;

                string line, version = "";
                int i, lineIndex;

                openFile = new OpenFileDialog();
                // The localized filter text is joined to a "*.csv" pattern, so the dialog offers
                // only CSV files.
                openFile.Filter = String.Format(StringTable.ImportExport_BrowseFilter + "|*.csv");
                openFile.InitialDirectory = Paths.HistoryPath;
                result = openFile.ShowDialog();

                if (result == true)
                {
                    // If the user answers Yes, the first data row sets document-wide values and
                    // the last item sets the document's default item.
                    bool applySettings = CustomMessageBox.Show(Window.GetWindow(this), StringTable.ImportHistory_Confirm, StringTable.ImportHistory_Confirm_Caption, MessageBoxButton.YesNo) == MessageBoxResult.Yes;

                    // The compound begins before any change so the whole import undoes as one
                    // step; the success path and the catch block both close it.
                    history.BeginCompoundDo();

                    reader = new StreamReader((new FileStream(openFile.FileName, FileMode.Open, FileAccess.Read)));
                    isFilling = true;

                    // A last item with an empty TagName is removed before rows are appended.
                    if (HistoryItems.Count > 0 && String.IsNullOrEmpty(HistoryItems[HistoryItems.Count - 1].TagName)){
                        HistoryItems.RemoveAt(HistoryItems.Count - 1);
                    }

                    bool replaceAllAlarmsAndEvents = WPFHelpers.Dialogs.CustomMessageBox.Show(StringTable.HistView_ImportExport_OkImportMessage, "Alarms", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                    // Maps each tag to a pair: the index of dgHistoryItems in controlList and the
                    // imported item. Because it is keyed by tag, a tag repeated in the file leaves
                    // only one entry.
                    Dictionary<string, List<object>> values = new Dictionary<string, List<object>>();

                    line = reader.ReadLine();
                    lineIndex = 0;

                    // Reading stops at end of file or at the first empty line, so rows after a
                    // blank line are never read.
                    while (!String.IsNullOrEmpty(line))
                    {
                        if (lineIndex == 0)
                        {
                            StringLine headerEntry = new StringLine(line, separator[0]);
                            // Element 1 of the header holds the file version; if it cannot be
                            // imported, line becomes null to end the loop and the version suffix
                            // is added to the failure log.
                            if (!(new ConfigSuite.Configuration.Version()).CanImportFile(headerEntry.GetElement(1)))
                            {
                                line = null;
                                version = ". " + StringTable.ImportFailed_Version;
                            }
                            else
                                line = reader.ReadLine();
                        }
                        else if (lineIndex == 1)
                        {
                            // Skip the column names
                            line = reader.ReadLine();
                        }
                        else
                        {
                            StringLine str = new StringLine(line, separator[0]);

                            // Rows with fewer than 11 or more than 18 fields are skipped without a
                            // log entry, but lineIndex still counts them.
                            if (str.Count < 11 || str.Count > 18)
                            {
                                line = reader.ReadLine();
                            }
                            else
                            {
                                try
                                {
                                    HistoryItem temp = CreateHistoryItem(str, Document, applySettings);

                                    if (temp != null)
                                    {
                                        // Only the third physical line supplies document settings,
                                        // so if that line is skipped or fails to parse, none are
                                        // applied.
                                        if (lineIndex == 2 && applySettings)
                                        {
                                            document.Trigger = temp.SaveTrigger;

                                            string dbTagName, dbTable, data, storeQuality;
                                            // Rows of 14 or more fields read the tag, table, data
                                            // and quality from columns 10, 15, 16 and 17; shorter
                                            // rows read columns 8, 13, 14 and 15.
                                            if (str.Count >= 14)
                                            {
                                                dbTagName = str.GetElement(10);
                                                dbTable = str.GetElement(15);
                                                data = str.GetElement(16);
                                                storeQuality = str.GetElement(17);
                                            }
                                            else
                                            {
                                                dbTagName = str.GetElement(8);
                                                dbTable = str.GetElement(13);
                                                data = str.GetElement(14);
                                                storeQuality = str.GetElement(15);
                                            }

                                            // An empty tag value falls back to the expression
                                            // "TRUE".
                                            EnableControl.BCExpression = string.IsNullOrEmpty(dbTagName) ? "TRUE" : dbTagName;
                                            // "7" gives table type 7, while an empty or
                                            // non-numeric value such as "abc" gives 0.
                                            document.TableType = string.IsNullOrEmpty(dbTable) ? 0 : (int.TryParse(dbTable, out i) ? i : 0);
                                            document.TableName = data;
                                            // Any value that bool.TryParse rejects leaves
                                            // StoreQuality false.
                                            document.StoreQuality = bool.TryParse(storeQuality, out var sout) ? sout : false;
                                        }

                                        // Items are matched by Tag; a row whose tag is already
                                        // present is ignored unless the user chose to replace.
                                        HistoryItem existing = historyItems.FirstOrDefault(item => item.Tag == temp.Tag);

                                        if (existing == null)
                                        {
                                            AddHistoryItem(temp, true);
                                            values.Add(temp.Tag, new List<object>() { controlList.IndexOf(dgHistoryItems), temp });
                                        }
                                        else if (replaceAllAlarmsAndEvents)
                                        {
                                            // The old item is removed and the new one added, and
                                            // any earlier map entry for the tag is replaced so
                                            // only the newest item gets a memento.
                                            historyItems.Remove(existing);
                                            AddHistoryItem(temp, true);

                                            if (values.ContainsKey(temp.Tag))
                                            {
                                                values.Remove(temp.Tag);
                                            }
                                            values.Add(temp.Tag, new List<object>() { controlList.IndexOf(dgHistoryItems), temp });
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failing row is logged with its zero-based lineIndex and
                                    // the loop goes on to the next line.
                                    Logger.Log(LogLevel.MessageSeverity.Error,
                                        new MessageData(string.Format(StringTable.Import_LineErrorMessage, lineIndex, ex.Message), Document.Name, ex));
                                }

                                line = reader.ReadLine();
                            }
                        }

                        lineIndex++;
                    }

                    if (values.Count > 0)
                    {
                        foreach (KeyValuePair<string, List<object>> v in values)
                        {
                            List<object> v2 = v.Value;

                            // Each memento is applied through history.Do inside the open compound,
                            // so the import forms a single undo step.
                            history.Do(new HistoryMementos.HistoryItemMemento((int)v2[0], (HistoryItem)v2[1]));
                        }

                        Document.IsDirty = true;
                        Logger.Log(LogLevel.MessageSeverity.Information, new MessageData(StringTable.Import_FinishMessage, Document.Name));
                    }
                    else
                    {
                        // With no rows taken, the failure names only the part of the path after
                        // the last backslash, plus the version message when the header was
                        // rejected.
                        Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.History_ImportFail, openFile.FileName.Split('\\').Last()) + version, Document.Name, null, Document.Path));
                    }

                    if (applySettings)
                    {
                        // The last item now in historyItems provides the values copied into the
                        // document's default item.
                        HistoryItem reference = historyItems.LastOrDefault();

                        if (reference != null)
                        {
                            Document.DefaultItem.NeverDeleteHistory = reference.NeverDeleteHistory;
                            Document.DefaultItem.IsTrigger = reference.IsTrigger;
                            Document.DefaultItem.SaveTrigger = reference.SaveTrigger;
                            Document.DefaultItem.IsTimeFrequency = reference.IsTimeFrequency;
                            Document.DefaultItem.TimeFrequency = reference.TimeFrequency;
                            Document.DefaultItem.HistoryType = reference.HistoryType;
                            Document.DefaultItem.DatabaseConnection = reference.DatabaseConnection;
                            Document.DefaultItem.TsFormatTypeIndex = reference.TsFormatTypeIndex;
                            Document.DefaultItem.TsFormatIndex = reference.TsFormatIndex;
                            Document.DefaultItem.DaysToKeep = reference.DaysToKeep;
                            Document.DefaultItem.IsOnTagChanged = reference.IsOnTagChanged;
                        }
                    }

                    // Items are refreshed before the compound closes and isFilling is cleared.
                    Document.UpdateItems(false);
                    history.EndCompoundDo();
                    isFilling = false;
                    RefreshSelection();
                }
                else
                    return;
            }
            catch (Exception e)
            {
                // On any error the filling flag is reset and an open compound is closed, so the
                // undo history is not left waiting.
                Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.Import_ErrorMessage, e.Message), Document.Name, e));
                isFilling = false;

                if (history.IsCompoundindDo)
                {
                    history.EndCompoundDo();
                }
            }
            finally
            {
                // The reader is disposed on every path, including cancel and error.
                if (reader != null)
                    reader.Dispose();
            }

            // Reached after a finished or failed import, but not after a cancelled dialog, which
            // returns earlier.
            TryEnsureEditableItem(null);
        }

        #endregion
    }
}
