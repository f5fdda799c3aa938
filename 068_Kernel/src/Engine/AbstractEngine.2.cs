using System;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using ConfigSuite.ProjectSettings;
using Kernel.Tag;
using Kernel.Messages;
using Kernel.Helpers;
using System.Timers;
using ConfigSuite.Internationalization;
using System.Globalization;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;


namespace Kernel.Engine
{
	/// <summary>
	/// Summary description for AbstractEngine.
	/// </summary>
	public abstract class AbstractEngine : IEngine
	{
		/// <summary>
		/// This delegate is called by engines to send events.
		/// </summary>
		public delegate void UpdateEventsDelegate(UpdateEventsEnum type, string docName, string alias, int position);

		/// <summary>
		/// Collection of received events.
		/// </summary>
		protected LinkedList<IEvent> _receivedEvents;
		protected Thread _thread;
		protected EngType _type;
		private System.Timers.Timer _timer;
		private readonly object _tickLock = new object();
		protected bool _started;
		private FileSystemWatcher watcher;
		protected bool _reloadPending;
		protected bool _tagListChanged;
		private bool _printerInitPending;
		protected bool m_bIsRunning;
		protected bool m_bStarted;

		public bool IsStartingOPCDA = false;
		public bool IsStartingOPCUA = false;

		protected readonly AutoResetEvent _signal;
		protected string m_sWatchedExtension = "*.*";
		private int _savedVersion;

        /// <summary>
        /// This will be called when an engine starts.
        /// </summary>
        public static StartEngineDelegate StartEngine;

        /// <summary>
        /// This will be called when an engine stops.
        /// </summary>
        public static StopEngineDelegate StopEngine;

        /// <summary>
        /// This will be called when an engine restarts.
        /// </summary>
        public static RestartEngineDelegate RestartEngine;

        /// <summary>
        /// This will be called when the application wishes to stop all engines.
        /// </summary>
        public static StopAppDelegate StopApp;

		/// <summary>
		/// True when application paused.
		/// </summary>
		protected static EnginePauseState s_ePause = EnginePauseState.Running;

		/// <summary>
		/// List of paused engines.
		/// </summary>
		protected static List<string> s_pausedEngines = new List<string>();

		/// <summary>
		/// True when all engines have been started.
		/// </summary>
		public static bool AllEnginesStarted = false;

		/// <summary>
		/// True when the engine is being started.
		/// </summary>
		protected bool m_bIsStarting;

		/// <summary>
		/// This is the listener rule of this engine.
		/// </summary>
		private IListenerRule _listenerRule;

		/// <summary>
		/// Receives the update events sent by engines.
		/// </summary>
		public static UpdateEventsDelegate UpdateEventsEvent;

		/// <summary>
		/// True if data types files should be loaded.
		/// </summary>
		private bool _loadDataTypesFiles;

		/// <summary>
		/// The current pause state of the engines.
		/// </summary>
		public EnginePauseState EnginePauseState
		{
			get
			{
				return s_ePause;
			}
		}

		#region Base components

		/// <summary>
		/// Construct an AbstractEngine.
		/// </summary>
		public AbstractEngine()
			: this(false, true)
		{
			m_bIsRunning = false;
		}

		/// <summary>
		/// Construct an AbstractEngine.
		/// </summary>
        /// <param name="remote">True if the engine should get information remotely using .NET remoting.</param>
        /// <param name="loadDataTypesFiles">True if data types files should be loaded.</param>
		public AbstractEngine(bool remote, bool loadDataTypesFiles)
		{
			m_bIsRunning = false;
			watcher = new FileSystemWatcher();
			_receivedEvents = new LinkedList<IEvent>();
			_printerInitPending = false;
			_signal = new AutoResetEvent(false);
			m_bIsStarting = true;
			_loadDataTypesFiles = loadDataTypesFiles;

			// TagManager is set up here only for remote engines.
			if(remote)
				TagManager.Init(remote, _loadDataTypesFiles);

			// Every instance subscribes to the static RestartEngine delegate and never
			// unsubscribes. The delegate keeps each engine alive and calls every one of them, and
			// each engine filters by name.
			RestartEngine += new RestartEngineDelegate(RestartEngineHandler);
		}

