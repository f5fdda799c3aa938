/*
 * Backs the log window's source toggles, log-level radio buttons and tag-filter dialog. Each
 * source property reads and writes its flag directly in ProjectSettingsHandler rather than in a
 * field of the window. After a write, the property raises change notifications through SetChanged
 * and then calls runtimeLoggerUpdate when it is assigned. The log-level radio buttons carry a
 * severity name in their Tag: OnLogLevelChecked maps a checked button's tag to LogLevel, and
 * SyncLogLevelChecked checks the button whose tag matches the current level. ShowTagsFilter stores
 * the filter from the dialog and calls the same update delegate.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using ConfigSuite.ProjectSettings;
using WPFHelpers.Utils;
using OutputTabs.Dialogs;
using ConfigSuite.Configuration;
using WPFHelpers.Controls;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

#pragma warning disable CS8603

namespace OutputTabs
{
    /// <summary>
    /// Logica di interazione per LogWindow.xaml
    /// </summary>
    public partial class LogWindow : DataGridFix, INotifyPropertyChanged
    {
        /// <summary>
        /// The value lives in ProjectSettingsHandler, so any other code that changes that setting
        /// changes what this property returns. SourceAll is notified only when the flag is now
        /// true; turning the flag off notifies SourceAudit alone.
        /// </summary>
        public bool SourceAudit
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceAudit; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceAudit = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceAudit)
                    SetChanged("SourceAll");   //Update also the All Button, this way will update with indetermined background ARO termination

                SetChanged("SourceAudit");
                // The delegate runs after both notifications, and only when it has been assigned.
                if (runtimeLoggerUpdate is not null)
                    runtimeLoggerUpdate(); //--> OPC update delegate
            }
        }
        /// <summary>
        /// Same pattern as SourceAudit, for the tags source flag.
        /// </summary>
        public bool SourceTags
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceTags; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceTags = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceTags)
                    SetChanged("SourceAll");      //Update also the All Button, this way will update with indetermined background ARO termination

                SetChanged("SourceTags");
                if (runtimeLoggerUpdate is not null)
                    runtimeLoggerUpdate();         //--> OPC update delegate
            }
        }
        /// <summary>
        /// Same pattern as SourceAudit, for the viewer source flag.
        /// </summary>
        public bool SourceViewer
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceViewer; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceViewer = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceViewer)
                    SetChanged("SourceAll"); //Update also the All Button, this way will update with indetermined background ARO termination

                SetChanged("SourceViewer");
                if (runtimeLoggerUpdate is not null)
                    runtimeLoggerUpdate();          //--> OPC update delegate
            }
        }
        /// <summary>
        /// Same pattern as SourceAudit, for the web source flag.
        /// </summary>
        public bool SourceWeb
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceWeb; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceWeb = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceWeb)
                    SetChanged("SourceAll");      //Update also the All Button, this way will update with indetermined background ARO termination

                SetChanged("SourceWeb");
                if (runtimeLoggerUpdate is not null)
                    runtimeLoggerUpdate();          //--> OPC update delegate
            }
        }
        /// <summary>
        /// Plain wrapper over changeFlag. Setting it raises no notification and does not call
        /// runtimeLoggerUpdate.
        /// </summary>
        public bool EnableOPC
        {
            get { return changeFlag; }
            set { changeFlag = value; }
        }

        /// <summary>
        /// Computed from ConfigHelper on every read. No SetChanged call names this property, so a
        /// binding picks up a change only when it reads the property again.
        /// </summary>
        public Visibility VisibilityPI
        {
            get
            {
                if (ConfigHelper.HasPIInstalled)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        void OnLogLevelChecked(object sender, RoutedEventArgs e)
        {
            string tag = null;
            // The current level is read once and compared as its enum name against the tag.
            LogLevel.MessageSeverity tmpLogLevel = LogLevel;
            if ((sender as System.Windows.Controls.RadioButton) is not null)
                tag = (sender as System.Windows.Controls.RadioButton).Tag as string;

            // The guard compares the raw tag, spaces included. For example, a tag of "Critical
            // Error" never equals "CriticalError", so that button re-enters this block and sets
            // CriticalError again even when that is already the level.
            if (tag is not null && tmpLogLevel.ToString() != tag)
            {
                // Only the CriticalError tag has its spaces removed. The other tags must match the enum
                // name exactly, and any tag that matches none sets Debug.
                if (MessageSeverity.CriticalError.ToString() == tag.Replace(" ", ""))
                    LogLevel = MessageSeverity.CriticalError;
                else if (MessageSeverity.Error.ToString() == tag)
                    LogLevel = MessageSeverity.Error;
                else if (MessageSeverity.Info.ToString() == tag)
                    LogLevel = MessageSeverity.Info;
                else if (MessageSeverity.Warning.ToString() == tag)
                    LogLevel = MessageSeverity.Warning;
                else
                    LogLevel = MessageSeverity.Debug;
            }

            CollectionViewSource.GetDefaultView(logEntries);
        }

        void SyncLogLevelChecked(object sender, RoutedEventArgs e)
        {
            string tag;
            LogLevel.MessageSeverity tmpLogLevel = LogLevel;
            // Senders that are not RadioButtons are ignored.
            if ((sender as System.Windows.Controls.RadioButton) is not null)
                tag = (sender as System.Windows.Controls.RadioButton).Tag as string;
            else
                return;

            // Unlike OnLogLevelChecked, spaces are stripped from every tag here, so "Critical
            // Error" matches CriticalError. A non-matching button is never unchecked by this
            // method.
            if (tag is not null && tmpLogLevel.ToString() == tag.Replace(" ", ""))
                (sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked = true;
            else
                return;
        }

        void ShowTagsFilter(object sender, RoutedEventArgs e)
        {
            TagsLoggerFilterDlg dlg = new TagsLoggerFilterDlg();
            bool? dResult = dlg.ShowDialog();
            // Only an explicit true result stores the filter. A cancel or a null result leaves the
            // settings and the OPC side untouched.
            if ((dResult.HasValue) && (dResult.Value == true))
            {
                ProjectSettingsHandler.RuntimeLoggerSourceTagsConfigured = dlg.TagsFilter;

                if (runtimeLoggerUpdate is not null)
                    runtimeLoggerUpdate();                                                 //--> OPC update delegat
            }
        }

        #region INotifyPropertyChanged
        /// <summary>
        /// Subscriptions go to the propertyChangedHandler field, which SetChanged invokes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChangedHandler += value; }
            remove { propertyChangedHandler -= value; }
        }

        // Create the OnPropertyChanged method to raise the event
        protected void SetChanged(string prop)
        {
            // The field is null when nothing is subscribed, so notifications are skipped in that
            // case.
            if (propertyChangedHandler != null)
            {
                propertyChangedHandler(this, new PropertyChangedEventArgs(prop));
            }
        }
        #endregion
    }
}
