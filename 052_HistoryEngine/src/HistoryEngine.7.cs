/*
 * Runs the history engine's background loop. ThreadFunc applies the project's date and time
 * formats to the thread culture, runs startup, and then starts a CancelableWorker on a separate
 * thread. It then blocks until signalled, cancels and joins the worker, and calls Stopping. The
 * nested helper classes each hold captured values, such as a tag name, a date range or a base
 * date, and expose predicate or selector methods for filtering and ordering history items.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel.Design;
using System.Globalization;
using System.Linq;
using System.Threading;
using ConfigSuite.Configurator.Actions;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using HistoryEditor;
using Kernel.Drivers.DriversDispatcher;
using Kernel.DriversInterfaces.DBSettings.HistoricalSettings;
using Kernel.History;
using Kernel.Drivers.DriversDispatcher.DataRequests;
using Kernel.Drivers.DriversObjectsModels;
using Kernel.DriversInterfaces.DriversObjectsModel;
using Kernel.Variables;
using Kernel.VariablesHistory;
using Kernel.DataBaseHelper;
using Kernel.Generic;
using Kernel.Commessa;
using Kernel.Configuration;
using Kernel.Configurations;
using Kernel.Drivers.DBAddressingCreational;
using Kernel.Engine;
using Kernel.FileSystem;
using Kernel.Logger;
using GrpcService;
using Kernel.Commessa.ConfigCommessa;
using Kernel.DriversInterfaces.DriversConfigurationObjects;

namespace HistoryEngine
{
    public partial class HistoryEngine : AbstractEngine
    {
		/// <summary>
		/// Function that executes the signals and calls the functions which execute the orders
		/// </summary>
		protected override void ThreadFunc(object param)
        {
            CancelableWorker worker = new CancelableWorker();
            worker.Owner = this;

            CultureInfo culture = InternationalizationHelper.GetCulture();

            // The culture is changed only when both a culture and a current project setting exist,
            // and each format overrides the default only when its setting is non-empty.
            if (culture != null && ProjectSettingsHandler.CurrentProjectSetting != null)
            {
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateFormat))
                    culture.DateTimeFormat.ShortDatePattern = ProjectSettingsHandler.DateFormat;
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateSeparator))
                    culture.DateTimeFormat.DateSeparator = ProjectSettingsHandler.DateSeparator;
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.TimeFormat))
                    culture.DateTimeFormat.LongTimePattern = ProjectSettingsHandler.TimeFormat;

                // Both the UI culture and the formatting culture are set, so parsing and display
                // on this thread use the same patterns.
                Thread.CurrentThread.CurrentUICulture = culture;
                Thread.CurrentThread.CurrentCulture = culture;
            }

            m_bIsRunning = true;

            m_bIsStarting = true;
            Starting();
			_started = true;
			// The cancellation source is assigned before the thread starts, so it is already in
			// place when Run executes and when Cancel is called later.
			worker.CancellationSource = new CancellationTokenSource();
            // run the queue processing in a third thread
            workerThread = new Thread(worker.Run);

			workerThread.Start();

            // Blocks this thread until _signal is set, which is what ends the engine's run.
            _signal.WaitOne();

            // The worker is cancelled and joined only when _thread is set; otherwise execution
            // goes straight to Stopping without waiting for the worker.
            if (_thread != null)
            {
                worker.CancellationSource.Cancel();

                // Wait for the CommandProcessingThread to finish processing commands.
                workerThread.Join();
            }

			// When _thread is set, this runs only after the worker thread has finished, so
			// shutdown does not overlap with queue processing.
			Stopping();
		}

		private void MergeRedundantFiles()
        {
            // Delegates the merge of redundancy files entirely to the history manager.
            historyManager.ProcessHistoryRedundancyFileMerge();
        }

        [Serializable]
        private sealed class HistoryOrdering
        {
            /// <summary>
            /// Provides a single shared instance whose methods act as sort-key selectors, plus
            /// static slots that can cache them as delegates.
            /// </summary>
            public static readonly HistoryOrdering Instance = new HistoryOrdering();
            public static Func<HistoryEngItem, long> TimestampSelector;
            public static Func<HistoryEngItem, DateTime> TimeFormattedSelector;

            internal long GetTimestamp(HistoryEngItem item)
            {
                return item.Timestamp;
            }

            internal DateTime GetTimeFormatted(HistoryEngItem oItem)
            {
                return oItem.TimeFormatted;
            }
        }

        private sealed class TagMatcher
        {
            public string Tag;

            internal bool MatchesTag(Kernel.History.HistoryItem i)
            {
                // Uses an exact, case-sensitive comparison of tag names.
                return i.TagName == Tag;
            }
        }

        private sealed class ItemNameFilter
        {
            public string TagName;

            internal bool MatchesTagName(Kernel.History.HistoryItem i)
            {
                return i.TagName == TagName;
            }
        }

        private sealed class DateRangeFilter
        {
            public DateTime RangeStart;
            public DateTime RangeEnd;

            internal bool IsInRange(HistoryEngItem item)
            {
                // The range is half-open: an item whose Timestamp equals RangeStart.Ticks is
                // included, but one equal to RangeEnd.Ticks is excluded.
                return item.Timestamp >= RangeStart.Ticks && item.Timestamp < RangeEnd.Ticks;
            }
        }

        private sealed class DateOffsetCalculator
        {
            public DateTime BaseDate;

            internal DateTime OffsetDate(int days)
            {
                // A negative day count moves back in time, and a result outside the DateTime range
                // throws ArgumentOutOfRangeException.
                return BaseDate.AddDays(days);
            }
        }

        private sealed class DateWindowFilter
        {
            public DateTime LowerBound;
            public DateTime UpperBound;
            public Func<HistoryEngItem, bool> Predicate;

            internal bool IsInRange(HistoryEngItem dataItem)
            {
                // Both bounds are exclusive here, unlike DateRangeFilter, and this compares
                // TimeFormatted rather than tick timestamps; the Predicate field is not consulted.
                return dataItem.TimeFormatted > LowerBound && dataItem.TimeFormatted < UpperBound;
            }
        }

        private sealed class ItemTagMatcher
        {
            public HistoryEditor.HistoryItem Item;

            internal bool MatchesTagIgnoreCase(string t)
            {
                // Upper-cases both sides with the current culture for a case-insensitive match; a
                // null t or Item.TagName throws NullReferenceException.
                return t.ToUpper() == Item.TagName.ToUpper();
            }
        }

        private sealed partial class CancelableWorker
        {
            /// <summary>
            /// Gives the worker access to its owning engine.
            /// </summary>
            public HistoryEngine Owner;
            public CancellationTokenSource CancellationSource;
        }
    }
}
