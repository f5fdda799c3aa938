using System;
using System.Linq;
using Kernel.Engine;
using System.Diagnostics;

namespace OpcUaEngineHost
{
    class OpcUaEngine : AbstractEngine
    {
        public OpcUaEngine()
            : base(false, false)
        {

        }

        protected override void Starting()
        {
            base.Starting();
        }

        protected override void Stopping()
        {
            base.Stopping();
        }

        public override void ProcessTasks()
        {   
            base.ProcessTasks();

            if (!isProcessRunning())
            {
                // This is to ensure that the NSSRV does not constantly start if 
                // the server is removed from the configuration and a shutdown
                // request is issued.
                NSPlugin.GenericServer.ShutDownRequest("");

                // After asking the host to shut down, this engine also stops itself.
                Stop();
                return;
            }


        }


        public override String EngineName
        {
            get { return "OPCUAEngine"; }
        }

        /// <summary>
        /// Returns true while a RunTime or RunTime.vshost process exists; ProcessTasks checks this
        /// on every cycle.
        /// </summary>
        public bool isProcessRunning()
        {
            // We cant debug a NSSRV process when it has 'vshost' at the end, so do not
            // shutdown based on those. Wart, but it is acceptable.
            if (Process.GetProcessesByName("RunTime.vshost").Length > 0)
                return true;

            // Names are matched without the .exe extension, and any number of running instances
            // counts as running.
            if (Process.GetProcessesByName("RunTime").Length > 0)
                return true;


            return false;

        }
    }
}
