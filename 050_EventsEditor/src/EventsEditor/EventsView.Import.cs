/*
 * Reads a CSV file the user picks and turns each data row into an event that is inserted into the
 * view, all inside one compound undo step. The first row holds a version that must pass the
 * configuration version check. The second row may hold a document enable flag; when it does, the
 * third row is skipped as well. Each later row is sent by its first field to a Trigger, Condition,
 * Calendar or Interval builder, and every built event goes through Insert. An index memento
 * records where the first inserted event landed, and the outcome is logged as finished, failed or
 * errored.
 */
using System;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Controls;
using Microsoft.Win32;
using Memento;
using Kernel;
using Kernel.Messages;
using Kernel.Helpers;
using Editors;
using EventsEditor.Controls;
using EventsEditor.EventKernel;
using ConfigSuite.Internationalization;
using ConfigSuite.Configuration;
using ProjectSettings = ConfigSuite.ProjectSettings;

namespace EventsEditor
{
    public partial class EventsView : ScrollViewer, IView, ISelectable, IDisposable
    {
        // import triggers from CSV file
        private void ImportTrigger()
        {
            OpenFileDialog openDialog;
            bool? isOk;
            StreamReader reader = null;
            string line;
            bool importStart;
            int countLines;
            string message;
            StringLine importLine;
            StringLine verifyLine;
            string actionTypeStr;
            int actionTypeIndex;
            IEvent ev;
            DateTime calendarTrigger;
            string frequency, recurEveryWeek, selection, monthlyKind, monthlyDays, selectedWOM;
            EventsWrapper newEw;
            string path;
            MessageData fail;
            MessageData finish;
            bool isDocEv;
            int index;
            TimeSpan timespan;
            string separator;
            try
            {
                // The separator comes from project settings, and only its first character splits
                // each row, so it has to match the character the file was written with.
                separator = ProjectSettings.ProjectSettingsHandler.ExportSeparator;
                openDialog = new OpenFileDialog();
                openDialog.Filter = String.Format(StringTable.ImportExport_BrowseFilter + "|*.csv");
                openDialog.InitialDirectory = Paths.EventsPath;
                // ShowDialog returns a nullable bool, and anything other than true ends the method
                // before an undo step is opened, so nothing is left to close.
                isOk = openDialog.ShowDialog();
                if (isOk != true)
                    return;
                // All inserts below are grouped into one compound undo step, and every exit after
                // this point ends it: the success branch, the no-import branch or the catch block.
                undoHistory.BeginCompoundDo();
                reader = new StreamReader(new FileStream(openDialog.FileName, FileMode.Open, FileAccess.Read));
                line = null;
                // Index stays -1 until the first event is inserted and then holds that event's
                // position in m_lsItems.
                index = -1;
                isDocEv = false;
                // This flag turns true on the first inserted event and decides whether the import
                // is reported as finished or as failed.
                importStart = false;
                countLines = 0;
                // A suffix is added here only when the version is rejected; otherwise the plain
                // failure text is logged.
                message = "";
                while ((line = reader.ReadLine()) != null)
                {
                    countLines++;
                    if (countLines == 1)
                    {
                        importLine = new StringLine(line, separator[0]); // get the properties to import
                        // Element 1 of the first row is the file's version, and when the check
                        // passes the loop moves on to row two.
                        if (new ConfigSuite.Configuration.Version().CanImportFile(importLine.GetElement(1)))   // if the importLine version is lesser or equal to the file's version
                            continue;
                        // if not, break the import
                        message = ". " + StringTable.ImportFailed_Version;
                        // Breaking here leaves importStart false, so the branch after the loop
                        // logs the failure with the version suffix.
                        break;
                    }
                    if (countLines == 2)
                    {
                        verifyLine = new StringLine(line, separator[0]); // get the properties to import
                        // Row two is always consumed. Only when its first field is "Enable
                        // Document" is its second field copied into the events header and the
                        // bound header wrapper resource.
                        if (verifyLine.GetElement(0) == "Enable Document")
                        {
                            isDocEv = true;
                            ((EventsDocument)(Document)).eventsList.EventsHeader.Enable = verifyLine.GetElement(1);
                            (this.FindResource("eventWrapper") as EventsHeaderWrapper).Enable = ((EventsDocument)(Document)).eventsList.EventsHeader.Enable;
                        }
                        continue;
                    }
                    // When the file has a document section, row three is skipped too, so data
                    // starts at row four; without that section, data starts at row three.
                    if (countLines == 3 && isDocEv)
                        continue;
                    // An empty line ends the import, and no row after it is read.
                    if (String.IsNullOrEmpty(line))
                        break;
                    importLine = new StringLine(line, separator[0]);
                    // Rows with fewer than two fields cannot carry a type and an action index, so
                    // they are skipped.
                    if (importLine.Count < 2)
                        continue;
                    actionTypeStr = importLine.GetElement(0);  // get the actionType
                    // Convert.ToInt32 throws on non-numeric text, which sends the whole import
                    // into the catch block.
                    actionTypeIndex = System.Convert.ToInt32(importLine.GetElement(1));  // read on or off actiontype
                    if (actionTypeStr == "Trigger") // if actiontype is trigger
                    {
                        if (importLine.Count < 3)
                            continue;
                        ev = new EventTagTrigger();
                        ((EventTagTrigger)ev).ActionTypeIndex = actionTypeIndex;
                        ((EventTagTrigger)ev).TagTrigger = importLine.GetElement(2);
                        // An action index of 0 stores element 3 as a formatted expression; any
                        // other value stores it as a service name with double quotes removed. The
                        // Condition, Calendar and Interval branches repeat this choice.
                        if (actionTypeIndex == 0) // if it's in action on detected...
                        {
                            ((EventTagTrigger)ev).Expression = StringLine.FormatImportTrigger(importLine.GetElement(3));
                        }
                        else // if it's off action on detected...
                        {
                            ((EventTagTrigger)ev).Service = importLine.GetElement(3).Replace("\"", "");
                        }
                        ((EventTagTrigger)ev).Alias = importLine.GetElement(4);
                        ((EventTagTrigger)ev).DeadBand = Double.Parse(importLine.GetElement(11));
                    }
                    else if (actionTypeStr == "Condition")  // if actionType is condition
                    {
                        if (importLine.Count < 3)
                            continue;
                        // Condition rows use the same layout as trigger rows but have no dead band
                        // field.
                        ev = new EventCondition();
                        ((EventCondition)ev).ActionTypeIndex = actionTypeIndex;
                        ((EventCondition)ev).ConditionTrigger = importLine.GetElement(2);
                        if (actionTypeIndex == 0) // if it's in action on detected...
                        {
                            ((EventCondition)ev).Expression = StringLine.FormatImportTrigger(importLine.GetElement(3));
                        }
                        else  // if it's off action on detected...
                        {
                            ((EventCondition)ev).Service = importLine.GetElement(3).Replace("\"", "");
                        }
                        ((EventCondition)ev).Alias = importLine.GetElement(4);
                    }
                    else if (actionTypeStr == "Calendar")  // if actionType is calendar
                    {
                        // Calendar rows need at least nine fields because the recurrence settings
                        // start at element 5.
                        if (importLine.Count < 9)
                            continue;
                        ev = new EventCalendar();
                        // The text must match exactly the project's date format and time format
                        // joined by a single space, parsed with the thread's current culture; any
                        // mismatch throws into the catch block.
                        calendarTrigger = DateTime.ParseExact(
                            importLine.GetElement(2),
                            ProjectSettings.ProjectSettingsHandler.DateFormat +
                            " " +
                            ProjectSettings.ProjectSettingsHandler.TimeFormat,
                            Thread.CurrentThread.CurrentCulture);
                        ((EventCalendar)ev).ActionTypeIndex = actionTypeIndex;
                        ((EventCalendar)ev).CalendarTrigger = calendarTrigger;
                        if (actionTypeIndex == 0) // if it's in action on detected...
                        {
                            ((EventCalendar)ev).Expression = StringLine.FormatImportTrigger(importLine.GetElement(3));
                        }
                        else // if it's off action on detected...
                        {
                            ((EventCalendar)ev).Service = importLine.GetElement(3).Replace("\"", "");
                        }
                        ((EventCalendar)ev).Alias = importLine.GetElement(4);
                        // Element 5 chooses the recurrence builder, and any value other than
                        // Daily, Weekly or Monthly assigns no evWrapper here.
                        frequency = importLine.GetElement(5);  // get the recurrence type
                        // Element 6 is the repeat count in days for Daily or in weeks for Weekly;
                        // the Monthly branch does not read it.
                        recurEveryWeek = importLine.GetElement(6);
                        // Element 7 is the weekly day selection or the monthly month selection,
                        // with its quotes stripped.
                        selection = importLine.GetElement(7).Replace("\"", "");
                        if (frequency == "Daily")
                        {
                            ((EventCalendar)ev).evWrapper = new EventDailyCalendar();
                            ((EventDailyCalendar)((EventCalendar)ev).evWrapper).RecurEvery_Days = System.Convert.ToInt32(recurEveryWeek);
                        }
                        else if (frequency == "Weekly")
                        {
                            ((EventCalendar)ev).evWrapper = new EventWeeklyCalendar();
                            ((EventWeeklyCalendar)((EventCalendar)ev).evWrapper).RecurEvery_Weeks = System.Convert.ToInt32(recurEveryWeek);
                            ((EventWeeklyCalendar)((EventCalendar)ev).evWrapper).SelectedDays = selection;
                        }
                        else if (frequency == "Monthly")
                        {
                            ((EventCalendar)ev).evWrapper = new EventMonthlyCalendar();
                            ((EventMonthlyCalendar)((EventCalendar)ev).evWrapper)._selectedMonths = selection;
                            // Monthly rows add the kind in element 8, a day or weekday selection
                            // in element 9 and a week-of-month selection in element 10.
                            monthlyKind = importLine.GetElement(8);
                            monthlyDays = importLine.GetElement(9).Replace("\"", "");
                            selectedWOM = importLine.GetElement(10).Replace("\"", "");
                            // "Days" uses only element 9, "On" uses elements 9 and 10, and any
                            // other kind assigns no evMthWrapper.
                            if (monthlyKind == "Days")
                            {
                                ((EventMonthlyCalendar)((EventCalendar)ev).evWrapper).evMthWrapper = new EventMonthlyDaysCalendar();
                                ((EventMonthlyDaysCalendar)((EventMonthlyCalendar)((EventCalendar)ev).evWrapper).evMthWrapper).SelectedDays = monthlyDays;
                            }
                            else if (monthlyKind == "On")
                            {
                                ((EventMonthlyCalendar)((EventCalendar)ev).evWrapper).evMthWrapper = new EventMonthlyOnCalendar();
                                ((EventMonthlyOnCalendar)((EventMonthlyCalendar)((EventCalendar)ev).evWrapper).evMthWrapper).SelectedWeekDays = monthlyDays;
                                ((EventMonthlyOnCalendar)((EventMonthlyCalendar)((EventCalendar)ev).evWrapper).evMthWrapper).SelectedOn = selectedWOM;
                            }
                        }
                    }
                    else if (actionTypeStr == "Interval")  // if actionType is interval
                    {
                        if (importLine.Count < 3)
                            continue;
                        ev = new EventInterval();
                        // TimeSpan.Parse accepts text such as "01:30:00" (one hour thirty minutes)
                        // or "1.02:00:00" (one day two hours); other text throws into the catch
                        // block.
                        timespan = TimeSpan.Parse(importLine.GetElement(2));
                        ((EventInterval)ev).ActionTypeIndex = actionTypeIndex;
                        ((EventInterval)ev).IntervalTrigger = timespan;
                        if (actionTypeIndex == 0)
                        {
                            ((EventInterval)ev).Expression = StringLine.FormatImportTrigger(importLine.GetElement(3));
                        }
                        else
                        {
                            ((EventInterval)ev).Service = importLine.GetElement(3).Replace("\"", "");
                        }
                        ((EventInterval)ev).Alias = importLine.GetElement(4);
                    }
                    else
                        continue;

                    // Insert returns the wrapper that was added, and only the first one's position
                    // is kept for the memento.
                    newEw = Insert(ev);
                    if (index < 0)
                        index = m_lsItems.IndexOf(newEw);
                    importStart = true;
                }
                if (importStart)
                {
                    Document.IsDirty = true;
                    // The memento is recorded last inside the compound step and pairs the current
                    // triggers list's position in triggerItems with the first inserted index.
                    undoHistory.Do(new IndexMemento(triggerItems.IndexOf(TriggersList), index));
                    undoHistory.EndCompoundDo();
                    finish = new MessageData(StringTable.Import_FinishMessage, this.Document.Name);
                    Logger.Log(LogLevel.MessageSeverity.Info, finish);
                    return;
                }
                // No event was imported, so the compound step is closed if it is still open,
                // rather than leaving the undo history in the middle of a group.
                if (undoHistory.IsCompoundindDo)
                    undoHistory.EndCompoundDo();
                // Only the file name after the last backslash goes into the failure message.
                path = openDialog.FileName.Split('\\').Last();
                fail = new MessageData(String.Format(StringTable.Triggers_ImportFail, path) + message,
                    this.Document.Name, null, this.Document.Path);
                Logger.Log(LogLevel.MessageSeverity.Error, fail);
            }
            catch (Exception ex)
            {
                // Parse errors, file errors and exceptions from Insert all arrive here, and the
                // logged message carries the exception text.
                fail = new MessageData(String.Format(StringTable.Import_ErrorMessage, ex.Message), this.Document.Name, ex);
                Logger.Log(LogLevel.MessageSeverity.Error, fail);
                if (undoHistory.IsCompoundindDo)
                    undoHistory.EndCompoundDo();
                return;
            }
            finally
            {
                // The finally block closes the reader on every path, including the early return
                // after success; reader is still null if the stream was never opened.
                if (reader != null)
                    reader.Close();
            }

            return;
        }
    }
}
