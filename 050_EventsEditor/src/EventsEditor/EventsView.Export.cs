/*
 * Exports the view's event list to a CSV file that the user picks in a save dialog. The file
 * starts with two key/value lines (a version value and the document's Enable flag), then a header
 * row, then one row per entry in Items, with every field joined by the separator from the project
 * settings. For calendar events, the type of the nested calendar wrapper decides which recurrence
 * and monthly columns get values; all other events leave those columns empty. Any exception raised
 * by the dialog, the file or the writing is caught and logged against the document name, not
 * rethrown.
 */
namespace EventsEditor
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using Controls;
    using Editors;
    using global::Kernel.Helpers;
    using global::Kernel.Messages;
    using Microsoft.Win32;
    using WPFHelpers;
    using WPFHelpers.DataVirtualization;

    /// <summary>
    /// Interaction logic for EventsView.xaml
    /// </summary>
    public partial class EventsView : ScrollViewer, IView, ISelectable, IDisposable
    {
        /// <summary>
        /// Takes no arguments and reads this.Document and this.Items; Document must be an
        /// EventsDocument for the Enable cast below to succeed, and nothing is written unless the
        /// dialog is confirmed.
        /// </summary>
        private void ExportTrigger()
        {
            try
            {
                FileDialog fDialog = new SaveFileDialog();
                // The filter is the localized description followed by the csv pattern, so the
                // dialog offers only .csv files.
                fDialog.Filter = string.Format(StringTable.ImportExport_BrowseFilter + @"|*.csv");
                fDialog.InitialDirectory = Paths.EventsPath;

                // ShowDialog returns a nullable bool, and both null and false mean the user
                // cancelled, so only an explicit true leads to writing.
                bool? show = fDialog.ShowDialog();

                if (show.HasValue && show.Value)
                {
                    string fileName = fDialog.FileName;
                    // FileMode.Create truncates an existing file of the same name, so exporting to
                    // an earlier file replaces it instead of appending.
                    using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                    using (StreamWriter sw = new StreamWriter(fs))
                    {

                    // The separator is read once, so every line of this file uses the same one.
                    string exportSeparator = ProjectSettingsHandler.ExportSeparator;

                    sw.WriteLine(@"Quamelin Smartview version" + exportSeparator + ConfigSuite.Configuration.Version.PhiSuiteVersion);
                    sw.WriteLine(@"Enable Document" + exportSeparator + ((EventsDocument)this.Document).Enable);
                    // The header names twelve columns, and the row written per item below must
                    // keep the same count and order.
                    sw.WriteLine(@"Event Type" + exportSeparator + @"Action Type" + exportSeparator + @"Trigger/Condition/Interval/Calendar" + exportSeparator + @"Action" + exportSeparator + @"Alias" + exportSeparator + @"Calendar Type" + exportSeparator + @"Calendar Recur Every" + exportSeparator + @"Calendar Selected" + exportSeparator + @"Calendar Monthly Type" + exportSeparator + @"Calendar Monthly Days" + exportSeparator + @"Calendar Monthly Occurence On" + exportSeparator + @"DeadBand");

                    /* iterate it */
                    using (IEnumerator<DataWrapper<EventsWrapper>> i = this.Items.GetEnumerator())
                    {
                        while (i.MoveNext())
                        {
                            // These fields are reset for each item so that calendar values never
                            // carry over from the previous row; for non-calendar events they are
                            // written as empty fields between separators.
                            string eventType = string.Empty;
                            string monthlyType = string.Empty;
                            string recurEvery = string.Empty;
                            string monthlyDays = string.Empty;
                            string occurenceOn = string.Empty;

                            DataWrapper<EventsWrapper> current = i.Current;
                            // The Action column holds EventActionTxtBlck after
                            // StringLine.FormatExportTrigger, not the raw text.
                            string fmtExpTrg = StringLine.FormatExportTrigger(current.Data.EventActionTxtBlck);

                            string selected = string.Empty;
                            // Example: a weekly calendar with recurEvery_Weeks 2 gives Calendar
                            // Type "Weekly", Recur Every "2", the quoted SelectedDays under
                            // Calendar Selected, and empty monthly columns.
                            if (current.Data.Wrapper is EventCalendarWrapper)
                            {
                                if (((EventCalendarWrapper)current.Data.Wrapper).typeWrapper is CalendarDaily)
                                {
                                    eventType = "Daily";
                                    recurEvery = ((CalendarDaily)((EventCalendarWrapper)current.Data.Wrapper).typeWrapper).recurEvery_Days.ToString();
                                }
                                else if (((EventCalendarWrapper)current.Data.Wrapper).typeWrapper is CalendarWeekly)
                                {
                                    eventType = "Weekly";
                                    recurEvery = ((CalendarWeekly)((EventCalendarWrapper)current.Data.Wrapper).typeWrapper).recurEvery_Weeks.ToString();
                                    selected = StringLine.ExportWithQuotes(((CalendarWeekly)((EventCalendarWrapper)current.Data.Wrapper).typeWrapper).SelectedDays);
                                }
                                else if (((EventCalendarWrapper)current.Data.Wrapper).typeWrapper is CalendarMonthly)
                                {
                                    // Monthly calendars set no recurrence, so Calendar Recur Every
                                    // stays empty for them.
                                    eventType = "Monthly";
                                    selected = StringLine.ExportWithQuotes(((CalendarMonthly)((EventCalendarWrapper)current.Data.Wrapper).typeWrapper).SelectedMonths);

                                    // The monthly subtype decides the last calendar columns:
                                    // "Days" fills only Monthly Days, "On" fills Monthly Days from
                                    // Occurence_Days and Occurence On from Occurence_On, and any
                                    // other subtype leaves all three empty.
                                    if (((CalendarMonthly)((EventCalendarWrapper)current.Data.Wrapper).typeWrapper).MthlyTypeWrapper is CalendarMonthlyDays)
                                    {
                                        monthlyType = "Days";
                                        monthlyDays = StringLine.ExportWithQuotes(((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)current.Data.Wrapper).typeWrapper).MthlyTypeWrapper).SelectedDays);
                                    }
                                    else if (((CalendarMonthly)((EventCalendarWrapper)current.Data.Wrapper).typeWrapper).MthlyTypeWrapper is CalendarMonthlyOn)
                                    {
                                        monthlyType = "On";
                                        monthlyDays = StringLine.ExportWithQuotes(((CalendarMonthlyOn)((CalendarMonthly)((EventCalendarWrapper)current.Data.Wrapper).typeWrapper).MthlyTypeWrapper).Occurence_Days);
                                        occurenceOn = StringLine.ExportWithQuotes(((CalendarMonthlyOn)((CalendarMonthly)((EventCalendarWrapper)current.Data.Wrapper).typeWrapper).MthlyTypeWrapper).Occurence_On);
                                    }
                                }
                            }

                            // Triggers that are not an AbstractEvent have no dead band, so they
                            // export "0".
                            string deadBand = "0";

                            if (current.Data.SelectedTagTrg is AbstractEvent)
                            {
                                deadBand = ((AbstractEvent)current.Data.SelectedTagTrg).DeadBand.ToString();
                            }

                            // The action type is written as its numeric index, not as display
                            // text, and the field order matches the header row.
                            sw.WriteLine(current.Data.EventType + exportSeparator +
                                current.Data.EventActionTypeIndex.ToString() + exportSeparator +
                                current.Data.EventTrgTxtBlck + exportSeparator +
                                fmtExpTrg + exportSeparator +
                                current.Data.EventAlias + exportSeparator +
                                eventType + exportSeparator +
                                recurEvery + exportSeparator +
                                selected + exportSeparator +
                                monthlyType + exportSeparator +
                                monthlyDays + exportSeparator +
                                occurenceOn + exportSeparator +
                                deadBand);
                        }
                    }
                    sw.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // The log message is built from the localized Export_Message and the exception
                // text, and it is tagged with the document name; because nothing is rethrown, a
                // caller cannot tell a failed export from a cancelled one.
                Logger.Log(
                    LogLevel.MessageSeverity.Error,
                    new MessageData(
                        string.Format(StringTable.Export_Message, e.Message),
                        this.Document.Name,
                        e));
            }
        }
    }
}