		protected void Log(string msg)
		{
		}

		/// <summary>
		/// Called to set an event.
		/// </summary>
		/// <param name="ev">The event.</param>
		/// <returns>True if the event should not be removed from the service.</returns>
		public virtual bool SetEvent(IEvent ev)
		{
			try
			{
				lock (_receivedEvents)
				{
					_receivedEvents.AddLast(ev);
				}
			}
			catch
			{
			}

			return true;
		}

		/// <summary>
		/// Called to process the events.
		/// </summary>
		public virtual void ProcessEvents()
		{
			// While a pause is active, a listed engine leaves its queue untouched. Events keep
			// piling up until the pause ends.
			if(s_ePause != EnginePauseState.Running && s_pausedEngines.Contains(EngineName))
				return;

			List<IEvent> evs = null;

			try
			{
				IEvent ev = null;

				int i = 0;
				evs = new List<IEvent>();
				lock (_receivedEvents)
				{
					// The queue is copied and cleared under the lock, so SetEvent can keep adding
					// while OnEvent runs outside it. Events arriving during dispatch wait for the
					// next call.
					evs.AddRange(_receivedEvents);
					_receivedEvents.Clear();
				}
				
				for(i=0;i<evs.Count;i++)
				{
					try
					{
                        ev = evs[i];
                        OnEvent(ev);
                    }
					catch(Exception e)
					{
						// A failing event is cleared and logged, and the loop moves on. One bad
						// event does not drop the rest of the batch.
						if(ev != null)
							ev.Clear();
						RuntimeLogger.Log(MessageSeverity.Error, new MessageData(e, TrueEngineName));
					}
				}
			}
			finally
			{
				if(evs != null)
					evs.Clear();
			}
		}

		/// <summary>
		/// Main loop function for the thread.
		/// </summary>
		/// <param name="param"></param>
		protected virtual void ThreadFunc(object param)
		{
			System.Globalization.CultureInfo ci;

			// tem que setar a data e o timer antes de iniciar as engines pra evitar
			//erros de threads tentando mexer no campo DateTimeFormat do mesmo objeto
			//cultureInfo ao mesmo tempo.
			if(this.EngineName == "AppClient")
			{
				// The AppClient engine always uses en-US as its base culture. The project date and
				// time overrides below are still applied on top of it.
				ci = new System.Globalization.CultureInfo("en-US");
			}
			else
			{
				ci = ConfigSuite.Internationalization.InternationalizationHelper.GetCulture();
			}

			// Culture overrides apply only when both a culture and a project setting exist.
			// Otherwise the thread keeps its default culture.
			if(ci != null && ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting != null)
			{
				if(!string.IsNullOrEmpty(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateFormat))
				{
					ci.DateTimeFormat.ShortDatePattern = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateFormat;
				}

				if(!string.IsNullOrEmpty(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateSeparator))
				{
					ci.DateTimeFormat.DateSeparator = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateSeparator;
				}

				if(!string.IsNullOrEmpty(ConfigSuite.ProjectSettings.ProjectSettingsHandler.TimeFormat))
				{
					ci.DateTimeFormat.LongTimePattern = ConfigSuite.ProjectSettings.ProjectSettingsHandler.TimeFormat;
				}

				Thread.CurrentThread.CurrentUICulture = ci;
				Thread.CurrentThread.CurrentCulture = ci;
			}

			m_bIsRunning = true;
			m_bIsStarting = true;
			Starting();
			// Run's busy-wait polls this flag. If Starting throws, the flag never goes true and
			// Run gives up after its 120 s limit.
			_started = true;

            // Threaded engines poll every 100 ms, against 1000 ms for timed engines. The timer
            // callback runs on pool threads, not on this thread.
            _timer = new System.Timers.Timer();
            _timer.Interval = 100;
            _timer.Elapsed += new ElapsedEventHandler(TimerFunc);
            _timer.Enabled = true;
            
			// The thread parks here until Stop signals it. AutoResetEvent lets one Set release
			// exactly one wait, and Stopping runs on this thread after the timer is detached.
			_signal.WaitOne();

			if(_timer != null)
			{
				_timer.Enabled = false;
				_timer.Elapsed -= new ElapsedEventHandler(TimerFunc);

				_timer =  null;
			}

			Stopping();
		}

