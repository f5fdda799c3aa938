using System;
using System.Runtime.InteropServices;
using System.Threading;
using SharedRunTimeLibrary;

namespace RunTimeLnx
{
    public class Program
    {
        /// <summary>
        /// Arguments come as Name=Value: ProjectPath=&lt;file.prj&gt;, IsRedundancyServer=true, IsDebugContext=True.
        /// RunApplication starts the runtime and returns; the runtime ends the process itself (Environment.Exit), or a
        /// termination signal (the redundancy window's killall, Ctrl+C in its terminal) runs the runtime's own exit, as the
        /// desktop application's Exit event does, and ends the process.
        /// </summary>
        public static void Main(string[] args)
        {
            string projectPath = string.Empty;
            bool isRedundancyServer = false;
            bool isDebugContext = false;

            foreach (string arg in args)
            {
                int separator = arg.IndexOf('=');
                if (separator < 0)
                    continue;

                string name = arg.Substring(0, separator);
                string value = arg.Substring(separator + 1);

                if (name.Equals("ProjectPath", StringComparison.OrdinalIgnoreCase))
                    projectPath = value;
                else if (name.Equals("IsRedundancyServer", StringComparison.OrdinalIgnoreCase))
                    bool.TryParse(value, out isRedundancyServer);
                else if (name.Equals("IsDebugContext", StringComparison.OrdinalIgnoreCase))
                    bool.TryParse(value, out isDebugContext);
            }

            using ManualResetEventSlim terminated = new ManualResetEventSlim();
            using PosixSignalRegistration sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, context => terminated.Set());
            using PosixSignalRegistration sigint = PosixSignalRegistration.Create(PosixSignal.SIGINT, context => terminated.Set());

            RunTimeManager manager = new RunTimeManager();
            manager.RunApplication(projectPath, false, ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort, isRedundancyServer, isDebugContext, false, args);

            terminated.Wait();
            manager.Application_Exit();
            Environment.Exit(0);
        }
    }
}
