/*
 * Shows output messages in a read-only grid, with clipboard copy, text export and controls for the
 * dump-file and engineering-log settings. Messages arrive through the MessageData callbacks, and
 * AddOutput turns each one into an ErrorDataSet row on a pending queue. RefreshWindow later moves
 * those rows onto the bound collection, which holds at most 1000 rows. When engineering logging is
 * on, AddOutput also appends each entry to a per-date text file, with writers serialized by a
 * named mutex. Timestamps use a culture chosen from the project date-time format, and the settings
 * text boxes accept only positive integers, otherwise reverting to the stored value.
 */
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.Log;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;

namespace OutputTabs
{
    /// <summary>
    /// Interaction logic for OutputWindow.xaml
    /// </summary>
    public partial class OutputWindow : DataGridFix
    {
        /// <summary>
        /// Rows shown by the grid, set as ItemsSource in the constructor so changes appear
        /// directly. Only RefreshWindow adds to it, and ClearOutput empties it.
        /// </summary>
        private ObservableCollection<ErrorDataSet> _errors;
        /// <summary>
        /// Entries built by AddOutput and not yet shown. A ConcurrentQueue lets enqueue and dequeue
        /// run without an extra lock; RefreshWindow drains it and HasItemsToShow reports whether it
        /// holds anything.
        /// </summary>
        private ConcurrentQueue<ErrorDataSet> _errorTmp;

        /// <summary>
        /// Static, so its subscribers are shared by every OutputWindow instance; raised on a
        /// double-click with a MessageData rebuilt from the selected row.
        /// </summary>
        public static event MsgHandler HighLightErrorEvent;
        /// <summary>
        /// Culture passed to the timestamp format in AddOutput; chosen in the constructor and again
        /// in OnProjectSettingsStarted.
        /// </summary>
        private CultureInfo _culture;

        /// <summary>
        /// Raised after the global pause flag has been toggled.
        /// </summary>
        public event PauseChanged PauseChangedEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        public OutputWindow()
        {
            // The XAML controls must exist before the handlers below are attached to them.
            InitializeComponent();

            _errors = new ObservableCollection<ErrorDataSet>();
            _errorTmp = new ConcurrentQueue<ErrorDataSet>();
            // These Loaded handlers fill the settings controls from ProjectSettingsHandler each
            // time the controls load.
            this.chkSaveDumpFiles.Loaded += this.CheckBoxLoad;
            this.chkSaveEngineeringLogFiles.Loaded += this.CheckBoxLoad;
            this.txtNumberOfEngineeringLogFilesToKeep.Loaded += this.TextBoxLoad;
            this.txtDaysToKeepDumpFiles.Loaded += this.TextBoxLoad;
            this.Grid.PreviewKeyDown += Grid_PreviewKeyDown;

            // Incoming single messages go to Message and message lists go to MessageList.
            MessageData.RegisterOnOutputMessage(Message);
            MessageData.RegisterOnOutputMessageList(MessageList);

            this.BorderBrush = Brushes.Transparent;
            this.GridLinesVisibility = DataGridGridLinesVisibility.None;
            ItemsSource = _errors;
            // Every edit is cancelled in CellEditStarting, so rows stay read-only.
            this.BeginningEdit += this.CellEditStarting;
            MouseDoubleClick += DataGridMouseDoubleClick;
            // A "tt" in the date-time format is the .NET AM/PM designator, so en-US is used to
            // print it as AM or PM. Otherwise, including when no project setting is loaded, the
            // thread's current culture applies.
            if (ProjectSettingsHandler.CurrentProjectSetting != null
                && ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt", 0, ProjectSettingsHandler.DateTimeFormatWithSeparator.Length) != -1)
                _culture = CultureInfo.CreateSpecificCulture("en-US");
            else
            {

                _culture = Thread.CurrentThread.CurrentCulture;
            }
            // When project settings start, OnProjectSettingsStarted reloads the settings controls
            // and repeats the culture choice.
            ProjectSettingsHandler.RegisterProjectSettingsStarted(new ProjectSettingsStartedHandler(OnProjectSettingsStarted));
        }

        /// <summary>
        /// True while entries wait in the pending queue, meaning a RefreshWindow call would add
        /// rows; rows already shown do not count.
        /// </summary>
        public bool HasItemsToShow()
        {
            return _errorTmp.Count > 0;
        }

        /// <summary>
        /// Brings the settings controls and the timestamp culture in line with newly started
        /// project settings, using the same culture rule as the constructor.
        /// </summary>
        private void OnProjectSettingsStarted()
        {
            this.chkSaveDumpFiles.IsChecked = ProjectSettingsHandler.SaveDumpFiles;
            this.txtDaysToKeepDumpFiles.Text = ProjectSettingsHandler.DaysToKeepDumpFiles.ToString();
            this.chkSaveEngineeringLogFiles.IsChecked = ProjectSettingsHandler.SaveEngineeringLogFiles;
            this.txtNumberOfEngineeringLogFilesToKeep.Text = ProjectSettingsHandler.NumberOfEngineeringLogFilesToKeep.ToString();

            if (ProjectSettingsHandler.CurrentProjectSetting != null
                && ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt", 0, ProjectSettingsHandler.DateTimeFormatWithSeparator.Length) != -1)
                _culture = CultureInfo.CreateSpecificCulture("en-US");
            else
            {

                _culture = Thread.CurrentThread.CurrentCulture;
            }
        }

        /// <summary>
        /// Copies only on Ctrl+C with no other modifier, because Modifiers must equal Control
        /// exactly, so Ctrl+Shift+C passes through. Marking the event handled keeps the grid's own
        /// copy from running as well.
        /// </summary>
        void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.C)
                return;
            if (Keyboard.Modifiers != ModifierKeys.Control)
                return;

            DataGrid grid = (DataGrid)sender;
            CopyMenu_OnClick(grid, new System.EventArgs());
            e.Handled = true;
        }


