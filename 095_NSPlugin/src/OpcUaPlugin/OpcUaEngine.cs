using Kernel.Engine;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace OpcUaPlugin
{
    class OpcUaEngine :AbstractEngine
{	
	internal static object instance;
	
	public OpcUaEngine() : base(false, false)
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
		// Checked every cycle, so shutdown follows the first cycle after the runtime exits.
		if(!IsRuntimeProcessRunning())
		{
			NSPlugin.GenericServer.ShutDownRequest("");
			Stop();
		}
	}
	
	public override string EngineName
	{
		get
		{
			return "OPCUAEngine"; 
		}
	}
	
	public bool IsRuntimeProcessRunning()
	{
		// Either process name counts as running ("RunTimeLnx" on Linux); only when both the runtime and
		// "RunTime.vshost" are absent does this return false, which makes ProcessTasks request shutdown.
		string processName = "RunTime";
		if(RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			processName = "RunTimeLnx";
		if(Process.GetProcessesByName(processName).Length != 0)
		{
			return true;
		}
		if(Process.GetProcessesByName("RunTime.vshost").Length == 0)
		{
			return false;
		}
		return true;
	}
	
	internal static bool HasNoInstance()
	{
		return instance == null;
	}
	
	/// <summary>
	/// Throws InvalidCastException if instance holds a non-OpcUaEngine object; returns null when
	/// unset.
	/// </summary>
	internal static OpcUaEngine GetInstance()
	{
		return (OpcUaEngine)instance;
	}
}
}
