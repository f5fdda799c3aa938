/*
 * Collects build-output messages into a pending list guarded by a lock, then moves them into the
 * grid's bound collection when RefreshWindow runs. Messages arrive one at a time or in lists
 * through the MessageData registrations. AddBuildOutput gives each one a timestamp formatted with
 * a culture chosen from the project settings and appends it under a Monitor lock. Double-clicking
 * a row raises HighLightErrorEvent with the row's editor reference. Ctrl+C copies the selected
 * rows in four clipboard formats, using cell content built by the OnCopyingRowClipboardContent
 * override.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WPFHelpers.Controls;

namespace OutputTabs
{
    public partial class BuildWindow : DataGridFix
    {
        /// <summary>
        /// Bound as ItemsSource, so the grid shows exactly these rows; only RefreshWindow and
        /// ClearBuildOutput change it.
        /// </summary>
        private ObservableCollection<ErrorDataSet> Items;
        /// <summary>
        /// Rows waiting to be displayed; it is also the lock object, taken by AddBuildOutput when
        /// adding and by RefreshWindow when draining.
        /// </summary>
        private List<ErrorDataSet> AllErrorDataSets;
        /// <summary>
        /// Culture used to format timestamps: en-US when the project's date-time format contains
        /// the "tt" AM/PM designator, otherwise the current thread culture.
        /// </summary>
        private CultureInfo DisplayCulture;

        /// <summary>
        /// Static, so subscribers receive double-click highlights from every BuildWindow instance.
        /// </summary>
        public static event MsgHandler HighLightErrorEvent;

        public BuildWindow()
        {
            Items = new ObservableCollection<ErrorDataSet>();
            AllErrorDataSets = new List<ErrorDataSet>();

            InitializeComponent();

            BorderBrush = Brushes.Transparent;
            GridLinesVisibility = DataGridGridLinesVisibility.None;

            ItemsSource = Items;
            MessageData.RegisterBuildOutputMessageEvent(OutputBuildHandler);
            MessageData.RegisterOnBuildOutputMessageList(OutputBuildHandlerList);
            MouseDoubleClick += BuildWindow_MouseDoubleClick;
            PreviewKeyDown += OnBuildPreviewKeyDown;

            ProjectSettingsHandler.RegisterProjectSettingsStarted(OnProjectSettingsStarted);

            // IndexOf returns -1 when "tt" is absent; a format such as "hh:mm tt" contains it and
            // selects en-US.
            if (ProjectSettingsHandler.CurrentProjectSetting != null &&
                ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt", 0, ProjectSettingsHandler.DateTimeFormatWithSeparator.Length) != -1)
            {
                DisplayCulture = CultureInfo.CreateSpecificCulture("en-US");
            }
            else
            {
                DisplayCulture = Thread.CurrentThread.CurrentCulture;
            }
        }

        /// <summary>
        /// Re-runs the constructor's culture choice so timestamps follow newly started project
        /// settings.
        /// </summary>
        private void OnProjectSettingsStarted()
        {
            if (ProjectSettingsHandler.CurrentProjectSetting != null &&
                ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt", 0, ProjectSettingsHandler.DateTimeFormatWithSeparator.Length) != -1)
            {
                DisplayCulture = CultureInfo.CreateSpecificCulture("en-US");
            }
            else
            {
                DisplayCulture = Thread.CurrentThread.CurrentCulture;
            }
        }

        /// <summary>
        /// Counts only pending rows, read without the lock; after RefreshWindow drains them it
        /// returns false even while rows are displayed.
        /// </summary>
        public bool HasItemsToShow() => AllErrorDataSets.Count > 0;

        /// <summary>
        /// Handles the head entry and then removes it, so the caller's list is emptied in arrival
        /// order; a null list is ignored.
        /// </summary>
        private void OutputBuildHandlerList(List<MessageData> itemsForAddition)
        {
            if (itemsForAddition != null)
            {
                while (itemsForAddition.Count > 0)
                {
                    OutputBuildHandler(itemsForAddition[0]);
                    itemsForAddition.RemoveAt(0);
                }
            }
        }

        private void OutputBuildHandler(MessageData obj)
        {
            AddBuildOutput(obj.m_sMessage, obj.m_sLine, obj.m_sFile, obj.m_Reference, obj.m_dtMessageDate);
        }

        public void AddBuildOutput(string description, string line, string file, object obj, DateTime date)
        {
            // Empty descriptions are dropped only while nothing is displayed; once Items has rows,
            // they are queued like any other message. The check uses Items, not the pending list.
            if (Items.Count == 0 && string.IsNullOrEmpty(description))
            {
                return;
            }

            ErrorDataSet errorData = new ErrorDataSet
            {
                Description = description,
                Line = line,
                File = file,
                Object = obj
            };

            // Without a current project setting, TimeStamp stays unset and the timestamp column is
            // blank for this row.
            if (ProjectSettingsHandler.CurrentProjectSetting != null)
            {
                errorData.TimeStamp = date.ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormatWithMillisecond, DisplayCulture);
            }

            bool bLockTaken = false;
            try
            {
                // The ref flag records whether the lock was acquired, so the finally block exits
                // only a lock this call holds.
                System.Threading.Monitor.Enter(AllErrorDataSets, ref bLockTaken);
                AllErrorDataSets.Add(errorData);
            }
            finally
            {
                if (bLockTaken)
                {
                    System.Threading.Monitor.Exit(AllErrorDataSets);
                }
            }
        }

        void BuildWindow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Returns when nothing is selected or the selection is not an ErrorDataSet.
            if (!(SelectedValue is ErrorDataSet sd))
            {
                return;
            }

            // The reference comes either directly from the row's object or from a MessageData it
            // wraps; any other object leaves it null.
            EditorReference? errorData = null;
            if (sd.Object is EditorReference)
            {
                errorData = (EditorReference)sd.Object;
            }
            else if (sd.Object is MessageData)
            {
                errorData = ((MessageData)sd.Object).m_Reference;
            }

            MessageData error = new MessageData(sd.Description, sd.File, errorData);

            HighLightErrorEvent?.Invoke(error);
        }

        /// <summary>
        /// Clears only the displayed rows; pending rows still appear on the next refresh.
        /// </summary>
        public void ClearBuildOutput(object sender, EventArgs args)
        {
            Items.Clear();
        }

        private void OnBuildPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var sd = (DataGrid)sender;
            // Requires Control alone, so Ctrl+Shift+C does not match; marking the event handled
            // stops the DataGrid's built-in copy.
            if ((Keyboard.Modifiers == ModifierKeys.Control) && e.Key == Key.C)
            {
                CopyBuildOutput(sd, new EventArgs());
                e.Handled = true;
            }
        }

        public void CopyBuildOutput(object sender, EventArgs args)
        {
            Collection<string> formatStrings = new Collection<string>()
            {
                DataFormats.Html, DataFormats.Text, DataFormats.UnicodeText, DataFormats.CommaSeparatedValue
            };

            // One builder per format accumulates the text of every row copied so far.
            Dictionary<string, System.Text.StringBuilder> dictionary = new Dictionary<string, System.Text.StringBuilder>(formatStrings.Count);
            foreach (string format in formatStrings)
            {
                dictionary[format] = new System.Text.StringBuilder();
            }

            for (int j = 0; j < SelectedItems.Count; ++j)
            {
                ErrorDataSet rowContent = SelectedItems[j] as ErrorDataSet;
                // Check whether there content to be copied
                if (rowContent is null)
                    continue;

                // Display columns 0 through 3 inclusive are copied, and the row is not treated as
                // a header row.
                DataGridRowClipboardEventArgs e = new DataGridRowClipboardEventArgs(rowContent, 0, 3, false);
                // Fills e.ClipboardRowContent through the override below before the text is
                // formatted.
                OnCopyingRowClipboardContent(e);
                foreach (string format in formatStrings)
                {
                    dictionary[format].Append(e.FormatClipboardCellValues(format));
                }

                // The clipboard is rewritten after each row with all accumulated text, so a
                // failure on one row is covered when a later row succeeds.
                try
                {
                    DataObject dataObject = new DataObject();
                    foreach (string format in formatStrings)
                    {
                        dataObject.SetData(format, dictionary[format].ToString(), true);
                    }

                    Clipboard.SetDataObject(dataObject);
                }
                catch (Exception)
                {
                    // The error is shown only when the last selected row fails, because no later
                    // attempt remains.
                    if (j == SelectedItems.Count - 1)
                    {
                        MessageBox.Show(ConfigSuite.Internationalization.StringTable.Clipboard_Error);
                    }
                    continue;
                }
            }
        }

        protected override void OnCopyingRowClipboardContent(DataGridRowClipboardEventArgs args)
        {
            // Maps each display index to a field: 0 is description, 1 is file, 2 is line, and any
            // higher index is the timestamp. With the 0–3 range used by CopyBuildOutput, index 3
            // is the timestamp.
            for (int columnBufferIndex = args.StartColumnDisplayIndex; columnBufferIndex <= args.EndColumnDisplayIndex; columnBufferIndex++)
            {
                DataGridColumn column = Grid.ColumnFromDisplayIndex(columnBufferIndex);

                object item = null;
                if (columnBufferIndex == 0)
                {
                    string description = args.Item is ErrorDataSet ? ((ErrorDataSet)args.Item).Description : "";
                    item = description;
                }
                else if (columnBufferIndex == 1)
                {
                    string file = args.Item is ErrorDataSet ? ((ErrorDataSet)args.Item).File : "";
                    item = file;
                }
                else if (columnBufferIndex == 2)
                {
                    // A null line becomes an empty string; items that are not ErrorDataSet
                    // contribute empty text in every column.
                    string line = args.Item is ErrorDataSet ? (((ErrorDataSet)args.Item).Line ?? "") : "";
                    item = line;
                }
                else
                {
                    string timestamp = args.Item is ErrorDataSet ? ((ErrorDataSet)args.Item).TimeStamp : "";
                    item = timestamp;
                }

                args.ClipboardRowContent.Add(new DataGridClipboardCellContent(args.Item, column, item));
            }
        }

        public void RefreshWindow()
        {
            // Returns without moving anything when ThreadHelper.CanExecuteSecondaryThreads is
            // false, and the rows stay pending.
            if (!ThreadHelper.CanExecuteSecondaryThreads) return;

            bool bLockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(AllErrorDataSets, ref bLockTaken);
                while (AllErrorDataSets.Count > 0)
                {
                    // Inserting at Items.Count appends, so rows keep their arrival order; each row
                    // is scrolled into view before it is removed from the pending list.
                    Items.Insert(Items.Count, AllErrorDataSets[0]);
                    ScrollIntoView(AllErrorDataSets[0]);
                    AllErrorDataSets.RemoveAt(0);
                }
            }
            finally
            {
                if (bLockTaken) System.Threading.Monitor.Exit(AllErrorDataSets);
            }
        }
    }
}
