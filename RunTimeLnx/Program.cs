using System;
using System.Threading;
using SharedRunTimeLibrary;

namespace RunTimeLnx
{
    public class Program
    {
        /// <summary>
        /// Arguments come as Name=Value: ProjectPath=&lt;file.prj&gt;, IsRedundancyServer=true, IsDebugContext=True.
        /// RunApplication starts the runtime and returns; the runtime ends the process itself (Environment.Exit) or is
        /// killed, so the main thread only waits.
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

            new RunTimeManager().RunApplication(projectPath, false, ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort, isRedundancyServer, isDebugContext, false, args);

            Thread.Sleep(Timeout.Infinite);
        }
    }
}
