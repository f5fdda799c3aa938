/*
 * Starts engines after a project save or when this node becomes the standby server, polls until
 * every engine reports started, forwards events to the peer server, and promotes this node to
 * active when its partner goes offline. ProjectSaved and OnStandBy both run only the engines that
 * IsCommunicationEngine rejects, in RUNTIME mode. OnStandBy also starts a background poll that
 * publishes AbstractEngine.AllEnginesStarted. StartRedundancyAlone clears the redundancy system
 * tags and, if this node was the redundancy server, activates the runtime and fills in the machine
 * identity tags.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommandLibrary;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DatabaseEngine;
using DriverEngine;
using Editors.Controls;
using GrpcService.Services;
using GrpcService.Writer;
using HistoryEngine;
using ImportExport;
using Kernel;
using Kernel.Alarm;
using Kernel.Chart;
using Kernel.Clients;
using Kernel.Driver;
using Kernel.Engine;
using Kernel.Events;
using Kernel.Exceptions;
using Kernel.Files;
using Kernel.Graphics;
using Kernel.Helpers;
using Kernel.Logger;
using Kernel.Messages;
using Kernel.NameTagServer;
using Kernel.OPCUACore.Certificates;
using Kernel.RedundancyServices;
using Kernel.RedundancyServices.Helpers;
using Kernel.Security;
using Kernel.Snapshot;
using Kernel.Tag;
using Kernel.TimerJob;
using Kernel.TimerJobs;
using Kernel.Utilities;
using OPCDAClientEngine;
using OPCUAClientEngine;
using OPCUAServerEngine;
using ReportEngine;
using ReportEngine.Report;
using RunTimeLibrary.FilesLoaders;
using ScriptEngine;
using Simulator.DataSimulators;
using SimulationEngine;
using System.Threading.Tasks;
using System.Reflection.Emit;
using Microsoft.Win32;
using System.Security.Cryptography;
using EventsEngine;
using Export;
using RecipeEditor;
using RecipeEngine;
using RuleBasedSystemAdvancedEngine;
using AlarmsEngine;
using Editors;
using Kernel.Utilities.Recipe;
using VXLEngine;
using WpfToolkit.Controls;
using ConfigSuite.Xml;
using Newtonsoft.Json.Linq;
using TunnelingEngine;
using FunctionLibrary;
using RunTimeLibrary.Workers;
using ConfigSuite.SimpleTag;
using AlarmsEditor;
using TagsGroupEditor.Util;
using WebAppServerApi;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        /// <summary>
        /// Returns true for the six listed engine types, so ProjectSaved and OnStandBy leave them
        /// out of their Run loops.
        /// </summary>
        private bool IsCommunicationEngine(IEngine engine)
        {
            return engine is DatabaseEngine.DBEngine || engine is DriverEngine.DriverEngine || engine is OPCDAEngine
                   || engine is OPCUAClientEngine.OPCUAClientEngine || engine is SimEngine || engine is VXLEngine.VXLEngine;
        }

        /// <summary>
        /// The caller does not await this, so OnStandBy returns at once while the polling loop runs
        /// on a thread-pool thread.
        /// </summary>
        private async void CheckAllEnginesStartedAsync()
        {
            await Task.Run(() => CheckAllEnginesStarted());
        }

        private void CheckAllEnginesStarted()
        {
            bool allEnginesStarted;

            do
            {
                // Each pass assumes success, then stops at the first engine whose Started is still
                // false.
                allEnginesStarted = true;

                foreach (IEngine engine in _engines)
                {
                    if (!engine.Started)
                    {
                        allEnginesStarted = false;
                        break;
                    }
                }

                // The static flag is written on every pass, so readers see false until the last
                // engine has started. With an empty _engines the first pass writes true and the
                // loop ends.
                AbstractEngine.AllEnginesStarted = allEnginesStarted;

                // Passes are spaced 10 ms apart. The loop has no timeout and exits only once every
                // engine reports Started.
                Thread.Sleep(10);
            }
            while (!allEnginesStarted);

            UpdateSplash(0, "All engines have been started.");
        }

        public void ProjectSaved()
        {
            EnableVerifyRedundancyTime();

            // The flag is raised only around TagManager.Init, so permission handling can tell that
            // tag initialisation is under way.
            PermissionHandler.IsInitializingTagManager = true;

            TagManager.Init(false, true);
            PermissionHandler.IsInitializingTagManager = false;
            TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(TagManager.Managers, null, null);

            TagPicker.CanCreateNewTag += TagPicker_CanCreateNewTag;

            // FAULT TOLERANCE
            MasterListenerService.RegisterOnActivateRedundancy(LoadRedundancyHistory);
            // Activating redundancy will now call LoadRedundancyHistory, and
            // UnloadRedundancyHistory is removed from that same notification.
            MasterListenerService.UnregisterOnActivateRedundancy(UnloadRedundancyHistory);
            // FAULT TOLERANCE

            foreach (IEngine engine in _engines)
            {
                if (!IsCommunicationEngine(engine))
                {
                    engine.Run(EngType.RUNTIME);
                }
            }

            WebApiServer.FinalizeWebApiServer();

            // Only runtimeChanges is passed as true, so only runtime-related system tags are
            // refreshed after a save.
            SetSystemTags(programChanges: false,
                runtimeChanges: true,
                timeZoneChanges: false,
                activeMachineChanges: false);
        }

        public void OnStandBy()
        {
            bool runEngines;
            
            // The license is checked only until a call succeeds. If the check fails, the flag
            // stays false, no engine runs, and the next call checks again.
            if (!_alreadyCheckedRedundancyLicense)
            {
                runEngines = CheckRedundancyLicense();
            }
            else
            {
                runEngines = true;
            }

            if (runEngines)
            {
                RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.STANDBYSERVER;
                RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.STANDBY);

                foreach (IEngine engine in _engines)
                {
                    if (!IsCommunicationEngine(engine))
                    {
                        engine.Run(EngType.RUNTIME);
                    }
                }

                // Tag groups are filled after the engines are started and before the started-poll
                // begins.
                TagsGroupUtil.PopulateTagsGroupDic();
                CheckAllEnginesStartedAsync();

                _alreadyCheckedRedundancyLicense = true;
            }
        }

        #region Set Event

        private void OnSetEvent(EventItem eventItem)
        {
            // Events are forwarded only by the active server of a redundant project. A client is
            // built per event for the other server's IP and is closed in finally even if setEvent
            // throws.
            if (RedundancyHelper.ServerStatus != RedundancyHelper.StatusOfServer.ACTIVESERVER)
            {
                return;
            }

            if (!ProjectSettingsHandler.IsAppRedundant)
            {
                return;
            }

            AlarmServiceClients alarmService = new AlarmServiceClients(GetOtherServerIP());
            try
            {
                alarmService.setEvent(eventItem);
            }
            finally
            {
                alarmService.Close();
            }
        }

        #endregion

        #region Redundancy

        public void StartRedundancyAlone()
        {
            ITag tag;

            // Runs when the partner server is reported offline. Each system tag is looked up by
            // name and skipped if it is not found.
            Kernel.Helpers.RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING,
                       RuntimeSource.RUNTIME,
                       StringTable.Redundancy_ServerOffline);

            tag = TagManager.GetSystemTag("RedundancyActivated");
            if (tag != null)
            {
                tag.Value.Value = false;
            }

            tag = TagManager.GetSystemTag("RedundancyActivatedTime");
            if (tag != null)
            {
                // A DateTime of zero ticks equals DateTime.MinValue, which clears the activation
                // time.
                tag.Value.Value = new DateTime(0);
            }

            // Only a node flagged as redundancy server is promoted. The flag is cleared first,
            // then the runtime is activated.
            if (RedundancyHelper.IsRedundancyServer)
            {
                RedundancyHelper.IsRedundancyServer = false;

                ActivateRedundancyRuntime();

                string ip = NetworkHelper.GetRedundancyLocalIp();

                tag = TagManager.GetSystemTag("ActiveMachine");
                if (tag != null)
                {
                    // ActiveMachine holds the local redundancy IP and the machine name joined by a
                    // slash.
                    tag.Value.Value = string.Format("{0}/{1}", ip, Environment.MachineName);
                }

                tag = TagManager.GetSystemTag("MachineName");
                if (tag != null)
                {
                    tag.Value.Value = string.Format("{0}", Environment.MachineName);
                }

                tag = TagManager.GetSystemTag("MachineIP");
                if (tag != null)
                {
                    tag.Value.Value = string.Format("{0}", ip);
                }

                tag = TagManager.GetSystemTag("ActivatedTime");
                if (tag != null)
                {
                    tag.Value.Value = DateTime.Now;
                }

                RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.ACTIVESERVER;
                RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.ACTIVE);
                Kernel.Helpers.RuntimeLogger.Log(LogLevel.MessageSeverity.INFORMATION,
                                           RuntimeSource.RUNTIME,
                                           "Runtime activated with success.");
            }

            // Unregistering the handler stops this method from being called again for later
            // offline reports.
            MasterListenerService.UnRegisterStartSecondaryAloneHandler(StartRedundancyAlone);

            // The status is set to ACTIVE in both branches, so a node that was not flagged as
            // redundancy server is also marked active. In the promoting branch this repeats the
            // assignment made above.
            RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.ACTIVESERVER;
            RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.ACTIVE);
        }


        #endregion
    }
}
