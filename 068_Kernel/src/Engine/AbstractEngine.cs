/*
 * Runs a runtime engine that queues incoming tag events and handles them, together with periodic
 * tasks, in one of three modes: on its own thread with a 100 ms timer, on a 1 s timer, or
 * passively. Any thread can call SetEvent to add an event. Each timer tick drains the queue
 * through ProcessEvents and then runs ProcessTasks, which applies the shared pause state and
 * performs deferred reloads. A reload comes from a restart broadcast, the file watcher or the
 * tag-list flag, and is always Stopping followed by Starting. The static delegates, the pause
 * state and the paused-engine list are shared by every engine instance, and each engine filters
 * them by its own name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;

namespace Kernel.Engine;

public abstract class AbstractEngine : IEngine
{
    /// <summary>
    /// Event queue that SetEvent fills and ProcessEvents drains. Every access locks on the list
    /// itself.
    /// </summary>
    protected LinkedList<IEvent> _receivedEvents;

    protected Thread _thread;

    protected EngType _type;

    /// <summary>
    /// In Threaded mode this timer is created and torn down by ThreadFunc. In Timed mode it is
    /// created by Run and torn down by Stop.
    /// </summary>
    private System.Timers.Timer _timer;

    /// <summary>
    /// Per-instance gate for OnTimerElapsed, so ticks of different engines never block each other.
    /// </summary>
    private readonly object _tickLock = new object();

    /// <summary>
    /// Set by ThreadFunc once Starting has returned. Run polls it to learn that the engine thread
    /// is up, and Stop clears it so the next Run waits again.
    /// </summary>
    protected bool _started;

    private FileSystemWatcher _watcher;

    protected bool _reloadPending;

    protected bool _tagListChanged;

    protected bool m_bIsRunning;

    protected bool m_bStarted;

    public bool IsStartingOPCDA;

    public bool IsStartingOPCUA;

    protected readonly AutoResetEvent _signal;

    protected string m_sWatchedExtension;

    /// <summary>
    /// Baseline of TagManager.SavedVersion, taken in Starting and refreshed in ProcessTasks.
    /// </summary>
    private int _savedVersion;

    public abstract string EngineName { get; }

    public static StartEngineDelegate StartEngine;

    public static StopEngineDelegate StopEngine;

    public static RestartEngineDelegate RestartEngine;

    public static StopAppDelegate StopApp;

    /// <summary>
    /// One pause state shared by all engines, moved to Paused by Pause, to Unpausing by Unpause and
    /// back to Running by ProcessTasks once the paused list is empty.
    /// </summary>
    protected static EnginePauseState s_ePause = EnginePauseState.Running;

    /// <summary>
    /// Names of engines that skip ticks while paused. It also serves as the lock for its own
    /// changes.
    /// </summary>
    protected static List<string> s_pausedEngines = new List<string>();

    public static bool AllEnginesStarted;

    protected bool m_bIsStarting;

    public EnginePauseState EnginePauseState => s_ePause;

    public AbstractEngine()
        : this(remote: false, loadDataTypesFiles: true)
    {
        m_bIsRunning = false;
    }

    public AbstractEngine(bool remote, bool loadDataTypesFiles)
    {
        _receivedEvents = new LinkedList<IEvent>();
        _watcher = new FileSystemWatcher();

        _signal = new AutoResetEvent(initialState: false);

		m_sWatchedExtension = "*.*";
		// Stays true until the first Unpausing pass in ProcessTasks, so that pass removes the
		// engine from the paused list without scheduling a reload.
		m_bIsStarting = true;
        _loadDataTypesFiles = loadDataTypesFiles;
		m_bIsRunning = false;

        if (remote)
        {
            TagManager.Init(remote, _loadDataTypesFiles);
        }

        // The static delegate keeps a reference to every engine built, so one OnRestartEngine call
        // reaches all of them and RestartEngineHandler picks out the matching name.
        RestartEngine += RestartEngineHandler;
    }

    protected void Log(string msg)
    {
    }

    public virtual bool SetEvent(IEvent ev)
    {
        try
        {
            // The lock lets producers add events while ProcessEvents swaps the queue out on a
            // timer thread. Any exception here is swallowed, and the method still reports true.
            lock (_receivedEvents)
            {
                _receivedEvents.AddLast(ev);
            }
        }
        catch
        {
            //ignored
        }
        return true;
    }

    public virtual void ProcessEvents()
    {
        // A paused engine leaves its queue untouched, so events keep piling up until it is
        // unpaused.
        if (s_ePause != EnginePauseState.Running && s_pausedEngines.Contains(EngineName))
        {
            return;
        }

        List<IEvent> list;
        // The queue is copied and cleared under the lock, and the handlers then run outside it.
        // This keeps SetEvent from blocking on slow handlers. Events added meanwhile wait for the
        // next tick.
        lock (_receivedEvents)
        {
            list = [.._receivedEvents];
            _receivedEvents.Clear();
        }

        for (int index = 0; index < list.Count; index++)
        {
            try
            {
                IEvent ge = list[index];
                // Null entries are skipped. An exception from one event is logged under
                // TrueEngineName, and the remaining events in the batch still run.
                if (ge != null)
                {
                    ge.Clear();
                    this.OnEvent(ge);
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, new MessageData(ex, TrueEngineName));
            }
        }

        list.Clear();
    }

    protected virtual void ThreadFunc(object param)
    {
        CultureInfo culture = null;

        // The engine named AppClient always gets a fixed en-US culture. Every other engine uses
        // the configured culture.
        if(this.EngineName == "AppClient")
        {
            culture = new CultureInfo("en-US");
        }
        else
        {
            culture = InternationalizationHelper.GetCulture();
        }

        // Project date and time overrides are applied only when a project setting is loaded. The
        // culture is assigned to this thread only inside this branch, so without a project the
        // thread keeps its default culture.
        if (culture != null && ProjectSettingsHandler.CurrentProjectSetting != null)
        {
            if (!String.IsNullOrEmpty(ProjectSettingsHandler.DateFormat))
            {
                culture.DateTimeFormat.ShortDatePattern = ProjectSettingsHandler.DateFormat;
            }

            if (!String.IsNullOrEmpty(ProjectSettingsHandler.DateSeparator))
            {
                culture.DateTimeFormat.DateSeparator = ProjectSettingsHandler.DateSeparator;
            }

            if (!String.IsNullOrEmpty(ProjectSettingsHandler.TimeFormat))
            {
                culture.DateTimeFormat.LongTimePattern = ProjectSettingsHandler.TimeFormat;
            }

            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
        }

        m_bIsRunning = true;
        m_bIsStarting = true;
        // Starting runs on the engine thread before _started is set, so Run's wait also covers the
        // time Starting takes.
        Starting();
        this._started = true;

        // Elapsed is raised on thread-pool threads, so ticks do not run on this engine thread or
        // under its culture; a tick that fires while the previous one still runs is skipped.
        _timer = new System.Timers.Timer();
        _timer.Interval = 100;
        _timer.Elapsed += OnTimerElapsed;
        _timer.Enabled = true;

        // wait until stop
        _signal.WaitOne();

        // This cleanup, and Stopping, runs on the engine thread after Stop has signalled, so Stop
        // returns before the engine has actually stopped.
        if (_timer != null)
        {
            _timer.Enabled = false;
            _timer.Elapsed -= OnTimerElapsed;
            _timer = null;
        }

        this.Stopping();
    }

    private void OnTimerElapsed(object sender, ElapsedEventArgs e)
    {
        // TryEnter does not wait. If the previous tick still holds the lock, this tick simply
        // returns.
        if (!Monitor.TryEnter(_tickLock))
        {
            return;
        }

        try
        {
            ProcessEvents();
            ProcessTasks();
        }
        finally
        {
            Monitor.Exit(_tickLock);
        }
    }

    protected virtual void Starting()
    {
	    m_bIsRunning = true;
        // The current SavedVersion is taken as a baseline, so later ProcessTasks calls can tell
        // whether tags were saved since this start.
        _savedVersion = TagManager.SavedVersion;

		// The watcher is set up only when a subclass supplies a directory and the viewer tag
		// manager is not running. The path is resolved against the project path, and the folder is
		// created if it is missing.
		if (this.WatchedDirectory.Length != 0 && !ViewerTagManager.IsRunning)
        {
            string directoryToWatch = Helpers.Paths.AppendProjectPath(WatchedDirectory);

            if (!System.IO.Directory.Exists(directoryToWatch))
            {
                System.IO.Directory.CreateDirectory(directoryToWatch);
            }

            // Stopping discards the watcher, so a reload (Stopping then Starting) builds a new one
            // here.
            if (_watcher == null)
            {
                _watcher = new FileSystemWatcher();
            }

            _watcher.Path = directoryToWatch;
            // Only size and last-write changes, in the folder and its subfolders, that match
            // m_sWatchedExtension ("*.*" unless a subclass changes it) raise ConfigChanged.
            _watcher.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite;
            _watcher.IncludeSubdirectories = true;
            _watcher.Filter = m_sWatchedExtension;
            _watcher.Changed += ConfigChanged;
            _watcher.EnableRaisingEvents = true;
        }

        m_bStarted = true;
    }

    protected virtual void ConfigChanged(object sender, FileSystemEventArgs e)
    {
        if (s_ePause == EnginePauseState.Running 
            || (IsStartingOPCDA && this.EngineName.Equals("OPC Client"))
            || (IsStartingOPCUA && this.EngineName.Equals("OPC UA Client"))
            || (s_pausedEngines.Contains(this.EngineName)))
        {
            return;
        }

        this._reloadPending = true;
    }

    protected virtual void Reloading()
    {
        // This runs on the caller's thread, normally a timer tick inside ProcessTasks, while the
        // tick lock is held, so no other tick of this engine overlaps the restart.
        Stopping();
        Starting();
    }

    protected virtual void Stopping()
    {
        try
        {
            // The watcher is unhooked and dropped, so a later Starting can attach a fresh one
            // without doubling the handlers.
            if (!string.IsNullOrEmpty(WatchedDirectory) && _watcher != null)
            {
                this._watcher.EnableRaisingEvents = false;
                this._watcher.Changed -= ConfigChanged;
                this._watcher = null;
            }

            // Clearing the cached rule makes ListenerRule build a new one on next access.
            _listenerRule = null;
            m_bIsRunning = false;
        }
        catch { }
    }

    /// <summary>
    /// can be overridden to do cyclic processing at defined rate
    /// </summary>
    public virtual void ProcessTasks()
    {
        if (s_pausedEngines != null)
        {
            // Paused, or any state other than Running or Unpausing, returns before reload
            // handling. Pending reloads therefore wait until the engine runs again.
            switch (s_ePause)
            {
                case EnginePauseState.Running:
                    if (s_pausedEngines.Contains(EngineName))
                    {
                        return;
                    }
                    break;
                case EnginePauseState.Unpausing:
                    // While unpausing, each paused engine removes itself on its own tick. An
                    // engine on its first pass after starting only clears m_bIsStarting;
                    // otherwise, if the save manager is running, it schedules a reload. The last
                    // engine to leave the list sets the state back to Running.
                    if (s_pausedEngines.Contains(EngineName))
                    {
                        if (m_bIsStarting)
                        {
                            m_bIsStarting = false;
                        }
                        else if (TagManager.IsSaveManagerRunning)
                        {
                            _reloadPending = true;
                        }

                        lock (s_pausedEngines)
                        {
                            s_pausedEngines.Remove(EngineName);
                        }
                    }

                    if (s_pausedEngines.Count == 0)
                    {
                        s_ePause = EnginePauseState.Running;
                    }
                    break;
                default:
                    return;
            }
        }

        // A pending reload restarts the engine and then moves the baseline to the current
        // SavedVersion. If no reload is pending, a changed SavedVersion only updates the baseline,
        // and only when EnableReloadOnTagChange is true.
        if (this._reloadPending)
        {
            _reloadPending = false;
            Reloading();
            _savedVersion = TagManager.SavedVersion;
        }
        else if (_savedVersion != TagManager.SavedVersion && this.EnableReloadOnTagChange)
        {
            _savedVersion = TagManager.SavedVersion;
        }

        // A tag-list change triggers a second, separate restart, even in a tick that already
        // reloaded.
        if (this._tagListChanged)
        {
            Reloading();
            this._tagListChanged = false;
        }
    }

    protected virtual string WatchedDirectory => "";

    protected virtual bool EnableReloadOnTagChange => true;

    public virtual string TrueEngineName => EngineName;

    public virtual bool Run(EngType type)
    {
        // An engine that is already running is left as it is, and the call still reports success.
        if (IsRunning)
            return true;

        try
        {
            switch(type)
            {
                case EngType.Threaded:
                    {
					    m_bIsRunning = true;

                        // On Windows the thread is set to single-threaded apartment. As a
                        // background thread, it does not keep the process alive.
                        _thread = new Thread(this.ThreadFunc);
                        _thread.Name = EngineName;
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                        {
                            _thread.SetApartmentState(ApartmentState.STA);
                        }
                        _thread.IsBackground = true;
                        _thread.Start();

                        var stopwatch = new Stopwatch();
                        stopwatch.Start();

                        // Polls every 100 ms for up to 120 s until ThreadFunc has finished
                        // Starting. If the time runs out, the throw below is logged by the catch,
                        // and Run returns false.
                        while (!_started && stopwatch.ElapsedMilliseconds < 120 * 1000)
                        {
                            Thread.Sleep(100);
                        }
                        stopwatch.Stop();

                        if (!_started)
                        {
                            throw new Exception($"The runtime tried to start the {EngineName} engine within {stopwatch.ElapsedMilliseconds / 1000:F2} seconds but failed due to an unexpected error.");
                        }
                        break;
                    }
                case EngType.Timed:
                    {
						m_bIsRunning = true;

                        // Timed engines tick once per second on thread-pool threads, and Starting
                        // runs on the caller's thread.
                        this._timer = new System.Timers.Timer();
                        this._timer.Interval = 1000;
                        this._timer.Elapsed += OnTimerElapsed;
                        this._timer.Enabled = true;

                        m_bIsStarting = true;
                        Starting();
                        break;
                    }
                case EngType.Passive:
                    {
						// A passive engine gets no timer and no thread, so no code in this class
						// calls ProcessEvents or ProcessTasks for it.
						m_bIsStarting = true;
                        Starting();
                        break;
                    }
            }

            // The mode is recorded only after a successful start, because Stop uses it to choose
            // how to shut down.
            _type = type;
        }
        catch (Exception ex)
        {
            Helpers.RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, ex);
            m_bIsRunning = false;
            return false;
        }

        // Reached only when the start did not throw.
        return true;
    }

    public virtual void Stop()
    {
        if (!IsRunning)
        {
            return;
        }

        switch(this._type)
        {
            case EngType.Threaded:
                if (_thread != null)
                {
                    // The AutoResetEvent wakes ThreadFunc, which disposes of the timer and calls
                    // Stopping on the engine thread.
                    this._signal.Set();
                    this._thread = null;
                    this._started = false;
                }
                break;
            case EngType.Timed:
                // Timed engines are torn down here, synchronously, before Stopping runs on the
                // caller's thread.
                this._timer.Enabled = false;
                this._timer.Elapsed -= OnTimerElapsed;
                this._timer.Dispose();
                this._timer = null;
                this.Stopping();
                break;
            case EngType.Passive:
                this.Stopping();
                break;
        }

        m_bIsRunning = false;
    }

    public virtual void OnEvent(IEvent ev)
    {
        if (ev.Handler != null)
        {
            ev.Handler.ProcessEvent(ev);
        }
    }

    public virtual IEvent CreateEvent(
        EngEventType type,
        TagEventType tagEventType = TagEventType.Asynchronous)
    {
        // Simple and Accumulated both produce a SimpleTagEvent bound to this engine. Any other
        // type gives null.
        switch (type)
        {
            case EngEventType.Simple:
                return new SimpleTagEvent(this, tagEventType);
            case EngEventType.Accumulated:
                return new SimpleTagEvent(this, tagEventType);
        }
        return null;
    }

    public bool IsRunning => m_bIsRunning;

    public bool Started => m_bStarted;

    public bool ReloadPending => _reloadPending;

    public bool IsCommEngine()
    {
        return
            EngineName == "Driver"
            || EngineName == "Database"
            || EngineName == "OPC UA Client"
            || EngineName == "OPC Client";
    }

    public virtual bool IsSyncUpdate => false;

    public static void OnStartEngine(string engine)
    {
        if (StartEngine != null)
            StartEngine(engine);
    }

    public static void OnStopEngine(string engine)
    {
        if (StopEngine != null)
            StopEngine(engine);
    }

    public static void OnRestartEngine(string engine)
    {
        if (RestartEngine == null)
            return;
        RestartEngine(engine);
    }

    public static void OnStopApp(string message)
    {
        if (StopApp == null)
            return;
        StopApp(message);
    }

    protected virtual void RestartEngineHandler(string engine)
    {
        // Restart broadcasts reach every engine, so only a name matching EngineName or
        // TrueEngineName marks a reload. The reload itself runs on a later ProcessTasks tick.
        if (!(engine == EngineName) && !(engine == TrueEngineName))
            return;
        _reloadPending = true;
    }

    public static void Pause()
    {
        lock (s_pausedEngines)
        {
            s_ePause = EnginePauseState.Paused;
            // A pause with no arguments adds a fixed set of engine names, chosen by whether the
            // viewer tag manager is running. Names already in the list are not added twice.
            if (ViewerTagManager.IsRunning)
            {
                if (!s_pausedEngines.Contains("AppClient"))
                {
                    s_pausedEngines.Add("AppClient");
                }
                if (!s_pausedEngines.Contains("Graphics"))
                {
                    s_pausedEngines.Add("Graphics");
                }
            }
            else
            {
                if (!s_pausedEngines.Contains("Service"))
                {
                    s_pausedEngines.Add("Service");
                }
                if (!s_pausedEngines.Contains("Tunneling"))
                {
                    s_pausedEngines.Add("Tunneling");
                }
                if (!s_pausedEngines.Contains("Trigger"))
                {
                    s_pausedEngines.Add("Trigger");
                }
                if (!s_pausedEngines.Contains("OPC Client"))
                {
                    s_pausedEngines.Add("OPC Client");
                }
                if (!s_pausedEngines.Contains("History"))
                {
                    s_pausedEngines.Add("History");
                }
                if (!s_pausedEngines.Contains("Simulation"))
                {
                    s_pausedEngines.Add("Simulation");
                }
                if (!s_pausedEngines.Contains("Database"))
                {
                    s_pausedEngines.Add("Database");
                }
            }
        }
    }

    public static void Pause(string engineName)
    {
        lock (s_pausedEngines)
        {
            s_ePause = EnginePauseState.Paused;
            if (!s_pausedEngines.Contains(engineName))
            {
                s_pausedEngines.Add(engineName);
            }
        }
    }

    public static void Unpause()
    {
        lock (s_pausedEngines)
        {
            // In viewer mode AppClient is removed here at once, so it does not take the reload
            // path in ProcessTasks. All other paused engines remove themselves on their next tick.
            s_ePause = EnginePauseState.Unpausing;
            if (ViewerTagManager.IsRunning)
            {
                s_pausedEngines.Remove("AppClient");
            }
        }
    }

    public virtual bool ListensTagManagerChanges => false;

    public delegate void UpdateEventsDelegate(UpdateEventsEnum type, string docName, string alias, int position);
    public static UpdateEventsDelegate UpdateEventsEvent;

    /// <summary>
    /// Built lazily from EngineName and cached until Stopping clears it.
    /// </summary>
    public virtual IListenerRule ListenerRule => _listenerRule ??= new AbstractListenerRule(EngineName, "");

    private IListenerRule _listenerRule;

    private bool _loadDataTypesFiles;
}
