/*
 * Checks whether the open project's settings and its graphics, alarms and report editors need
 * upgrading, asks the user to confirm and optionally back up the project, then runs the upgrades
 * while a progress window on its own STA thread shows the current editor and document.
 * CheckVersions drives everything on the calling thread. Editors report each document through
 * OnUpdateMigratingDocument, which sets MigratingFile and so raises PropertyChanged.
 * MigratorDlg_PropertyChanged then hands the new text to the progress window's dispatcher. The
 * _bMigrationConfirmed flag is shared with the progress thread, which keeps pumping its window
 * only while the flag stays true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;

using Kernel;
using Kernel.Exceptions;
using Kernel.Helpers;
using Kernel.Messages;

using WPFHelpers;
using WPFHelpers.Dialogs;

using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;

using Editors;

using Graphics;

using AlarmsEditor;

using ReportEditor;

namespace MigratorVersionHelper
{
    /// <summary>
    /// Raises PropertyChanged for MigratingFile and CurrentEditorName so the progress window can
    /// follow the migration from another thread.
    /// </summary>
    public class Migrator : INotifyPropertyChanged
    {
        private Window                      _oSplash;
        /// <summary>
        /// Starts true. CheckVersions sets it true again before starting the progress thread and
        /// clears it in its finally block.
        /// </summary>
        private Boolean                     _bMigrationConfirmed = true;
        /// <summary>
        /// Holds only the editors whose CheckVersion returned true, in check order (graphics,
        /// alarms, report), which is also the upgrade order.
        /// </summary>
        private List<IEditor>               _lstEditors;
        /// <summary>
        /// These controls are created on the progress thread, so other threads reach them only
        /// through their Dispatcher.
        /// </summary>
        private System.Windows.Controls.StackPanel _pnlMain;
        private System.Windows.Controls.TextBlock _lblTitle;
        private System.Windows.Controls.ProgressBar _pgbProgress;
        private System.Windows.Controls.TextBlock _lblFile;
        private string                      _sMigratingFile          = "";
        /// <summary>
        /// Backing field of CurrentEditorName; assigning it directly raises no PropertyChanged.
        /// </summary>
        public  string                      _sCurrentEditorName      = "";
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The splash may be null, in which case SetSplashVisibility does nothing.
        /// </summary>
        public Migrator(Window splash)
        {
            _lstEditors = new List<IEditor>();
            _oSplash = splash;
        }

        public void CheckVersions()
        {
            // With no open project there is nothing to check, save or log.
            if (ProjectSettingsHandler.CurrentProjectSetting == null)
                return;
                                 
            try
            {
                string sAlarmsMigrationFile;
                IEditor oReport;
                IEditor oAlarms;
                IEditor oGraphics;
                                                
                // An old version string starting with "t" skips everything below, including saving
                // the settings and the success log.
                if (ConfigSuite.Configuration.Version.PhiSuiteOldVersion.StartsWith("t"))
                    return;

                // True when the project settings themselves need upgrading; the migration prompt
                // appears if this or any editor needs it.
                Boolean bResult = ConfigSuite.Configuration.Version.CheckVersionProjectSettings();

                oGraphics = new GEditor();
                // The document callback is registered only on editors that will actually be
                // upgraded.
                if (oGraphics.CheckVersion())
                {
                    oGraphics.RegisterOnUpdateMigratingDocument(new Editors.UpdateMigratingDocument(OnUpdateMigratingDocument));
                    _lstEditors.Add(oGraphics);
                }

                oAlarms = new AEditor();
                if (oAlarms.CheckVersion())
                {
                    oAlarms.RegisterOnUpdateMigratingDocument(new Editors.UpdateMigratingDocument(OnUpdateMigratingDocument));
                    _lstEditors.Add(oAlarms);
                }

                oReport = new RepEditor();
                if (oReport.CheckVersion())
                {
                    oReport.RegisterOnUpdateMigratingDocument(new Editors.UpdateMigratingDocument(OnUpdateMigratingDocument));
                    _lstEditors.Add(oReport);
                }

                // When nothing needs migrating, control goes straight to the final version check
                // and the settings save.
                if (bResult || _lstEditors.Count > 0)
                {
                    // Ask for the migration; if it is not confirmed the migration is cancelled
                    if (WPFHelpers.Dialogs.CustomMessageBox.Show(string.Format(ConfigSuite.Internationalization.StringTable.MigrationVerson_Question, ConfigSuite.Configuration.Version.GetPhiSuiteOldVersion()), 
                                                                 ConfigSuite.Internationalization.StringTable.Project_Migration_Title, 
                                                                 MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                        throw new CancelVersionMigration();

                    // A leftover report from an earlier run is deleted so that the existence check
                    // after migration does not pick up an old file.
                    sAlarmsMigrationFile = Paths.FormPath(Paths.ProjectPath, "Alarm Migration.txt");

                    if (System.IO.File.Exists(sAlarmsMigrationFile))
                        System.IO.File.Delete(sAlarmsMigrationFile);

                    // Set once the user accepts, before the backup and upgrades, so the check
                    // after migration lets the save go ahead.
                    ConfigSuite.Configuration.Version.MigrationConfirmed = true;

                    // Ask for a project backup
                    if (WPFHelpers.Dialogs.CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.Project_Migration_SimpleBackup,
                                                                 ConfigSuite.Internationalization.StringTable.Project_Migration_Backup_Title,
                                                                 MessageBoxButton.YesNo,
                                                                 MessageBoxImage.Question,
                                                                 MessageBoxResult.Yes) == MessageBoxResult.Yes)
                    {
                        // The backup runs on its own STA thread because ConfirmBackup may show a
                        // dialog from it. The migration waits for the backup to finish, pumping this
                        // thread's dispatcher meanwhile, as that dialog is shown through it.
                        Thread oThreadBackup = new Thread(new ThreadStart(BackupProject));
                        oThreadBackup.SetApartmentState(ApartmentState.STA);
                        oThreadBackup.Start();
                        // Joins with a 100 ms timeout so this thread keeps handling UI work
                        // between polls until the backup ends.
                        while (!oThreadBackup.Join(100))
                            WPFHelpers.WPFHelper.DoEvents();
                    }

                    // Migration
                    ConfigSuite.Configuration.Version.MigratingProject = true;

                    // Processes pending UI work before the splash is hidden and the progress
                    // thread starts.
                    WPFHelpers.WPFHelper.DoEvents();

                    try
                    {
                        this.SetSplashVisibility(System.Windows.Visibility.Collapsed);

                        // Must be true before the progress thread starts, or its pump loop would
                        // end at once.
                        _bMigrationConfirmed = true;

                        // The progress thread is never joined; the upgrades below run alongside
                        // it.
                        Thread oThread = new Thread(new ParameterizedThreadStart(ShowMigrationDialog));
                        oThread.SetApartmentState(ApartmentState.STA);
                        oThread.Start();

                        // Project settings are upgraded first, under the ProjectSettings label.
                        // Their errors are collected and logged as warnings instead of stopping
                        // the migration.
                        if (bResult)
                        {
                            CurrentEditorName = ConfigSuite.Internationalization.StringTable.ProjectSettings;
                            MigratingFile = "";
                            List<string> lstErrors = new List<string>();
                            ConfigSuite.Configuration.Version.UpgradeVersionProjectSettings(lstErrors);
                            foreach (string sError in lstErrors)
                            {
                                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Warning, sError);
                            }
                        }

                        foreach (IEditor oEditor in _lstEditors)
                        {
                            CurrentEditorName = oEditor.Name;
                            // Cleared so the label does not keep showing the previous editor's
                            // last document.
                            MigratingFile = "";
                            oEditor.UpgradeVersion();
                        }

                        // Keeps the progress window on screen for 2.5 seconds after the last
                        // upgrade.
                        Thread.Sleep(2500);
                    }
                    catch (Exception)
                    {
                        // Rethrown unchanged; the finally block runs first, then the outer catch
                        // logs it as a migration error.
                        throw;
                    }
                    finally
                    {
                        // Lets the progress thread leave its pump loop, within about 500 ms.
                        _bMigrationConfirmed = false;

                        this.SetSplashVisibility(System.Windows.Visibility.Visible);

                        ConfigSuite.Configuration.Version.MigratingProject = false;
                    }
                }

                if (ConfigSuite.Configuration.Version.PhiSuiteOldVersion != "0.0.0.0")
                {
                    if (!ConfigSuite.Configuration.Version.MigrationConfirmed)
                    {
                        ConfigSuite.Configuration.Version.MigrationConfirmed = true;
                        return;
                    }
                }

                // Clears the error flag and saves the project settings before the success message
                // is built.
                ConfigSuite.Configuration.Version.VersionError = false;
                ConfigSuite.ProjectSettings.ProjectSettingsHandler.saveProjectSettings();

                // Migration Successfully completed
                string sResultMigration = ConfigSuite.Internationalization.StringTable.Migration_Success;

                // Alarms Migration
                sAlarmsMigrationFile = Paths.FormPath(Paths.ProjectPath, "Alarm Migration.txt");

                // If an alarms report now exists, its path is appended to the success message.
                if (System.IO.File.Exists(sAlarmsMigrationFile))
                {
                    sResultMigration += string.Format(
                        ConfigSuite.Internationalization.StringTable.AlarmsMigration_CheckFile,
                        sAlarmsMigrationFile);
                }

                MessageData oSuccessData = new MessageData(sResultMigration, "");
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Info, oSuccessData);
                ConfigSuite.Configuration.Version.MigrationConfirmed = true;
            }
            catch (CancelVersionMigration)
            {
                // A refused migration leaves VersionError set and logs the cancel message; the
                // settings are not saved.
                ConfigSuite.Configuration.Version.VersionError = true;
                MessageData oData = new MessageData(ConfigSuite.Internationalization.StringTable.Migration_Cancel, "");
                Logger.Log(LogLevel.MessageSeverity.Info, oData);
            }

            catch (Exception oEx)
            {
                // Any other failure is logged as an error, with the exception, and is not
                // rethrown, so the caller carries on.
                Logger.Log(LogLevel.MessageSeverity.Error, ConfigSuite.Internationalization.StringTable.Migration_Error);
                MessageData oData = new MessageData(oEx, "");
                Logger.Log(LogLevel.MessageSeverity.Error, oData);
            }
        }


        /// <summary>
        /// Subscribed to BackupHelper.ConfirmBackupEvent while BackupProject runs, so it is called
        /// on the backup thread. It returns true only for Yes.
        /// </summary>
        private Boolean ConfirmBackup()
        {
            return WPFHelpers.Dialogs.CustomMessageBox.Show(string.Format(ConfigSuite.Internationalization.StringTable.Main_ProjectBackup_ProjectBackupFound, Paths.ProjectFile),
                                    ConfigSuite.Internationalization.StringTable.Main_ProjectBackup_ProjectBackupFoundTitle,
                                    MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

        private void SetSplashVisibility(Visibility visibility)
        {
            if (_oSplash != null)
            {
                // The change is queued on the splash's own dispatcher. DoEvents then pumps the
                // calling thread so the change can take effect when that is the splash's thread.
                _oSplash.Dispatcher.BeginInvoke((Action)delegate ()
                {
                    _oSplash.Visibility = visibility;
                });
                WPFHelpers.WPFHelper.DoEvents();
            }
        }

        /// <summary>
        /// Called by an editor for each document it migrates. The formatted text with the editor's
        /// Name and the document name becomes the file label.
        /// </summary>
        private void OnUpdateMigratingDocument(IEditor oEditor, string sDocumentName)
        {
            MigratingFile = string.Format(ConfigSuite.Internationalization.StringTable.Migrator_MigratingFileDescription, oEditor.Name, sDocumentName);
        }

        /// <summary>
        /// Runs on its own STA thread, so the window gets its own dispatcher. Any exception is
        /// swallowed and the thread simply ends.
        /// </summary>
        private void ShowMigrationDialog(object state)
        {
            Window oWindow;

            try
            {
                oWindow = new Window();
                // Loaded centres the window on the primary screen.
                oWindow.Loaded += Window_Loaded;
                oWindow.Tag = null;


                WPFHelpers.ConfigurationHelper.SetWindowImage(oWindow, "Suite");
                oWindow.WindowStyle = WindowStyle.None;
                // Closing is always cancelled, so the user cannot close the progress window.
                oWindow.Closing += Window_Closing;

                oWindow.Height = 125;
                oWindow.Width = 500;
                oWindow.Style = new System.Windows.Style();

                _pnlMain = new System.Windows.Controls.StackPanel();
                _pnlMain.Orientation = System.Windows.Controls.Orientation.Vertical;
                _pnlMain.VerticalAlignment = VerticalAlignment.Center;
                _pnlMain.HorizontalAlignment = HorizontalAlignment.Center;
                _pnlMain.Margin = new Thickness(10, 15, 10, 10);

                _lblTitle = new System.Windows.Controls.TextBlock();
                _lblTitle.HorizontalAlignment = HorizontalAlignment.Center;
                // Shows the editor name current at build time; later names arrive through
                // MigratorDlg_PropertyChanged.
                _lblTitle.Text = string.Format(
                    ConfigSuite.Internationalization.StringTable.Migrator_Waiting,
                    this._sCurrentEditorName);
                _lblTitle.Margin = new Thickness(0, 0, 0, 8);

                _pgbProgress = new System.Windows.Controls.ProgressBar();
                _pgbProgress.Height = 20;
                _pgbProgress.Width = 450;
                _pgbProgress.IsIndeterminate = true;

                _lblFile = new System.Windows.Controls.TextBlock();
                _lblFile.HorizontalAlignment = HorizontalAlignment.Center;
                _lblFile.Margin = new Thickness(3);
                // The label's text is also set directly by MigratorDlg_PropertyChanged when
                // MigratingFile changes.
                Binding oBinding = new System.Windows.Data.Binding("MigratingFile");
                oBinding.Mode = BindingMode.TwoWay;
                oBinding.NotifyOnSourceUpdated = true;
                oBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                System.Windows.Data.BindingOperations.SetBinding(_lblFile, System.Windows.Controls.TextBlock.TextProperty, oBinding);

                this._pnlMain.Children.Add(this._lblTitle);
                this._pnlMain.Children.Add(this._pgbProgress);
                this._pnlMain.Children.Add(this._lblFile);

                oWindow.Content = this._pnlMain;
                WPFHelpers.ConfigurationHelper.SetWindowImage(oWindow, "Suite");
                // Subscribing only after the labels exist means the handler never dereferences a
                // null control.
                PropertyChanged += new PropertyChangedEventHandler(MigratorDlg_PropertyChanged);

                oWindow.Show();


                // No dispatcher loop runs on this thread, so this loop alone processes the queued
                // label updates and renders the window. Updates can therefore show up to about 500
                // ms late.
                while (_bMigrationConfirmed)
                {
                    WPFHelpers.WPFHelper.DoEvents();

                    Thread.Sleep(500);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Raised on the migration thread. BeginInvoke moves each update onto the labels' own
        /// thread, because WPF controls can only be changed there.
        /// </summary>
        private void MigratorDlg_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MigratingFile")
            {
                _lblFile.Dispatcher.BeginInvoke((Action)delegate ()
                {

                    _lblFile.Text = MigratingFile;
                });
            }
            else if (e.PropertyName == "CurrentEditorName")
            {
                _lblTitle.Dispatcher.BeginInvoke((Action)delegate ()
                {
                    _lblTitle.Text = string.Format(
                        ConfigSuite.Internationalization.StringTable.Migrator_Waiting,
                        this.CurrentEditorName);
                });
            }
        }

        public string MigratingFile
        {
            get
            {
                return _sMigratingFile;
            }
            set
            {
                // Raises the event only on a real change, so assigning the same text twice updates
                // the label once.
                if (_sMigratingFile != value)
                {
                    _sMigratingFile = value;
                    SetChanged("MigratingFile");
                }
            }
        }

        public string CurrentEditorName
        {
            get
            {
                return _sCurrentEditorName;
            }
            set
            {
                if (_sCurrentEditorName != value)
                {
                    _sCurrentEditorName = value;
                    SetChanged("CurrentEditorName");
                }
            }
        }

        #region Window_Loaded
        /// <summary>
        /// Example: on a 1920×1080 screen a 500×125 window gets Top = 540 − 62.5 = 477.5 and Left =
        /// 960 − 250 = 710.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = sender as Window;
            if (window == null)
                return;

            double maxWidth = SystemParameters.PrimaryScreenWidth;
            double maxHeight = SystemParameters.PrimaryScreenHeight;

            double height = window.Height;
            double width = window.Width;

            window.Top = (maxHeight / 2) - (height / 2);
            window.Left = (maxWidth / 2) - (width / 2);
        }
        #endregion

        #region Window_Closing
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }
        #endregion

        #region Thread
        /// <summary>
        /// Runs on the backup thread. The confirmation handler is attached only for the duration of
        /// the backup call and detached afterwards.
        /// </summary>
        private void BackupProject()
        {
            Kernel.Helpers.BackupHelper.ConfirmBackupEvent += new BackupHelper.ConfirmBackupHandler(ConfirmBackup);
            Kernel.Helpers.BackupHelper.BeginProjectBackup(null, true);
            Kernel.Helpers.BackupHelper.ConfirmBackupEvent -= new BackupHelper.ConfirmBackupHandler(ConfirmBackup);
        }

        #endregion
        #region INotifyPropertyChanged
        /// <summary>
        /// Raises PropertyChanged synchronously on the calling thread; the subscribed handler does
        /// the cross-thread hand-off.
        /// </summary>
        public void SetChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
