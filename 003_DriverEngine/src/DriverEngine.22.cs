/*
 * Runs the driver engine's start and stop lifecycle and identifies the engine to its host.
 * Starting hooks an assembly resolver, registers callbacks with DriverUtil and TagManager, and
 * launches ResetState in the background. Stopping removes those same callbacks and raises
 * isStopping. It then closes every loaded document while holding a lock on documentsByPath, clears
 * the caches and typeStrings, and disposes engineInfo. Reloading only logs around the base call.
 * The property overrides give the engine name, the watched directory and a listener rule that is
 * built on first use.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DriverEditor;
using DriverEditor.Objects;
using DriverEditor.Util;
using Editors;
using Kernel.Collections;
using Kernel.DataLogger;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages.DriverEditor;
using Kernel.Tag;
using Kernel.Threads;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Loader;
using System.Threading;
using System.Threading.Tasks;
using static DriverEditor.Util.DriverUtil;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Loaded documents keyed by path; Stopping locks this dictionary while it closes each one
        /// and then clears it.
        /// </summary>
        private Dictionary<string, DriverDocument> documentsByPath;
        private Dictionary<DriverDocument, List<ITypeString>> documentTypeStrings; // Tags associadas aos drivers (driver, lista de tags)

        /// <summary>
        /// Subscription table handed to each driver's Subscribe call during shutdown.
        /// </summary>
        private Dictionary<string, Dictionary<string, ITagEvent>> tagEventSubscriptions;

        private Dictionary<string, Timer> Timers;
        private IList<ITypeString> typeStrings;

        private List<string> ExcludedDriverKeys;

        private Dictionary<string, Kernel.Helpers.Drivers.DriverStatus> driverStatuses; // (documento, status)

        /// <summary>
        /// Set after the callbacks are unregistered and reset to false on both the success and the
        /// exception path, so it is true only while a stop is in progress.
        /// </summary>
        private bool isStopping;
        private bool isRefreshEnabled;

        private Dictionary<string, Timer> ReconnectTimers;

        private EngineInfo engineInfo;

        private IListenerRule listenerRule;

        private Dictionary<string, DriverExternDll> externDlls;
        private Dictionary<object, List<ITag>> tagsByItem;
        private Dictionary<object, DateTime> lastUpdateTimes;
        private Dictionary<object, DateTime> connectTimestamps;
        private Dictionary<ITag, double> tagScales;
        private Dictionary<ITag, double> tagOffsets;
        private List<string> ActiveReadKeys;
        private Dictionary<DriverDocument, List<AutoReadOnlyOnScreenItem>> readOnlyItemsByDocument;
        private Dictionary<object, Queue> QueuesByOwner;

        /// <summary>
        /// Internal and static, so code elsewhere in the assembly can reach an engine without
        /// holding a reference to it.
        /// </summary>
        internal static DriverEngine Instance;

        protected override void Starting()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, (Kernel.Messages.RuntimeSource)SourceJalratia.DriverEditor, string.Format(StringTable.StartingEngine, StringTable.DriverEditor_Name));
            try
            {
                // Failed assembly loads in the default context fall through to
                // ResolveInstallAssembly; both exit paths of Stopping detach this handler.
                AssemblyLoadContext.Default.Resolving += ResolveInstallAssembly;

                DriverUtil.RegisterUpdateReadWriteEvent(ApplyTagSubscription);
                DriverUtil.RegisterUpdateDocumentPropertyEvent(NotifyDocumentChanged);
                DriverUtil.RegisterInitDriverEvent(LoadDocument);
                DriverUtil.RegisterFinishDriverEvent(CloseDocument);
                // Reading ListenerRule here builds the rule if it does not exist yet, so the same
                // instance is passed when unregistering in Stopping.
                TagManager.RegisterCollectionChanged(this.ListenerRule, OnItemsChanged);
                // Not awaited, so Starting returns before ResetState finishes, and exceptions from
                // ResetState do not reach the catch below.
                Task.Run(ResetState);
                base.Starting();
                RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, (Kernel.Messages.RuntimeSource)SourceJalratia.DriverEditor, string.Format(StringTable.StartedEngine, StringTable.DriverEditor_Name));
            }
            catch (Exception e)
            {
                // Failures are logged but not rethrown, so if any registration above fails,
                // base.Starting is skipped without the caller knowing.
                RuntimeLogger.Log(LogLevel.MessageSeverity.CRITICAL, (Kernel.Messages.RuntimeSource)SourceJalratia.DriverEditor, string.Format(StringTable.StartedEngineError, StringTable.DriverEditor_Name));
                RuntimeLogger.Log(LogLevel.MessageSeverity.CRITICAL, (Kernel.Messages.RuntimeSource)SourceJalratia.DriverEditor, e.Message);
            }
        }

        protected override void Reloading()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, (Kernel.Messages.RuntimeSource)SourceJalratia.DriverEditor, string.Format(StringTable.ReloadingEngine, StringTable.DriverEditor_Name));
            base.Reloading();
            RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, (Kernel.Messages.RuntimeSource)SourceJalratia.DriverEditor, string.Format(StringTable.ReloadedEngine, StringTable.DriverEditor_Name));
        }

        protected override void Stopping()
        {
            // Serialises Stopping with any other code that locks the engine instance.
            lock (this)
            {
                try
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, (Kernel.Messages.RuntimeSource)SourceJalratia.DriverEditor, string.Format(StringTable.StoppingEngine, StringTable.DriverEditor_Name));

                    DriverUtil.UnregisterInitDriverEvent(LoadDocument);
                    DriverUtil.UnregisterFinishDriverEvent(CloseDocument);
                    DriverUtil.UnregisterUpdateReadWriteEvent(ApplyTagSubscription);
                    DriverUtil.UnregisterUpdateDocumentPropertyEvent(NotifyDocumentChanged);
                    TagManager.UnregisterCollectionChanged(this.ListenerRule, OnItemsChanged);
                    isStopping = true;
                    // Callbacks are already unregistered at this point, so the one-second pause
                    // lets work already in flight see isStopping before the documents are closed.
                    Thread.Sleep(1000);

                    var myLock = false;
                    try
                    {
                        // The lock flag is passed by ref so that the finally block exits only a
                        // monitor that was actually entered.
                        Monitor.Enter(documentsByPath, ref myLock);
                        foreach (var driver in documentsByPath.Values)
                        {
                            List<ITypeString> tags;
                            // The refresh timer is stopped first so that it no longer runs for a
                            // driver that is about to be closed.
                            StopRefreshTimer(driver);
                            driver.Subscribe(this, false, tagEventSubscriptions);

                            // Per-tag calls with false are made only for drivers whose
                            // IsTagChanged is set, using the document's partial path as the name.
                            if (driver.IsTagChanged)
                            {
                                var docName = Paths.GetParcialPath(driver.FullName);
                                if (documentTypeStrings.TryGetValue(driver, out tags))
                                {
                                    foreach (var tag in tags)
                                        SubscribeDriverTag(driver, tag, docName, false);
                                }
                            }
                            driver.Close();
                        }

                        // Cleared in one step after every driver has been closed, rather than
                        // removing entries inside the loop.
                        documentsByPath.Clear();
                    }
                    finally
                    {
                        if (myLock)
                            Monitor.Exit(documentsByPath);
                    }

                    // Runs after the documentsByPath lock is released but still inside lock(this).
                    ClearAllCaches();

                    myLock = false;
                    try
                    {
                        Monitor.Enter(typeStrings, ref myLock);
                        typeStrings.Clear();
                    }
                    finally
                    {
                        if (myLock)
                            Monitor.Exit(typeStrings);
                    }

                    // The null check and reset mean that a second Stopping skips disposal instead
                    // of disposing the object twice.
                    if (engineInfo != null)
                    {
                        engineInfo.Dispose();
                        engineInfo = null;
                    }

                    AssemblyLoadContext.Default.Resolving -= ResolveInstallAssembly;
                    base.Stopping();
                    isStopping = false;
                    RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, (Kernel.Messages.RuntimeSource)SourceJalratia.DriverEditor, string.Format(StringTable.StoppedEngine, StringTable.DriverEditor_Name));
                }
                catch (Exception e)
                {
                    // On failure the resolver is still detached and the flag reset, but
                    // base.Stopping and the remaining cleanup are skipped.
                    AssemblyLoadContext.Default.Resolving -= ResolveInstallAssembly;
                    isStopping = false;
                    RuntimeLogger.Log(LogLevel.MessageSeverity.CRITICAL, (Kernel.Messages.RuntimeSource)SourceJalratia.DriverEditor, e.Message);
                }
            }
        }


        /// <summary>
        /// Same "Driver" string that WatchedDirectory returns.
        /// </summary>
        public override string EngineName { get { return("Driver"); } }

        public override bool ListensTagManagerChanges { get { return(true); } }

        protected override string WatchedDirectory { get { return("Driver"); } }

        public override IListenerRule ListenerRule
        {
            get
            {
                // Built on the first read from EngineName and the host-driver server type, and the
                // same object is returned on every later read.
                if (listenerRule == null)
                    listenerRule = new CommListenerRule(EngineName, ServerType.HOST_DRIVER_ENGINE.ToString());
                return(listenerRule);
            }
        }

        /// <summary>
        /// Adds nothing to the base task processing.
        /// </summary>
        public override void ProcessTasks() { base.ProcessTasks(); }
    }
}
