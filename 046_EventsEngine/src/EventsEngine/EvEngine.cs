/*
 * Runs the trigger engine. It loads every events document, builds one event engine per event and
 * compiles their logic into one shared assembly, then subscribes each engine under its position in
 * the engine list. Incoming notifications use that position to find their engine. A 300 ms timer
 * executes every engine in the static ConditionTrue list, while ProcessTasks schedules each day's
 * calendar events as one-shot timers. Start and reload rebuild all state through
 * StartCompilerSource, and stop and reload clear it through UnSubscribeSources. Runtime edits to a
 * document are merged in by OnUpdateEvents.
 */
using CalendarEngines;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using EventEngines;
using EventsEditor;
using EventsEditor.EventKernel;
using IntervalEngines;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Security;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TimerScheduling;

namespace EventsEngine
{
    public class EvEngine : AbstractEngine
    {
        /// <summary>
        /// An engine's index in this list is the subscription id that OnEvent receives back as
        /// ev.Id, so entries are nulled or replaced in place rather than shifted where possible.
        /// </summary>
        private IList<IEventEngine> _eventEngines;

        private readonly LogicalFactory _compilerFactory = new LogicalFactory();

        /// <summary>
        /// Maps a compiled group name to its document; a later document with the same name replaces
        /// the earlier entry.
        /// </summary>
        private readonly Dictionary<string, EventsDocument> _groups = new Dictionary<string, EventsDocument>();

        /// <summary>
        /// Static, so every instance shares it; the condition timer executes whatever it holds, and
        /// UnSubscribeSources empties it.
        /// </summary>
        private static IList<IEventEngine> _conditionTrue = new List<IEventEngine>();

        /// <summary>
        /// Date on which calendar timers were last scheduled; the default MinValue makes the first
        /// ProcessTasks schedule them.
        /// </summary>
        private DateTime _previousDate;

        private Timer midnightTimer;

        private Timer _conditionTimer;

        private readonly TimerScheduler _midnightHandler;

        /// <summary>
        /// Calendar engines in ascending trigger time; QueueRunner takes the front one each time
        /// any of the day's timers fires.
        /// </summary>
        private readonly Queue<IEventEngine> _queuedEvents;

        /// <summary>
        /// When true, the next ProcessTasks evaluates every engine's condition and enable state
        /// once, then clears it.
        /// </summary>
        private bool _firstcicle;

        public static DateTime RuntimeDate;

        /// <summary>
        /// Null between UnSubscribeSources and the next StartCompilerSource.
        /// </summary>
        public static ILogicalCompiler Logics { get { return _compiler; } }
        private static ILogicalCompiler _compiler = null;

        public static IList<IEventEngine> ConditionTrue { get { return _conditionTrue; } }

        /// <summary>
        /// Keeps exactly one OnUpdateEvents-style handler registered: any existing handler with the
        /// same method is removed before adding.
        /// </summary>
        private void SubscribeUpdateEvents(UpdateEventsDelegate e)
        {
            if (UpdateEventsEvent == null)
            {
                UpdateEventsEvent += e;
            }
            else
            {
                RemoveWithNoException(e);
                UpdateEventsEvent += e;
            }
        }

        /// <summary>
        /// Matches on the method only, not the target, so handlers of that method bound to any
        /// instance are removed; iterating a snapshot of the invocation list lets removal happen
        /// mid-loop.
        /// </summary>
        private void RemoveWithNoException(UpdateEventsDelegate e)
        {
            //http://stackoverflow.com/questions/2168831/is-anyone-encountering-the-mulitcast-delegates-being-modified-during-execution
            if (UpdateEventsEvent != null)
            {
                Delegate[] dels = UpdateEventsEvent.GetInvocationList();
                for (int i = 0; i < dels.Length; i++)
                {
                    Delegate del = dels[i];
                    if (del.Method == e.Method)
                    {
                        UpdateEventsEvent -= (UpdateEventsDelegate)del;
                    }
                }
            }
        }

