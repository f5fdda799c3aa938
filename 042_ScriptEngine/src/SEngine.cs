using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.IO;
using Kernel.Logic;
using Kernel.Helpers;
using Kernel.Tag;
using Kernel.Engine;
using Kernel.Messages;
using Kernel.Security;
using Editors;
using ConfigSuite.ProjectSettings;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;
using Internationalization = ConfigSuite.Internationalization;

namespace ScriptEngine
{
    /// <summary>
    /// Class representing the service script engine.
    /// </summary>
    public class SEngine : AbstractEngine
    {
        #region Subtypes

        /// <summary>
        /// Struct containing information about a service execution.
        /// </summary>
        public struct ScriptInfo
        {
            /// <summary>
            /// Name
            /// </summary>
            public string sName;

            /// <summary>
            /// Tag name to use in service's trigger.
            /// </summary>
            public string sTagTrigger;

            /// <summary>
            /// Source code that defines if it can run
            /// </summary>
            public string sEnableSource;

            /// <summary>
            /// Script will run only if this is true.
            /// </summary>
            public string sEnable;

            /// <summary>
            /// Represents one of the found 'Condition' from the documents.
            /// </summary>
            public ILogicalExpr Expression;

            /// <summary>
            /// Logical unit for call the service.
            /// </summary>
            public ILogicalUnit Logic;

            /// <summary>
            /// Type of logic when storing the Condition: -1 Error/Unset; 0 Event/Cycletime; 1 Condition
            /// </summary>
            public ScriptEditor.SDocument.ExprType SType;

            /// <summary>
            /// Cycletime of service execution in milliseconds
            /// </summary>
            public int Interval;

            /// <summary>
            /// Clock time of last execution of service
            /// </summary>
            public int LastExecution;

            /// <summary>
            /// The current condition value
            /// </summary>
            public Boolean CurrentCondition;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Array containig services information.
        /// </summary>
        ScriptInfo[] m_asInfo = null;

        /// <summary>
        /// Service events 
        /// </summary>
        Dictionary<ScriptInfo, IEvent> m_dEvents = null;

        /// <summary>
        /// Condition events.
        /// </summary>
        Dictionary<ScriptEditor.SDocument, ITagEvent> m_dTagEvents = null;

        /// <summary>
        /// Script engine compiler.
        /// </summary>
        ILogicalCompiler m_oCompiler;

        /// <summary>
        /// Logic factory for loading scripts
        /// </summary>
        LogicalFactory m_oFactory;

        /// <summary>
        /// Indexes of the services whose condition is true and which run cyclically; also used as lock.
        /// </summary>
        IList<int> threadSafetyLock;

        /// <summary>
        /// The name of this engine. Used for all logging of this engine.
        /// </summary>
        public override string EngineName => "Service";

        /// <summary>
        /// Dictionary containing services information.
        /// </summary>
        Dictionary<string, ScriptInfo> m_dInfo;

        #endregion

        #region Events

        /// <summary>
        /// Defines the function prototype of the RunService methods.
        /// </summary>
        /// <param name="ServiceName">Name of the service to be excuted.</param>
        public delegate void ExecuteService(string ServiceName);

        /// <summary>
        /// Execute event.
        /// </summary>
        public static event ExecuteService Run
        {
            add { }
            remove { }
        }

        #endregion

        #region Methods
        #region Ctor
        /// <summary>
        /// Class constructor.
        /// </summary>
        public SEngine()
            : base()
        {
            m_dEvents = new Dictionary<ScriptInfo, IEvent>();
            m_dTagEvents = new Dictionary<ScriptEditor.SDocument, ITagEvent>();
            m_oFactory = new LogicalFactory();
            threadSafetyLock = new List<int>();

            // for service
            m_dInfo = new Dictionary<string, ScriptInfo>();

            // subscribe this engine to events
            EventsEngine.AbstractEventEngine.RunService += new EventsEngine.AbstractEventEngine.ExecuteService(RunService);

            GrpcService.Services.ServicesService.RunServiceEvent += new GrpcService.Services.ServicesService.ExecuteServiceHandler(RunService);
        }
        #endregion

        /// <summary>
        /// Inits variables.
        /// </summary>
        private void Init()
        {
            // reinit factory
            m_oFactory = new LogicalFactory();

            // reinit events
            m_dTagEvents = new Dictionary<ScriptEditor.SDocument, ITagEvent>();

            m_dEvents = new Dictionary<ScriptInfo, IEvent>();

            threadSafetyLock = new List<int>();

            m_dInfo = new Dictionary<string, ScriptInfo>();
        }

