using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using ConfigSuite.Internationalization;
using System;
using System.Collections.Generic;
using Kernel.Messages;
using Kernel.ProjectInfo;

namespace Kernel.Helpers
{
	/// <summary>
	/// Viewers helper class
	/// </summary>
	public abstract class ClientsHelper
	{
		/// <summary>
		/// execute command handler
		/// </summary>
		/// <param name="command">a RuntimeCommandsEnum value</param>
		/// <param name="param">the parameters</param>
		public delegate void ExecuteCommand(RuntimeCommandsEnum command, string param);

		public static event ExecuteCommand ExecuteCommandEvent;

		/// <summary>
		/// register the given receiver
		/// </summary>
		/// <param name="handler">ExecuteCommand</param>
		public static void RegisterExecuteCommandEvent(ExecuteCommand handler)
		{
			// Removing before adding keeps at most one subscription per method, so registering
			// twice does not fire twice. Matching is by method only, so a handler for the same
			// method on another instance is replaced too.
			if (ExecuteCommandEvent == null)
			{
				ExecuteCommandEvent += handler;
			}
			else
			{
				UnregisterExecuteCommandEvent(handler);
				ExecuteCommandEvent += handler;
			}
		}

		/// <summary>
		/// unregister the given receiver
		/// </summary>
		/// <param name="handler">ExecuteCommand</param>
		public static void UnregisterExecuteCommandEvent(ExecuteCommand handler)
		{
			if (ExecuteCommandEvent != null)
			{
				// The invocation list is a snapshot, so unsubscribing inside the loop does not
				// disturb iteration.
				Delegate[] invocations = ExecuteCommandEvent.GetInvocationList();
				for (int i = 0; i < invocations.Length; i++)
				{
					var iEvent = (Delegate)invocations[i];
					if (iEvent.Method == handler.Method)
					{
						ExecuteCommandEvent -= (ExecuteCommand)iEvent;
					}
				}
			}
		}

		/// <summary>
		/// fire a command event
		/// </summary>
		/// <param name="command"></param>
		/// <param name="param"></param>
		public static void FireCommand(RuntimeCommandsEnum command, string param = null)
		{
			// Copying to a local keeps a concurrent unsubscribe from nulling the event between the
			// check and the call.
			ExecuteCommand t = ExecuteCommandEvent;
			if (t == null)
				return;
			if (t != null)
				t(command, param);
		}

		/// <summary>
		/// disconnect the viewer(s) given an IP
		/// </summary>
		/// <param name="ip">a valid IP</param>
		public static void DisconnectViewerByIp(string ip)
		{
			// Ids are read before the web disconnect, and the web disconnect runs even when the
			// lookup gives null or no ids. A null result ends silently; an empty list logs a
			// warning.
			var viewerIp = GetViewersIdByIp(ip);
			DisconnectWebByIp(ip);
			if (viewerIp == null)
				return;
			if (viewerIp.Count == 0)
			{
				String logMessage = String.Format(StringTable.DisconnectViewerByIp_NoClient, ip);
				RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, logMessage);
				return;
			}
			foreach (var id in viewerIp)
			{
				FireCommand(RuntimeCommandsEnum.Disconnect, id);
				var logMessage = string.Format(StringTable.DisconnectViewerByIp_Debug, id);
				RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.FunctionLibrary, logMessage);
			}
		}

		/// <summary>
		/// disconnect the viewer given an ID
		/// </summary>
		/// <param name="id">a valid ID</param>
		/// <returns>the result of disconnecting the web viewer with this id</returns>
		public static int DisconnectViewerById(string id)
		{
			// The desktop viewer is told to disconnect before the web one; only the web result is
			// returned.
			FireCommand(RuntimeCommandsEnum.Disconnect, id);
			string logMessage = string.Format(StringTable.DisconnectViewerById_Debug, id);
			RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.FunctionLibrary, logMessage);
			return LicenseInfo.DisconnectWebById(id);
		}
		
		/// <summary>
		/// Disconnect the web viewer given its address ip
		/// </summary>
		/// <param name="ip">the addresse ip of the viewer</param>
		/// <returns>1 for success and 0 for fail</returns>
		public static int DisconnectWebByIp(string ip)
		{
			return LicenseInfo.DisconnectWebByIp(ip);
		}


		/// <summary>
		/// Gets the viewer identifier by ip.
		/// </summary>
		/// <param name="ip">The ip.</param>
		/// <returns>Returns the list of viewer identifiers for the ip</returns>
		public static List<String> GetViewersIdByIp(string ip)
		{
			return LicenseInfo.GetViewersIdByIp(ip);
		}
	}
}