        /// <summary>
        /// Converts a MessageData into one AddOutput call. For script, function library, graphic,
        /// events and tunneling editor references the line number comes from the reference, and tag
        /// editor references get no line. Any other message uses its own line text, with an empty
        /// string turned into null. The reference is kept as the row's object, and the MessageData
        /// is disposed once copied.
        /// </summary>
        private void Message(MessageData messageData)
        {
            if (messageData.m_Reference is ScriptEditorReference)
            {
                ScriptEditorReference r = (ScriptEditorReference)messageData.m_Reference;
                AddOutput(messageData.m_sMessage, r.Line.ToString(), messageData.m_sFile, messageData.m_Reference, messageData.m_dtMessageDate, messageData.m_sFilePath);
            }
            else if (messageData.m_Reference is FunctionLibraryEditorReference)
            {
                FunctionLibraryEditorReference r = (FunctionLibraryEditorReference)messageData.m_Reference;
                AddOutput(messageData.m_sMessage, r.m_iLine.ToString(), messageData.m_sFile, messageData.m_Reference, messageData.m_dtMessageDate, messageData.m_sFilePath);
            }
            else if (messageData.m_Reference is GraphicEditorReference)
            {
                GraphicEditorReference r = (GraphicEditorReference)messageData.m_Reference;
                AddOutput(messageData.m_sMessage, r.Line.ToString(), messageData.m_sFile, messageData.m_Reference, messageData.m_dtMessageDate, messageData.m_sFilePath);
            }
            else if (messageData.m_Reference is EventsEditorReference)
            {
                EventsEditorReference r = (EventsEditorReference)messageData.m_Reference;
                AddOutput(messageData.m_sMessage, r.Line.ToString(), messageData.m_sFile, messageData.m_Reference, messageData.m_dtMessageDate, messageData.m_sFilePath);
            }
            else if (messageData.m_Reference is TunnelingEditorReference)
            {
                TunnelingEditorReference r = (TunnelingEditorReference)messageData.m_Reference;
                AddOutput(messageData.m_sMessage, r.Line.ToString(), messageData.m_sFile, messageData.m_Reference, messageData.m_dtMessageDate, messageData.m_sFilePath);
            }
            else if (messageData.m_Reference is TagEditorReference)
            {
                AddOutput(messageData.m_sMessage, null, messageData.m_sFile, messageData.m_Reference, messageData.m_dtMessageDate, messageData.m_sFilePath);
            }
            else
                AddOutput(messageData.m_sMessage, string.IsNullOrEmpty(messageData.m_sLine) ? null : messageData.m_sLine, messageData.m_sFile, messageData.m_Reference, messageData.m_dtMessageDate, messageData.m_sFilePath);
            messageData.Dispose();
        }

