/*
 * Keeps one OPC UA server connection and the item groups read from it, each group keyed by the
 * compiled path of its editor document. AddGroup registers or reuses an OPCUAGroup and creates an
 * inactive server-side group on the shared OpcServer, and RemoveGroup undoes both steps. Subscribe
 * passes activation to every group and, on deactivation, removes all groups and disconnects.
 * CheckConnection, when the document's enable logic holds and the server is not running, connects
 * a new OpcServer and then RestoreServer replays every group and its items on it. Server must be
 * set before AddGroup or RestoreServer, and Dispose ends the object's use.
 */
using ConfigSuite;
using ConfigSuite.ComponentModel;
using ConfigSuite.Config;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using ConfigSuite.SerializationFormat.Json9;
using Editors;
using Kernel.Config;
using Kernel.DataItem;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Interfaces;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Meta;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;




using System.Security.Cryptography.X509Certificates;

namespace OPCUAClientEngine
{
    public class OPCUAServer : IDisposable
    {
        /// <summary>
        ///  Elenco dei gruppi di items OPC DA associati al server OPC DA, attraverso key=Nome del gruppo, value=OPCGroup
        ///  </summary>
        private Dictionary<string, OPCUAGroup> groups = new Dictionary<string, OPCUAGroup>();

        /// <summary>
        /// Stores the last activation state passed to Subscribe.
        /// </summary>
        private bool enabled = false;
        /// <summary>
        /// Disposed and cleared both by Subscribe(false) and by Dispose.
        /// </summary>
        private Timer subTimer = null;
        /// <summary>
        /// Shared by every group through AddGroup; CheckConnection replaces it with a new instance
        /// when the server is not running.
        /// </summary>
        private OPCDA.NET.OpcServer opcServer = null;
        /// <summary>
        /// Raw name from the constructor, handed unprefixed to the groups' Subscribe, while
        /// connecting uses the prefixed ServerName.
        /// </summary>
        private string serverName = null;
        #region Costruttori e distruttore

        public OPCUAServer(string serverName)
        {
            this.serverName = serverName;
        }
        #endregion

        #region Proprietà
        public string ServerName
        {
            get
            {
                // The prefix check ignores case, so "UA:Plant" comes back unchanged while "Plant"
                // becomes "ua:Plant".
                if (serverName.ToLower().StartsWith("ua:"))
                {
                    return serverName;
                }
                return $"ua:{serverName}";
            }

        }
        /// <summary>
        /// Restituisce l'oggetto server OPC che è stato creato con il motore
        /// </summary>
        public OPCDA.NET.OpcServer Server
        {
            get
            {
                return opcServer;
            }
            set
            {
                // Only the field changes; groups pick up a new instance only when AddGroup or
                // RestoreServer runs again.
                if (opcServer != value)
                {
                    opcServer = value;
                }
            }
        }
        #endregion

        #region Metodi

