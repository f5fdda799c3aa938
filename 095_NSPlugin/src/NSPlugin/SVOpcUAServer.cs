/*
 * Runs an OPC UA server on its own thread, using the port from project settings and an SVServerUa
 * application, and calls that application's PlayRow once per second from a timer. Init only starts
 * the thread; RunServer does the rest and logs any exception as a critical error instead of
 * throwing.
 */
using System;
using System.Timers;
using System.Threading;
using System.Net.Sockets;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using LibUA;
using LibUA.Server;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;

namespace NSPlugin
{
    public class SVOpcUAServer
    {
        /// <summary>
        /// Returns at once, without waiting for the server to start.
        /// </summary>
        public static void Init()
        {
            new System.Threading.Thread(RunServer)
                .Start();
        }
        private static void RunServer()
        {
            System.Timers.Timer timer;
            bool bFinished;
            int iPort;
            Master server;
            try
            {
                iPort = ProjectSettingsHandler.OpcUaServerPort;
                SVServerUa application = new SVServerUa();
                server = new Master(application,
                    iPort,
                    10, 30, 100,
                    new UaServerLogger(),
                    1048576);
                // On a failed start this returns without logging and without starting the timer.
                if (server.Start() == false)
                    return;
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.OPCUA_Server, StringTable.OPCUAServer_Started);
                timer = new System.Timers.Timer(1000);
                // System.Timers raises Elapsed on thread-pool threads, so PlayRow can overlap with
                // itself if one call takes over a second.
                timer.Elapsed += (sender, e) => application.PlayRow();
                timer.Start();
                bFinished = false;
                while (bFinished == false)
                {
                    Thread.Sleep(100);
                }
                timer.Stop();
                server.Stop();
            }
            catch (Exception e)
            {
                string message = string.Format(ConfigSuite.Internationalization.StringTable.OpcUaServer_FailureStopped, e.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.OPCUA_Server, message);
            }
        }
    }
}