        void TimerFunc(object c, ElapsedEventArgs d)
        {
            // A tick that fires while the previous one still runs is skipped.
            if (!Monitor.TryEnter(_tickLock))
                return;

            try
            {
                ProcessTasks();
                ProcessEvents();
            }
            finally
            {
                Monitor.Exit(_tickLock);
            }
        }

		/// <summary>
		/// Starting virtual function.
		/// </summary>
		protected virtual void Starting()
		{
			m_bIsRunning = true;
			_savedVersion = TagManager.SavedVersion;

			// Viewer processes never watch the configuration folder.
			if(WatchedDirectory.Length != 0 && !ViewerTagManager.IsRunning)
			{
				string path = Paths.AppendProjectPath(WatchedDirectory);

				// É necessário o diretório pois o filewatcher do vista não
				// cria o diretório e disparava erros sem parar.
				if(!Directory.Exists(path))
					Directory.CreateDirectory(path);

				if(watcher == null)
					watcher = new FileSystemWatcher();

				watcher.Path = path;
				watcher.NotifyFilter = (NotifyFilters.Size | NotifyFilters.LastWrite);
				watcher.IncludeSubdirectories = true;
				watcher.Filter       = m_sWatchedExtension;
				// Stopping sets watcher to null, so each reload builds a new watcher and
				// subscribes this handler once.
				watcher.Changed += new FileSystemEventHandler(ConfigChanged);
				watcher.EnableRaisingEvents = true;
			}

			m_bStarted = true;
		}

		/// <summary>
		/// Called whenever the config file changes in disk.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event data.</param>
		protected virtual void ConfigChanged(object sender, FileSystemEventArgs e)
		{
			// Changes on disk during any pause are ignored, not deferred. They are not replayed
			// after Unpause.
			if(s_ePause != EnginePauseState.Running)
				return;

			if(s_pausedEngines.Contains(EngineName))
				return;

			// While an OPC client is starting up, changes it makes to its own files do not trigger
			// a reload.
			if(EngineName.Equals("OPC Client"))
			{
				if(IsStartingOPCDA == true)
					return;
			}
			else if(EngineName.Equals("OPC UA Client"))
			{
				if(IsStartingOPCUA == true)
					return;
			}

			_reloadPending = true;
		}

		/// <summary>
		/// Virtual function.
		/// </summary>
		protected virtual void Reloading()
		{
			// A reload is a full Stopping followed by Starting on the calling thread. The watcher
			// and listener rule are rebuilt in the process.
			Stopping();
			Starting();
		}

		/// <summary>
		/// Virtual function.
		/// </summary>
		protected virtual void Stopping()
		{
			try
			{
				if(WatchedDirectory != null && WatchedDirectory.Length != 0 && watcher != null)
				{
					watcher.EnableRaisingEvents = false;
					watcher.Changed -= new FileSystemEventHandler(ConfigChanged);
					watcher = null;
				}

				_listenerRule = null;
				m_bIsRunning = false;
			}
			catch
			{
			}
		}

