/*
 * Runs the history engine's life cycle. The thread function applies the project's date and time
 * formats to the shared culture, calls Starting, then launches a worker thread that waits on the
 * engine event until it reads an exit state, and blocks on a signal before joining that worker and
 * tearing down. Stopping removes the engine's callbacks from the history library, the web tag
 * controller and the gRPC history service, stops timers, releases tag subscriptions and clears the
 * engine's maps. OnEvent routes events by id or payload, and ProcessTasks starts background
 * redundancy merges.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using HistoryEditor;
using Kernel.Engine;
using Kernel.History;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Shapes;
using Kernel.Tag;
using ZentaDex.Libs;
using SVFunctionLibrary;
using WebAppServerApi.Controllers;

namespace HistoryEngine
{
	public partial class HistoryEngine : AbstractEngine
	{
		protected override string WatchedDirectory
		{
			get
			{
				return "History";
			}
		}

		public override string EngineName
		{
			get
			{
				return "History";
			}
		}

		protected override void ThreadFunc(Object param)
		{
			CultureInfo culture = InternationalizationHelper.getCulture();

			// Formats change only when both the culture and the current project setting exist. An
			// empty setting keeps the culture's own pattern for that part.
			if (culture != null && ProjectSettingsHandler.CurrentProjectSetting != null)
			{
				// Multithreading in history/trend is not possible, because culture is only one for whole
				// engine. TagEvent may happen during the building of the pdf, that's why for a very short 
				// period of time the datetime may be falsly recognized. As a quick fix now we use the culture
				// set in the project settings for the history engine.
				if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateFormat))
				{
					culture.DateTimeFormat.ShortDatePattern = ProjectSettingsHandler.DateFormat;
				}
				if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateSeparator))
				{
					culture.DateTimeFormat.DateSeparator = ProjectSettingsHandler.DateSeparator;
				}
				if (!string.IsNullOrEmpty(ProjectSettingsHandler.TimeFormat))
				{
					culture.DateTimeFormat.LongTimePattern = ProjectSettingsHandler.TimeFormat;
				}

				// Setting both culture properties makes parsing, formatting and resource lookup on
				// this thread follow the project formats.
				Thread.CurrentThread.CurrentUICulture = culture;
				Thread.CurrentThread.CurrentCulture = culture;
			}
			// The running and starting flags are set before Starting runs, so the worker loop's
			// IsRunning check sees true from its first pass.
			m_bIsRunning = true;
			m_bIsStarting = true;

			Starting();
			
			_started = true;

			// Start the timer thread for the background tasks.

			CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

			workerThread = new Thread(delegate ()
			{
				// Each wakeup reads the event state. Only the exit state returns at once, any
				// other state loops back to wait, and the loop also ends once IsRunning is false.
				while (IsRunning == true)
				{
					_event.WaitOne();

					switch (_event.State)
					{
						case (int)ENGINE_THREAD_STATES.ENGINESTATE_EXIT:
							return;
					}
				}
			});

			workerThread.Start();

			// The engine thread blocks here until the stop signal is set. When _thread is
			// non-null, Join waits for the worker to return before Stopping runs.
			_signal.WaitOne();

			if (_thread != null)
			{
				cancellationTokenSource.Cancel();
				workerThread.Join();
			}

			Stopping();
		}

		protected override void Stopping()
		{
			RuntimeLogger.Log(LogLevel.MessageSeverity.Information, RuntimeSource.History, string.Format(StringTable.StoppingEngine, "History"));

			ZentaDex.Libs.SVHistory.UnregisterOnLoadHistoryToTag(CollectHistory);

			WebAppServerApi.Controllers.TagController.UnregisterOnGetTagHistoryEvent(FormatHistoryValues);
			WebAppServerApi.Controllers.TagController.UnregisterOnGetTagsHistoryEvent(GroupHistoryByTag);

			ZentaDex.Libs.SVHistory.UnregisterGetHistory(GetHistoryArray);
			ZentaDex.Libs.SVHistory.UnregisterGetHistories(HandleGetTagsHistory);
			GrpcService.Services.HistoryService.GetHistory -= HandleGetHistory;
			GrpcService.Services.HistoryService.GetFirstHistoricDateEvent -= HandleGetFirstHistoricDate;

			historyManager.StopTagFrequencyTimer();
			historyManager.StopWriteFilesTimer();

			historyManager.UnloadSaveTriggers(this);
			
			// Subscribe is called with false flags for each stored property and event pair, before
			// the map is cleared and nulled below.
			foreach (KeyValuePair<ITagProperty, ITagEvent> pair in propertyEventMap)
			{
				pair.Key.Subscribe(pair.Value, false, false);
			}

			foreach (KeyValuePair<HistoryDocument, ITagEvent> pair in documentEvents)
			{
				AttachTriggerEvents(pair.Key, false);
			}

			RegisterHandlers(false);

			// OnEvent calls historyManager only through null-conditional calls, so after this
			// point those branches do nothing instead of throwing.
			historyManager = null;

			propertyEventMap.Clear();
			propertyEventMap = null;

			documentEvents.Clear();
			documentEvents = null;

			tagDates.Clear();
			tagDates = null;
			historyItemsByTag.Clear();
			historyItemsByTag = null;
			// pendingDocuments is the only collection here checked for null before it is cleared.
			if (pendingDocuments != null)
			{
				pendingDocuments.Clear();
				pendingDocuments = null;
			}

			tagRemover.Stop();
			
			base.Stopping();

			RuntimeLogger.Log(LogLevel.MessageSeverity.Information, RuntimeSource.History, string.Format(StringTable.StoppedEngine, "History"));
		}

		public override void OnEvent(IEvent ev)
		{
			if (ev.Id == 3)
			{
				HistoryDocument document = ev.Info as HistoryDocument;
				if (document != null)
				{
					if (document.EvaluateSaveTrigger())
					{
						historyManager?.WriteDocument(document);
					}
				}
			}
			else
			if (ev.Id == 5)//start timer for each document which has frequency
			{
				// An id 5 event must be a SimpleTagEvent with a tag, because its value is read
				// through that cast without a check.
				string frequency = (ev as SimpleTagEvent).Tag.Value.ValueString;
				HistoryDocument document = ev.Info as HistoryDocument;
				if ((null != document))
				{
					int nFrequency;

					var items = document.Items;

					// For example, a tag value of "60" parses, so every item gets "60" as its
					// TimeFrequency and a timer is created for the document. A value of "abc" only
					// logs a warning and leaves the items unchanged.
					if (int.TryParse(frequency, out nFrequency))
					{
						foreach (HistoryItem item in items)
						{
							item.TimeFrequency = frequency;
						}

						historyManager?.timerCreateByTagFrequency(document);
					}
					else
					{
						RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, string.Format(StringTable.HistoryFrequencyInvalidTagValue, (ev as SimpleTagEvent).Tag.NameInternal, document.FullNameDocument));
					}
				}
			}
			else
			if (ev.Info is IEventHandler)
			{
				((IEventHandler)ev.Info).ProcessEvent(ev);
			}
			else
			{
				// For any other event, a document payload has its change handling enabled. A
				// single-table document is also loaded when its save trigger holds.
				HistoryDocument document = ev.Info as HistoryDocument;
				if (document != null)
				{
					document.EnableChanged();
					if (document.IsSingleTable)
					{
						if (document.EvaluateSaveTrigger())
						{
							historyManager?.LoadSingleTable(document);
						}
					}
				}
				else
				{
					ITagEvent tagEvent = ev as ITagEvent;
					if (tagEvent != null)
					{
						if (tagEvent.Tag != null)
						{
							// Only the last path segment of the tag's name is passed on as the key
							// for the tag update.
							string name = GetLastPathSegment((tagEvent.Tag as ITag).Name.ValueString);
							historyManager?.OnTagEvent(name, new HistoryEngItem((ITag)tagEvent.Tag), true);
						}
					}
				}
			}
		}

		public override void ProcessTasks()
		{
			base.ProcessTasks();

			if (RedundancyHelper.HasHFFileToProcess)
			{
				// At most one merge runs at a time: a new one starts only if none has run yet or
				// the last one has finished.
				if (backgroundTask == null || backgroundTask.IsCompleted)
				{
					backgroundTask = Task.Run(RunRedundancyMerge);
				}
			}
		}

		private void RunRedundancyMerge()
		{
			// This runs on a thread-pool thread through Task.Run, outside the engine's own task
			// processing.
			historyManager.ProcessHistoryRedundancyFileMerge();
		}
	}
}