        /// <summary>
        /// Method for starting the script engine. 
        /// This will load, compile and load all services.
        /// Afterwards the startup service is run in the background.
        /// </summary>
        protected override void Starting()
        {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Service, string.Format(Internationalization.StringTable.StartingEngine, "Service"));

            // Stopping sets the collections to null, so each start needs fresh ones before use.
            this.Init();

            IList<IDocument> oDocs;

            // With no documents, the method returns before base.Starting() is called and before
            // any startup service runs.
            if ((oDocs = new ScriptEditor.SEditor().LoadAllDocuments()) == null)
                return;

            if (oDocs.Count == 0)
                return;

            m_asInfo = new ScriptInfo[oDocs.Count];

            m_oCompiler = m_oFactory.CreateCompiler(true);

            // set path of compilation
            this.m_oCompiler.Path = Paths.ServicePath;

            // key is name of directory, value script document
            Dictionary<string, ScriptEditor.SDocument> dDirectory = new Dictionary<string, ScriptEditor.SDocument>();

            for (int i = 0; i < oDocs.Count; i++)
            {
                ILogicalCompiler oCompiler = m_oFactory.CreateCompiler(true);
                ScriptEditor.SDocument oDoc = oDocs[i] as ScriptEditor.SDocument;
                string strDirectory = Path.GetDirectoryName(oDoc.Path);

                if (!dDirectory.ContainsKey(strDirectory))
                {
                    dDirectory.Add(strDirectory, oDoc);
                }

                // Save the info about this service.
                m_asInfo[i].sName = oDoc.Name;
                m_asInfo[i].sTagTrigger = oDoc.Tag;
                // Get logical from document.
                m_asInfo[i].Logic = m_oFactory.CreateUnit(oDoc.Name, false);
                m_asInfo[i].Logic.SourceCode = oDoc.Logic;
                m_asInfo[i].Logic.Engine = this;
                oCompiler.Units.Add(m_asInfo[i].Logic);

                // A faulty service only logs that it could not be compiled
                if (oDoc.HasError)
                    m_asInfo[i].Logic.SourceCode = "Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Service, \"" + string.Format(Internationalization.StringTable.Log_CompilationError_Service, m_asInfo[i].sName, m_asInfo[i].sTagTrigger) + "\");";

                // For loading all scripts
                m_oCompiler.Units.Add(m_asInfo[i].Logic);

                m_asInfo[i].Expression = m_oFactory.CreateExpr(oDoc.Name + "_Condition", false);
                ((ILogicalUnit)m_asInfo[i].Expression).SourceCode = oDoc.Expression;

                try
                {
                    // Reading ParsedCode forces the condition to be parsed now, so a bad condition
                    // shows up at start and not on first use. If the "false" fallback also fails
                    // to parse, the exception leaves Starting.
                    _ = ((ILogicalUnit)m_asInfo[i].Expression).ParsedCode;
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Service, string.Format(Internationalization.StringTable.Log_CompilationError_Service, m_asInfo[i].sName, m_asInfo[i].sTagTrigger) + ": " + ex.Message);

                    // an invalid condition is never true
                    ((ILogicalUnit)m_asInfo[i].Expression).SourceCode = "false";
                    _ = ((ILogicalUnit)m_asInfo[i].Expression).ParsedCode;
                }

                m_asInfo[i].Interval = oDoc.Interval;
                m_oCompiler.Units.Add((ILogicalUnit)m_asInfo[i].Expression);

                m_asInfo[i].SType = oDoc.SType;
                oDoc.BuildDll(true);
                oDoc.UpdateEnableLogic(false);
                oDoc.Subscribe(this, true);
                oDoc.EnableChanged();
                m_asInfo[i].sEnableSource = ((ILogicalUnit)oDoc.EnableLogic).SourceCode;
                // Read after EnableChanged(), so it holds the state computed there.
                m_asInfo[i].sEnable = oDoc.Enable;

                // Keyed by name, so a later service with the same name replaces the earlier one
                // for RunService. m_asInfo keeps both.
                m_dInfo[m_asInfo[i].sName] = m_asInfo[i];
            }

            m_oCompiler.Name = "Service";

