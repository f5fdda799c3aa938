/*
 * Runs the engine named "Driver", which hooks into driver and tag-collection events while running
 * and releases them when it stops. Starting attaches an assembly resolver and the DriverUtil and
 * TagManager callbacks, then launches ReleaseResources in the background before calling the base
 * start. Stopping undoes those registrations under the engine's own lock. It then deactivates,
 * updates and closes every document in documentsByPath, disconnects, and disposes EngineInfo.
 * Errors in either path are logged and not rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Loader;
using System.Threading;
using System.Threading.Tasks;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using DriverEditor;
using DriverEditor.Objects;
using DriverEditor.Util;

namespace DriverEngine;

public partial class DriverEngine : AbstractEngine
{
	/// <summary>
	/// Open documents keyed by a string. Stopping locks this dictionary while it walks, closes and
	/// clears it.
	/// </summary>
	private Dictionary<string, DriverDocument> documentsByPath;

	/// <summary>
	/// Type strings for each document. During Stopping, each entry of a document whose tags changed
	/// is passed to SubscribeTagChanges.
	/// </summary>
	private Dictionary<DriverDocument, List<ITypeString>> typeStringsByDocument;

	private Dictionary<DriverDocument, List<TagManager>> documentTagManagers;

	/// <summary>
	/// A two-level map keyed by strings, passed to each document's Subscribe call when the document
	/// is deactivated.
	/// </summary>
	private Dictionary<string, Dictionary<string, ITagEvent>> tagEventsByName;

	private Dictionary<string, Timer> refreshTimers;

	private IList<ITypeString> typeStrings;

	private List<string> checkedDriverKeys;

	private Dictionary<string, DriverStatus> driverStatuses;

	private Dictionary<string, DriverStructure> driverStructures;

	private Dictionary<string, string> StructureErrors;

	/// <summary>
	/// True only while a stop is in progress. Stopping sets it after unregistering callbacks and
	/// resets it on both the success and the error path.
	/// </summary>
	private bool IsStopped;

	private bool isInitialized;

	private Dictionary<string, Timer> autoSaveTimers;

	private EngineInfo EngineInfo;

	private bool isEnabled;

	private IListenerRule listenerRule;

	private Dictionary<string, DriverExternDll> externDlls;

	private Dictionary<object, List<ITag>> tagsByObject;

	private Dictionary<object, List<TagManager>> TagManagersByItem;

	private Dictionary<object, string> SingleTagNames;

	private Dictionary<object, System.DateTime> ChangeTimes;

	private Dictionary<object, System.DateTime> WriteRequestTimes;

	private Dictionary<object, System.DateTime> expiryTimes;

	private Dictionary<ITag, double> tagValues;

	private Dictionary<ITag, double> previousTagValues;

	private List<string> changedPaths;

	private Dictionary<DriverDocument, List<AutoReadOnlyOnScreenItem>> readOnlyItemsByDocument;

	private Dictionary<object, Queue> PendingThreadQueues;

	private Dictionary<string, List<DriverDocument>> documentsByChannel;

	private static DriverEngine Instance;

	public override string EngineName => "Driver";

	public override bool ListensTagManagerChanges => true;

	/// <summary>
	/// Built on first access and cached. Starting and Stopping therefore both hand TagManager the
	/// same rule object.
	/// </summary>
	public override IListenerRule ListenerRule
	{
		get
		{
			if (listenerRule == null)
			{
				listenerRule = new CommListenerRule(EngineName, ServerType.Driver.ToString());
			}
			return listenerRule;
		}
	}

	protected override string WatchedDirectory => "Driver";

    protected override void Starting()
    {
        RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.StartingEngine, StringTable.DriverEditor_Name));
        try
        {
            // Stopping detaches this handler on its normal path and again in its error handler.
            AssemblyLoadContext.Default.Resolving += ResolveFunctionAssembly;
            DriverUtil.RegisterUpdateReadWriteEvent(ConfigureTagSubscription);
            DriverUtil.RegisterUpdateDocumentPropertyEvent(NotifyDocumentChanged);
            DriverUtil.RegisterInitDriverEvent(OpenDocument);
            DriverUtil.RegisterFinishDriverEvent(CloseDocumentWithRetry);
            TagManager.RegisterCollectionChanged(ListenerRule, OnCollectionChanged);
            // Started on the thread pool without awaiting, so Starting carries on at once.
            Task.Run(ReleaseResources);
            base.Starting();
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.StartedEngine, StringTable.DriverEditor_Name));
        }
        catch (Exception ex)
        {
            // The exception is swallowed after logging. Handlers registered before the failure
            // stay attached, and base.Starting may not have run.
            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, ex.Message);
            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, string.Format(StringTable.StartedEngineError, StringTable.DriverEditor_Name));
        }
    }

    protected override void Reloading()
    {
        RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.ReloadingEngine, StringTable.DriverEditor_Name));
        base.Reloading();
        RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.ReloadedEngine, StringTable.DriverEditor_Name));
    }

    protected override void Stopping()
    {
        // The engine's own lock is held for the whole stop sequence, including the one-second
        // sleep.
        lock (this)
        {
            try
            {
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.StoppingEngine, StringTable.DriverEditor_Name));
                DriverUtil.UnregisterInitDriverEvent(OpenDocument);
                DriverUtil.UnregisterFinishDriverEvent(CloseDocumentWithRetry);
                DriverUtil.UnregisterUpdateReadWriteEvent(ConfigureTagSubscription);
                DriverUtil.UnregisterUpdateDocumentPropertyEvent(NotifyDocumentChanged);
                TagManager.UnregisterCollectionChanged(ListenerRule, OnCollectionChanged);
                // Raised only after every callback is unregistered and before any document is
                // touched. The sleep then delays teardown by one second.
                IsStopped = true;
                Thread.Sleep(1000);
                lock (documentsByPath)
                {
                    foreach (DriverDocument value in documentsByPath.Values)
                    {
                        StopRefreshTimer(value);
                        // Passing activate: false turns the document's subscriptions off rather
                        // than on.
                        value.Subscribe(this, activate: false, tagEventsByName);
                        // Only documents flagged IsTagChanged that also have an entry in
                        // typeStringsByDocument get their type strings passed to
                        // SubscribeTagChanges. The call uses false and -1.
                        if (value.IsTagChanged)
                        {
                            string parcialPath = Paths.GetParcialPath(value.FullName);
                            if (typeStringsByDocument.TryGetValue(value, out List<ITypeString> documentTypeStrings))
                            {
                                foreach (ITypeString item in documentTypeStrings)
                                {
                                    SubscribeTagChanges(value, item, parcialPath, false, -1);
                                }
                            }
                        }
                        value.Close();
                    }
                    // The dictionary is cleared after the loop, because removing entries while
                    // enumerating Values would throw.
                    documentsByPath.Clear();
                }
                DisconnectAll();
                lock (typeStrings)
                {
                    typeStrings.Clear();
                }
                // Setting EngineInfo to null after disposal means a later Stopping skips the
                // dispose.
                if (EngineInfo != null)
                {
                    EngineInfo.Dispose();
                    EngineInfo = null;
                }
                AssemblyLoadContext.Default.Resolving -= ResolveFunctionAssembly;
                base.Stopping();
                // Resetting the flag here leaves it false once the engine has fully stopped.
                IsStopped = false;
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.StoppedEngine, StringTable.DriverEditor_Name));
            }
            catch (Exception ex)
            {
                // On failure the resolver is still detached and IsStopped reset. Documents not yet
                // processed and the remaining maps are left as they were.
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, ex.Message);
                AssemblyLoadContext.Default.Resolving -= ResolveFunctionAssembly;
                IsStopped = false;
            }
        }
    }

    /// <summary>
    /// Adds nothing to the base behaviour and forwards the call unchanged.
    /// </summary>
    public override void ProcessTasks()
    {
        base.ProcessTasks();
    }
}
