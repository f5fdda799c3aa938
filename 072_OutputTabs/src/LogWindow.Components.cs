/*
 * Builds the log grid's context menu in code and reacts to the driver-filter command.
 * InitializeComponent creates the clear, copy, filter, log-level, dump-file, runtime-log-file and
 * save items and wires each to its handler. The driver filter handler opens a dialog seeded from
 * ProjectSettingsHandler and writes the result back only when something differs, then raises a
 * change notification and calls the runtime logger update callback. Opening the menu calls
 * ProjectChanged before the items are shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using OutputTabs.Dialogs;
using WPFHelpers.Controls;

namespace OutputTabs
{
    public partial class LogWindow : DataGridFix, INotifyPropertyChanged {

        /// <summary>
        /// Repeated calls return early, so the menu and its handlers are created and attached only
        /// once.
        /// </summary>
        public void InitializeComponent() {
            if (componentLoaded)
                return;
            componentLoaded = true;

            Grid = this;

            ContextMenu menu = new ContextMenu();
            menu.Opened += OnContextMenuOpened;

            MenuItem clearItem = new MenuItem { Header = "Clear log" };
            clearItem.Click += ClearLog;
            menu.Items.Add(clearItem);

            MenuItem copyItem = new MenuItem { Header = "Copy" };
            copyItem.Click += CopySelectedRowsToClipboard;
            menu.Items.Add(copyItem);

            menuItemFilter = new MenuItem { Header = "Filter" };
            menuItemFilter.IsVisibleChanged += OnSourceDriverAllVisibleChanged;

            Button driverFilterButton = new Button { Content = "Drivers" };
            driverFilterButton.Click += OnEditDriverFilterClick;
            menuItemFilter.Items.Add(driverFilterButton);

            Button tagsFilterButton = new Button { Content = "Tags" };
            tagsFilterButton.Click += ShowTagsFilter;
            menuItemFilter.Items.Add(tagsFilterButton);

            menu.Items.Add(menuItemFilter);

            menuItemLogLevel = new MenuItem { Header = "Log level" };

            RatioLevelCritialError = new RadioButton { Content = "Critical error" };
            RatioLevelCritialError.Checked += OnLogLevelChecked;
            RatioLevelCritialError.Loaded += SyncLogLevelChecked;
            menuItemLogLevel.Items.Add(RatioLevelCritialError);

            RatioLevelError = new RadioButton { Content = "Error" };
            RatioLevelError.Checked += OnLogLevelChecked;
            RatioLevelError.Loaded += SyncLogLevelChecked;
            menuItemLogLevel.Items.Add(RatioLevelError);

            RatioLevelWarning = new RadioButton { Content = "Warning" };
            RatioLevelWarning.Checked += OnLogLevelChecked;
            RatioLevelWarning.Loaded += SyncLogLevelChecked;
            menuItemLogLevel.Items.Add(RatioLevelWarning);

            RatioLevelInfo = new RadioButton { Content = "Info" };
            RatioLevelInfo.Checked += OnLogLevelChecked;
            RatioLevelInfo.Loaded += SyncLogLevelChecked;
            menuItemLogLevel.Items.Add(RatioLevelInfo);

            RatioLevelDebug = new RadioButton { Content = "Debug" };
            RatioLevelDebug.Checked += OnLogLevelChecked;
            RatioLevelDebug.Loaded += SyncLogLevelChecked;
            menuItemLogLevel.Items.Add(RatioLevelDebug);

            menu.Items.Add(menuItemLogLevel);

            CheckBox optionCheckBox = new CheckBox();
            optionCheckBox.PreviewMouseLeftButtonUp += CloseMenu;
            menu.Items.Add(optionCheckBox);

            chkSaveDumpFiles = new CheckBox { Content = "Save dump files" };
            chkSaveDumpFiles.Click += SaveDumpFilesChanged;
            chkSaveDumpFiles.PreviewMouseLeftButtonUp += CloseMenu;
            menu.Items.Add(chkSaveDumpFiles);

            txtDaysToKeepDumpFiles = new TextBox();
            txtDaysToKeepDumpFiles.LostFocus += DaysToKeepDumpFilesLostFocus;
            txtDaysToKeepDumpFiles.PreviewKeyDown += DaysToKeepDumpFilesKeyDown;
            menu.Items.Add(txtDaysToKeepDumpFiles);

            chkSaveRuntimeLogFiles = new CheckBox { Content = "Save runtime log files" };
            chkSaveRuntimeLogFiles.Click += SaveRuntimeLogFilesClick;
            chkSaveRuntimeLogFiles.PreviewMouseLeftButtonUp += CloseMenu;
            menu.Items.Add(chkSaveRuntimeLogFiles);

            txtNumberOfRuntimeLogFilesToKeep = new TextBox();
            txtNumberOfRuntimeLogFilesToKeep.LostFocus += txtNumberOfRuntimeLogFilesToKeep_LostFocus;
            txtNumberOfRuntimeLogFilesToKeep.PreviewKeyDown += txtNumberOfRuntimeLogFilesToKeep_PreviewKeyDown;
            menu.Items.Add(txtNumberOfRuntimeLogFilesToKeep);

            Button saveLogButton = new Button { Content = "Save" };
            saveLogButton.Click += SaveLogFile;
            menu.Items.Add(saveLogButton);

            ContextMenu = menu;
        }

        #region GUI Events

        private void OnEditDriverFilterClick(object _, RoutedEventArgs __) {
            // When RuntimeLoggerSourceAll is set, all three flags are passed as true and the
            // driver map as null, so the dialog opens with everything selected.
            DriverLoggerFilterDlg dlg = new DriverLoggerFilterDlg(
                ProjectSettingsHandler.RuntimeLoggerSourceAll || ProjectSettingsHandler.RuntimeLoggerSourceDriver,
                ProjectSettingsHandler.RuntimeLoggerSourceAll || ProjectSettingsHandler.RuntimeLoggerSourceDriverRead,
                ProjectSettingsHandler.RuntimeLoggerSourceAll || ProjectSettingsHandler.RuntimeLoggerSourceDriverWrite,
                ProjectSettingsHandler.RuntimeLoggerSourceAll ? null : ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured
                );

            if (dlg.ShowDialog() ?? false) {

                bool changed = false;

                if (ProjectSettingsHandler.RuntimeLoggerSourceDriver != dlg.SourceDriver) {
                    changed = true;
                }
                if (ProjectSettingsHandler.RuntimeLoggerSourceDriverRead != dlg.SourceDriverRead) {
                    changed = true;
                }
                if (ProjectSettingsHandler.RuntimeLoggerSourceDriverWrite != dlg.SourceDriverWrite) {
                    changed = true;
                }

                // found tracks differences in the per-driver selection map, separately from the
                // three source flags.
                bool found = false;

                if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured != null) {
                    // Only keys in the dialog's map are checked. A key missing from the stored map
                    // counts as a change, and a null list from the dialog is skipped.
                    foreach (KeyValuePair<string, List<string>> entry in dlg.RuntimeLoggerSourceDriversConfigured) {
                        if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured.TryGetValue(entry.Key, out List<string>? value)) {
                            if (entry.Value != null && !entry.Value.SequenceEqual(value)) {
                                found = true;
                                break;
                            }
                        } else {
                            found = true;
                            break;
                        }
                    }
                } else {
                    // With no stored map, the selection counts as changed unless the dialog's
                    // total entry count equals the number of .drv files under Paths.DriverPath.
                    // For example, 3 files and 3 selected entries means no change.
                    int driverCount = 0;
                    foreach (KeyValuePair<string, List<string>> entry in dlg.RuntimeLoggerSourceDriversConfigured) {
                        if (entry.Value != null)
                            driverCount += entry.Value.Count;
                    }

                    string[] driverFiles = Directory.GetFiles(Paths.DriverPath, "*.drv", SearchOption.AllDirectories);
                    if (driverCount != driverFiles.Length)
                        found = true;
                }

                // Any difference turns off all-sources mode and stores the dialog's values,
                // including its map instance.
                if (found || changed) {
                    ProjectSettingsHandler.RuntimeLoggerSourceAll = false;
                    ProjectSettingsHandler.RuntimeLoggerSourceDriver = dlg.SourceDriver;
                    ProjectSettingsHandler.RuntimeLoggerSourceDriverRead = dlg.SourceDriverRead;
                    ProjectSettingsHandler.RuntimeLoggerSourceDriverWrite = dlg.SourceDriverWrite;
                    ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured = dlg.RuntimeLoggerSourceDriversConfigured;
                    SetChanged(nameof(SourceAll));

                    if (runtimeLoggerUpdate != null)
                        runtimeLoggerUpdate();
                }
            }
        }

        /// <summary>
        /// Visibility changes of the Filter item raise a change notification for SourceDriverAll.
        /// </summary>
        private void OnSourceDriverAllVisibleChanged(object _, DependencyPropertyChangedEventArgs __) {
            SetChanged(nameof(SourceDriverAll));
        }

        private void OnContextMenuOpened(object _, RoutedEventArgs __) {
            ProjectChanged();
        }

        #endregion GUI Events
    }
}