		/// <summary>
		/// This method is called when the timer event is fired.
		/// If this engine is the tag manager, then this method will process the
		/// tasks in the queue.
		/// </summary>
		public virtual void ProcessTasks()
		{
			if(s_pausedEngines != null)
			{
				// The state is read once, so both checks below see the same value even if another
				// thread changes s_ePause.
				EnginePauseState state = s_ePause;

				lock (s_pausedEngines)
				if(state == EnginePauseState.Paused)
				{
					if(s_pausedEngines.Contains(EngineName))
						return;
				}
				else if(state == EnginePauseState.Unpausing)
				{
					if(s_pausedEngines.Contains(EngineName))
					{
						// The first unpause after start only clears the starting flag. Later
						// unpauses force a reload, but only if the save manager is running.
						if(m_bIsStarting == true)
							m_bIsStarting = false;
						else if(TagManager.IsSaveManagerRunning == true)
							_reloadPending = true;

						lock (s_pausedEngines)
						{
							s_pausedEngines.Remove(EngineName);
						} 
					}

					// The global state goes back to Running only once every paused engine has
					// removed itself. An engine that never ticks holds the state at Unpausing.
					if(s_pausedEngines.Count <= 0)
					{
						s_ePause = EnginePauseState.Running;
					}
				}
			}

			// A change in the tag saved version only resyncs _savedVersion here. Reloading is
			// called only for an explicit pending reload.
			if(_reloadPending == true || (_savedVersion != TagManager.SavedVersion && EnableReloadOnTagChange == true))
			{
				// Cleared before the reload, so a change seen while it runs asks for another one.
				if(_reloadPending == true)
				{
					_reloadPending = false;
					Reloading();
				}

				_savedVersion = TagManager.SavedVersion;
			}

			if(_tagListChanged)
			{
				Reloading();
				_tagListChanged = false;
			}

			// _reloadPending was cleared just above, so this branch can only run if it was set
			// again meanwhile.
			if(_reloadPending == true && _printerInitPending == true)
			{
				TagManager.Reset();
				TagManager.Init(true, _loadDataTypesFiles);
			}
		}

		/// <summary>
		/// False if the engine does not want events to be re-generated when the service is reloaded
		/// </summary>
		protected virtual bool EnableReloadOnTagChange { get { return true; } }

		#endregion

		#region Public Interface

		/// <summary>
		/// This engine might be a counterpart to another engine, like Panel and Manager.
		/// This names the counterpart.
		/// </summary>
		public virtual string TrueEngineName { get { return EngineName; } }

		/// <summary>
		/// This name identifies this type of engine externally.
		/// </summary>
		public abstract string EngineName { get; }

		/// <summary>
		/// Watching the directory.
		/// </summary>
		protected virtual string WatchedDirectory
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Call this function in order to execute the engine.
		/// </summary>
		/// <returns>True if the initialization returned true.</returns>
		public virtual bool Run(EngType type)
		{
			// Calling Run again on a running engine returns at once, without a restart.
			if(IsRunning) 
				return true;

			try
			{
				switch(type)
				{
					case EngType.Passive:
						m_bIsStarting = true;
						Starting();
						m_bIsRunning = true;
						break;
					case EngType.Timed:
						m_bIsRunning = true;

						_timer = new System.Timers.Timer();
						_timer.Interval = 1000;
						_timer.Elapsed += new ElapsedEventHandler(TimerFunc);
						_timer.Enabled = true;

						m_bIsStarting = true;
						Starting();
						break;
					case EngType.Threaded:
					case EngType.LnxThreaded:
						m_bIsRunning = true;

						_thread = new Thread(new ParameterizedThreadStart(this.ThreadFunc));
						_thread.Name = EngineName;

						// STA is set only on Windows NT platforms. Elsewhere the thread keeps its
						// default apartment.
						if(Environment.OSVersion.Platform == PlatformID.Win32NT)
							_thread.SetApartmentState(ApartmentState.STA);

						_thread.IsBackground = true;
						_thread.Start();

						Stopwatch watch = new Stopwatch();
						watch.Start();

						// This waits at most 120000 ms, polling every 100 ms, for ThreadFunc to
						// finish Starting. If the limit passes, the exception below is logged and
						// Run returns false.
						while(!_started && watch.ElapsedMilliseconds < 120000)
						{
							Thread.Sleep(100);
						}

						watch.Stop();

						if(!_started)
							throw new Exception($"The runtime tried to start the {EngineName} engine within {watch.ElapsedMilliseconds / 1000:F2} seconds but failed due to an unexpected error.");

						break;

					default:
						break;
				}

				_type = type;
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, ex);
				m_bIsRunning = false;
				return false;
			}