            // Compile only if the library was not created yet
            if (!Paths.Exists(Path.Combine(m_oCompiler.Path, "SmartView.CustomLogic." + m_oCompiler.Name) + ".dll"))
            {
                if (!m_oCompiler.Compile(false))
                {
                    var oErr = m_oCompiler.Errors.GetEnumerator();
                    try
                    {
                        while (oErr.MoveNext())
                        {
                            ICompilationError oMsg = oErr.Current;

                            if (oMsg.Unit == null)
                            {
                                Logger.Log(MessageSeverity.Error, new MessageData(oMsg.Error, m_oCompiler.Name));
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Service, String.Format(Internationalization.StringTable.SEngine_CompileError, m_oCompiler.Name));
                            }
                            else
                            {
                                Logger.Log(MessageSeverity.Error, new MessageData(oMsg.Error, ((LogicalUnit)oMsg.Unit).FunctionName, new ScriptEditorReference(oMsg.Line)));
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Service, String.Format(Internationalization.StringTable.SEngine_CompileError, ((LogicalUnit)oMsg.Unit).FunctionName));
                            }
                        }
                    }
                    finally
                    {
                        if (oErr != null) oErr.Dispose();
                    }

                    Logger.Log(MessageSeverity.Warning, Internationalization.StringTable.ScriptEngine_Starting_Compile_Error);
                    // After a compile failure the engine returns without loading the library or
                    // calling base.Starting().
                    return;
                }
            }

            if (m_oCompiler.Load() == false)
            {
                Logger.Log(MessageSeverity.Error, Internationalization.StringTable.ScriptEngine_Starting_Load_Error);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Service, Internationalization.StringTable.SEngine_LoadError);

                return;
            }

            base.Starting();
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Service, string.Format(Internationalization.StringTable.StartedEngine, "Service"));

            // The startup service runs only on a first start or when a reload is pending.
            if (_reloadPending || m_bIsStarting)
                RunStartupServiceAsync();
        }

        /// <summary>
        /// Child called when system is reloading due to project settings change.
        /// </summary>
        protected override void Reloading()
        {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Service, string.Format(Internationalization.StringTable.ReloadingEngine, "Service"));
            base.Reloading();
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Service, string.Format(Internationalization.StringTable.ReloadedEngine, "Service"));
        }

        /// <summary>
        /// Runs the startup service in the background.
        /// </summary>
        private async void RunStartupServiceAsync()
        {
            // This is async void, so any exception would not reach a caller. ExecuteStartupService
            // catches and logs its own exceptions.
            await Task.Run(() => ExecuteStartupService());
        }

        /// <summary>
        /// Handle script for start up service execution.
        /// Blocks until all other engines are loaded to not throw reference errors
        /// Then runs startup service and sets up the other services.
        /// </summary>
        public void ExecuteStartupService()
        {
            try
            {
                // In a redundant system a machine in standby does not run the startup service
                if ((ProjectSettingsHandler.IsAppRedundant == false) ||
                   (RedundancyHelper.ServerStatus != RedundancyHelper.StatusOfServer.StandBy &&
                    RedundancyHelper.ServerStatus != RedundancyHelper.StatusOfServer.StandBy &&
                    RedundancyHelper.ServerStatus != RedundancyHelper.StatusOfServer.NotAvailable))
                {
                    // Wait until other engines are started before running the startup service
                    while (!AbstractEngine.AllEnginesStarted) Thread.Sleep(10);

                    int iScript = m_asInfo.ToList().FindIndex(oInfo => oInfo.sName == "Startup");
                    if (iScript != -1 && !PermissionHandler.IsReadOnly()) //if the service exists
                    {
                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Service, string.Format(Internationalization.StringTable.SEngine_StartExecution, m_asInfo[iScript].sName));
                        m_asInfo[iScript].Logic.Execute(m_asInfo[iScript].Logic);
                        m_asInfo[iScript].CurrentCondition = false;
                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Service, string.Format(Internationalization.StringTable.SEngine_EndExecution, m_asInfo[iScript].sName));
                    }
                }

                // Runs even when the startup service was skipped for redundancy, read-only or
                // absence, so conditions and triggers are always set up.
                CheckServiceConditionAndTrigger();
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Service, ex);
            }
        }

        /// <summary>
        /// Helper method for setting up the Condition and Trigger Expressions and Events.
        /// </summary>
        public void CheckServiceConditionAndTrigger()
        {
            ITag oTagTr = null;
            IEvent oEvTr = null;

            // The startup service is handled by ExecuteStartupService
            int iStartup = m_asInfo.ToList().FindIndex(oInfo => oInfo.sName == "Startup");
            int iCount = m_asInfo.Count();

            // Check if we have services with cyletimes or conditions
            for (int i = 0; i < iCount; i++)
            {
                if (i == iStartup)
                    continue;

                // Subscribe the Condition
                if (m_asInfo[i].Expression != null)
                    ((ILogicalUnit)m_asInfo[i].Expression).Subscribe(this, null, i, true);

                // Condition services are evaluated once here, so a condition that is already true
                // starts cyclic execution. The continue means they never get a trigger tag event.
                if (m_asInfo[i].SType == ScriptEditor.SDocument.ExprType.Condition)
                {
                    ExecuteScript(i);
                    continue;
                }

                if (string.IsNullOrEmpty(m_asInfo[i].sTagTrigger))
                    continue;

                if (!m_dEvents.ContainsKey(m_asInfo[i]))
                {
                    string sTagName = m_asInfo[i].sTagTrigger;
                    // The trigger name is looked up with '@' removed and in upper case. If no tag
                    // is found, the service gets no trigger event, and nothing is logged.
                    oTagTr = TagManager.GetRuntimeTagFromTagName(sTagName.Replace("@", "").ToUpper()) as ITag;

                    if (oTagTr != null)
                    {
                        oEvTr = CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);

                        // Inform that this is the event id.
                        oEvTr.Id = i;

                        // Subscribe to the event.
                        oTagTr.Value.Subscribe(oEvTr, true, false);

                        m_dEvents.Add(m_asInfo[i], oEvTr);

                        oEvTr = null;
                    }

                    oTagTr = null;
                }
            }
        }

        /// <summary>
        /// Method for stopping the engine. Unsubscribes all conditions, tags and events. Releases them.
        /// </summary>
        protected override void Stopping()
        {
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Service, string.Format(Internationalization.StringTable.StoppingEngine, "Service"));

            if (m_asInfo != null)
            {
                for (int i = 0; i < m_asInfo.Length; i++)
                {
                    // unsubscribe
                    ((ILogicalUnit)m_asInfo[i].Expression).Subscribe(this, null, i, false);

                    foreach (var item in m_dEvents)
                    {
                        // Get the tag
                        ITag oTag = TagManager.GetRuntimeTagFromTagName(item.Key.sTagTrigger.Replace("@", "").ToUpper()) as ITag;
                        // Confirm the tag exists
                        if (oTag != null)
                        {
                            // Unsubscribe event
                            oTag.Value.Subscribe(item.Value, false, false);

                            ((IDisposable)item.Value).Dispose();
                        }
                    }
                }

                m_asInfo = null;
            }

            // Clear Tags and Events
            m_dTagEvents.Clear();
            m_dTagEvents = null;

            m_dEvents.Clear();
            m_dEvents = null;

            m_oCompiler = null;

            lock (threadSafetyLock)
            {
                threadSafetyLock.Clear();
            }

            base.Stopping();
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Service, string.Format(Internationalization.StringTable.StoppedEngine, "Service"));
        }

        /// <summary>
        /// Watched directory.
        /// </summary>
        protected override string WatchedDirectory => "Service";

        /// <summary>
        /// Event for Conditions, Triggers and changes of the enable state.
        /// </summary>
        /// <param name="oEvTr">Tag event that causes this event.</param>
        public override void OnEvent(IEvent oEvTr)
        {
            if (oEvTr.Id < 0 || oEvTr.Id > m_asInfo.Length)
            {
                Logger.LogInvalidEvent(MessageSeverity.Warning, oEvTr);
                return;
            }

            // Get index of script that is using tag as a trigger
            int i = oEvTr.Id;

            object[] oParam = oEvTr.Info as object[];

            if (oParam != null)
            {
                ScriptEditor.SDocument oDoc;

                // A document in the second element of Info marks an enable-state change, not a tag
                // change.
                if (oParam.Length > 1)
                    oDoc = oParam[1] as ScriptEditor.SDocument;
                else
                    oDoc = null;

                if (oDoc != null)
                {
                    // The enable state of a document changed: find its service
                    int iMismatches = 0;

                    // If several services share the document's name, the last one wins. If none
                    // matches, the event is dropped.
                    for (int j = 0; j < m_asInfo.Length; j++)
                    {
                        if (oDoc.Name == m_asInfo[j].sName)
                            i = j;
                        else
                            iMismatches++;
                    }

                    if (iMismatches == m_asInfo.Length)
                        return;

                    oDoc.EnableChanged();
                    m_asInfo[i].sEnable = oDoc.Enable;
                    m_dInfo[m_asInfo[i].sName] = m_asInfo[i];

                    // After an enable change, condition services are evaluated again. Other kinds
                    // only update the stored enable text.
                    if (m_asInfo[i].SType == ScriptEditor.SDocument.ExprType.Condition)
                        ExecuteScript(i);

                    return;
                }
            }

            bool bConditionSet;

            // Only enable text that parses as false stops the service here. Enable text that does
            // not parse lets it run.
            if (bool.TryParse(m_asInfo[i].sEnable, out bConditionSet) && !bConditionSet)
                return;

            // Condition events re-evaluate the condition. The service runs only on a rising edge
            // inside ExecuteScript.
            if (m_asInfo[i].SType == ScriptEditor.SDocument.ExprType.Condition)
            {
                ExecuteScript(i);
                return;
            }

            if (PermissionHandler.IsReadOnly())
                return;

            // Execute the script
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Service, String.Format(Internationalization.StringTable.SEngine_StartExecution, m_asInfo[i].sName));

            m_asInfo[i].Logic.Execute(m_asInfo[i].Logic);

            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Service, String.Format(Internationalization.StringTable.SEngine_EndExecution, m_asInfo[i].sName));
        }

        /// <summary>
        /// Method for calculation cycletimes and service execution.
        /// </summary>
        public override void ProcessTasks()
        {
            // run base property because it will do the queue processing of AbstractEngine for re-loading things while running
            base.ProcessTasks();

            // Skips only when a pause is active and this engine is in the paused list.
            if (AbstractEngine.s_ePause != EnginePauseState.Running && AbstractEngine.s_pausedEngines.Contains(EngineName))
                return;

            // Cycletime services
            IList<int> threadSafety = threadSafetyLock;

            lock (threadSafety)
            {
                // Execution of Cycletime Services
                foreach (int i in threadSafetyLock)
                {
                    // bool.Parse accepts only "True" or "False", in any case. Any other enable
                    // text throws here, inside the lock.
                    if (!bool.Parse(m_asInfo[i].sEnable))
                        continue;

                    int iCurrent = Environment.TickCount;
                    int iDiff;
                    int iLast;

                    iLast = m_asInfo[i].LastExecution;

                    if ((iLast <= iCurrent))
                        iDiff = (iCurrent - iLast);
                    else
                        iDiff = (Int32.MaxValue - iLast) - (Int32.MinValue - iCurrent) + 1; // overflow

                    // A service runs only once more than Interval ms have passed. Exactly Interval
                    // waits for the next pass, and an Interval of 0 still needs at least 1 ms.
                    if (iDiff <= m_asInfo[i].Interval)
                        continue;

                    if (!PermissionHandler.IsReadOnly())
                    {
                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Service, string.Format(Internationalization.StringTable.SEngine_StartExecution, m_asInfo[i].sName));

                        m_asInfo[i].Logic.Execute(m_asInfo[i].Logic);
                        // The tick is taken before Execute, so the interval runs from the start of
                        // one run to the start of the next. In read-only mode it is not updated,
                        // so the service runs on the first pass after read-only ends.
                        m_asInfo[i].LastExecution = iCurrent;

                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Service, String.Format(Internationalization.StringTable.SEngine_EndExecution, m_asInfo[i].sName));
                    }
                }
            }
        }

        /// <summary>
        /// This is the callback function set by the CService object when it was constructed.
        /// When C# classes are compiled to dll's and then loaded, the object passed as a parameter will be compiled and loaded but not deriving from this class.
        /// So we have to search for the name of the service script and execute it mannually.
        /// </summary>
        /// <param name="ServiceName">Name of the script we want to run.</param>
        public void RunService(string ServiceName)
        {
            ScriptInfo oInfo;

            // Unknown names are ignored. RunService does not check the service type or condition,
            // only read-only mode and the enable text.
            if (!m_dInfo.ContainsKey(ServiceName))
                return;

            if (PermissionHandler.IsReadOnly())
                return;

            oInfo = m_dInfo[ServiceName];

            if (bool.Parse(oInfo.sEnable))
            {
                // Execute the script
                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Service, string.Format(Internationalization.StringTable.SEngine_StartExecution, m_dInfo[ServiceName].sName));

                oInfo.Logic.Execute(oInfo.Logic);

                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Service, string.Format(Internationalization.StringTable.SEngine_EndExecution, m_dInfo[ServiceName].sName));
            }
        }

        /// <summary>
        /// Get all names of Tags in the given text
        /// <para>
        /// Call the method with, i.e.:
        /// SEngine.GetTagList("AN=\"@Plc1.S2.Enable\":AND:AN !=\"@Plc1.S2.Start\":AND:NOT \"@Plc1.Global.Trackouts[01].Barcode\" = \"\"");
        /// </para>
        /// <para>
        /// Swicth for 1d, 2d or 3d tag arrays
        /// here you find some example tags:
        /// @abcd
        /// Name_1234.abcd_1234                               - variable part of the pattern is followed by just plain text
        /// @Name_1234.abcd_1234[01]                          - variable part of the pattern is followed by one index
        /// @Name_1234.abcd_1234[01,2]                        - variable part of the pattern is followed by two indeces
        /// Name_1234.abcd_1234[2,3,4]                        - variable part of the pattern is followed by three indeces
        /// @abcd_1234.efg_5678[01].Name_1234.abcd_1234[01,2] - mixed variability
        /// </para>
        /// </summary>
        /// <param name="text">i.e. the condition of a service</param>
        /// <returns>The <see cref="List{T}"/> of type <see cref="string"/> of all tags found.</returns>
        public static System.Collections.Generic.List<string> GetTagList(string text)
        {
            // Each match starts with '@' and has dot-separated identifier segments. Each segment
            // may have one to three numeric indices, with an optional single space after each
            // comma. Names without '@' are not found. From the sample, "@Plc1.S2.Enable" and
            // "@Plc1.Global.Trackouts[01].Barcode" are returned.
            Regex rx = new Regex(@"@[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?)(\.[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?))*");
            // A null text makes Regex.Matches throw ArgumentNullException. Empty text gives an
            // empty list.
            MatchCollection matchList = rx.Matches(text);

            List<string> tagList = new List<string>();

            if (matchList.Count > 0)
            {
                tagList = new System.Collections.Generic.List<string>();

                foreach (Match match in matchList)
                {
                    tagList.Add(match.Value);
                }
            }

            return tagList;
        }

        /// <summary>
        /// Method to evaluate the condition of a service.
        /// When the condition becomes true the service is added to the cyclic execution and run once,
        /// when it becomes false the service is removed from the cyclic execution.
        /// </summary>
        /// <param name="iIdToRemove">The 'ID' of the script as it is stored in the <see cref="SEngine.ScriptInfo"/> array</param>
        private void ExecuteScript(int iIdToRemove)
        {
            bool bNewCondition;
            IList<int> threadSafety;

            // 1. Check the condition
            bNewCondition = ((ILogicalUnit)m_asInfo[iIdToRemove].Expression).Execute<bool>(null);

            if (!m_asInfo[iIdToRemove].Expression.IsStringConstant)
            {
                bNewCondition = bool.Parse(m_asInfo[iIdToRemove].Expression.LastResultBool.ToString()); //Parse it so it becomes boolean
            }

            // Only a change of the condition value does anything. Evaluating the same value again
            // neither runs the service nor touches the cyclic list.
            if (bNewCondition == m_asInfo[iIdToRemove].CurrentCondition)
                return;

            // 2. Add/Remove any condition from execution
            if (m_asInfo[iIdToRemove].CurrentCondition)
            {
                threadSafety = threadSafetyLock;  // Lock
                lock (threadSafety)
                {
                    threadSafetyLock.Remove(iIdToRemove); // Remove from execution
                }

                m_asInfo[iIdToRemove].CurrentCondition = bNewCondition;
                return;
            }

            threadSafety = threadSafetyLock;  // Lock
            lock (threadSafety)
            {
                // The service joins the cyclic list under the same lock that ProcessTasks holds
                // while it iterates the list.
                threadSafetyLock.Add(iIdToRemove); // Add to execution
            }

            if (!PermissionHandler.IsReadOnly())
            {
                // run service if enabled
                if (bool.Parse(m_asInfo[iIdToRemove].sEnable))
                {
                    RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Service, string.Format(Internationalization.StringTable.SEngine_StartExecution, m_asInfo[iIdToRemove].sName));

                    // 3. Run the conditional execution
                    m_asInfo[iIdToRemove].LastExecution = Environment.TickCount;
                    m_asInfo[iIdToRemove].Logic.Execute(m_asInfo[iIdToRemove].Logic);

                    RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Service, string.Format(Internationalization.StringTable.SEngine_EndExecution, m_asInfo[iIdToRemove].sName));
                }
            }

            // set the condition's value to the new one.
            m_asInfo[iIdToRemove].CurrentCondition = bNewCondition;
        }
        #endregion
    }
}
