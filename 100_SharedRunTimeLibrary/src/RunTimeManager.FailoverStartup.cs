/*
 * Starts the runtime in failover mode in two phases. FailoverApplicationStartup registers the
 * discrepancy callbacks on the gRPC master listener, runs only the communication engines
 * (simulation, database, driver) and, when OPC UA is enabled, relaunches the helper executable.
 * ProjectSaved later reinitialises the tag manager and runs every other engine.
 * IsCommunicationEngine is the single test both loops use with opposite outcomes, so they split
 * _engines between them. CheckAllEnginesStarted polls that same list and publishes the result
 * through AbstractEngine.AllEnginesStarted.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using DatabaseEngine;
using DriverEngine;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Security;
using Kernel.Tag;
using SimulationEngine;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Editors.Controls;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        private void FailoverApplicationStartup()
        {
            // The discrepancy callbacks are registered before any engine runs, so a master request
            // can be answered as soon as communication starts.
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantHistory(GetDiscrepantHistory);
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantAlarm(GetDiscrepantAlarm);
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantEvent(GetDiscrepantEvent);

            foreach (var engine in _engines)
            {
                // Engines failing this test are skipped here and started later by ProjectSaved.
                if (!IsCommunicationEngine(engine))
                {
                    continue;
                }

                engine.Run(EngType.LnxThreaded);
            }
            Program.IsRuntime = true;

            // Running instances of the helper process are killed under the shared process lock, so
            // a start made under the same lock cannot interleave with the kill.
            string lockObject = Program._processLock;
            lock (lockObject)
            {
                try
                {
                    var uaPlusProcess = Process.GetProcessesByName("uaPLUS");
                    if (uaPlusProcess != null && uaPlusProcess.Length > 0)
                    {
                        foreach (var t in uaPlusProcess)
                            t?.Kill();
                    }
                }
                catch
                {
                }
            }

            if (ProjectSettingsHandler.UseOPCUA)
            {
                // The executable is looked up in the install folder, not the working directory.
                string path = Paths.FormPath(Paths.InstallPath, "uaPLUS.Net4.exe");

                if (File.Exists(path))
                {
                    var startInfo = new ProcessStartInfo(path);
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    startInfo.UseShellExecute = true;
                    startInfo.CreateNoWindow = true;
                    lockObject = Program._processLock;
                    lock (lockObject)
                    {
                        var process = new Process { StartInfo = startInfo };
                        process.Start();
                    }
                }
                else
                {
                    string message = String.Format(StringTable.uaPlusError, path);
                    Console.ForegroundColor = ConsoleColor.DarkRed;
                    Console.WriteLine(message);
                    Console.ResetColor();
                    // Returning here also skips the Runtime_Started log entry.
                    return;
                }
            }

            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, StringTable.Runtime_Started);
        }

        private bool IsCommunicationEngine(IEngine engine)
        {
            if (engine is SimulationEngine.SimEngine)
            {
                return true;
            }

            if (engine is DatabaseEngine.DBEngine)
            {
                return true;
            }

            if (engine is DriverEngine.DriverEngine)
            {
                return true;
            }

            // Any other engine type counts as non-communication.
            return false;
        }

        
        private async void CheckAllEnginesStartedAsync()
        {
            await System.Threading.Tasks.Task.Run(() =>
            {
                CheckAllEnginesStarted();
            });
        }

        private void CheckAllEnginesStarted()
        {
            // When _engines is empty the flag stays true and the loop exits after one pass.
            bool allStarted = false;
            while (!allStarted)
            {
                allStarted = true;
                foreach (var engine in _engines)
                {
                    if (!engine.Started)
                    {
                        allStarted = false;
                        // One unstarted engine is enough to fail this pass, so the remaining
                        // engines need not be checked.
                        break;
                    }
                }
                // Published on every pass, so readers may see false many times before it becomes
                // true.
                Kernel.Engine.AbstractEngine.AllEnginesStarted = allStarted;
                // Polls every 10 ms until all engines report Started.
                Thread.Sleep(10);
            }
            UpdateSplash(0, "All engines have been started.");
        }

        public void ProjectSaved()
        {
            EnableVerifyRedundancyTime();

            // PermissionHandler sees this flag set only while TagManager.Init runs.
            Kernel.Security.PermissionHandler.IsInitializingTagManager = true;            
            TagManager.Init(false, true);
            Kernel.Security.PermissionHandler.IsInitializingTagManager = false;

            // The tag picker is fed after Init, so it receives the freshly built managers.
            TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(TagManager.Managers, null, null);
            GrpcService.Services.MasterListenerService.RegisterOnActivateRedundancy(LoadRedundancyHistory);
            GrpcService.Services.MasterListenerService.UnregisterOnActivateRedundancy(UnloadRedundancyHistory);
        
            {
                foreach (var engine in _engines)
                {
                    if (IsCommunicationEngine(engine))
                    {
                        continue;
                    }

                    // Runs exactly the engines FailoverApplicationStartup skipped.
                    engine.Run(EngType.LnxThreaded);
                }
            }

			WebAppServerApi.WebApiServer.FinalizeWebApiServer();

            SetSystemTags(false, true, false, false);
		}
    }
}
