/*
 * Handles redundancy switchover, a memory watchdog loop and the timer and dispatcher callbacks for
 * this part of the runtime manager. SwitchOver stops the redundancy server and pulls the latest
 * tag values through GetTagValues. It then registers this machine as master and writes its
 * identity into system tags. worker_DoWork checks memory once a second and arms a one-shot timer,
 * whose callback hands StopClock to the UI dispatcher. The remaining callbacks ignore their state
 * argument, and Dispatcher_ShutdownStarted disposes two timers before running the exit routine.
 */
using ConfigSuite.ProjectSettings;
using ConfigSuite.Resources;
using Editors;
using Editors.ActionsEditor;
using FunctionLibrary;
using Kernel;
using Kernel.Helpers;
using Kernel.ProjectInfo;
using Kernel.Security;
using Kernel.Tag;
using LogicalConversion;
using MigratorControl;
using MigratorVersion;
using ReportEngine.Manager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using ConfigSuite.Configuration;
using ConfigSuite.Defaults;
using ConfigSuite.Exceptions;
using ConfigSuite.Internationalization;
using ConfigSuite.Users;
using Drivers;
using Kernel.AppClient;
using Kernel.AppClient.Exceptions;
using Kernel.AppClient.VXL;
using Kernel.Data;
using Kernel.Data.History;
using Kernel.Data.Record;
using Kernel.Data.Recordset;
using Kernel.Dependences;
using Kernel.Devices;
using Kernel.EventManager;
using Kernel.Helpers.RecipesCSV;
using Kernel.Licensing;
using Kernel.Messages;
using Kernel.Migrator;
using Kernel.Migrator.Versions.Upgrade11;
using Kernel.Migrator.Versions.Upgrade12;
using Kernel.Migrator.Versions.Upgrade30;
using Kernel.Migrator.Versions.Upgrade31;
using Kernel.Migrator.Versions.Upgrade33;
using Kernel.Migrator.Versions.Upgrade40;
using Kernel.Migrator.Versions.Upgrade41;
using Kernel.Migrator.Versions.Upgrade410;
using Kernel.Migrator.Versions.Upgrade411;
using Kernel.Reports;
using Kernel.ReportsTemplate;
using Kernel.Repository.Templates;
using Kernel.SimulationTable;
using Kernel.TagsGroup;
using Kernel.WrapperTypes;
using Kernel.WrapperTypes.Base;
using LogicInjector;
using LogicInjector.Tasks.Communication;
using Optimization.Optimization;
using TunnelingManager.Managers;
using TunnelingManager.Tunnelings;
using Kernel.ParametrosConfig;
using Kernel.Security.specContainer;
using System.Collections.Concurrent;
using System.Reflection;
using System.Linq;
using Communications.Communications.COM.Disconnection;
using ConfigSuite.Configuration.TCPServer;
using Communications.Communications;
using DriverEngine.DriverItem;
using Communications.Communications.Ethernet.Connections;
using OPCGate;
using OPCGate.Client.Interfaces;
using SimulationEngine.SimulationTable;
using Kernel.Simulation;
using VXLEngine.Interfaces.Assets;
using ConfigSuite.Utils;
using LogicalConversion.WrapperTypes;
using DriverEngine.DriverItem.Tags;
using LicenseControl;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using ReportEngine;
using RuleBasedSystemAdvancedEngine.AdvancedEditor;
using RemoteFileEngine.Core;
using RuleBasedSystemAdvancedEngine;
using WPFHelpers;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        /// <summary>
        /// Copies the property values returned by Client.SendTagValues into local tags. Entries are
        /// skipped silently when the outer key or inner dictionary is null, when no tag matches, or
        /// when GetProperty returns null for a property name.
        /// </summary>
        private void GetTagValues()
        {
            Dictionary<string, Dictionary<string, string>> dictionary = Client.SendTagValues();
            if (dictionary != null)
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> pair in dictionary)
                {

                    if (pair.Key != null)
                    {
                        // Keeps only the text after the last '/' and prefixes '@', so "a/b/Level"
                        // looks up "@Level". A key with no '/' is used whole, because LastIndexOf
                        // returns -1 and Substring(0) returns the full string.
                        ITag tag = TagManager.GetITag("@" + pair.Key.Substring(pair.Key.LastIndexOf('/') + 1));
                        if (tag != null)
                        {
                            if (pair.Value != null)
                            {
                                foreach (KeyValuePair<string, string> VARPair in pair.Value)
                                {

                                    ITagProperty prop = tag.GetProperty(tag.GetPropertyIndex(VARPair.Key));
                                    if (prop != null)
                                        prop.Value = VARPair.Value;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The order matters here. The redundancy server is stopped first, and its returned time is
        /// kept in dtActivateRedundancyTime. Tag values are then pulled so local tags hold current
        /// data before this machine becomes master.
        /// </summary>
        void SwitchOver(ProjectInfo proj, bool sameProject)
        {
            ITag tag = null;
            dtActivateRedundancyTime = Client.StopRedundancyServer(!sameProject);
            GetTagValues();
            String pIP = NetworkHelper.GetRedundancyLocalIp();

            // Uses Server1 from the current project settings, or the local redundancy IP when
            // Server1 is null or empty. int.Parse throws if RedundancyPort is not a number, and
            // the tags below are then never written.
            Client.SetMasterServer(proj, string.IsNullOrEmpty(ProjectSettingsHandler.CurrentProjectSetting.Server1) ? pIP : ProjectSettingsHandler.CurrentProjectSetting.Server1, int.Parse(RedundancyHelper.RedundancyPort));

            // Taken once, so RedundancyActivatedTime records the moment of switchover.
            DateTime dt = DateTime.Now;
            tag = TagManager.GetSystemTag("RedundancyActivated");

            if (tag != null)
            {
                tag.Value.Value = true;

            }
            tag = TagManager.GetSystemTag("RedundancyActivatedTime");

            if (tag != null)
            {
                tag.Value.Value = dt;

            }

            tag = TagManager.GetSystemTag("ActiveMachine");
            if (tag != null)
            {
                // Written as "<ip>/<machine name>", using the same local redundancy IP shown in
                // MachineIP.
                tag.Value.Value = string.Format("{0}/{1}", pIP, System.Environment.MachineName);
            }

            tag = TagManager.GetSystemTag("MachineName");
            if (tag != null)
            {
                tag.Value.Value = string.Format("{0}", System.Environment.MachineName);
            }

            tag = TagManager.GetSystemTag("MachineIP");

            if (tag != null)
                tag.Value.Value = string.Format("{0}", pIP);

            // Cleared last, after the master registration and system tags are updated.
            RedundancyHelper.IsRedundancyServer = false;
        }

        /// <summary>
        /// Runs until ConfigHelper.threadState turns false, and skips the memory check while
        /// threadStateMessage is true. The Clock null check keeps the countdown from restarting
        /// each second while memory stays high.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (ConfigHelper.threadState)
            {
                if (ConfigHelper.threadStateMessage == false)
                {
                    PerformanceInfo.GetCpuUsage();
                    if (PerformanceInfo.GetMemoryOccupiedPercent() > 95)
                    {
                        if (Clock == null)
                        {
                            Clock = new Timer(ShutdownApp);
                            // A due time of timeToCloseApp with an infinite period makes the timer
                            // fire once.
                            Clock.Change(timeToCloseApp, Timeout.Infinite);
                        }
                    }
                    else if (Clock != null)
                    {
                        // Memory at or below 95% cancels the pending shutdown, and nulling Clock
                        // lets a later spike start a fresh countdown.
                        Clock.Dispose();
                        Clock = null;
                    }
                }

                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Timer callbacks run on a thread-pool thread, so StopClock is queued to the UI dispatcher
        /// with BeginInvoke instead of being called directly.
        /// </summary>
        private void ShutdownApp(object state)
        {
            Application.Current.Dispatcher.BeginInvoke(new System.Action(StopClock));
        }

        #region Events


        /// <summary>
        /// Always returns false, so this handler never allows a new tag to be created.
        /// </summary>
        bool TagPicker_CanCreateNewTag()
        {
            return false;
        }

        private string LogicalHelper_UserFunctionCallEvent(string code)
        {
            return FunctionLibraryManager.ParseUserFunctionCall(code);
        }

        /// <summary>
        /// The stop timer and system-tag timer are disposed and nulled before exit so neither can
        /// fire during shutdown. The cast yields null unless e really is an ExitEventArgs, which
        /// Application_Exit tolerates because it ignores its arguments.
        /// </summary>
        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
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
            Application_Exit(sender, e as ExitEventArgs);
        }
        #endregion

        /// <summary>
        /// Waits up to 100 ms for _runningSignal. If the mutex is acquired it is released at once
        /// and nothing else happens. If it is not acquired, the dispatcher is shut down.
        /// </summary>
        private void checkOnMutex(object param)
        {
            if (_runningSignal.WaitOne(100))
            {
                _runningSignal.ReleaseMutex();
            }
            else
            {
                bool http = false;
                // When a project setting is loaded, shutdown also requires
                // PermissionHandler.CanShutdownApp to return true. With no setting loaded,
                // shutdown happens unconditionally.
                if (ProjectSettingsHandler.CurrentProjectSetting != null)
                {
                    http = true;
                }

                if (http == true) //runtime HTTP
                {
                    if (Kernel.Security.PermissionHandler.CanShutdownApp())
                    {
                        Application.Current.Dispatcher.InvokeShutdown();
                    }
                }
                else
                {
                    Application.Current.Dispatcher.InvokeShutdown();
                }
            }
        }

        private void VerifyClientsAlive(object param)
        {
            Kernel.ProjectInfo.LicenseInfo.tryRemoveViewerConnected();
        }

        private void CheckClientsConnected(object param)
        {
            // The list is read on each call, and passing false selects one of the
            // GetConnectedViewers modes.
            List<string> vClients = Kernel.ProjectInfo.LicenseInfo.GetConnectedViewers(false);
            if (vClients.Count != 0)
            {
                string strDebug;
                strDebug = string.Format(StringTable.CheckClientsConnected_Debug2, vClients.Count);
                
                // The header carries the viewer count, and each viewer name follows on its own
                // line.
                foreach (string client in vClients)
                    strDebug = strDebug + "\n" + client;
                RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, RuntimeSource.APP_SERVER, strDebug);
            }
            else
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, RuntimeSource.APP_SERVER, StringTable.CheckClientsConnected_Debug0);
            }
        }

        private void timerTagsTime(object param)
        {
            // Passes true only for the first of the four SetSystemTags flags.
            SetSystemTags(true, false, false, false);
        }

        /// <summary>
        /// Ignores sender and e and runs the parameterless Application_Exit overload.
        /// </summary>
        public void Application_Exit(object sender, ExitEventArgs e)
        {
            Application_Exit();
        }
    }
}