        /// <summary>
        /// Applies a runtime edit of one event. It reloads the group's document, appending the
        /// editor extension when missing, and ignores the call if the document fails to load or id
        /// is past the end of its event list. A Save builds a new engine that replaces the old one
        /// with the same alias at the same list position, or is appended. Its logic is added, the
        /// cached assembly dropped and reloaded, and the engine subscribed under its position.
        /// </summary>
        private void OnUpdateEvents(UpdateEventsEnum e, string group, string alias, int id) // function for when adding or updating events
        {
            string fullpath = Path.Combine(Paths.EventsPath, group);
            Events_Editor editor = new Events_Editor();

            if (!group.EndsWith(editor.Extention))
            {
                fullpath = fullpath + "." + editor.Extention;
            }

            EventsDocument doc = editor.CreateDocument(fullpath) as EventsDocument;

            if (doc == null || doc.eventsList._eventsSerialization.Count <= id)
            {
                return;
            }

            // Any update other than Add is handled as a removal keyed by alias.
            if (e != UpdateEventsEnum.Save)
            {
                OnRemovedEvents(alias);
                return;
            }

            EventsEditor.IEvent evDoc = doc.eventsList._eventsSerialization[id];

            IEventEngine current = EventEngineFactory.CreateEngine(evDoc, doc, id, false);
            if (current == null)
            {
                return;
            }

            // Looked up before OnRemovedEvents so its position can be reused.
            IEventEngine previous = _eventEngines.FirstOrDefault(ev => ev.Ev != null && ev.Ev.Alias == evDoc.Alias);
            if (previous == null)
            {
                lock (_eventEngines)
                {
                    _eventEngines.Add(current);
                }
            }
            else
            {
                // Reinserting at the old index keeps every later engine's subscription id
                // unchanged; e.g. replacing index 3 of 10 leaves indexes 4 to 9 as they were.
                int previousIndex = _eventEngines.IndexOf(previous);
                OnRemovedEvents(evDoc.Alias);
                lock (_eventEngines)
                {
                    _eventEngines.Insert(previousIndex, current);
                }
            }

            current.AddLogics();
            LogicalCompiler.RemoveAssemblyFromCache(_compiler.CompilerFile);
            _compiler.Load();

            // Found again after the reload, since other threads may have changed the list
            // meanwhile; a negative result means it was removed and nothing is subscribed.
            int indexOf = _eventEngines.IndexOf(current);
            if (indexOf >= 0)
            {
                _eventEngines[indexOf].Subscribe(this, null, indexOf, true);
            }
        }

        /// <summary>
        /// Unsubscribes the first engine with this alias, stops its timer if it is an interval
        /// engine, removes its logic and takes it out of the list; unknown aliases are ignored.
        /// </summary>
        private void OnRemovedEvents(string alias)
        {
            IEventEngine engine = _eventEngines.FirstOrDefault(evEngine => evEngine.Ev != null && evEngine.Ev.Alias == alias);

            if (engine == null)
            {
                return;
            }

            engine.Subscribe(this, null, -1, false);

            IntervalEventEngine intervalEngine = engine as IntervalEventEngine;
            if (intervalEngine != null)
            {
                intervalEngine.StopTimer();
            }

            engine.RemoveLogics();

            lock (_eventEngines)
            {
                _eventEngines.Remove(engine);
            }
        }

        /// <summary>
        /// Order matters: engines and the compiled assembly must exist before the update handler
        /// and the condition timer can act on them.
        /// </summary>
        protected override void Starting()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Trigger,
            string.Format(StringTable.StartingEngine, StringTable.EventsEditor_Name));

