using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using OPCDA.NET;
using OPCUAClientEditor;

namespace OPCUAClientEngine
{
	/// <summary>
	/// Class for opening a connection to an OPC Server and storing a reference to the connection.
	/// </summary>
	public class OPCUAServer : IDisposable
	{
		Dictionary<string, OPCUAGroup> groups;
		bool activate;
		Timer connectTimer;

		/// <summary>
		///  Initializes a new instance of the OPCServer class.
		/// </summary>
		///  <param name="serverName">Name of the Server</param>
		public OPCUAServer(string serverName)
		{
			groups = new Dictionary<string, OPCUAGroup>();
			this.serverName = serverName;
		}
		string serverName;
		/// <summary>
		/// Name of the server
		/// </summary>
		public string ServerName
		{
			get
			{
				// The prefix check ignores case, so "UA:x" is returned unchanged and "x" becomes
				// "ua:x".
				if (serverName.ToLower().StartsWith("ua:"))
				{
					return serverName;
				}
				return "ua:" + serverName;

			}
		}

		OpcServer _server;
		/// <summary>
		///	OpcServer represented by a managed wrapper around the OPC Server connection.
		/// </summary>		
		public OpcServer Server
		{
			set
			{
				if(_server != value)
					_server = value;
			}
			get
			{
				return _server;
			}
		}

		/// <summary>
		/// Restores the server and creates all groups
		/// </summary>
		public void RestoreServer()
		{
			if (groups.Count == 0) return;
			try
			{
				// If no connection is set, locking on it throws, and the exception is logged below
				// rather than passed to the caller.
				lock (_server)
				{
					foreach (OPCUAGroup g in groups.Values)
					{
						// AddGroup finds the existing entry under the same compiled name, so it
						// keeps the wrapper and only attaches a new internal group from the
						// current connection.
						AddGroup(g.Doc);
						// Item info is cleared before the items are re-added, so the new internal
						// group is filled from the kept item list.
						g.ClearItemsInfo();
						foreach (OPCUAItem item in g.Items)
							g.Add(item, false);
						g.Subscribe(serverName, true);
					}
				}
			}
			catch (Exception ex)
			{				
				RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCUA_Client, ex);
			}
		}
		

		/// <summary>
		/// Subscribes all groups; on deactivation removes the groups and disconnects from the OPC Server
		/// </summary>		
		public void Subscribe(IEngine eng,bool activate)
		{
			foreach (OPCUAGroup o in groups.Values)
				o.Subscribe(eng,serverName, activate);

			// Groups are removed and the connection is closed only on deactivation with a
			// connection set. Activation only subscribes.
			if (!activate && Server != null)
			{
				// Each pass takes whichever group is first, because RemoveGroup deletes entries
				// from the dictionary and enumerating it directly while removing would throw.
				while (groups.Values.Count > 0)
				{
					OPCUAGroup first = groups.Values.ElementAt<OPCUAGroup>(0);
					RemoveGroup(first.Doc);
				}
				if (connectTimer != null)
				{
					connectTimer.Dispose();
					connectTimer = null;
				}
				if (_server != null)
				{
					_server.Disconnect();
					_server = null;
				}
			}
			// The flag is stored after the groups are handled, so it always holds the last
			// requested state.
			this.activate = activate;
		}

		/// <summary>
		///Method for assigning a group for OPC Interaction
		/// </summary>
		/// <param name="doc">OPC Client Document</param>		
		public bool AddGroup(OPCUADocument doc)
		{
			string name = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
			bool ret = false;
			try
			{
				OPCUAGroup item = null;
				//if the group already exists

				if (groups.ContainsKey(name))
				{
					item = groups[name];

				}
				else
				{
					item = new OPCUAGroup(doc);
					groups.Add(name, item);
				}
				item.Server = _server;
				_server.ErrorsAsExecptions = true;
				int i = 200;

				// The index is the group's position in the dictionary, taken after the group is
				// added, so the first group gets 0 and the third gets 2.
				int serverNumber = groups.Keys.ToList().IndexOf(name);
				OpcGroup internalGroup = _server.AddGroup(name, true, i, serverNumber);
				// The internal group starts inactive whether the entry is new or reused.
				internalGroup.Active = false;
				item.Group = internalGroup;
				ret = true;
			}
			catch (Exception ex)
			{
				// Thread interruption and abort are not logged, but the method still returns
				// false.
				if (!(ex is ThreadInterruptedException || ex is ThreadAbortException))
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCUA_Client, string.Format(StringTable.OPCDA_ServerNotRegister, serverName, "OPC UA Client"), ex);
				ret = false;
			}
			
			return ret;
		}

		/// <summary>
		/// Removes a group from the OPCUAEngine
		/// </summary>
		/// <param name="doc">OPCUADocument</param>
		public void RemoveGroup(OPCUADocument doc)
		{
			string name = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
			OPCUAGroup group = GetGroup(name);
			if (group != null)
			{
				if (group.Group != null)
				{
					group.Group.Active = false;
					Server.RemoveGroup(group.Group, true);
				}
				group.Server = null;
				group.Group = null;
				groups.Remove(group.Name);
			}
		}

		/// <summary>
		/// Determines if a group was already assigned to the mapping
		/// </summary>
		/// <param name="doc">OPC UA Client document</param>
		/// <returns>True if a group is assigned for the document</returns>
		public bool ContainsGroup(OPCUADocument doc)
		{
			string name = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
			return groups.ContainsKey(name);
		}

		/// <summary>
		/// Gets the group for the specified file
		/// </summary>
		/// <param name="doc">Opc code document</param>
		/// <returns>The found group, or null</returns>
		public OPCUAGroup GetGroup(OPCUADocument doc)
		{
			string name = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
			return GetGroup(name);
		}
		/// <summary>
		/// Gets the group with the specified name
		/// </summary>
		/// <param name="groupName">Name of the group</param>
		/// <returns>The found OPCPGroup</returns>
		public OPCUAGroup GetGroup(string groupName)
		{

			// An unknown name gives null instead of throwing.
			if (!groups.ContainsKey(groupName))
			{
				return null;
			}
			return groups[groupName];
		}

		#region Dispose()
		/// <summary>
		/// Dispose server
		/// </summary>
		public void Dispose()
		{
			if (connectTimer != null)
			{
				connectTimer.Dispose();
				connectTimer = null;
			}
			if (groups != null)
			{
				foreach (OPCUAGroup og in groups.Values)
				{
					og.Dispose();
				}
				groups.Clear();
			}
			groups = null;
			if (_server != null)
			{
				// The connection is released without Disconnect, which only the deactivation path
				// in Subscribe calls.
				_server = null;
			}
			serverName = null;
		}
		#endregion

	}
}
