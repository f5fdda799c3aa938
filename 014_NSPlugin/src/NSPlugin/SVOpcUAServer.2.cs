/*
 * Runs the OPC UA server on its own thread: the listening port is read from project settings, and
 * one SVServerUa instance is handed to a LibUA Master that serves it. Once the master starts, a
 * one-second timer calls PlayRow on that same instance while the thread sleeps in a polling loop.
 * Any exception is logged without reaching the rest of the plugin.
 */
using System;
using System.Timers;
using System.Threading;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using Kernel;
using Kernel.Messages;
using Kernel.Helpers;

using LibUA;
using LibUA.Server;

using ConfigSuite.ProjectSettings;

namespace NSPlugin
{
    /// <summary>
    /// This class implements the OPC UA server
    /// </summary>
    public class SVOpcUAServer
    {
        public static void Init()
        {
            // Init returns at once; the new thread is a foreground thread by default.
            new Thread(RunServer).Start();
        }

        private static void RunServer()
        {
            try
            {
                int port = ProjectSettingsHandler.OpcUaServerPort;

                // This single instance is shared by the master and the timer callback.
                LibUA.SVServerUa svServerUa = new LibUA.SVServerUa();

                bool blNormalResult;

                var sveh = new LibUA.Server.Master(
                             svServerUa,
                             port,
                             10,
                             30,
                             100,
                             new NullLogger(),
                             1048576);
                blNormalResult = sveh.Start();
                // If the master does not start, the thread ends without logging and without
                // starting the timer.
                if (!blNormalResult)
                    return;

                RuntimeLogger.Log(
                          LogLevel.MessageSeverity.Debug,
                          RuntimeSource.OPCUA_SERVER,
                          ConfigSuite.Internationalization.StringTable.OPCUAServer_Started);

                // The timer repeats every 1000 ms and runs its handler on a thread-pool thread,
                // not this one.
                System.Timers.Timer timer =
                    new System.Timers.Timer(1000);
                timer.Elapsed +=
                    delegate (object sender, System.Timers.ElapsedEventArgs e)
                    {
                        svServerUa.PlayRow();
                    };

                timer.Start();

                // Keeps this thread alive, checking every 100 ms, while the start result holds.
                while (blNormalResult)
                    Thread.Sleep(100);


                timer.Stop();
                sveh.Stop();
            }
            catch (Exception e)
            {
                // Just write the message - the OPC server should be able
                // to run independently from the rest of the plugin
                RuntimeLogger.Log(
						  LogLevel.MessageSeverity.Error,
						  RuntimeSource.OPCUA_SERVER,
						  e.Message);

                // The exception message is passed as the format argument to this localized
                // template.
                string sFailureStopped =
                              ConfigSuite.Internationalization.StringTable.OpcUaServer_FailureStopped;
                string sError = e.Message;

                RuntimeLogger.Log(
                          LogLevel.MessageSeverity.Error,
                          RuntimeSource.OPCUA_SERVER,
                          string.Format(sFailureStopped, sError));
            }
        }
    }
}
