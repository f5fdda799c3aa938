/*
 * Turns one runtime log message into a LogDataSet row and queues it on incomingQueue. AddLog maps
 * the reference's source to a fixed label and the severity to a StringTable text and icon path. It
 * formats the timestamp from the project's date and time formats and, when remoteIpValue is set
 * and runtime log files are enabled, also writes the message to the runtime log file.
 * ShouldShowLog filters rows against the window's LogLevel by comparing the stored Severity text,
 * so it relies on AddLog having set that same StringTable text. IsPaused reads and writes the
 * pause flag held on the log helper type.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using Log = ConfigSuite.Log.LogHelper;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Messages;
using WPFHelpers.Controls;
using System.Windows;
using ConfigSuite.ProjectSettings;
using System.Windows.Controls;
using System.Diagnostics;

namespace OutputTabs
{
    /// <summary>
    /// Interaction logic for LogWindow.xaml
    /// </summary>
    public partial class LogWindow : DataGridFix, INotifyPropertyChanged
    {
        /// <summary>
        /// Each filter level accepts its own severity and every more severe one. For example,
        /// Warning accepts CriticalError, Error and Warning but rejects Info and Debug. Matching is
        /// by string equality with the StringTable texts, so a row whose Severity was left empty
        /// passes none of the five listed levels.
        /// </summary>
        private bool ShouldShowLog(LogDataSet logDataSet)
        {

            bool accepted = false;

            switch (LogLevel)
            {
                case ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.CriticalError:
                    accepted = logDataSet.Severity == StringTable.LogLevel_CriticalError;
                    break;
                case ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error:
                    accepted = (logDataSet.Severity == StringTable.LogLevel_CriticalError || logDataSet.Severity == StringTable.LogLevel_Error);
                    break;
                case ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning:
                    accepted = (logDataSet.Severity == StringTable.LogLevel_CriticalError || logDataSet.Severity == StringTable.LogLevel_Error
                        || logDataSet.Severity == StringTable.LogLevel_Warning);
                    break;
                case ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info:
                    accepted = (logDataSet.Severity == StringTable.LogLevel_CriticalError || logDataSet.Severity == StringTable.LogLevel_Error
                        || logDataSet.Severity == StringTable.LogLevel_Warning || logDataSet.Severity == StringTable.LogLevel_Info);
                    break;
                case ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug:
                    accepted = (logDataSet.Severity == StringTable.LogLevel_CriticalError || logDataSet.Severity == StringTable.LogLevel_Error
                        || logDataSet.Severity == StringTable.LogLevel_Warning || logDataSet.Severity == StringTable.LogLevel_Info
                        || logDataSet.Severity == StringTable.LogLevel_Debug);
                    break;
                // Any LogLevel value outside the five listed cases shows every row, whatever its
                // severity.
                default:
                    accepted = true;
                    break;
            }
            return accepted;
        }

        /// <summary>
        /// The reference may be null or of any EditorReference type; only a RuntimeReference
        /// changes the source label. The row is always queued, whatever the severity or source.
        /// </summary>
        public void AddLog(string description, LogLevel.MessageSeverity eSeverity, EditorReference reference, DateTime date)
        {
            LogDataSet ldsLogDataSet = new LogDataSet();

            // sSeverity and icon stay empty if eSeverity matches none of the five cases below, and
            // the row is still queued with those empty values.
            string sSeverity = "";
            string sSource = "";
            string icon = "";
            RuntimeSource source = RuntimeSource.System;


            // A null reference, or any reference that is not a RuntimeReference, keeps the
            // System source and is labelled "System".
            if (reference is RuntimeReference)
            {
                source = ((RuntimeReference)reference).Source;
            }

            // The label here is display text only. The file logger further down receives the
            // RuntimeSource value itself, not this string.
            switch (source)
            {
                case RuntimeSource.OPC:
                    sSource = "OPC Client"; break;

                case RuntimeSource.Database:
                    sSource = "Database"; break;

                case RuntimeSource.VXL:
                    sSource = "VXL"; break;

                case RuntimeSource.Graphics:
                    sSource = "Graphics"; break;

                case RuntimeSource.Security:
                    sSource = "Security"; break;

                case RuntimeSource.Tunneling:
                    sSource = "Tunneling"; break;

                case RuntimeSource.Alarm:
                    sSource = "Alarms"; break;

                case RuntimeSource.System:
                    sSource = "System"; break;

                case RuntimeSource.Service:
                    sSource = "Service"; break;

                case RuntimeSource.Recipe:
                    sSource = "Recipe"; break;

                case RuntimeSource.History:
                    sSource = "History"; break;

                case RuntimeSource.Trigger:
                    sSource = "Trigger"; break;

                case RuntimeSource.OPCUA_Client:
                    sSource = "OPC UA Client"; break;

                case RuntimeSource.OPCUA_Server:
                    sSource = "OPC UA Server"; break;

                case RuntimeSource.OPCHDA:
                    sSource = "OPC HDA Client"; break;

                case RuntimeSource.Reports:
                    sSource = "Report"; break;

                case RuntimeSource.FunctionLibrary:
                    sSource = "FunctionLibrary"; break;

                case RuntimeSource.PI:
                    sSource = "PI"; break;

                case RuntimeSource.PIRead:
                    sSource = "PIRead"; break;

                case RuntimeSource.PIWrite:
                    sSource = "PIWrite"; break;

                case RuntimeSource.Driver:
                    sSource = "Driver"; break;

                case RuntimeSource.DriverRead:
                    sSource = "DriverRead"; break;

                case RuntimeSource.DriverWrite:
                    sSource = "DriverWrite"; break;

                case RuntimeSource.DriverProtocolAnalyzer:
                    sSource = "DriverProtocolAnalyzer"; break;

                case RuntimeSource.OPCRead:
                    sSource = "OPC DA Read"; break;

                case RuntimeSource.OPCWrite:
                    sSource = "OPC DA Write"; break;

                case RuntimeSource.Viewer:
                    sSource = "Viewer"; break;

                case RuntimeSource.Web:
                    sSource = "Web"; break;

                case RuntimeSource.Redundancy:
                    sSource = "Redundancy"; break;

                case RuntimeSource.UserMessage:
                    sSource = "User Message"; break;

                case RuntimeSource.Audit:
                    sSource = "Audit"; break;

                case RuntimeSource.Tags:
                    sSource = "Tags"; break;

                case RuntimeSource.RuleBasedSystemBasic:
                // Both rule-based system variants share one label, so the grid cannot tell them
                // apart.
                case RuntimeSource.RuleBasedSystemAdvanced:
                    sSource = "Rule Based System"; break;

                // Sources without their own label fall back to "System", the same label System
                // gets.
                default:
                    sSource = "System"; break;
                    
            }

            // The StringTable text set here is what ShouldShowLog later compares against, and the
            // icon is a relative path under icons/.
            switch (eSeverity)
            {
                case ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error:
                    sSeverity = StringTable.LogLevel_Error;
                    icon = "icons/error.png";
                    break;

                case ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning:
                    sSeverity = StringTable.LogLevel_Warning;
                    icon = "icons/warning.png";
                    break;

                case ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info:
                    sSeverity = StringTable.LogLevel_Info;
                    icon = "icons/info.png";
                    break;

                case ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.CriticalError:
                    sSeverity = StringTable.LogLevel_CriticalError;
                    icon = "icons/critical_error.png";
                    break;

                case ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug:
                    sSeverity = StringTable.LogLevel_Debug;
                    icon = "icons/bug_error.png";
                    break;
            }

            ldsLogDataSet.Source = sSource;
            // The format is the project date format, a single space, then the time format with
            // milliseconds, rendered with the window's culture field.
            ldsLogDataSet.TimeStamp = date.ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormatWithMillisecond, culture);
            ldsLogDataSet.Severity = sSeverity;
            ldsLogDataSet.Icon = icon;
            ldsLogDataSet.Description = description;
            // The enum severity is kept next to the localized text, so code can test the level
            // without comparing strings.
            ldsLogDataSet.ESeverity = eSeverity;
            // The row is queued before the file-logging check below, so it reaches the queue
            // whether or not file logging happens.
            incomingQueue.Enqueue(ldsLogDataSet);

            // File logging needs both a non-empty remoteIpValue and SaveRuntimeLogFiles; if either
            // is missing, the message goes only to the queue. The call passes the raw description,
            // enum severity, source and date, not the formatted row.
            if (!string.IsNullOrEmpty(remoteIpValue))
            {
                if (ProjectSettingsHandler.SaveRuntimeLogFiles)
                    Kernel.Helpers.RuntimeLogger.AddLogToRunTimeLogFile(description, eSeverity, source, date, remoteIpValue);
            }
        }

        /// <summary>
        /// This property gets if the log window is paused for a moment
        /// </summary>
        /// <value><c>true</c> if this instance is paused; otherwise, <c>false</c>.</value>
        public bool IsPaused
        {
            get { return Log.PauseLog; }
            // The setter acts only on a real change. Assigning the current value again fires
            // neither the pause handler nor the property notification.
            set 
            {
                if (Log.PauseLog != value)
                {
                    Log.PauseLog = value;
                    // The pause handler is optional; when none is set, only the property
                    // notification below is raised.
                    if(pauseChangedHandler != null)
                    {
                        pauseChangedHandler();
                    }
                    // The name passed here must match the property name exactly, or anything bound
                    // to IsPaused will not see the change.
                    SetChanged("IsPaused");
                }
            }
        }
    }
}
