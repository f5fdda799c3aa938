/*
 * Runs an OPC UA server on a background thread whose lifetime is governed by a static stop flag.
 * Init stops and joins any earlier thread before starting a new one. The thread starts the server
 * on the configured port, then calls PlayRow once per second from a timer. It polls the flag every
 * 100 ms and, once the flag is set, stops the timer and then the server.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using LibUA;
using LibUA.Server;
using System;
using System.Threading;
using System.Timers;

namespace NSPlugin
{
    public class SVOpcUAServer
    {
        /// <summary>
        /// Volatile, so the worker's polling loop sees the write made by StopServer on another
        /// thread.
        /// </summary>
        private static volatile bool stopRequested = false;
        private static Thread serverThread = null;

        public static void Init()
        {
            if (serverThread != null)
            {
                StopServer();
                // Joining before the flag is reset lets the old thread observe true and exit.
                // Resetting first could leave its loop running forever.
                serverThread.Join();
            }

            stopRequested = false;
            serverThread = new Thread(new ThreadStart(RunServer));
            serverThread.Start();
        }

        private static void StopServer()
        {
            stopRequested = true;
        }

        private static void RunServer()
        {
            try
            {
                LibUA.SVServerUa server = new SVServerUa();
                int port = ProjectSettingsHandler.OpcUaServerPort;
                Master servermaster = new Master(
                    server,
                    port,
                    10, 30, 100
                    , new PluginLogger()
                    , 1048576
                );

                // If Start fails, the thread ends without logging and without starting the timer.
                if (!servermaster.Start())
                {
                    return;
                }

                RuntimeLogger.Log(MessageSeverity.Trace, RuntimeSource.System, StringTable.OPCUAServer_Started);

                System.Timers.Timer timer = new System.Timers.Timer(1000);
                // Elapsed fires on a thread-pool thread, so PlayRow runs concurrently with this
                // loop.
                timer.Elapsed += (sender, e) => server.PlayRow();
                timer.Start();

                while (stopRequested == false)
                    Thread.Sleep(100);

                timer.Stop();
                servermaster.Stop();
            }
            catch (Exception ex)
            {
                // Any exception only gets logged, and the server thread then ends.
                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.System, ex.Message);
            }
        }
    }
}