        /// <summary>
        /// Handles the list front to back and removes each item after handling it, so the caller's
        /// list ends up empty; a null list is ignored.
        /// </summary>
        private void MessageList(List<MessageData> list)
        {
            if (list != null)
                while (list.Count > 0)
                {
                    Message(list[0]);
                    list.RemoveAt(0);
                }
        }

        private void CellEditStarting(object sender, DataGridBeginningEditEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Rebuilds a MessageData from the selected row and raises HighLightErrorEvent. Nothing
        /// happens when no row is selected or when the event has no subscriber.
        /// </summary>
        private void DataGridMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ErrorDataSet errorDataSet = SelectedValue as ErrorDataSet;

            if (errorDataSet == null)
            {
                return;
            }
            // AddOutput stores either a MessageData or an EditorReference as the row's object; any
            // other object yields a null reference here.
            EditorReference editorReference = errorDataSet.Object is MessageData ? ((MessageData)errorDataSet.Object).m_Reference : errorDataSet.Object as EditorReference;
            MessageData messageData = new MessageData(errorDataSet.Description, errorDataSet.File, null, errorDataSet.FilePath, editorReference);
            if (HighLightErrorEvent != null)
                HighLightErrorEvent(messageData);
        }



        /// <summary>
        /// Clear output log
        /// </summary>
        public void ClearOutput()
        {
            // Removes only the shown rows; entries still in the pending queue appear on the next
            // RefreshWindow.
            _errors.Clear();
        }

        private void ClearLog(object sender, System.EventArgs args)
        {
            this.ClearOutput();
        }

        private void PauseOnClick(object sender, System.EventArgs args)
        {
            // The pause flag lives on LogHelper, so it is shared by everything that reads it, not
            // just this window.
            LogHelper.PauseOutPut = !LogHelper.PauseOutPut;
            if (PauseChangedEvent != null)
                PauseChangedEvent();
        }

        private void SaveDumpFilesClick(object sender, System.EventArgs args)
        {
            // Writes the checkbox state straight to the project setting; senders that are not
            // CheckBoxes are ignored.
            if (sender is CheckBox)
                ProjectSettingsHandler.SaveDumpFiles = (bool)((CheckBox)sender).IsChecked;
        }

        /// <summary>
        /// Commits the days value when focus leaves the box. Text that is not an integer, or is
        /// zero or negative, is replaced with the stored value: "abc", "0" and "-3" revert, while
        /// "7" stores 7.
        /// </summary>
        private void txtDaysToKeepDumpFiles_LostFocus(object sender, RoutedEventArgs e)
        {
            int tmp;

            if (!int.TryParse(this.txtDaysToKeepDumpFiles.Text, out tmp))
            {
                this.txtDaysToKeepDumpFiles.Text = ProjectSettingsHandler.DaysToKeepDumpFiles.ToString();
                return;
            }

            if (tmp > 0)
            {
                ProjectSettingsHandler.DaysToKeepDumpFiles = tmp;
            }

            else
            {
                this.txtDaysToKeepDumpFiles.Text = ProjectSettingsHandler.DaysToKeepDumpFiles.ToString();
            }
        }

        /// <summary>
        /// Return commits under the same rule as focus loss, and Escape restores the stored value.
        /// Other keys reach the text box untouched, since the event is never marked handled.
        /// </summary>
        private void txtDaysToKeepDumpFiles_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            int tmp;

            if (e.Key != Key.Return)
            {
                if (e.Key != Key.Escape)
                    return;

                txtDaysToKeepDumpFiles.Text = ProjectSettingsHandler.DaysToKeepDumpFiles.ToString();
                return;

            }

