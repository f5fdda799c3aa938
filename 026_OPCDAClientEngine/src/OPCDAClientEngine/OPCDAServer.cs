/*
 * Wraps an OPC DA runtime that is loaded at run time from SvOpcDA.dll in the install folder,
 * calling its methods through reflection and wiring its DataChangedEvent and FinishWriteEvent to
 * the public handlers here. Groups live in a dictionary keyed by a compiled group name built from
 * each document's path, and every data change or write completion is passed to all of them.
 * ConnectToServer starts a 15-second timer that reconnects once clientStarted is set and the
 * document's enable logic returns true, then re-adds groups and items through RestoreServer.
 * Status codes go to an optional DriverStatus built from the documents' status tags. Subscribe
 * with false and Dispose both stop the timer and drop the groups.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;
using Kernel.Helpers;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using OPCDAClientEditor;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Engine;
using static Kernel.Helpers.RuntimeLogger;


using ConfigSuite.ProjectSettings;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;
using Paths = Kernel.Helpers.Paths;

namespace OPCDAClientEngine
{
    public class OPCDAServer :
       
        IDisposable
    {
        /// <summary>
        /// Receives the server instance itself, so one handler can serve several servers.
        /// </summary>
        public delegate void OnRestartHandler(OPCDAServer server);

        /// <summary>
        /// Keyed by the name from Paths.ReturnCompiledGroupName; RestoreServer locks this
        /// dictionary while it re-creates the groups on the server.
        /// </summary>
        private Dictionary<string, OPCDAGroup> m_groups = new Dictionary<string, OPCDAGroup>();
    
        private bool m_subscribed;
        private string m_serverName;
        private string m_remotePC;
        /// <summary>
        /// Created once by ConnectToServer with a 15000 ms period; set back to null by
        /// Subscribe(false) and Dispose so a later ConnectToServer can start a new one.
        /// </summary>
        public Timer m_oTimer;
        /// <summary>
        /// Gate for OnReconnectTimer: while false, each tick returns at once without checking or
        /// reconnecting.
        /// </summary>
        public bool clientStarted;
       
        public string ServerName
        {
            get { return m_serverName; }
        }
        private IEngine m_engine;
        private DriverStatus m_status;
        /// <summary>
        /// Instance of SvOpcDA.Runtime; it stays null when the dll or the type is missing, and
        /// every wrapper in the DLLMethods region then returns false, null or nothing.
        /// </summary>
        private object m_runtime;
        /// <summary>
        /// Filled by name lookup in the constructor; GetMethod gives null for a missing name, so
        /// each wrapper checks its own MethodInfo before invoking.
        /// </summary>
        private MethodInfo m_connectMethod;
        private MethodInfo m_isConnectedMethod;
        private MethodInfo m_addGroupMethod;
        private MethodInfo m_removeGroupMethod;
        private MethodInfo m_subscribeMethod;
        private MethodInfo m_addItemsMethod;
        private MethodInfo m_writeMethod;
        private MethodInfo m_updateGroupActiveMethod;
        private MethodInfo m_disconnectMethod;
        private Dictionary<int, DateTime> m_lastChanges = new Dictionary<int, DateTime>();
        /// <summary>
        /// When the dll is missing from Paths.InstallPath, nothing is loaded and the object stays
        /// inert: it cannot connect, and it receives no events.
        /// </summary>
        public OPCDAServer(string serverName, string RemotePC, IEngine engine)
        {
            m_serverName = serverName;

            m_remotePC = RemotePC;
            m_engine = engine;

            string path = Path.Combine(Paths.InstallPath, "SvOpcDA.dll");

            if (System.IO.File.Exists(path))
            {
                Assembly loadedAssembly = Assembly.LoadFile(path);

                // Create an instance of the class:

                if (loadedAssembly != null)
                {
                    // CreateInstance returns null for an unknown type name; the early return then
                    // leaves all MethodInfo fields null.
                    m_runtime = loadedAssembly.CreateInstance("SvOpcDA.Runtime");


                    if (m_runtime == null)
                        return;

                    // Look up the runtime methods:
                    m_connectMethod = m_runtime.GetType().GetMethod("Connect");
                    m_isConnectedMethod = m_runtime.GetType().GetMethod("IsConnected");
                    m_addGroupMethod = m_runtime.GetType().GetMethod("AddGroup");
                    m_removeGroupMethod = m_runtime.GetType().GetMethod("RemoveGroup");
                    m_subscribeMethod = m_runtime.GetType().GetMethod("Subscribe");
                    m_addItemsMethod = m_runtime.GetType().GetMethod("AddItems");
                    m_writeMethod = m_runtime.GetType().GetMethod("Write");
                    m_updateGroupActiveMethod = m_runtime.GetType().GetMethod("UpdateGroupActive");
                    m_disconnectMethod = m_runtime.GetType().GetMethod("Disconnect");
                    var dataChangedEvent = m_runtime.GetType().GetEvent("DataChangedEvent");

                    if (dataChangedEvent != null)
                    {
                        var dataChangedHandlerType = dataChangedEvent.EventHandlerType;
                        // GetMethod(string) finds public methods only, so DataChangedHandler and
                        // FinishWriteHandler must stay public and match the runtime's event
                        // delegate signatures, or CreateDelegate throws and the constructor fails.
                        var dataChangedMethod = this.GetType().GetMethod("DataChangedHandler");
                        var dataChangedDelegate = Delegate.CreateDelegate(dataChangedHandlerType, this, dataChangedMethod);
                        dataChangedEvent.AddEventHandler(m_runtime, dataChangedDelegate);

                    }

                    var finishWriteEvent = m_runtime.GetType().GetEvent("FinishWriteEvent");
                    if (finishWriteEvent != null)
                    {
                        var finishWriteHandlerType = finishWriteEvent.EventHandlerType;
                        var finishWriteMethod = this.GetType().GetMethod("FinishWriteHandler");
                        var finishWriteDelegate = Delegate.CreateDelegate(finishWriteHandlerType, this, finishWriteMethod);
                        finishWriteEvent.AddEventHandler(m_runtime, finishWriteDelegate);

                    }
                }
            }
        }
        public event OnRestartHandler OnRestartEvent;
        /// <summary>
        /// Any handler with the same Method is removed first, so repeated registration leaves one
        /// copy. Matching is by method only, so a delegate for the same method on another target
        /// also replaces the earlier one.
        /// </summary>
        public void RegisterOnRestartEvent(OnRestartHandler handler)
        {
               if (OnRestartEvent == null)
                {
                    OnRestartEvent += handler;
                }
                else
                {
                    UnregisterOnRestartEvent(handler);
                    OnRestartEvent += handler;
                }
        }
        public void UnregisterOnRestartEvent(OnRestartHandler handler)
        {
                if (OnRestartEvent != null)
                {

                    // The loop walks a snapshot array, so removing delegates from the event inside
                    // it does not disturb the iteration.
                    Delegate[] invocationList = OnRestartEvent.GetInvocationList();

                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        var existingHandler = invocationList[i];
                        if (existingHandler.Method == handler.Method)
                        {
                            OnRestartEvent -= (OnRestartHandler)existingHandler;
                        }
                    }
                }
        }
        /// <summary>
        /// Uses the same method-only comparison as UnregisterOnRestartEvent, so the target of the
        /// delegate is ignored.
        /// </summary>
        public bool IsOnRestartEventHandlerRegistered(OnRestartHandler handler)
        {
            bool result = false;
            if (OnRestartEvent == null) return result;
            Delegate[] invocationList = OnRestartEvent.GetInvocationList();


            for (int i = 0; i < invocationList.Length; i++)
            {
                if (invocationList[i].Method == handler.Method)
                {
                    result = true;
                    break;
                }

            }

            return result;
        }
        /// <summary>
        /// Tabs and forward slashes in the group document's partial path become backslashes, and
        /// forward slashes in docName do too. For example, "Folder/Doc" matches a group whose
        /// partial path is "Folder\Doc". Only exact, case-sensitive equality counts.
        /// </summary>
        public bool NeedUpdateTag(string docName)
        {
            foreach (OPCDAGroup eaGroup in m_groups.Values)
            {

                if (Paths.GetParcialPath(((OPCDADocument)eaGroup.Doc).FullName).Replace("\t", "\\")
                    .Replace("/", "\\") == docName.Replace("/", "\\"))
                {
                    return true;
                }

            }

            return false;
        }
        /// <summary>
        /// Called after a reconnect: for each known group, it re-creates the group on the server,
        /// clears stale item info, subscribes, and re-adds each item with its new handles.
        /// </summary>
        public void RestoreServer()
        {
            if (m_groups.Count == 0)
                return;

            try
            {
                lock (m_groups)
                {
                    foreach (OPCDAGroup eaGroup in m_groups.Values)
                    {
                        AddGroup(eaGroup.Doc);
                        eaGroup.ClearItemsInfo();
                        Subscribe(true, ((OPCDADocument)eaGroup.Doc).Name);
                        foreach (OPCDAItem item in eaGroup.Items)
                        {
                            // The first two returned handles are stored on the item; AddItem
                            // returns null when fewer than two come back, and that item is
                            // skipped.
                            int[] handles = AddItem(eaGroup.Name, item.ItemName, true);
                            if ((handles == null) ||
                                (handles.Length <= 1))
                                continue;

                            eaGroup.Add(item, false, handles[0], handles[1]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log(MessageSeverity.Error, RuntimeSource.OPC, e);
            }

        }
        /// <summary>
        /// Gives "Server" when no remote PC is set, otherwise "Server:PC".
        /// </summary>
        public string GetName()
        {
            if (m_remotePC == null)
                return ServerName;

            if (m_remotePC.Length == 0)
                return ServerName;

            return ServerName + ":" + m_remotePC;
        }
        /// <summary>
        /// Deactivation unsubscribes every group, removes them one by one, stops the reconnect
        /// timer and disconnects. Activation only subscribes.
        /// </summary>
        public void Subscribe(IEngine eng, bool activate)
        {
            foreach (OPCDAGroup eaGroup in m_groups.Values)
            {
                Subscribe(activate, ((OPCDADocument)eaGroup.Doc).Name);

            }

            if (!activate)
            {
                // The loop always takes the first entry because RemoveGroup(doc) deletes it from
                // the dictionary, which a foreach over the same collection would not allow.
                while (m_groups.Values.Count > 0)
                {
                    OPCDAGroup ea = m_groups.Values.ElementAt(0);
                    RemoveGroup(ea.Doc);
                }

                if (m_oTimer != null)
                {
                    m_oTimer.Dispose();
                    m_oTimer = null;
                }

                Disconnect();
            }

            m_subscribed = activate;
        }
        /// <summary>
        /// The timer state is the document passed to ConnectToServer; its ForceV2 flag and enable
        /// logic decide how and whether to reconnect.
        /// </summary>
        private void OnReconnectTimer(object i)
        {
            if (!clientStarted)
                return;
            try
            {

                OPCDADocument EAdoc = i as OPCDADocument;

                bool forceOpc2 = EAdoc == null ? false : EAdoc.ForceV2;


                    if (((Kernel.Logic.ILogicalUnit)EAdoc.EnableLogic).Execute<bool>(null))
                    {
                        // The name becomes \\PC\Server for a remote PC, but a blank remote PC or
                        // "localhost" (any case) keeps the plain server name.
                        string temp = m_serverName;
                        if (m_remotePC != null)
                        {
                            if (m_remotePC.Length != 0)

                            {
                                if (!m_remotePC.Equals("localhost", StringComparison.CurrentCultureIgnoreCase))
                                    temp = @"\\" + m_remotePC + @"\" + m_serverName;
                            }
                        }
                        if (!IsConnected())
                        {
                            // Disconnect runs before Connect so a half-open runtime session is
                            // closed first; on success, RestoreServer rebuilds groups and items,
                            // because the new session has none.
                            Disconnect();
                            if (Connect(temp, forceOpc2))
                            {
                                RestoreServer();
                                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPC,
                                    String.Format(StringTable.OPCDA_ServerReconnected, ServerName));
                            }
                        }

                    }
                }

            catch (Exception e)
            {
                string erro;
                // One specific COM error code gets the connect-error text with the exception
                // message; every other failure is formatted through ExceptionsTreatments.
                if ((e is System.Runtime.InteropServices.COMException) &&
                    (((System.Runtime.InteropServices.COMException)e).ErrorCode == -2147023170))
                {
                    erro = String.Format(StringTable.OPCClient_ErrorToConnect, m_serverName, e.Message);
                }
                else
                {
                    erro = ExceptionsTreatments.GetoOpcDaError(ServerName, StringTable.OPC_Da_Connect, e);
                }
                Log(MessageSeverity.Error, RuntimeSource.OPC, erro);

                // After a failed reconnect, every tag mapped in every group is marked Bad; the
                // check only skips tags that are already Bad.
                foreach (var esOPCDAItem in m_groups.Values)
                {
                   foreach (var tag in esOPCDAItem.ItemToTag.Values)
                    {
                        if (tag.Quality.ValueInt != (int)EnumQuality.Bad)
                            tag.Quality.ValueInt = (int)EnumQuality.Bad;
                    }
                }

            }
        }
        /// <summary>
        /// Unlike the timer, this builds \\PC\Server whenever RemotePC is non-empty, including
        /// "localhost".
        /// </summary>
        public void ConnectToServer(OPCDADocument doc)
        {
            string temp;
            if ((doc.RemotePC == null) || (doc.RemotePC.Length == 0))
            {
                temp = doc.Server;
            }
            else
            {
                temp = @"\\" + doc.RemotePC + @"\" + doc.Server;
            }

            string error;
            try
            {
                if (m_oTimer == null)
                {
                    // A due time of 0 makes the first reconnect check run at once on a pool
                    // thread, then every 15 seconds.
                    m_oTimer = new System.Threading.Timer(OnReconnectTimer, doc, 0, 15000);
                }

                if (IsConnected())
                    return;

                // A failed Connect has already logged its own error, so this path returns
                // silently.
                if (!Connect(temp, doc.ForceV2))
                    return;

                if (IsConnected())
                    return;

                // Reached only when Connect reported success but IsConnected still reports false.
                error = String.Format(StringTable.OPCDA_ServerNotRegister, m_serverName, "OPC Client");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPC, error);
            }
            catch (Exception e)
            {
                if (e is System.Runtime.InteropServices.COMException)
                {
                    if (((System.Runtime.InteropServices.COMException)e).ErrorCode == -2147023170)
                    {
                        error = String.Format(StringTable.OPCClient_ErrorToConnect, m_serverName, e.Message);
                    }
                    else
                        error = ExceptionsTreatments.GetoOpcDaError(m_serverName, StringTable.OPC_Da_Connect, e);
                }
                else
                    error = ExceptionsTreatments.GetoOpcDaError(m_serverName, StringTable.OPC_Da_Connect, e);


                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPC, error);
            }

        }

        #region DLLMethods
        /// <summary>
        /// The runtime's Connect returns a string that is empty on success and holds the error text
        /// otherwise. Status goes to 1 before the call, then 0 on success or -1 on error; a null
        /// result returns false and leaves the status at 1.
        /// </summary>
        bool Connect(string serverName, bool forceV2)
        {
            object result;
            if ((m_runtime != null) && (m_connectMethod != null))
            {
                UpdateTagStatus(1, 0);
                result = m_connectMethod.Invoke(m_runtime, new object[] { serverName, forceV2 });
                if (result == null)
                    return false;

                string erro = result.ToString();
                if (string.IsNullOrEmpty(erro))
                {
                    UpdateTagStatus(0, 0);
                    string message = String.Format(StringTable.OPC_Da_Connect_Successfully, serverName);
                    RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.OPC, message);
                    return true;
                }
                else
                {
                    UpdateTagStatus(-1, 0);
                    string message = String.Format(StringTable.OPC_Da_Connect_Error, serverName, erro);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPC, message);
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Any result whose text is "true" in any case counts, so a boxed bool true from the
        /// runtime works.
        /// </summary>
        public bool IsConnected()
        {
            object result;
            if (m_runtime != null)
            {
                if (m_isConnectedMethod != null)
                {

                    result = m_isConnectedMethod.Invoke(m_runtime, null);
                    if (result != null)
                    {
                        string erro = result.ToString().ToUpper();
                        if (erro == "TRUE")
                        {

                            return true;
                        }

                    }
                  

                }

            }
            return false;
        }
        /// <summary>
        /// Status goes to 2 while disconnecting and to -1 only when the runtime reports true;
        /// otherwise it stays at 2.
        /// </summary>
        bool Disconnect()
        {
            object result;
            if (m_runtime != null)
            {
                if (m_disconnectMethod != null)
                {
                    UpdateTagStatus(2, 0);
                    result = m_disconnectMethod.Invoke(m_runtime, null);
                    if (result != null)
                    {
                        string erro = result.ToString().ToUpper();
                        if (erro == "TRUE")
                        {
                            UpdateTagStatus(-1, 0);

                            return true;
                        }

                    }

                }

            }
            return false;

        }
        /// <summary>
        /// ClientHandle is the number sent to the runtime for this group; the result is true only
        /// when the runtime returns a value whose text is "true".
        /// </summary>
        bool AddGroup(string groupName, bool setActive, int requestedUpdateRate, int ClientHandle)
        {
            object[] data;
            object result;


            if (m_runtime != null)
            {
                if (m_addGroupMethod != null)
                {
                    data = new object[] { groupName, setActive, requestedUpdateRate, ClientHandle };
                    result = m_addGroupMethod.Invoke(m_runtime, data);
                    if (result != null)
                    {
                        return result.ToString().ToUpper() == "TRUE";
                    }

                  
                }
            }
            return false;


        }
        bool RemoveGroup(string groupName)
        {
            object[] data;
            object result;
            if (m_runtime != null)
            {
                if (m_removeGroupMethod != null)
                {
                    data = new object[] { groupName };
                    result = m_removeGroupMethod.Invoke(m_runtime, data);
                    if (result != null)
                    {
                        return result.ToString().ToUpper() == "TRUE";
                    }


                }

            }
            return false;


        }
        bool Subscribe(bool activate, string groupName)
        {
            object[] data;
            object result;


            if (m_runtime != null)
            {
                if (m_subscribeMethod != null)
                {
                    data = new object[] { activate, groupName };
                    result = m_subscribeMethod.Invoke(m_runtime, data);
                    if (result != null)
                    {
                        return result.ToString().ToUpper() == "TRUE";
                    }
                }
            }
            return false;


        }
        /// <summary>
        /// Returns the runtime's handle array only when it has at least two entries. A third entry
        /// is a status code reported as type 1: for {5, 7, 0}, UpdateTagStatus(0, 1) runs and the
        /// array is returned.
        /// </summary>
        public int[] AddItem(string groupName, string id, bool activate)
        {
            object[] data;
            int[] result;
            if (m_runtime != null)
            {
                if (m_addItemsMethod != null)
                {
                    data = new object[] { groupName, id, activate };
                    object itemResult = m_addItemsMethod.Invoke(m_runtime, data);
                    result = itemResult as int[];
                    if (result != null)
                    {
                        if (result.Length > 1)
                        {
                            if (result.Length > 2)
                                UpdateTagStatus(result[2], 1);
                            return result;
                        }
                    }
                }


            }
            return null;

        }
        /// <summary>
        /// Writes only while connected, sending the tag's current value with the last argument
        /// false; otherwise the error is logged against the tag's name and item, and nothing is
        /// sent.
        /// </summary>
        public void Write(string groupName, int handleServer, ITag tag, int handleClient)
        {
            object[] data;

            string error;
            if (IsConnected())
            {
                if (m_runtime != null)
                {
                    if (m_writeMethod != null)
                    {
                        if (tag != null)
                        {
                            data = new object[] { groupName, handleServer, tag.Value.Value, handleClient, false };
                            m_writeMethod.Invoke(m_runtime, data);
                        }
                    }

                }
                return;

            }

            // The server-unavailable text is built first and then placed inside the group
            // write-error message.
            error = String.Format(StringTable.OPCDA_WriteError_ServerNotAvailable, ServerName);
            error = String.Format(StringTable.OPCGroup_WriteError, tag.AtomicName, tag.CommUri.Item, error);
            Log(MessageSeverity.Error, RuntimeSource.Tags, error);

        }
        public void UpdateGroupActive(string groupName, bool active)
        {
            object[] data;
            if (m_runtime != null)
            {
                if (m_updateGroupActiveMethod != null)
                {
                    data = new object[] { groupName, active };
                    m_updateGroupActiveMethod.Invoke(m_runtime, data);
                }

            }
        }
        /// <summary>
        /// Bound to the runtime's DataChangedEvent by reflection. The error is reported as a type 1
        /// status, and each group gets the change and matches handleClient against its own items.
        /// </summary>
        public void DataChangedHandler(int handleClient, object dataValue, short quality, long timestamp, int error)
        {


            UpdateTagStatus(error, 1);
            foreach (OPCDAGroup eaGroup in m_groups.Values)
            {
                eaGroup.DataChanged(handleClient, dataValue, quality, timestamp, error);
            }

        }
        /// <summary>
        /// Bound to FinishWriteEvent by reflection; the error code is reported as a type 2 status,
        /// and every group gets the completion.
        /// </summary>
        public void FinishWriteHandler(int handleClient, int errorCode, string error)
        {
            UpdateTagStatus(errorCode, 2);

            foreach (OPCDAGroup eaGroup in m_groups.Values)
            {
                eaGroup.FinishWrite(handleClient, error);
            }
        }
        #endregion Server methods

        #region Group Manipulations
        public bool ContainsGroup(OPCDADocument doc)
        {
            string groupName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);

            return ContainsGroup(groupName);

        }
        public bool ContainsGroup(string groupName)
        {
            return (m_groups.ContainsKey(groupName));
        }
        public OPCDAGroup GetGroup(OPCDADocument doc)
        {
            string groupName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
            return GetGroup(groupName);

        }
        /// <summary>
        /// The group is added to the dictionary if new, then always re-sent to the runtime.
        /// ClientHandle is the count minus one: adding a third group gives 2, while re-adding an
        /// existing group also gets the current count minus one. The runtime's return value is
        /// ignored, so the result is true unless an exception is thrown.
        /// </summary>
        public bool AddGroup(OPCDADocument doc)
        {
            string groupName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
            string json;
            int ClientHandle;
            bool result;

            try
            {
                OPCDAGroup eaGroup = null;
                if (!m_groups.ContainsKey(groupName))
                {
                    eaGroup = new OPCDAGroup(doc, m_engine);
                    m_groups.Add(groupName, eaGroup);
                }
                else
                {
                    eaGroup = m_groups[groupName];
                }

                ClientHandle = m_groups.Count - 1;
                AddGroup(groupName, true, doc.UpdateRate, ClientHandle);
                result = true;
            }
            catch (Exception e)
            {
                // Thread abort and interruption return false without logging; any other exception
                // is logged with the not-registered message.
                if (e is System.Threading.ThreadAbortException)
                {
                    result = false;
                }
                else
                if (e is System.Threading.ThreadInterruptedException)
                {
                    result = false;
                }
                else
                {

                    json = String.Format(StringTable.OPCDA_ServerNotRegister, m_serverName, "OPC Client");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPC, json, e);
                    result = false;
                }





            }

            return result;
        }
        /// <summary>
        /// The runtime is asked to remove the group only while connected, but the local entry is
        /// always dropped, so a later RestoreServer will not re-create it.
        /// </summary>
        public void RemoveGroup(OPCDADocument doc)
        {
            string groupName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);


            OPCDAGroup eaGroup = GetGroup(groupName);
            if (eaGroup == null)
                return;

            if (IsConnected())
            {
                RemoveGroup(eaGroup.Name);
            }

            m_groups.Remove(eaGroup.Name);


        }
        public OPCDAGroup GetGroup(string groupName)
        {
            if ((m_groups.ContainsKey(groupName)))
            {
                return m_groups[groupName];
            }
            return null;
        }
        #endregion Group Manipulations

        #region Driver Status
        /// <summary>
        /// Returns when doc is null or all three status tag names are empty; otherwise it creates
        /// DriverStatus on first use and adds this document's tags.
        /// </summary>
        public void AddTagStatus(OPCDADocument doc)
        {
            if (doc == null)
                return;

            if ((string.IsNullOrEmpty(doc.Status)) &&
                (string.IsNullOrEmpty(doc.StatusRead)) &&
                (string.IsNullOrEmpty(doc.StatusWrite)))
            {
                return;
            }

            if (m_status == null)
                m_status = new DriverStatus();
            m_status.AddStatusTag(doc.Status, doc.StatusRead, doc.StatusWrite);
        }
        /// <summary>
        /// The calls here use type 0 around connect and disconnect, 1 for data changes and item
        /// results, and 2 for write completions. Until AddTagStatus creates m_status, these calls
        /// do nothing.
        /// </summary>
        public void UpdateTagStatus(int newStatus, int type)
        {
            DriverStatus status = m_status;
            if (status == null)
                return;

            status.UpdateStatusTag(newStatus, type);
        }
        #endregion Driver Status


        #region IDisposable Members
        /// <summary>
        /// Timer.Dispose(WaitHandle) returns true when the handle will be signaled after any
        /// running callback ends, so waiting keeps OnReconnectTimer from running while the groups
        /// are torn down.
        /// </summary>
        public void Dispose()
        {
           

            if (m_oTimer != null)
            {
                using (ManualResetEvent timerDone = new ManualResetEvent(false))
                {
                    if (m_oTimer.Dispose(timerDone))
                        timerDone.WaitOne();
                }
                m_oTimer = null;
            }
            if (m_groups != null)
            {
                foreach (OPCDAGroup eaGroup in m_groups.Values)
                {
                    eaGroup.Dispose();
                }
                m_groups.Clear();
                // With m_groups null, later calls that read the dictionary will throw, so the
                // object cannot be reused after Dispose; the runtime session is not disconnected
                // here.
                m_groups = null;
            }


            m_engine = null;


            m_serverName = null;
            m_remotePC = null;
        }
        #endregion
    }
}