			// Reached only when the start did not throw.
			return true;
		}

		/// <summary>
		/// Call this function to shutdown the engine.
		/// </summary>
		public virtual void Stop()
		{
			if(!IsRunning) return;

			// The engine type is taken from the last successful Run. Stopping a Timed engine also
			// needs _timer to be non-null here.
			EngType type = _type;

			switch(type)
			{
				case EngType.Timed:
					_timer.Elapsed -= new ElapsedEventHandler(TimerFunc);
					_timer.Dispose();
					_timer =  null;
					Stopping();
					break;
				case EngType.Threaded:
				case EngType.LnxThreaded:
					if(_thread != null)
					{
						// This wakes ThreadFunc, which then runs Stopping on the engine thread.
						// Stop does not wait for that to finish.
						_signal.Set();
						_thread = null;
						_started = false;
					}
					break;
				case EngType.Passive:
					Stopping();
					break;
				default:
					break;
			}

			m_bIsRunning = false;
		}

		/// <summary>
		/// Called when a new event is ready to be processed.
		/// </summary>
		/// <param name="ev">The event.</param>
		public virtual void OnEvent(IEvent ev)
		{
			if(ev.Handler != null)
			{
				ev.Handler.ProcessEvent(ev);
			}
		}

		/// <summary>
		/// Create an event used for this engine.
		/// </summary>
		/// <param name="type">The type of event.</param>
		/// <param name="tagEventType">True if the event is for an accumulated event.</param>
		/// <returns>The event.</returns>
		public virtual IEvent CreateEvent(EngEventType type, TagEventType tagEventType = TagEventType.Asynchronous)
		{
			if ((type == EngEventType.Simple))
				return new SimpleTagEvent(this, tagEventType);

			if (type == EngEventType.Accumulated)
				return new SimpleTagEvent(this, tagEventType);

			return null;
		}

		/// <summary>
		/// True if the engine is running.
		/// </summary>
		public bool IsRunning
		{
			get
			{
				return m_bIsRunning;
			}
		}

		/// <summary>
		/// True if the engine is running.
		/// </summary>
		public bool Started
		{
			get
			{
				return m_bStarted;
			}
		}

		/// <summary>
		/// True if the engine should reload pending data after the reload has finished.
		/// </summary>
		public bool ReloadPending
		{
			get
			{
				return _reloadPending;
			}
		}

		/// <summary>
		/// Returns true if this engine can be configured to start by the engines tab.
		/// </summary>
		/// <returns>True if this engine can be configured to start by the engines tab.</returns>
		public bool IsCommEngine()
		{
			return (EngineName == "Driver" ||
					EngineName == "OPC Client" ||
					EngineName == "OPC UA Client" ||
					EngineName == "Database");
		}

		///<summary>
		///True if engine sync update
		///</summary>
		public virtual bool IsSyncUpdate { get { return false; } }

		/// <summary>
		/// Notifies the client that an engine should start.
		/// </summary>
		/// <param name="engine">Engine name.</param>
		public static void OnStartEngine(string engine)
		{
			if(StartEngine != null)
			{
				StartEngine(engine);
			}
		}

