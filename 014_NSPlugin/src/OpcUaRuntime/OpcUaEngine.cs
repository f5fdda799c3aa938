/*
 * Each processing cycle, after the base engine's own work, this engine looks for a process named
 * RunTime or RunTime.vshost. If neither exists, it asks the generic server to shut down and then
 * stops itself. Starting and Stopping only defer to the base class.
 */
using Kernel;
using Kernel.Engine;

#pragma warning disable IDE1006


namespace OpcUaRuntime
{
    // Must be an AbstractEngine, and must implement ProcessTasks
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

            if (!IsRunTimeRunning())
            {
                // The shutdown request is sent before Stop is called.
                NSPlugin.GenericServer.ShutDownRequest("");
                Stop();
            }
        }

        public override string EngineName 
        { 
            get { return "OPCUAEngine"; } 
        } 

        public bool IsRunTimeRunning()
        {
            // Processes are matched by name without extension, and one match under either name
            // counts as running.
            if (System.Diagnostics.Process.GetProcessesByName("RunTime").Length != 0
                || System.Diagnostics.Process.GetProcessesByName("RunTime.vshost").Length != 0)
                return true;
            else
                return false;
        }
    }
}
