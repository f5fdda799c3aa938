/*
 * Part of the log grid that handles the master source filter, copying selected rows to the
 * clipboard, and moving queued log entries into the displayed list. Setting SourceAll writes the
 * project setting, raises change notifications, then calls the runtime logger update delegate. The
 * copy routine builds one row at a time through OnCopyingRowClipboardContent and gathers the text
 * in every clipboard format. RefreshWindow drains the concurrent incoming queue into logEntries,
 * applying ShouldShowEntry and a 1000-entry cap.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using WPFHelpers.Controls;
using WPFHelpers.Utils;

namespace OutputTabs
{
    /// <summary>
    /// Interaction logic for LogWindow.xaml
    /// </summary>
    public partial class LogWindow : DataGridFix, INotifyPropertyChanged
    {
        /// <summary>
        /// Backed by the project-wide RuntimeLoggerSourceAll setting, not a field on this control,
        /// so every reader sees the same value.
        /// </summary>
        public bool SourceAll
        {
            get
            {
                return ConfigSuite.ProjectSettings.ProjectSettingsHandler.RuntimeLoggerSourceAll;
            }
            set
            {

                ConfigSuite.ProjectSettings.ProjectSettingsHandler.RuntimeLoggerSourceAll = value;
                // Only a true value re-announces each individual source property, so bindings on
                // those properties re-read their values; setting false announces only SourceAll
                // itself.
                if (value)
                {
                    SetChanged("SourceAlarm");
                    SetChanged("SourceAudit");
                    SetChanged("SourceDatabase");
                    SetChanged("SourceDriver");
                    SetChanged("SourceDriverAll");
                    SetChanged("SourceDriverProtocolAnalyzer");
                    SetChanged("SourceDriverRead");
                    SetChanged("SourceDriverWrite");
                    SetChanged("SourceGraphics");
                    SetChanged("SourceHistory");
                    SetChanged("SourceOPC");
                    SetChanged("SourceOPCRead");
                    SetChanged("SourceOPCWrite");
                    SetChanged("SourceOPCHDA");
                    SetChanged("SourceOpcUaClient");
                    SetChanged("SourceOpcUaServer");
                    SetChanged("SourceUserMessage");
                    SetChanged("SourcePI");
                    SetChanged("SourcePIRead");
                    SetChanged("SourcePIWrite");
                    SetChanged("SourceRecipe");
                    SetChanged("SourceReport");
                    SetChanged("SourceRuleBasedSystem");
                    SetChanged("SourceSecurity");
                    SetChanged("SourceService");
                    SetChanged("SourceSystem");
                    SetChanged("SourceTags");
                    SetChanged("SourceTrigger");
                    SetChanged("SourceTunneling");
                    SetChanged("SourceViewer");
                    SetChanged("SourceVXL");
                    SetChanged("SourceWeb");
                }
                SetChanged("SourceAll");
                // The delegate is copied to a local first so that a concurrent change to the field
                // between the null check and the call cannot null it out.
                UpdateRuntimeLoggerDelegate updateHandler = runtimeLoggerUpdate;
                if (updateHandler == null)
                    return;
                updateHandler();
            }
        }

		/// <summary>
		/// Items that are not LogDataSet are skipped, and with no such selection the clipboard is
		/// left untouched.
		/// </summary>
		void CopySelectedRowsToClipboard(object sender, EventArgs e)
		{
			// Each format gets its own StringBuilder, so rows build up separately per format and
			// all formats are offered together.
			string[] formats = new string[] { DataFormats.Html, DataFormats.Text, DataFormats.UnicodeText, DataFormats.CommaSeparatedValue };
			var formatList = new System.Collections.ObjectModel.Collection<string>( formats );
			Dictionary<string, StringBuilder> builders = new Dictionary<string, StringBuilder>(formatList.Count);
			foreach (string format in formatList)
				builders[format] = new StringBuilder();
			for (int index = 0; index < this.SelectedItems.Count; ++index)
			{
				var logDataSet = this.SelectedItems[index] as LogDataSet;
				if (logDataSet == null)
					continue;

				// Display indices 0 through 3 are requested, and false marks this as a data row
				// rather than a header row.
				DataGridRowClipboardEventArgs args = new DataGridRowClipboardEventArgs(logDataSet, 0, 3, false);
				OnCopyingRowClipboardContent(args);
				foreach (string format in formatList)
					builders[format].Append(args.FormatClipboardCellValues(format));
				// The clipboard is rewritten after every row with everything gathered so far, so
				// once the loop ends it holds all copied rows. Clipboard exceptions are caught and
				// ignored.
				try
				{
					DataObject data = new DataObject();
					foreach (var format in formatList)
						data.SetData( format, builders[format].ToString(), true );
					Clipboard.SetDataObject(data);
				}
				catch(Exception)
				{ }
			}
		}

		/// <summary>
		/// Fills a row's clipboard cells by display index, starting one past
		/// StartColumnDisplayIndex. With the 0..3 range used above, index 0 is never added; 1 gives
		/// Source, 2 gives Description, and 3 gives TimeStamp.
		/// </summary>
		protected void OnCopyingRowClipboardContent(DataGridRowClipboardEventArgs args)
		{
			for (int i = args.StartColumnDisplayIndex + 1; i <= args.EndColumnDisplayIndex; i++)
			{
				DataGridColumn column = this.Grid.ColumnFromDisplayIndex(i);
				object payload = null;
				switch (i)
				{
					case 1:
						payload = args.Item is LogDataSet ? ((LogDataSet)args.Item).Source : "";
						break;

					case 2:
						payload = args.Item is LogDataSet ? ((LogDataSet)args.Item).Description : "";
						break;
                    // Any other index, which is 3 in the range used above, takes TimeStamp. A
                    // non-LogDataSet item gets an empty string in every column.
                    default:
                        payload = args.Item is LogDataSet ? ((LogDataSet)args.Item).TimeStamp : "";
                        break;
				}
				args.ClipboardRowContent.Add(new DataGridClipboardCellContent(args.Item, column, payload));
			}
		}

		/// <summary>
		/// Static, so every LogWindow shares one handler list.
		/// </summary>
		public static event PauseChanged PauseChangedEvent
		{
			// Compare-and-swap loop: if another thread changed pauseChangedHandler between the
			// read and the exchange, the combine is retried with the new value, so no subscription
			// is lost without a lock.
			add { PauseChanged current, combined; do { current = pauseChangedHandler; combined = (PauseChanged)Delegate.Combine(current, value); } while (current != Interlocked.CompareExchange(ref pauseChangedHandler, combined, current)); }
            remove { PauseChanged current, combined; do { current = pauseChangedHandler; combined = (PauseChanged)Delegate.Remove(current, value); } while (current != Interlocked.CompareExchange(ref pauseChangedHandler, combined, current)); }
		}
        
        /// <summary>
        /// update the stack for the visual
        /// </summary>
        public void RefreshWindow()
        {
            // Returns early when nothing is queued or secondary threads are not allowed to run,
            // and in that case the queue is left untouched.
            if (incomingQueue.IsEmpty)
                return;
            if (!Kernel.Helpers.ThreadHelper.CanExecuteSecondaryThreads)
                return;
            LogDataSet entry;
            while (incomingQueue.TryDequeue(out entry))
            {
                if (!ShouldShowEntry(entry))
                    continue;
                // Oldest entries are dropped first to keep at most 1000. For example, with 1000
                // stored, one is dequeued to 999 and the new entry brings it back to 1000.
                while (logEntries.Count >= 1000)
                    logEntries.Dequeue();
                logEntries.Enqueue(entry);
            }
        }
    }
}