        public void RestoreServer()
        {
            if (groups.Count == 0)
            {
                return;
            }
            try
            {
                // Locking opcServer requires Server to be set; any failure inside is logged, not
                // rethrown.
                lock (opcServer)
                {
                    foreach (var group in groups.Values)
                    {
                        // The document maps to the key it already has, so AddGroup reuses that
                        // entry instead of inserting one while groups is being enumerated, and
                        // rebinds it to the current server.
                        AddGroup(group.Doc);
                        // Item info is cleared first so that the Add calls below rebuild it
                        // against the new server group.
                        group.ClearItemsInfo();
                        foreach (var item in group.Items)
                        {
                            group.Add(item, false);
                        }
                        group.Subscribe(serverName, true);
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.System, ex);

            }
        }

        /// <summary>
        /// Groups are told first, so they can react before they are torn down on deactivation.
        /// </summary>
        public void Subscribe(IEngine eng, bool activate)
        {
            foreach (var group in groups.Values)
            {
                group.Subscribe(eng, serverName, activate);
            }

            if (!activate)
            {
                if (Server != null)
                {
                    // Always takes the first remaining group, because RemoveGroup deletes from the
                    // dictionary and a foreach over it would throw.
                    while (groups.Values.Count > 0)
                    {
                        var group = groups.Values.ElementAt(0);
                        RemoveGroup(group.Doc);
                    }
                    if (subTimer != null)
                    {
                        subTimer.Dispose();
                        subTimer = null;
                    }
                    if (opcServer != null)
                    {
                        opcServer.Disconnect();
                        opcServer = null;
                    }
                }
            }
            enabled = activate;
        }
        public bool AddGroup(OPCUAClientEditor.OPCUADocument doc)
        {

            // The same key function is used by RemoveGroup, ContainsGroup and GetGroup, so a
            // document always resolves to one entry.
            var pathName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
            bool init;
            try
            {
                OPCUAGroup ogroup;
                if (groups.ContainsKey(pathName))
                {
                    ogroup = groups[pathName];
                }
                else
                {
                    ogroup = new OPCUAGroup(doc);
                    groups.Add(pathName, ogroup);
                }
                // Reused groups are also rebound here, which is how a replaced server reaches
                // them.
                ogroup.Server = opcServer;

                OPCDA.NET.OpcGroup opcGroup;
                // With this flag the server reports failures as exceptions, handled by the catch
                // below.
                opcServer.ErrorsAsExecptions = true;
                int deadBand = 200;
                // The fourth argument is the group's position among the dictionary keys, e.g. 0
                // when it is the only group.
                int i = groups.Keys.ToList().IndexOf(pathName);
                opcGroup = opcServer.AddGroup(pathName, true, deadBand, i);
                // Groups start inactive; activation comes later through Subscribe.
                opcGroup.Active = false;
                ogroup.Group = opcGroup;

                init = true;
            }
            catch (Exception ex)
            {
                // Thread abort or interrupt ends the call quietly with false; other errors are
                // logged with the server name.
                if (ex is ThreadAbortException || ex is ThreadInterruptedException)
                {
                    
                    return false;
                }
                RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.Client, string.Format(StringTable.OPCDA_ServerNotRegister, serverName, "OPC UA Client"), ex);
                // The dictionary entry created above stays even when the server call fails, so
                // RestoreServer later tries it again.
                return false;
            }
            return init;

        }
        /// <summary>
        /// Rimuove un gruppo dalla lista associata al server OPC DA.
        /// </summary>
        /// <param name="doc"></param>
        public void RemoveGroup(OPCUAClientEditor.OPCUADocument doc)
        {
            OPCUAGroup group;
            var fileName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
            group = GetGroup(fileName);
            if (group == null)
            {
                return;
            }
            // A group whose server-side group was never created is only dropped from the
            // dictionary.
            if (group.Group != null)
            {
                group.Group.Active = false;
                opcServer.RemoveGroup(group.Group, true);
            }
            group.Server = null;
            group.Group = null;
            // Removal uses the group's own Name rather than the computed path.
            groups.Remove(group.Name);

        }
        /// <summary>
        /// Restituisce vero se il documento con il percorso indicato come parametro è associato alla comunicazione OPC DA.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool ContainsGroup(OPCUAClientEditor.OPCUADocument doc)
        {
            string pathName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
            return groups.ContainsKey(pathName);
        }

        /// <summary>
        /// Restituisce il gruppo OPC associato al documento indicato come parametro.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public OPCUAGroup GetGroup(OPCUAClientEditor.OPCUADocument doc)
        {
            string pathName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
            return GetGroup(pathName);
            
        }
        /// <summary>
        /// Restituisce il gruppo OPC associato al gruppo aggiunto al server.
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public OPCUAGroup GetGroup(string groupName)
        {
            if (groups.ContainsKey(groupName))
            {
                return groups[groupName];
            }
            return null;
        }

        /// <summary>
        /// The state object must be the OPCUADocument whose enable logic decides whether the check
        /// runs at all.
        /// </summary>
        private void CheckConnection(object state)
        {
            try
            {
                var doc = (OPCUAClientEditor.OPCUADocument)state;
                if (!((ILogicalUnit)doc.EnableLogic).Execute<bool>(null))
                {
                    return;
                }
                // A running server ends the check; any other state triggers a full reconnect.
                opcServer.GetStatus(out OPCDA.SERVERSTATUS status);
                if (status.eServerState == OPCDA.OpcServerState.Running)
                {
                    return;
                }
                // The UA configuration is set on the class before the new server object is
                // created.
                OPCDA.NET.OpcServer.UaAppConfigFileAutoCreate = "Runtime";
                opcServer = new OPCDA.NET.OpcServer();
                opcServer.UaAccessWithoutSecurityPreferred = true;
                // ServerName supplies the "ua:" prefix; a failed HRESULT is turned into an
                // OPCException.
                int result = opcServer.Connect(ServerName);
                if (OPC.HRESULTS.Failed(result))
                {
                    throw new OPC.OPCException(result);
                }
                // Rebuilds every stored group on the new server, since the old server-side groups
                // belong to the previous instance.
                RestoreServer();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Distrugge l'oggetto OpcServer liberando le risorse occupate.
        /// </summary>
        public void Dispose()
        {
            if (subTimer != null)
            {
                subTimer.Dispose();
                subTimer = null;
            }
            if (groups != null)
            {
                // Each group releases its own resources before the dictionary is cleared.
                foreach (var group in groups.Values)
                {
                    group.Dispose();
                }
                groups.Clear();
                // After this groups is null, so no other member may be called on this object.
                groups = null;
            }
            // Only the reference is dropped here; disconnecting happens in Subscribe(false).
            opcServer = null;
            serverName = null;

        }
        #endregion
    }
}