		/// <summary>
		/// Notifies the client that an engine should stop.
		/// </summary>
		/// <param name="engine">Engine name.</param>
		public static void OnStopEngine(string engine)
		{
			if(StopEngine != null)
			{
				StopEngine(engine);
			}
		}

		/// <summary>
		/// Notifies the client that the application is about to shutdown.
		/// </summary>
		public static void OnStopApp(string message)
		{
			if(StopApp != null)
			{
				StopApp(message);
			}
		}

		/// <summary>
		/// Notifies the client that an engine should restart.
		/// </summary>
		/// <param name="engine">Engine name.</param>
		public static void OnRestartEngine(string engine)
		{
			if(RestartEngine != null)
			{
				RestartEngine(engine);
			}
		}

		/// <summary>
		/// Restart an engine.
		/// </summary>
		/// <param name="engine">Engine name.</param>
		protected virtual void RestartEngineHandler(string engine)
		{
			if(engine == EngineName || engine == TrueEngineName)
			{
				_reloadPending = true;
			}
		}

		#endregion

		#region Statics

		/// <summary>
		/// Pause all engines.
		/// </summary>
		public static void Pause()
		{
			// Each name is added only if absent, so repeated Pause calls leave no duplicates. The
			// names listed differ between the viewer and the service process.
			List<string> l = s_pausedEngines;

			if(l == null)
				return;

			lock (l)
			{
				s_ePause = EnginePauseState.Paused;

				if(ViewerTagManager.IsRunning)
				{
					if(!s_pausedEngines.Contains("AppClient"))
						s_pausedEngines.Add("AppClient");

					if(!s_pausedEngines.Contains("Graphics"))
						s_pausedEngines.Add("Graphics");
				}
				else
				{
					if(!s_pausedEngines.Contains("Service"))
						s_pausedEngines.Add("Service");

					if(!s_pausedEngines.Contains("Tunneling"))
						s_pausedEngines.Add("Tunneling");

					if(!s_pausedEngines.Contains("Trigger"))
						s_pausedEngines.Add("Trigger");

					if(!s_pausedEngines.Contains("OPC Client"))
				 		s_pausedEngines.Add("OPC Client");

					if(!s_pausedEngines.Contains("History"))
						s_pausedEngines.Add("History");

					if(!s_pausedEngines.Contains("Simulation"))
						s_pausedEngines.Add("Simulation");

					if(!s_pausedEngines.Contains("Database"))
						s_pausedEngines.Add("Database");
				}
			}
		}

		/// <summary>
		/// Pause this engine.
		/// </summary>
		public static void Pause(string engineName)
		{
			List<string> l = s_pausedEngines;

			if(l == null)
				return;

			lock (l)
			{
				if(!s_pausedEngines.Contains(engineName))
					s_pausedEngines.Add(engineName);
 
 				s_ePause = EnginePauseState.Paused;
			}
		}

		/// <summary>
		/// Start all engines.
		/// </summary>
		public static void Unpause()
		{
			List<string> l = s_pausedEngines;

			if(l == null)
				return;

			// Only AppClient is removed here. Every other paused engine removes itself on its next
			// ProcessTasks tick.
			s_ePause = EnginePauseState.Unpausing;

			if(ViewerTagManager.IsRunning)
			{
				lock (l)
				{
					if(s_pausedEngines.Contains("AppClient"))
						s_pausedEngines.Remove("AppClient");
				}
			}
		}

		#endregion

		/// <summary>
		/// Enable receiving events when tags replicate changes.
		/// </summary>
		public virtual bool ListensTagManagerChanges { get { return false; } }

		/// <summary>
		/// The listener rule of this engine.
		/// </summary>
		public virtual IListenerRule ListenerRule
		{
			get
			{
				// The rule is created lazily. Stopping clears it, so a new one is built after each
				// reload.
				if(_listenerRule == null)
					_listenerRule = new AbstractListenerRule(EngineName, "");

				return _listenerRule;
			}
		}
	}
}
