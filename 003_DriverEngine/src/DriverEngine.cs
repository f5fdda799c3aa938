/*
 * Runs the driver engine on top of AbstractEngine. Starting hooks assembly resolution and
 * registers the engine's handlers with DriverUtil and TagManager, then starts ResetState in the
 * background before calling base.Starting. Stopping undoes those registrations under a lock on the
 * engine, raises IsStopping and closes every open document, handling its tag subscriptions first.
 * It then calls ReleaseAll, clears TagTypes and disposes Info. The state the two share lives in
 * the dictionaries below, keyed by document path, by document or by owner object.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DriverEditor;
using DriverEditor.Objects;
using DriverEditor.Util;
using DriverEngine;
using Editors;
using Editors.DataFileEditors.Services;
using Editors.DataFileEditors.Tags;
using Kernel.Alarm;
using Kernel.Alarm.AlarmManagerItems.AlarmPriorityItems;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Helpers.Ots;
using Kernel.Helpers.Scripts.TryCatchContainerItems;
using Kernel.Messages;
using Kernel.Tag;
using Kernel.Tag.Storage;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Loader;
using System.Threading;
using System.Threading.Tasks;
using static Kernel.Helpers.Drivers.DriverTagDataConvert;
using static Kernel.Helpers.Scripts.ScriptContainerMethods;

namespace DriverEngine
{ 
    public partial class DriverEngine : AbstractEngine
    { 
        /// <summary>
        /// Open documents keyed by path. Stopping locks this map while it closes each document,
        /// then empties it.
        /// </summary>
        private Dictionary<string, DriverDocument> documentsByPath = new Dictionary<string, DriverDocument>();
        /// <summary>
        /// Driver tags of each document. Stopping reads it only for documents whose IsTagChanged is
        /// set and passes each tag to SubscribeDriverTags with false.
        /// </summary>
        private Dictionary<DriverDocument, List<ITypeString>> tagsByDocument = new Dictionary<DriverDocument, List<ITypeString>>();
        private Dictionary<DriverDocument, List<TagManager>> tagManagersByDocument = new Dictionary<DriverDocument, List<TagManager>>();
        /// <summary>
        /// Handed to every document's Subscribe call as the shared map of tag event subscriptions.
        /// </summary>
        private Dictionary<string, Dictionary<string, ITagEvent>> TagEventSubscriptions = new Dictionary<string, Dictionary<string, ITagEvent>>();
        private Dictionary<string, Timer> PollTimers = new Dictionary<string, Timer>();
        /// <summary>
        /// Stopping empties this list while holding a lock on the list itself.
        /// </summary>
        private IList<ITypeString> TagTypes = new List<ITypeString>();
        private List<string> PendingPaths = new List<string>();
        private Dictionary<string, DriverStatus> driverStatuses = new Dictionary<string, DriverStatus>();
        private Dictionary<string, DriverStructure> driverStructures = new Dictionary<string, DriverStructure>();
        private Dictionary<string, string> DriverTypeInfo = new Dictionary<string, string>();
        /// <summary>
        /// Set to true during Stopping and back to false when it ends, on both the normal path and
        /// the exception path.
        /// </summary>
        private bool IsStopping = false;
        private bool IsBusy = false;
        private Dictionary<string, Timer> ScheduledTimers = new Dictionary<string, Timer>();
        /// <summary>
        /// Disposed and set to null in Stopping. The null check there keeps a second stop from
        /// disposing it again.
        /// </summary>
        private EngineInfo Info;
        private bool IsRunning;

        /// <summary>
        /// Filled lazily by ListenerRule. Do not read it directly.
        /// </summary>
        private IListenerRule CommListener = null;

        private Dictionary<string, DriverExternDll> ExternDlls = new Dictionary<string, DriverExternDll>();
        private ConcurrentDictionary<object, DriverExternDll> ConcurrentDlls = new ConcurrentDictionary<object, DriverExternDll>();
        private Dictionary<object, List<ITag>> tagsByItem = new Dictionary<object, List<ITag>>();
        private Dictionary<object, List<TagManager>> ItemTagManagers = new Dictionary<object, List<TagManager>>();
        private Dictionary<object, string> NamesByOwner = new Dictionary<object, string>();
        private Dictionary<object, DateTime> LastChangedByOwner = new Dictionary<object, DateTime>();
        private Dictionary<object, DateTime> LastSavedByOwner = new Dictionary<object, DateTime>();
        private Dictionary<object, DateTime> LastReadByOwner = new Dictionary<object, DateTime>();
        private Dictionary<ITag, double> DivValues = new Dictionary<ITag, double>();
        private Dictionary<ITag, double> AddValues = new Dictionary<ITag, double>();
        private List<string> ConnectedDriverKeys = new List<string>();
        private Dictionary<DriverDocument, List<AutoReadOnlyOnScreenItem>> AutoReadItemsByDocument = new Dictionary<DriverDocument, List<AutoReadOnlyOnScreenItem>>();
        private Dictionary<object, Queue> MessageQueues = new Dictionary<object, Queue>();
        private Dictionary<string, List<DriverDocument>> DocumentsByFolder = new Dictionary<string, List<DriverDocument>>();

        internal static DriverEngine Instance;

        /// <summary>
        /// The same text is passed to CommListenerRule as the rule name.
        /// </summary>
        public override string EngineName
        {
            get
            {
                return "Driver";
            }
        }
        public override bool ListensTagManagerChanges
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Holds the same text as EngineName but is a separate property, so editing one leaves the
        /// other unchanged.
        /// </summary>
        protected override string WatchedDirectory
        {
            get
            {
                return "Driver";
            }
        }
        /// <summary>
        /// Builds the rule on first access and returns that same object afterwards. Starting and
        /// Stopping therefore pass one rule object to TagManager's register and unregister calls.
        /// </summary>
        public override IListenerRule ListenerRule
        {
            get
            {
                if (CommListener == null)
                {
                    CommListener = new CommListenerRule(EngineName, ServerType.Driver.ToString());
                }
                return CommListener;
            }
        }

        protected override void Starting()
        {
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.DriverEditorEngine, String.Format(StringTable.StartingEngine, StringTable.DriverEditor_Name));
            try
            {
                // Stopping removes this handler on both the normal path and the exception path.
                AssemblyLoadContext.Default.Resolving += Default_Resolving;
                DriverUtil.RegisterInitDriverEvent(OpenDocument);
                DriverUtil.RegisterFinishDriverEvent(ReleaseDocument);
                DriverUtil.RegisterUpdateDocumentPropertyEvent(DetachIfOpen);
                DriverUtil.RegisterUpdateReadWriteEvent(ConfigureTag);
                TagManager.RegisterCollectionChanged(ListenerRule, OnItemsCollectionChanged);
                // ResetState is not awaited, so base.Starting runs without waiting for it. An
                // exception thrown inside that task is not caught by this try block.
                Task.Run(() => ResetState());
                base.Starting();
                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.DriverEditorEngine, String.Format(StringTable.StartedEngine, StringTable.DriverEditor_Name));
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.DriverEditorEngine, ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.DriverEditorEngine, String.Format(StringTable.StartedEngineError, StringTable.DriverEditor_Name));
            }
        }

        /// <summary>
        /// Adds nothing beyond debug logs around the base reload.
        /// </summary>
        protected override void Reloading()
        {
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.DriverEditorEngine, String.Format(StringTable.ReloadingEngine, StringTable.DriverEditor_Name));
            base.Reloading();
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.DriverEditorEngine, String.Format(StringTable.ReloadedEngine, StringTable.DriverEditor_Name));
        }
   
        protected override void Stopping()
        {
            // Stopping holds the engine instance's lock for its whole run, so it cannot overlap
            // other code that locks the same instance.
            lock (this)
            {
                try
                {
                    RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.DriverEditorEngine, String.Format(StringTable.StoppingEngine, StringTable.DriverEditor_Name));
                    // Unregistering comes first, so DriverUtil and TagManager stop calling into
                    // the engine before documents and maps are torn down.
                    DriverUtil.UnregisterInitDriverEvent(OpenDocument);
                    DriverUtil.UnregisterFinishDriverEvent(ReleaseDocument);
                    DriverUtil.UnregisterUpdateDocumentPropertyEvent(DetachIfOpen);
                    DriverUtil.UnregisterUpdateReadWriteEvent(ConfigureTag);
                    TagManager.UnregisterCollectionChanged(ListenerRule, OnItemsCollectionChanged);
                    // The flag goes up first, then a one-second pause follows before any document
                    // is touched. Code reading IsStopping sees true throughout that pause.
                    IsStopping = true;
                    Thread.Sleep(1000);
                    lock (documentsByPath)
                    {
                        foreach (var document in documentsByPath.Values)
                        {
                            CloseDocumentTags(document);
                            // Passes false along with the shared subscription map, after
                            // CloseDocumentTags and before the document is closed.
                            document.Subscribe(this, false, TagEventSubscriptions);

                            if (document.IsTagChanged)
                            {
                                // Works out the partial path once per document and reuses it for
                                // every tag of that document.
                                string partialPath = Paths.GetParcialPath(document.FullName);
                                if (tagsByDocument.TryGetValue(document, out List<ITypeString> documentTag))
                                {
                                    foreach (var tag in documentTag)
                                    {
                                        SubscribeDriverTags(document, tag, partialPath, false, -1);
                                    }
                                }
                            }
                            // The document is closed only after its tags and subscriptions have
                            // been handled.
                            document.Close();
                        }
                        // Emptied after the loop rather than during it, because removing entries
                        // while enumerating Values would throw.
                        documentsByPath.Clear();
                    }
                    // Called after every document has been closed and the map emptied.
                    ReleaseAll();
                    lock (TagTypes)
                    {
                        TagTypes.Clear();
                    }
                    if (Info != null)
                    {
                        Info.Dispose();
                        Info = null;
                    }
                    AssemblyLoadContext.Default.Resolving -= Default_Resolving;
                    // Calls the base stop before clearing IsStopping, so the flag stays true for
                    // the whole of the base stop.
                    base.Stopping();
                    IsStopping = false;
                    RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.DriverEditorEngine, String.Format(StringTable.StoppedEngine, StringTable.DriverEditor_Name));
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.DriverEditorEngine, ex.Message);
                    AssemblyLoadContext.Default.Resolving -= Default_Resolving;
                    IsStopping = false;
                }
            }
        }

        /// <summary>
        /// Adds nothing of its own and only delegates to the base engine.
        /// </summary>
        public override void ProcessTasks()
        {
            base.ProcessTasks();
        }

    }
}
