/*
 * A read-only grid of find results. Each MessageData raised through
 * MessageData.FindTagMessageEvent passes through AddOutput, which turns it into a FindDataSet and
 * queues it under a lock in m_TagList. RefreshWindow later moves the queued rows into the static
 * oTags list that the grid displays, then scrolls near the end. Double-clicking a row rebuilds a
 * MessageData and raises HighLightErrorEvent, and Ctrl+C copies the selected rows through the
 * overridden row clipboard handler in four formats.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using WPFHelpers;
using WPFHelpers.Controls;


namespace OutputTabs
{
    /// <summary>
    /// Interaction logic for FindWindow.xaml
    /// </summary>
    public partial class FindWindow : DataGridFix
    {
        /// <summary>
        /// Shared by every FindWindow instance and bound as ItemsSource, so clearing or filling it
        /// affects all of them; rows reach it only through RefreshWindow.
        /// </summary>
        public static List<FindDataSet> oTags = new List<FindDataSet>();
        /// <summary>
        /// Pending rows that AddOutput has added but RefreshWindow has not yet moved into oTags;
        /// every access that changes it is guarded by a lock on the list itself.
        /// </summary>
        private List<FindDataSet> m_TagList;
        private List<MessageData> mOutputFilter;

        public delegate void MsgHandler(MessageData e);
        /// <summary>
        /// Static, so listeners receive double-clicked rows from any instance.
        /// </summary>
        public static event MsgHandler HighLightErrorEvent;

        public FindWindow() : base()
        {
            InitializeComponent();

            m_TagList = new List<FindDataSet>();

            ItemsSource = oTags;
            PreviewKeyDown += OnKeyDown;
            BeginningEdit += OnCellEdit;
            LoadingRow += FindWindow_LoadingRow;
            // These are static events, so each constructed instance adds its own handlers.
            MessageData.FindTagMessageEvent += FindTagMessage;
            MessageData.ClearFindDataSetEvent += ClearFindDataSet;

            mOutputFilter = new List<MessageData>();
            BorderBrush = Brushes.Transparent;
            GridLinesVisibility = DataGridGridLinesVisibility.None;
        }

        private void FindWindow_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Rows can be loaded more than once, so removing the handler before adding it keeps a
            // single handler per row and raises one event per double-click.
            e.Row.MouseDoubleClick -= DataGridRow_MouseDoubleClick;
            e.Row.MouseDoubleClick += DataGridRow_MouseDoubleClick;
        }

        private void FindTagMessage(MessageData messageData)
        {
            AddOutput(messageData);
        }

        private void ClearFindDataSet()
        {
            ClearFind();
        }

        /// <summary>
        /// Prevents data from being edited
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            e.Cancel = true;
        }

        private void DataGridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (WPFHelper.GetActiveViewerIsLoading() == null)
                return;

            if (SelectedValue is FindDataSet dataSet)
            {
                // The row's message, file, reference and type are copied back into a new
                // MessageData, which is the same shape that AddOutput consumed.
                MessageData messageData = new MessageData(dataSet.Message, dataSet.File, (EditorReference)dataSet.Reference)
                {
                    m_Type = dataSet.Type,
                };

                HighLightErrorEvent?.Invoke(messageData);
            }
        }

        /* remove all entries */
        public void ClearFind()
        {
            oTags.Clear();
            mOutputFilter.Clear();
            // List<T> raises no change notifications, so the grid must be refreshed to show the
            // emptied list. Pending rows in m_TagList are not cleared and still appear on the next
            // RefreshWindow.
            Items.Refresh();
        }

        public void AddOutput(MessageData messageData)
        {
            FindDataSet d = new FindDataSet();
            d.File = messageData.m_sFile;
            d.Message = messageData.m_sMessage;
            // With no reference, Info becomes an empty string rather than null.
            d.Info = null != messageData.m_Reference ? messageData.m_Reference.GetReferenceInfo() : "";
            d.Reference = messageData.m_Reference;
            d.Type = messageData.m_Type;
            // True only when the reference is a TagEditorReference whose m_isUDT is set.
            d.IsUDT = messageData.m_Reference is TagEditorReference && (messageData.m_Reference as TagEditorReference).m_isUDT;
            lock (m_TagList)
            {
                m_TagList.Add(d);
            }
        }

        private void ClearLog(object sender, EventArgs e)
        {
            ClearFind();  // clear view
        }

        /// <summary>
        /// Copies the values from the selected cells to the clipboard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // The modifiers must equal Control exactly, so Ctrl+Shift+C does not match.
            if (e.Key == Key.C && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                DataGrid dataGrid = (DataGrid)sender;
                CopySearchOutput(dataGrid, new System.EventArgs());
                // Marking the key as handled keeps the grid's built-in copy from also running.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Copies the selected output to the clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void CopySearchOutput(object sender, System.EventArgs args)
        {
            /* supported dataformats for excel export */
            Collection<string> dataFormats = new Collection<string>(new string[] { DataFormats.Html, DataFormats.Text, DataFormats.UnicodeText, DataFormats.CommaSeparatedValue });

            /* used to store formatting for each line of output */
            Dictionary<string, StringBuilder> outputContent = new Dictionary<string, StringBuilder>(
                dataFormats.Count);
            // One builder per clipboard format accumulates the text of all selected rows.
            foreach (string format in dataFormats)
            {
                outputContent[format] = new StringBuilder();
            }

            for (int index = 0; index < SelectedItems.Count; index++)
            {
                FindDataSet messageItem = SelectedItems[index] as FindDataSet;
                if (messageItem == null)
                    continue;

                /* raise the copy item event */
                DataGridRowClipboardEventArgs argsCopy =
                    new System.Windows.Controls.DataGridRowClipboardEventArgs(messageItem, 0, 2, false);
                // Called directly so that the override fills ClipboardRowContent for this row.
                OnCopyingRowClipboardContent(argsCopy);

                foreach (string column in dataFormats)
                {
                    outputContent[column].Append(argsCopy.FormatClipboardCellValues(column));
                }

                // The clipboard is set after every row, each time with the text accumulated so
                // far, so the last set holds all selected rows. If setting it throws, that attempt
                // is ignored and the next row tries again.
                try
                {
                    /* set to the clipboard */
                    DataObject data = new DataObject();
                    foreach (string format in dataFormats)
                    {
                        data.SetData(format, outputContent[format].ToString(), true);
                    }
                    Clipboard.SetDataObject(data);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Override copy event to bypass built in datagrid copy event and update the tool itself
        /// </summary>
        /// <param name="args"></param>
        protected override void OnCopyingRowClipboardContent(DataGridRowClipboardEventArgs args)
        {
            int index;

            /* cycle the individual cell values */
            for (index = args.StartColumnDisplayIndex; index <= args.EndColumnDisplayIndex; index++)
            {
                string val;
                DataGridColumn column = Grid.ColumnFromDisplayIndex(index);
                object content = null;

                /* get the values from the items */
                if (index == 0)
                {
                    /* column = Message */
                    val = args.Item is FindDataSet ? ((FindDataSet)args.Item).Message : "";
                }
                else if (index == 1)
                {
                    /* column = File */
                    val = args.Item is FindDataSet ? ((FindDataSet)args.Item).File : "";
                }
                else
                {
                    /* column = Info */
                    val = args.Item is FindDataSet ? ((FindDataSet)args.Item).Info : "";
                }
                content = val;
                args.ClipboardRowContent.Add(
                    new DataGridClipboardCellContent(args.Item, column, content));
            }
        }

        public bool HasItemsToShow()
        {
            // Counts only rows still waiting in the queue, not rows already displayed, and reads
            // the count without taking the lock.
            return m_TagList.Count > 0;
        }

        public void RefreshWindow()
        {
            // When this returns early, queued rows stay in m_TagList until a later call.
            if (!ThreadHelper.CanExecuteSecondaryThreads)
            {
                return;
            }

            bool lockTaken = false;
            try
            {
                // The lockTaken flag lets the finally block release the monitor only if it was
                // actually acquired.
                Monitor.Enter(m_TagList, ref lockTaken);
                if (m_TagList.Count > 0)
                {
                    while (m_TagList.Count > 0)
                    {
                        // Taking from the end avoids shifting the list but reverses the order:
                        // rows queued as A, B, C are appended to oTags as C, B, A.
                        oTags.Add(m_TagList[m_TagList.Count - 1]);
                        m_TagList.RemoveAt(m_TagList.Count - 1);
                    }
                    Items.Refresh();

                    /* if not yet loaded, to prevent collection modification issues */
                    if (Items.Count > 1)
                    {
                        // Scrolls to the second-to-last item; with 5 items that is index 3. The
                        // count check prevents an index of -1 when only one item exists.
                        ScrollIntoView(Items[Items.Count - 2]);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(m_TagList);
            }
        }
    }
}
