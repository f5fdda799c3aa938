using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.Messages;
using Kernel.ProjectInfo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Helpers
{
    public abstract class ClientsHelper
    {
        public delegate void ExecuteCommand(RuntimeCommandsEnum command, string param);

        private static ExecuteCommand m_ExecuteCommandEvent = null;

        /// <summary>
        /// Add and remove are lock-free. Each reads the current delegate, builds the new one and
        /// publishes it only if no other thread replaced it in between; otherwise it retries with
        /// the newer value.
        /// </summary>
        public static event ExecuteCommand ExecuteCommandEvent
        {
            add
            {
                ExecuteCommand expected;
                ExecuteCommand current = m_ExecuteCommandEvent;
                do
                {
                    expected = current;
                    ExecuteCommand combined = (ExecuteCommand)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref m_ExecuteCommandEvent, combined, expected);
                }
                while (current != expected);
            }
            remove
            {
                ExecuteCommand expected;
                ExecuteCommand current = m_ExecuteCommandEvent;
                do
                {
                    expected = current;
                    ExecuteCommand remaining = (ExecuteCommand)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref m_ExecuteCommandEvent, remaining, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Register the specified handler to receive Commands
        /// </summary>
        /// <param name="handler">The event handler to register.</param>
        public static void RegisterExecuteCommandEvent(ExecuteCommand handler)
        {
            // A handler is registered at most once: any existing handler with the same Method is
            // removed first.
            if (m_ExecuteCommandEvent == null)
                ExecuteCommandEvent += handler;
            else
            {
                // Matching is by Method only, so a handler on another instance of the same method
                // is also removed and replaced.
                UnregisterExecuteCommandEvent(handler);
                ExecuteCommandEvent += handler;
            }
        }

        /// <summary>
        /// Unregister the Command Event handler
        /// </summary>
        /// <param name="handler">The instance to remove</param>
        public static void UnregisterExecuteCommandEvent(ExecuteCommand handler)
        {
            if (m_ExecuteCommandEvent != null)
            {
                // Loops over a snapshot of the invocation list, so removals during the loop do not
                // disturb it.
                Delegate[] invocationList = m_ExecuteCommandEvent.GetInvocationList();
                for (int i = 0; i < invocationList.Length; ++i)
                {
                    Delegate d = invocationList[i];
                    if (d.Method == handler.Method)
                    {
                        ExecuteCommandEvent -= (ExecuteCommand)d;
                    }
                }
            }
        }

        /// <summary>
        /// Send the specified command to the registered handlers.
        /// </summary>
        /// <param name="command">The command to execute</param>
        /// <param name="param">Parameter of the command</param>
        public static void FireCommand(RuntimeCommandsEnum command, String param=null)
        {
            // Copying to a local keeps a concurrent unsubscribe from nulling the field between the
            // check and the call. Handlers run in order, and an exception from one stops the ones
            // after it.
            ExecuteCommand tempEvent = m_ExecuteCommandEvent;

            if (tempEvent != null)
                tempEvent(command, param);
        }

        /// <summary>
        /// Disconnect a viewer client by using its IP address
        /// </summary>
        /// <param name="ip">IP address of the viewer to disconnect</param>
        public static void DisconnectViewerByIp(String ip)
        {
            // Viewer ids are read before web clients are disconnected. Web clients are
            // disconnected even when this returns null.
            var sessionIds = GetViewersIdByIp(ip);
            DisconnectWebByIp(ip);
            // Null means nothing more is done; an empty list only logs that no viewer was found.
            if (sessionIds == null)
                return;

            if (sessionIds.Count == 0)
            {
                string debugStr = String.Format(StringTable.DisconnectViewerByIp_NoClient, ip);
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.FunctionLibrary, debugStr);
            }

            foreach (string id in sessionIds)
            {
                // Each viewer session on the address gets its own Disconnect command.
                FireCommand(RuntimeCommandsEnum.Disconnect, id);
                string debugStr = String.Format(StringTable.DisconnectViewerByIp_Debug, id);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, debugStr);
            }
        }

        /// <summary>
        /// DisconnectViewerById
        /// </summary>
        /// <param name="id">Id of the viewer to disconnect</param>
        public static void DisconnectViewerById(String id)
        {
            String debugStr = String.Format(StringTable.DisconnectViewerById_Debug, id);

            FireCommand(RuntimeCommandsEnum.Disconnect, id);
            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, debugStr);
        }

        /// <summary>
        /// DisconnectWebByIp
        /// </summary>
        /// <param name="ip">IP address of the web clients to disconnect</param>
        public static int DisconnectWebByIp(String ip)
        {
            return LicenseInfo.DisconnectWebByIp(ip);
        }

        /// <summary>
        /// Get Viewers id from IP
        /// </summary>
        /// <param name="ip">IP from viewers to get IDs</param>
        /// <returns>List of IDs from viewer connected on the selected IP.</returns>
        public static List<String> GetViewersIdByIp(String ip)
        {
            return LicenseInfo.GetViewersIdByIp(ip);
        }
    }
}
