using ConfigSuite;
using ConfigSuite.Internationalization;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
#if WINDOWS
using System.Windows;
using System.Windows.Forms;
#endif
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.Security;
using Kernel.Tag;
#if WINDOWS
using MigratorVersionHelper;
#endif


namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        public void Application_Exit()
        {
            if (alreadyExit)
                return;

            //salvando patrimonio mais q tambem eh pq nao salva nada armazenado no patrimonio
            try
            {
                // Retentive data is saved first. Steps that may fail run on their own, so a failure
                // is logged and the remaining steps still run.
                RunExitStep(() => TagManager.SaveRetentive(forceSave: true, startCycleBackup: true));
                RunExitStep(() => Paths.FinalizeCacheThread());

                if (m_timerStop != null)
                {
                    m_timerStop.Dispose();
                    m_timerStop = null;
                }

                if (m_timerSystemTags != null)
                {
                    m_timerSystemTags.Dispose();
                    m_timerSystemTags = null;
                }

                if (m_timerClientsAlive != null)
                {
                    m_timerClientsAlive.Dispose();
                    m_timerClientsAlive = null;
                }

                if (m_timerClientsConnected != null)
                {
                    m_timerClientsConnected.Dispose();
                    m_timerClientsConnected = null;
                }

                if (m_timerLicense != null)
                {
                    m_timerLicense.Dispose();
                    m_timerLicense = null;
                }

                if (m_tGarbageCollector != null)
                {
                    m_tGarbageCollector.Dispose();
                    m_tGarbageCollector = null;
                }

#if WINDOWS
                if (m_oNotifyIcon != null)
                {
                    m_oNotifyIcon.Dispose();
                }
#endif

                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, RuntimeSource.System, StringTable.Runtime_Exiting);

                var i = _engines.Count;

                // Engines are stopped from the last in the list to the first.
                while (i > 0)
                {
                    i = i - 1;
                    RunExitStep(() => _engines[i].Stop());
                }

                if (_runningSignal != null)
                {
                    // Released only if the mutex is acquired within 1 ms. ReleaseMutex throws when
                    // the calling thread does not own it.
                    RunExitStep(() =>
                    {
                        if (_runningSignal.WaitOne(1))
                        {
                            _runningSignal.ReleaseMutex();
                        }
                    });

                }

                if (_singleInstance != null)
                {
                    //wait untill dispatchInvoke finished
                    RunExitStep(() =>
                    {
                        if (_singleInstance.WaitOne(10000))
                        {
                            _singleInstance.ReleaseMutex();
                        }
                    });
                }

                // Held while every process with this name is killed. Failures are ignored.
                lock (RuntimeConfiguration.Program._processLock)
                {
                    try
                    {
                        Process[] killProcess = Process.GetProcessesByName("uaPLUS");
                        Process[] processByName = killProcess;
                        for (int i1 = 0; i1 < processByName.Length; i1++)
                        {
                            processByName[i1].Kill();
                        }
                    }
                    catch (Exception) { }
                }

                RunExitStep(() => SecurityHandler.EnableTaskManager(true));
                RunExitStep(() => SecurityHandler.EnableTaskSwitch(true));

                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, RuntimeSource.System, StringTable.Runtime_Exited);

                Thread.Sleep(1000);

                RunExitStep(() => GrpcService.Program.StopServer());
                RunExitStep(() => WebAppServerApi.Program.StopServer());
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System, ex.ToString());
            }

            // Set even when a step above throws. A second call then returns at once; failed
            // steps have been logged and the others have still run.
            alreadyExit = true;
        }

        private void RunExitStep(Action step)
        {
            try
            {
                step();
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System, ex.ToString());
            }
        }

#if WINDOWS
        public bool CanKillRuntime
        {
            get
            {
                bool canKill = true;

                foreach (IEngine driver in _engines)
                {
                    // OPC DA engines are ignored here. Any other engine that is running blocks the
                    // kill. With no engines the result is true.
                    if (!(driver is OPCDAClientEngine.OPCDAEngine) && driver.IsRunning)
                    {
                        canKill = false;
                        break;
                    }
                }
                return canKill;
            }
        }
#endif

        private void StartEngineHandler(string engine)
        {
            // Only the first engine with a matching name is used. An unknown name is logged as a
            // warning and nothing starts.
            var driver = _engines.FirstOrDefault(f => f.EngineName == engine);
            if (driver != null)
                driver.Run(EngType.Threaded);
            else
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.System, string.Format(StringTable.RuntimeApp_StartUnknownEngine, engine));
        }

        private void StopEngineHandler(string engine)
        {
            var driver = _engines.FirstOrDefault(f => f.EngineName == engine);
            if (driver != null)
                driver.Stop();
            else
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.System, string.Format(StringTable.RuntimeApp_StopUnknownEngine, engine));
        }

        #region Error Handling

        private void StopAppHandler(string message)
        {
#if WINDOWS
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
            });
#endif
        }

        private void HandleErrorByOS(string message, string title, bool sync = false)
        {
            // With sync the dialog must be closed before the kill. Otherwise the kill proceeds
            // while the dialog shows on a pool thread.
#if WINDOWS
            if (sync) // wait
                WPFHelpers.Dialogs.CustomMessageBox.Show(message, title);
            else
                Task.Run(() => WPFHelpers.Dialogs.CustomMessageBox.Show(message, title)); // not sync
#endif

            KillRuntime(message, true, ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error);
        }

        #endregion
    }
}