            if (int.TryParse(this.txtDaysToKeepDumpFiles.Text, out tmp) && tmp > 0)
            {
                ProjectSettingsHandler.DaysToKeepDumpFiles = tmp;
            }
            else
            {
                this.txtDaysToKeepDumpFiles.Text = ProjectSettingsHandler.DaysToKeepDumpFiles.ToString();
            }
        }

        /// <summary>
        /// Exports the shown rows to a text file; queued entries are not written. The dialog is
        /// handed to Mock.notification and shown through it, and a false or null result writes
        /// nothing. Each row goes through StringTable.OutputSave with Description, File, Line,
        /// Object and TimeStamp in that order. Any exception from the dialog or the write is
        /// reported with its message instead of being thrown.
        /// </summary>
        private void SaveClick(object sender, System.EventArgs args)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.FileName = "Log";
                dlg.InitialDirectory = Paths.ProjectPath;
                dlg.Filter = StringTable.FilterText;
                Mock.notification.saveFileDlg = dlg;

                bool? result = Mock.notification.SaveFileShowDialog();

                if (!result.GetValueOrDefault(false))
                    return;
                // The using block disposes the writer and the stream from OpenFile even if
                // formatting a row throws.
                using (StreamWriter saveFile = new StreamWriter(dlg.OpenFile()))
                {
                    foreach (ErrorDataSet errorDataSet in this._errors)
                    {
                        string error;

                        error = string.Format(
                            StringTable.OutputSave,
                            errorDataSet.Description,
                            errorDataSet.File,
                            errorDataSet.Line,
                            errorDataSet.Object,
                            errorDataSet.TimeStamp);


                        saveFile.WriteLine(error);
                    }

                    saveFile.Close();
                }
                Mock.notification.Show(Mock.MainWindow, StringTable.FileSaveSuccessfully);

            }
            catch (Exception ex)
            {
                Mock.notification.Show(Mock.MainWindow, StringTable.FileSaveError + ex.Message);
            }
        }

        /// <summary>
        /// Walks up the logical parents from the clicked element to the first ContextMenu and
        /// closes it; if there is none, nothing changes.
        /// </summary>
        protected void CloseMenu(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement element;
            element = sender as FrameworkElement;
            while (element != null)
            {
                if (element is ContextMenu)
                {
                    (element as ContextMenu).IsOpen = false;
                    break;
                }
                element = element.Parent as FrameworkElement;
            }
        }



        /// <summary>
        /// Copies the selected rows as HTML, text, Unicode text and CSV.
        /// OnCopyingRowClipboardContent produces each row's five cells, and the row's formatted
        /// text is appended to one builder per format.
        /// </summary>
        private void CopyMenu_OnClick(object sender, System.EventArgs args)
        {
            var clipboardRowContent = new Dictionary<string, StringBuilder>();
            ErrorDataSet eds;
            DataGridRowClipboardEventArgs eventArgs;

            var clipboardFormats = new Collection<string>
            {
                DataFormats.Html,
                DataFormats.Text,
                DataFormats.UnicodeText,
                DataFormats.CommaSeparatedValue
            };

            foreach (var format in clipboardFormats)
            {
                clipboardRowContent[format] = new StringBuilder();
            }

            for (int i = 0; i < SelectedItems.Count; i++)
            {
                eds = SelectedItems[i] as ErrorDataSet;

                if (eds != null)
                {
                    // Columns 0 through 4 are requested, and false marks this as a data row rather
                    // than a header row.
                    eventArgs = new DataGridRowClipboardEventArgs(eds, 0, 4, false);
                    OnCopyingRowClipboardContent(eventArgs);

                    foreach (string clipboardFormat in clipboardFormats)
                    {

                        clipboardRowContent[clipboardFormat].Append(eventArgs.FormatClipboardCellValues(clipboardFormat));
                    }

                    // The clipboard is set inside the loop with everything gathered so far, so
                    // after the last row it holds all selected rows. With no ErrorDataSet selected
                    // it is left unchanged, and a failing clipboard call is ignored while later
                    // rows set it again.
                    try
                    {
                        var dataObject = new DataObject();
                        foreach (string format in clipboardFormats)
                        {
                            dataObject.SetData(format, clipboardRowContent[format].ToString(), true);
                        }
                        Clipboard.SetDataObject(dataObject);
                    }
                    catch (Exception)
                    {
                        //Clipboard operation failed, ignore.
                    }
                }
            }
        }



        /// <summary>
        /// Fills the cell list for one row by display index: 0 is Description, 1 is File, 2 is
        /// Line, 3 is Object as text and 4 is TimeStamp. An item that is not an ErrorDataSet, or a
        /// null Object, gives an empty string, and an index outside 0 to 4 adds a cell with null
        /// content.
        /// </summary>
        protected void OnCopyingRowClipboardContent(DataGridRowClipboardEventArgs args)
        {
            for (int i = args.StartColumnDisplayIndex; i <= args.EndColumnDisplayIndex; i++)
            {

                // The column is looked up on the Grid element by display index, so the cells
                // follow the columns' current display order.
                var column = this.Grid.ColumnFromDisplayIndex(i);

                object content = null;

                string descriptionStr;
                string fileStr;
                string lineStr;
                string objectStr;
                string timeStampStr;

                if (i == 0)
                {
                    if (args.Item is ErrorDataSet)
                    {
                        descriptionStr = ((ErrorDataSet)args.Item).Description;
                    }
                    else
                    {
                        descriptionStr = "";
                    }
                    content = descriptionStr;
                }
                else if (i == 1)
                {
                    if (args.Item is ErrorDataSet)
                    {
                        fileStr = ((ErrorDataSet)args.Item).File;
                    }
                    else
                    {
                        fileStr = "";
                    }
                    content = fileStr;
                }
                else if (i == 2)    
                {
                    if (args.Item is ErrorDataSet)
                    {
                        lineStr = ((ErrorDataSet)args.Item).Line;
                    }
                    else
                    {
                        lineStr = "";
                    }
                    content = lineStr;
                }
                else if (i == 3)
                {
                    if (args.Item is ErrorDataSet)
                    {
                        if (((ErrorDataSet)args.Item).Object != null)
                        {
                            objectStr = ((ErrorDataSet)args.Item).Object.ToString();
                        }
                        else
                        {
                            objectStr = "";
                        }
                    }
                    else
                    {
                        objectStr = "";
                    }
                    content = objectStr;
                }
                else if (i == 4)
                {
                    if (args.Item is ErrorDataSet)
                    {
                        timeStampStr = ((ErrorDataSet)args.Item).TimeStamp;
                    }
                    else
                    {
                        timeStampStr = "";
                    }
                    content = timeStampStr;
                }

                args.ClipboardRowContent.Add(new DataGridClipboardCellContent(args.Item, column, content));

   

            }
        }
        /// <summary>
        /// Append messages to the output log
        /// </summary>
        /// <param name="description">Message description</param>
        /// <param name="line">Line where the error has occured (if applicable)</param>
        /// <param name="file">File where the error has occured (if applicable)</param>
        /// <param name="obj">A reference to an object for the error</param>
        public void AddOutput(string description, string line, string file, object obj, DateTime date, string filePath)
        {
            ErrorDataSet queuedErrors;

            // An empty or null description is dropped only while no row is shown. Queued but
            // unshown entries do not count, and once the grid has a row, empty descriptions are
            // queued like any other.
            if (_errors.Count == 0)
            {
                if (string.IsNullOrEmpty(description))
                    return;
            }

            // TimeStamp is set only when a project setting is loaded, using the project date
            // format plus time with milliseconds and _culture; otherwise it is not set here.
            queuedErrors = new ErrorDataSet();

            queuedErrors.Description = description;
            queuedErrors.Line = line;
            queuedErrors.File = file;
            queuedErrors.Object = obj;
            queuedErrors.FilePath = filePath;
            if (ProjectSettingsHandler.CurrentProjectSetting != null)
                queuedErrors.TimeStamp = date.ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormatWithMillisecond, _culture);
            // The row is only queued here; it appears after the next RefreshWindow call.
            this._errorTmp.Enqueue(queuedErrors);
            // With engineering logging on, each entry is also appended to the log file at once,
            // whether or not it is ever shown.
            if (ProjectSettingsHandler.SaveEngineeringLogFiles)
            {
                WriteEngineeringLog(queuedErrors);
            }
        }

        /// <summary>
        /// Refresh output window to the add the last message
        /// </summary>
        public void RefreshWindow()
        {

            ErrorDataSet er;
            // When ThreadHelper.CanExecuteSecondaryThreads is false, nothing is moved and entries
            // stay queued.
            if (!ThreadHelper.CanExecuteSecondaryThreads)
                return;
            // Moves every queued entry onto the shown rows in queue order, with inserting at Count
            // appending at the end. At 1000 rows the oldest is removed first, so the 1001st entry
            // pushes out row 0 and the count stays at 1000. Each appended row is scrolled into
            // view, so the newest stays visible.
            while (_errorTmp.TryDequeue(out er))
            {
                if (this._errors.Count == 1000)
                {

                    this._errors.RemoveAt(0);
                }
                this._errors.Insert(this._errors.Count, er);
                ScrollIntoView(er);
            }

        }

        /// <summary>
        /// Attached to the Loaded events of both checkboxes; either one loading refreshes both from
        /// the project settings.
        /// </summary>
        public void CheckBoxLoad(object sender, RoutedEventArgs e)
        {
            this.chkSaveDumpFiles.IsChecked = ProjectSettingsHandler.SaveDumpFiles;
            this.chkSaveEngineeringLogFiles.IsChecked = ProjectSettingsHandler.SaveEngineeringLogFiles;
        }

        /// <summary>
        /// Attached to the Loaded events of both text boxes; either one loading refreshes both
        /// values.
        /// </summary>
        public void TextBoxLoad(object sender, RoutedEventArgs e)
        {
            this.txtNumberOfEngineeringLogFilesToKeep.Text = ProjectSettingsHandler.NumberOfEngineeringLogFilesToKeep.ToString();
            this.txtDaysToKeepDumpFiles.Text = ProjectSettingsHandler.DaysToKeepDumpFiles.ToString();
        }


        public void txtNumberOfEngineeringLogFilesToKeep_LostFocus(object sender, RoutedEventArgs e)
        {
            TryToParse();
        }

        /// <summary>
        /// Uses the same key rules as the days box: Return commits through TryToParse and Escape
        /// restores the stored count.
        /// </summary>
        public void txtNumberOfEngineeringLogFilesToKeep_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                if (e.Key != Key.Escape)
                    return;
                this.txtNumberOfEngineeringLogFilesToKeep.Text = ProjectSettingsHandler.NumberOfEngineeringLogFilesToKeep.ToString();
                return;
            }

            TryToParse();
        }

        public void SaveEngineeringLogFilesClick(object sender, RoutedEventArgs e)
        {
            // Senders that are not CheckBoxes leave the setting unchanged.
            if (!(sender is CheckBox))
                return;

            ProjectSettingsHandler.SaveEngineeringLogFiles = (bool)((CheckBox)sender).IsChecked;
        }

        /// <summary>
        /// Stores the engineering log count if the text is a positive integer; otherwise the box is
        /// reset to the stored count. For example, "0" or "ten" revert and "5" stores 5.
        /// </summary>
        private void TryToParse()
        {
            int tmp;

            if (!int.TryParse(this.txtNumberOfEngineeringLogFilesToKeep.Text, out tmp))
            {
                this.txtNumberOfEngineeringLogFilesToKeep.Text = ProjectSettingsHandler.NumberOfEngineeringLogFilesToKeep.ToString();
                return;
            }

            if (tmp > 0)
            {
                ProjectSettingsHandler.NumberOfEngineeringLogFilesToKeep = tmp;
            }

            else
            {
                this.txtNumberOfEngineeringLogFilesToKeep.Text = ProjectSettingsHandler.NumberOfEngineeringLogFilesToKeep.ToString();
            }
        }

        /// <summary>
        /// Creates the log folder and the engineering log folder if they are missing. Any failure
        /// is swallowed, so a later write to a missing folder fails inside WriteEngineeringLog's
        /// own catch and the entry is dropped.
        /// </summary>
        private static void VerifyIfLogPathExists()
        {
            try
            {
                if (!Directory.Exists(Paths.DefaultLogFolderPath))
                    Directory.CreateDirectory(Paths.DefaultLogFolderPath);
                if (!Directory.Exists(Paths.DefaultEngineeringLogPath))
                    Directory.CreateDirectory(Paths.DefaultEngineeringLogPath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds one file name per formatted date: with dateFormat "dd-MM-yyyy" the name is
        /// EngineeringLog_ followed by day, month and year joined by dashes, so entries from the
        /// same day share a file.
        /// </summary>
        private static string GetEngineeringLogPath(DateTime dateTime)
        {
            return Path.Combine(Paths.DefaultEngineeringLogPath, string.Format("EngineeringLog_{0:" + dateFormat + "}.txt", dateTime));
        }
        /// <summary>
        /// Holds the project date format with its separator replaced by "-", so "dd/MM/yyyy" with
        /// separator "/" becomes "dd-MM-yyyy" and the separator stays out of the file name. Set
        /// once in the static constructor.
        /// </summary>
        static string dateFormat;
        /// <summary>
        /// Appends one entry to the current date's engineering log while holding the named mutex.
        /// The first entry written in the process is preceded by a version header. The entry's time
        /// comes from DateTime.Now at writing, not from the message date. A failed write closes the
        /// writer and is swallowed, so the lost entry is not reported.
        /// </summary>
        private static void WriteEngineeringLog(object error)
        {
            StreamWriter streamWriter = null;
            Mutex mutex = null;
            VerifyIfLogPathExists();
            try
            {
                bool createdNew;
                // The named mutex is requested as initially owned. If it already existed, createdNew is
                // false and ownership has to be taken with WaitOne before writing, so every writer
                // that uses "LOG_MUTEX" appends one entry at a time.
                mutex = new Mutex(true, "LOG_MUTEX", out createdNew);
                if (!createdNew)
                    mutex.WaitOne();

                // Passing true opens the file for appending, so entries build up across calls and
                // across runs.
                streamWriter = new StreamWriter(GetEngineeringLogPath(DateTime.Now), true);
                // versionWritten is static, so the header goes only into the file that receives
                // this process's first entry.
                if (!versionWritten)
                {

                    streamWriter.WriteLine("Version: " + ConfigSuite.Configuration.Version.PhiSuiteVersion);
                    streamWriter.WriteLine("");
                    streamWriter.WriteLine("---------------------------------------------------------------------------");
                    versionWritten = true;

                }
                streamWriter.WriteLine(string.Format(StringTable.OutputSaveWithTime, 
                    ((ErrorDataSet)error).Description, 
                    ((ErrorDataSet)error).File, 
                    ((ErrorDataSet)error).Line, 
                    ((ErrorDataSet)error).Object,
                                     DateTime.Now.ToLongTimeString()));

                streamWriter.WriteLine("---------------------------------------------------------------------------");

                streamWriter.Close();
                streamWriter.Dispose();
            }
            catch
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                    streamWriter.Dispose();
                }
            }
            finally
            {
                // Releasing and closing in finally means a failed write does not leave the mutex
                // held for other writers.
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                    mutex.Close();
                    mutex = null;
                }
            }
        }
        /// <summary>
        /// Set once the version header has been written; nothing shown resets it after the static
        /// constructor.
        /// </summary>
        static bool versionWritten = false;
        /// <summary>
        /// Runs once before the class is first used, so dateFormat reflects
        /// ProjectSettingsHandler.DateFormat at that moment, and later format changes do not change
        /// log file names.
        /// </summary>
        static OutputWindow()
        {
            versionWritten = false;
            dateFormat = ProjectSettingsHandler.DateFormat.Replace(ProjectSettingsHandler.DateSeparator, "-");
        }
    }
}