            RuntimeDate = DateTime.Now;
            StartCompilerSource(false);
            SubscribeUpdateEvents(new UpdateEventsDelegate(OnUpdateEvents));
            StartConditionTimer();
            base.Starting();

            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Trigger,
            string.Format(StringTable.StartedEngine, StringTable.EventsEditor_Name));
        }

        /// <summary>
        /// Rebuilds the engine list and compiler from all documents on disk. With no documents it
        /// returns leaving an empty list and an unloaded compiler. If the assembly file is missing
        /// and compiling fails, or loading fails, it returns before any document or engine is
        /// subscribed, so no events arrive.
        /// </summary>
        private void StartCompilerSource(bool reloading = false)
        {
            IList<IDocument> documents = new Events_Editor().LoadAllDocuments();
            _eventEngines = new List<IEventEngine>();

            _compiler = _compilerFactory.CreateCompiler(true);
            _compiler.Path = Paths.EventsPath;
            _compiler.Name = "Triggers";

            if (documents == null || documents.Count == 0)
            {
                return;
            }

            foreach (EventsDocument item in documents)
            {
                // Each document's enable logic becomes a unit of the shared compiler, alongside
                // each engine's own logic added below.
                _compiler.Units.Add((ILogicalUnit)item.EnableLogic);

                // Counts only events that produced an engine, so it skips events the factory
                // rejects.
                int index = 0;
                for (int i = 0; i < item.eventsList._eventsSerialization.Count; i++)
                {
                    EventsEditor.IEvent evDoc = item.eventsList._eventsSerialization[i];
                    if (evDoc.LogicalExpression != null)
                    {
                        evDoc.LogicalExpression.Engine = this;
                    }

                    IEventEngine eventEngine = EventEngineFactory.CreateEngine(evDoc, item, index, reloading);
                    if (eventEngine == null)
                    {
                        continue;
                    }

                    lock (_eventEngines)
                    {
                        _eventEngines.Add(eventEngine);
                        _eventEngines.Last().AddLogics();
                    }
                    index++;
                }

                // Events are named in Group.Event notation.
                string groupName = Paths.ReturnCompiledGroupName(item.FullName, item.Editor.DocDirectory);
                if (_groups.ContainsKey(groupName))
                {
                    _groups.Remove(groupName);
                }

                _groups.Add(groupName, item);
            }

            // Load compiled assembly from file (To see the List of Methods of the Trigger Assembly)
            if (!File.Exists(Path.Combine(_compiler.Path, "SmartView.CustomLogic." + _compiler.Name) + ".dll"))
            {
                // Compile as do not exist the dll
                if (!_compiler.Compile(true))
                {
                    return;
                }
            }

            // A save while running rewrites the library under the same path: drop the copy loaded before.
            LogicalCompiler.RemoveAssemblyFromCache(_compiler.CompilerFile);
            if (!_compiler.Load())
            {
                Logger.Log(LogLevel.MessageSeverity.Warning, StringTable.Events_ErrorLoad);
                return;
            }

            // Document subscriptions deliver the EventsDocument notifications handled at the top
            // of OnEvent.
            foreach (EventsDocument item in documents)
            {
                ((AbstractDocument)item).Subscribe(this, true);
            }

            // The loop index is the id each engine's notifications carry, matching
            // _eventEngines[ev.Id] in OnEvent.
            for (int i = 0; i < _eventEngines.Count; i++)
            {
                _eventEngines[i].Subscribe(this, null, i, true);
            }
        }

        /// <summary>
        /// Returns the tag's initial value as a real when the name parses without error and the tag
        /// is Boolean or Float; any other tag type, a parse error or no parsed tag gives 0.0.
        /// </summary>
        public double UpdateDeadBand(string tagname)
        {
            KeyValuePair<EnumTagStringErrors, string> kvp;
            TagEnumerator simpleTag = new GeneralTagEnumerator(tagname, (Dictionary<string, string>)null);
            if (simpleTag.MoveNext())
            {
                kvp = simpleTag.Current.ErrorCode;
                if (kvp.Key == EnumTagStringErrors.NoError)
                {
                    EnumTagType type = ((TagProperty)simpleTag.Current.Prop).Type;
                    if (type == EnumTagType.Boolean || type == EnumTagType.Float)
                    {
                        return ((AbstractTag)simpleTag.Current.Prop.Tag).InitialValue.ValueReal;
                    }
                }
            }
            return 0.0;
        }

        /// <summary>
        /// The timer is stopped first so it does not execute engines while they are being
        /// unsubscribed and nulled.
        /// </summary>
        protected override void Stopping()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Trigger,
          string.Format(StringTable.StoppingEngine, StringTable.EventsEditor_Name));
            StopTimer();
            UnSubscribeSources();
            base.Stopping();
            RemoveWithNoException(OnUpdateEvents);
            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Trigger,
            string.Format(StringTable.StoppedEngine, StringTable.EventsEditor_Name));
        }

        #region Timer Methods
        /// <summary>
        /// Any running timer is disposed first, so only one condition timer exists; it fires after
        /// 300 ms and every 300 ms after.
        /// </summary>
        private void StartConditionTimer()
        {
            if (_conditionTimer != null)
            {
                StopTimer();
            }

            _conditionTimer = new Timer(TimerCWorks, this, 300, 300);
        }

        private void StopTimer()
        {
            if (_conditionTimer != null)
            {
                _conditionTimer.Dispose();
                _conditionTimer = null;
            }
        }

        /// <summary>
        /// Starts one task per engine on each tick; while the project is read-only nothing is
        /// executed.
        /// </summary>
        private void TimerCWorks(object state)
        {
            if (ConditionTrue == null)
            {
                return;
            }

            foreach (IEventEngine triggeranonymous in ConditionTrue.ToList()) //In some case, this list is modified between calls
            {
                if (PermissionHandler.IsReadOnly())
                {
                    continue;
                }

                Task.Run(() => ExecuteActionCollection(triggeranonymous));
            }
        }
        #endregion

        #region Execute Actions
        /// <summary>
        /// Monitor.TryEnter on the engine prevents two ticks from running the same engine at once;
        /// a tick that finds it busy does not wait but logs the skip with the alias in quotes, or
        /// with an empty alias.
        /// </summary>
        private void ExecuteActionCollection(IEventEngine current)
        {
            string quotedAlias;

            if (current == null)
            {
                return;
            }

            if (Monitor.TryEnter(current))
            {
                try
                {
                    current.Execute();
                }
                catch
                {
                }
                finally
                {
                    Monitor.Exit(current);
                }
                return;
            }

            if (current.Ev != null && !string.IsNullOrEmpty(current.Ev.Alias))
            {
                quotedAlias = string.Concat("'", current.Ev.Alias, "'");
            }
            else
            {
                quotedAlias = string.Empty;
            }

            string message = string.Format(StringTable.Trigger_Conditional_Skipped, quotedAlias);
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Trigger, message);
        }
        #endregion

        #region Start/Stop Source Methods
        /// <summary>
        /// Engines are set to null in place rather than removed, so the list keeps its count and
        /// OnEvent's null check covers stale ids until StartCompilerSource builds a new list.
        /// </summary>
        private void UnSubscribeSources()
        {
            if (_eventEngines != null)
            {
                for (int i = 0; i < _eventEngines.Count; i++)
                {
                    if (_eventEngines[i] != null)
                    {
                        _eventEngines[i].Subscribe(this, null, i, false);
                        _eventEngines[i].StopEngine();
                        _eventEngines[i] = null;
                    }
                }
            }

            _midnightHandler.ClearTimers();
            // The next ProcessTasks schedules today's calendar events again.
            _previousDate = DateTime.MinValue;
            _compiler = null;
            _conditionTrue.Clear();
            _groups.Clear();
        }
        #endregion

        #region Reloading and Watching
        protected override void Reloading()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Trigger,
            string.Format(StringTable.ReloadingEngine, StringTable.EventsEditor_Name));
            // The folder stays watched through the reload: a document saved meanwhile asks for another one.
            UnSubscribeSources();

            _firstcicle = true;

            StartCompilerSource(true);

            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Trigger,
            string.Format(StringTable.ReloadedEngine, StringTable.EventsEditor_Name));
        }

        protected override string WatchedDirectory
        {
            get { return "Events"; }
        }

        #endregion

        #region Update Events
        /// <summary>
        /// A document notification re-evaluates enable state and condition for every engine of that
        /// document, matched by reference. Otherwise ev.Id selects the engine: ids past the end are
        /// logged and dropped, an "Enable" info only refreshes enable state and condition, and any
        /// other event executes the engine when its condition is true.
        /// </summary>
        public override void OnEvent(Kernel.Tag.IEvent ev)
        {
            IEventEngine allengines;

            if (ev.Info is EventsDocument)
            {
                IEnumerable<IEventEngine> iterator = _eventEngines.Where(docEvent => (object)docEvent.Document == ev.Info);
                foreach (IEventEngine triggeranonymous in iterator)
                {
                    triggeranonymous.EnableChanged();
                    triggeranonymous.CheckCondition();
                }
                return;
            }

            if (ev.Id >= _eventEngines.Count)
            {
                Logger.LogInvalidEvent(LogLevel.MessageSeverity.Error, ev);
                return;
            }

            allengines = _eventEngines[ev.Id];
            if (allengines == null)
            {
                return;
            }

            try
            {
                if (ev.Info != null && ev.Info.ToString() == "Enable")
                {
                    allengines.EnableChanged();
                    allengines.CheckCondition();
                    return;
                }

                if (allengines.CheckCondition())
                {
                    allengines.Execute();
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Scheduler
        /// <summary>
        /// Does nothing while engines are paused and this one is among the paused.
        /// </summary>
        public override void ProcessTasks()
        {
            TimeSpan noTime = new TimeSpan(-1, -1, -1);

            base.ProcessTasks();

            if (AbstractEngine.s_ePause != EnginePauseState.Running && AbstractEngine.s_pausedEngines.Contains(EngineName))
            {
                return;
            }

            // Runs once per new day, and after UnSubscribeSources reset the date: clears old
            // timers and the queue, then schedules calendar events.
            DateTime midnight = _previousDate.Date;
            if (midnight < DateTime.Today.Date && _eventEngines != null)
            {
                _midnightHandler.ClearTimers();
                _queuedEvents.Clear();
                _previousDate = DateTime.Today;

                List<IEventEngine> calendarEvents = new List<IEventEngine>();
                foreach (IEventEngine logicalProcedureList in _eventEngines)
                {
                    if (logicalProcedureList.Ev is EventCalendar)
                    {
                        // Engines whose trigger time equals the noTime value are not scheduled
                        // today.
                        TimeSpan nextEvent = TimerScheduler.GetTriggerTimeOfDay((EventCalendar)logicalProcedureList.Ev);
                        if (nextEvent != noTime)
                        {
                            ((CalendarEventEngine)logicalProcedureList).nextEvent = nextEvent;
                            calendarEvents.Add(logicalProcedureList);
                        }
                    }
                }

                // Sorting ascending makes the queue order match firing order, since QueueRunner
                // dequeues the front engine, not the one whose timer fired.
                calendarEvents = calendarEvents.OrderBy(events => ((CalendarEventEngine)events).nextEvent).ToList();

                foreach (IEventEngine item in calendarEvents)
                {
                    CalendarEventEngine activity = (CalendarEventEngine)item;
                    // E.g. nextEvent 14:30 at 09:00 gives 5.5 h; times already past today are
                    // neither queued nor timed. Each queued event keeps its own timer.
                    TimeSpan t = activity.nextEvent - DateTime.Now.TimeOfDay;
                    if (t.TotalSeconds > 0)
                    {
                        _queuedEvents.Enqueue(item);

                        // A zero period makes the timer fire once after t.
                        midnightTimer = new Timer(QueueRunner, this, t, new TimeSpan(0, 0, 0));

                        // In read-only mode the timer is still created and the engine still
                        // queued, but the timer is not registered with the handler and QueueRunner
                        // will not execute.
                        if (!PermissionHandler.IsReadOnly())
                        {
                            _midnightHandler.AddTimer(midnightTimer);
                        }
                    }
                }
            }

            // Only the first call after construction or reload re-evaluates every engine; later
            // calls stop here.
            if (!_firstcicle)
            {
                return;
            }

            _firstcicle = false;

            if (_eventEngines == null)
            {
                return;
            }

            for (int i = 0; i < _eventEngines.Count; i++)
            {
                _eventEngines[i].CheckCondition();
                _eventEngines[i].EnableChanged();
            }
        }

        /// <summary>
        /// Reads the Queue and runs the next queued action
        /// </summary>
        private void QueueRunner(object state)
        {
            lock (_queuedEvents)
            {
                if (_queuedEvents.Count > 0)
                {
                    CalendarEventEngine actions = _queuedEvents.Dequeue() as CalendarEventEngine;
                    if (actions != null && !PermissionHandler.IsReadOnly())
                    {
                        actions.Execute();
                    }
                }
            }
        }
        #endregion

        public override string EngineName
        {
            get { return "Trigger"; }
        }

        public EvEngine()
        {
            _midnightHandler = new TimerScheduler();
            _queuedEvents = new Queue<IEventEngine>();
            _firstcicle = true;
        }
    }
}
