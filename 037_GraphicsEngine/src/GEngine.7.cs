/*
 * Starts and stops the engine in one of three modes and pumps its queued work. Client mode starts
 * a loop on its own thread that repeatedly runs event and task processing on the engine thread's
 * dispatcher, until Stop sets the watcher flag. Thread mode starts an STA background thread and
 * waits until it reports started. Server mode only signals starting. Stop uses the mode saved by
 * Run to choose its teardown.
 */
using System;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using ConfigSuite.ProjectSettings;
using Graphics;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Security;


namespace GraphicsEngine;

/// <summary>
/// GraphicsEngine
/// </summary>
public partial class GEngine : AbstractEngine, IGraphicsEngine
{
    #region Methods

        private void DispatcherLoop(object c)
        {
            // Invoke can throw TaskCanceledException when the dispatcher shuts down during a call,
            // and that exception ends the loop quietly.
            try
            {

             while (true)
             {
                 // Stop sets this flag in Client mode, so the loop ends on its next pass.
                 if (isWatcherActive) return;

                 // FromThread returns null while the thread has no dispatcher, so the pass skips
                 // processing instead of failing.
                 if (_thread != null
                     &&
                     Dispatcher.FromThread(_thread) != null
                     )
                     Dispatcher.FromThread(_thread).Invoke(DispatcherPriority.Send,
                         new Action(ProcessPendingWork));

                 Thread.Sleep(ProjectSettingsHandler.RefreshRate);
             }

            }catch(TaskCanceledException)
            {}
        }

        [SupportedOSPlatform("Windows7.0")]
        public override bool Run(EngType type)
        {
            // A repeated call returns true without starting anything again.
            if(IsRunning) return true;
            try
            {
                switch (type)
                {
                    case EngType.Client:
                        m_bIsRunning = true;
                        dataThread = new Thread(DispatcherLoop);
                        dataThread.Name = "GEngine DataThread";
                        dataThread.Start();
                        m_bIsStarting = true;
                        Starting();
                        break;
                    case EngType.Server:
                        m_bIsStarting = true;
                        Starting();
                        break;
                    case EngType.Thread:
                        m_bIsRunning = true;
                        _thread = new Thread(ThreadFunc);
                        _thread.Name = EngineName;
                        _thread.IsBackground = true;
                        _thread.SetApartmentState(ApartmentState.STA);
                        _thread.Start();
                        // Run does not return until the new thread sets _started, and it checks
                        // every 100 ms.
                        while (_started != true)
                            Thread.Sleep(100);

                        break;
                }

                // The mode is stored only when startup did not throw, and Stop reads it to pick
                // its teardown.
                _type = type;
            }
            catch (Exception err)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engine ,err);
            }

            // Startup errors are only logged, so the caller gets true either way.
            return true;
        }

        public override void Stop()
        {
            if (!IsRunning) return;

            EngType type = _type;
            switch(type)
            {
                case EngType.Client:
                    isWatcherActive = true;
                    dataThread = null;
                    Stopping();
                    break;
                case EngType.Thread:
                    if (_thread != null)
                    {
                        var dispatcher = Dispatcher.FromThread(_thread);
                        if (dispatcher != null)
                        {
                            dispatcher.InvokeShutdown();
                        }

                        // Clearing _started means a later Run in Thread mode waits again for the
                        // new thread.
                        _started = false;
                        _thread = null;
                    }
                    break;
                case EngType.Server:
                    Stopping();
                    break;
            }
            m_bIsRunning = false;
        }


        static GEngine()
        {
            m_bUpdateMTVDynamic = false;
            m_sTagToUpdate = "";
            isInitialized = false;
            isPaused = false;
        }

        private void RefreshTaskbarAccess()
        {
            // Unit-test runs skip saving the window state and changing taskbar access.
            if (ProjectSettingsHandler.IsUnitTest) return;

            if(graphicsManager.LoadedViews.Count > 0)
            {
                // Only the state of the first loaded view is saved.
                SaveWindowState(graphicsManager.LoadedViews.First());
            }
            
            UpdateTaskbarAccess(SecurityHandler.CanAccessTaskbar);
        }

        private void ProcessPendingWork()
        {
            // Each pass processes events before tasks.
            ProcessEvents();
            ProcessTasks();
        }

    #endregion

    }
